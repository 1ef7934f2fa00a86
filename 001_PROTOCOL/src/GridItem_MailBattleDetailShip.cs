/*
 * Shows up to four ships of a battle or reconnaissance report in one row, each with icon, tier,
 * class, a durability gauge and a sunk or destroyed marker. BindControls resolves one SlotItem per
 * slot from Components groups of four. OnData casts the row data, fills the slots from shipList
 * over the range minIndex to maxIndex, and binds each slot's button to OnClickShip. A click
 * reports this row's UID and the ship's index in the whole list through the ShipEvent handler. A
 * caller can highlight one slot with SelectShip after clearing the highlights with ClearSelect.
 */
using Datas;
using ValtaNix;
using System;
using System.Collections.Generic;
using UnityEngine;

public class GridItem_MailBattleDetailShip : GridItem_MailBattleDetailBase
{
	public override void BindControls()
	{
		base.BindControls();
		base.BindControl<GridItem_MailBattleDetailShip.Components>();
		for (int i = 0; i < this.SlotItems.Length; i++)
		{
			// (Components)i gives Ship_Leaf_01 to _04, and adding i to the first member of each
			// later group picks the same slot's widget: i = 1 gives Ship_Leaf_02_Gauge. The enum's
			// group order must stay as it is.
			this.SlotItems[i] = new GridItem_MailBattleDetailShip.SlotItem(base.GetGameObject((GridItem_MailBattleDetailShip.Components)i), base.GetGameObject(GridItem_MailBattleDetailShip.Components.Ship_Leaf_01_Sink + i), base.GetGameObject(GridItem_MailBattleDetailShip.Components.Ship_Leaf_01_Select + i), base.GetControl<UILabel>(GridItem_MailBattleDetailShip.Components.Ship_Leaf_01_Label_Tier + i), base.GetControl<UILabel>(GridItem_MailBattleDetailShip.Components.Label_Sinking_Ship_01 + i), base.GetControl<UISprite>(GridItem_MailBattleDetailShip.Components.Ship_Leaf_01_Unit + i), base.GetControl<UISprite>(GridItem_MailBattleDetailShip.Components.Ship_Leaf_01_Type + i), base.GetControl<UIProgressBar>(GridItem_MailBattleDetailShip.Components.Ship_Leaf_01_Gauge + i));
		}
		base.GridHeight = 100f;
	}

	public override long UID()
	{
		return this.mData.uid;
	}

	protected override void OnData(GridItemData data)
	{
		base.OnData(data);
		this.mData = (data as GridItem_MailBattleDetailShip.GridData);
		this.SetShipInfo(this.mData.shipList);
		// The buttons are bound again on every OnData call, each with its fixed slot number from 0
		// to 3.
		this.BindEvent<UIButton>(GridItem_MailBattleDetailShip.Components.Ship_Leaf_01, delegate()
		{
			this.OnClickShip(0);
		});
		this.BindEvent<UIButton>(GridItem_MailBattleDetailShip.Components.Ship_Leaf_02, delegate()
		{
			this.OnClickShip(1);
		});
		this.BindEvent<UIButton>(GridItem_MailBattleDetailShip.Components.Ship_Leaf_03, delegate()
		{
			this.OnClickShip(2);
		});
		this.BindEvent<UIButton>(GridItem_MailBattleDetailShip.Components.Ship_Leaf_04, delegate()
		{
			this.OnClickShip(3);
		});
	}

	private void OnClickShip(int slotIndex)
	{
		if (this.mData.ShipEvent != null)
		{
			// Turns the slot into an index into shipList: minIndex 4 and slot 2 give 6. With no
			// handler set, clicks do nothing.
			this.mData.ShipEvent(this.UID(), this.mData.minIndex + slotIndex);
		}
	}

	public void SelectShip(int slotIndex)
	{
		// Only turns this slot's highlight on; call ClearSelect first to keep just one slot
		// highlighted.
		this.SlotItems[slotIndex].Ship_Leaf_Select.SetActive(true);
	}

	public void ClearSelect()
	{
		for (int i = 0; i < this.SlotItems.Length; i++)
		{
			this.SlotItems[i].Ship_Leaf_Select.SetActive(false);
		}
	}

	private void SetShipInfo(List<JsonBattle.JsonShip> ships)
	{
		// The span maxIndex - minIndex must not exceed the four slots.
		for (int i = 0; i < this.mData.maxIndex - this.mData.minIndex; i++)
		{
			int shipIndex = this.mData.minIndex + i;
			if (this.mData.shipList.Count <= shipIndex)
			{
				this.SlotItems[i].Ship_Leaf.SetActive(false);
			}
			else
			{
				GridItem_MailBattleDetailShip.SlotItem slotItem = this.SlotItems[i];
				JsonBattle.JsonShip jsonShip = this.mData.shipList[shipIndex];
				ShipInfoData shipInfoData = ShipInfo.Find(jsonShip.Kind);
				// A ship kind that ShipInfo can't find logs an error and stops filling this slot
				// and every later one.
				if (shipInfoData == null)
				{
					Debug.LogError("shipinfo is null");
					return;
				}
				slotItem.Ship_Leaf.SetActive(true);
				ShipInfoData shipInfoCheck = ShipInfo.Find(jsonShip.Kind);
				if (shipInfoCheck == null)
				{
					return;
				}
				// Both the sprite and the tier come from the ship info's ModelIndex, not from the
				// ship's Kind.
				int modelIndex = shipInfoData.ModelIndex;
				slotItem.Ship_Leaf_Unit.spriteName = PublicUIMethod.GetShipSpriteName(modelIndex);
				slotItem.Ship_Leaf_Tier.text = PublicUIMethod.GetTierString(modelIndex);
				slotItem.Ship_Leaf_Type.spriteName = PublicUIMethod.GetShipUnitClassString(shipInfoData.UnitClass);
				// Float division gives the gauge's fraction: durability 30 of 120 gives 0.25.
				slotItem.Ship_Leaf_Gauge.value = jsonShip.Durability / (float)jsonShip.MaxDurability;
				bool isRemoved = this.mData.IsRemoveShip(jsonShip.UID);
				// The marker shows for a ship listed in removeShip or with durability 1 or less.
				// Durability 1, or a removed ship still above 0, reads as fully destroyed; 0 or
				// below reads as sunk.
				if (isRemoved || jsonShip.Durability <= 1)
				{
					slotItem.Ship_Leaf_Sink.SetActive(true);
					if (jsonShip.Durability > 0)
					{
						slotItem.Label_Sink.text = NTextManager.Instance.GetText("UI_MAIL_BATTLE_REPORT_SHIP_STATUS_FULLYDESTROYED");
					}
					else
					{
						slotItem.Label_Sink.text = NTextManager.Instance.GetText("UI_MAIL_BATTLE_REPORT_SHIP_STATUS_SINK");
					}
				}
			}
		}
	}

	private GridItem_MailBattleDetailShip.GridData mData;

	public GridItem_MailBattleDetailShip.SlotItem[] SlotItems = new GridItem_MailBattleDetailShip.SlotItem[4];

	private enum Components
	{
		Ship_Leaf_01,
		Ship_Leaf_02,
		Ship_Leaf_03,
		Ship_Leaf_04,
		Ship_Leaf_01_Sink,
		Ship_Leaf_02_Sink,
		Ship_Leaf_03_Sink,
		Ship_Leaf_04_Sink,
		Label_Sinking_Ship_01,
		Label_Sinking_Ship_02,
		Label_Sinking_Ship_03,
		Label_Sinking_Ship_04,
		Ship_Leaf_01_Select,
		Ship_Leaf_02_Select,
		Ship_Leaf_03_Select,
		Ship_Leaf_04_Select,
		Ship_Leaf_01_Label_Tier,
		Ship_Leaf_02_Label_Tier,
		Ship_Leaf_03_Label_Tier,
		Ship_Leaf_04_Label_Tier,
		Ship_Leaf_01_Unit,
		Ship_Leaf_02_Unit,
		Ship_Leaf_03_Unit,
		Ship_Leaf_04_Unit,
		Ship_Leaf_01_Type,
		Ship_Leaf_02_Type,
		Ship_Leaf_03_Type,
		Ship_Leaf_04_Type,
		Ship_Leaf_01_Gauge,
		Ship_Leaf_02_Gauge,
		Ship_Leaf_03_Gauge,
		Ship_Leaf_04_Gauge
	}

	internal class GridData : GridItemData
	{
		public GridData(long uid, JsonBattle.BATTLE_RESULT result, int minIndex, int maxIndex, Mail_BattleDetailDlg.JsonShipSelectHandler onClick_Ship)
		{
			this.uid = uid;
			// Holds the result's own list by reference.
			this.shipList = result.Ship;
			this.minIndex = minIndex;
			this.maxIndex = maxIndex;
			this.ShipEvent = onClick_Ship;
			this.removeShip = result.RemoveShipID;
		}

		/// <summary>
		/// This recon form leaves removeShip empty, so IsRemoveShip is false and only durability
		/// decides whether the marker shows.
		/// </summary>
		public GridData(long uid, JsonBattle.RECON_USER reconResult, int minIndex, int maxIndex, Mail_BattleDetailDlg.JsonShipSelectHandler onClick_Ship)
		{
			this.uid = uid;
			this.shipList = reconResult.Ships;
			this.minIndex = minIndex;
			this.maxIndex = maxIndex;
			this.ShipEvent = onClick_Ship;
		}

		public bool IsRemoveShip(long uid)
		{
			return this.removeShip.Contains(uid);
		}

		public List<JsonBattle.JsonShip> shipList;

		public List<long> removeShip = new List<long>();

		public long uid;

		public int minIndex;

		public int maxIndex;

		public Mail_BattleDetailDlg.JsonShipSelectHandler ShipEvent;
	}

	public class SlotItem
	{
		public SlotItem(GameObject ship_Leaf, GameObject ship_Leaf_Sink, GameObject ship_Leaf_Select, UILabel ship_Leaf_Tier, UILabel label_Sink, UISprite ship_Leaf_Unit, UISprite ship_Leaf_Type, UIProgressBar ship_Leaf_Gauge)
		{
			this.Ship_Leaf = ship_Leaf;
			this.Ship_Leaf_Sink = ship_Leaf_Sink;
			this.Label_Sink = label_Sink;
			this.Ship_Leaf_Select = ship_Leaf_Select;
			this.Ship_Leaf_Tier = ship_Leaf_Tier;
			this.Ship_Leaf_Unit = ship_Leaf_Unit;
			this.Ship_Leaf_Type = ship_Leaf_Type;
			this.Ship_Leaf_Gauge = ship_Leaf_Gauge;
		}

		public GameObject Ship_Leaf;

		public GameObject Ship_Leaf_Sink;

		public GameObject Ship_Leaf_Select;

		public UILabel Ship_Leaf_Tier;

		public UILabel Label_Sink;

		public UISprite Ship_Leaf_Unit;

		public UISprite Ship_Leaf_Type;

		public UIProgressBar Ship_Leaf_Gauge;
	}
}
