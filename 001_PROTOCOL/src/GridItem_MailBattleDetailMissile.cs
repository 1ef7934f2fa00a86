/*
 * Shows up to four missile entries of a battle or reconnaissance report in one row. BindControls
 * builds one SlotItem per slot from the Components entries, which come in groups of four so that
 * slot i takes the i-th member of each group. OnData maps slot i to index minIndex + i of the
 * missile list and hides slots past the end of the list. Battle rows show fired, used and
 * remaining counts with a sold-out marker. Recon rows show only the count and first sort the list
 * by count, largest first.
 */
using Datas;
using ValtaNix;
using System;
using System.Collections.Generic;
using UnityEngine;

public class GridItem_MailBattleDetailMissile : GridItem_MailBattleDetailBase
{
	public override void BindControls()
	{
		base.BindControls();
		base.BindControl<GridItem_MailBattleDetailMissile.Components>();
		for (int i = 0; i < this.slotItems.Length; i++)
		{
			// (Components)i gives Missile_Leaf_01 to _04 for i from 0 to 3, and adding i to the
			// first member of each later group picks the same slot's widget: i = 2 gives
			// Label_Tier_03. Reordering the enum would bind the wrong widgets. Leaf_Fire is
			// fetched twice, once as a GameObject and once as its UISprite.
			this.slotItems[i] = new GridItem_MailBattleDetailMissile.SlotItem(base.GetGameObject((GridItem_MailBattleDetailMissile.Components)i), base.GetControl<UILabel>(GridItem_MailBattleDetailMissile.Components.Label_Tier_01 + i), base.GetControl<UISprite>(GridItem_MailBattleDetailMissile.Components.Sprite_Port_01 + i), base.GetGameObject(GridItem_MailBattleDetailMissile.Components.Leaf_Destroyed_01 + i), base.GetControl<UILabel>(GridItem_MailBattleDetailMissile.Components.Label_Des_Sinking_01 + i), base.GetGameObject(GridItem_MailBattleDetailMissile.Components.Leaf_Select_01 + i), base.GetGameObject(GridItem_MailBattleDetailMissile.Components.Leaf_Used_01 + i), base.GetGameObject(GridItem_MailBattleDetailMissile.Components.Leaf_Soldout_01 + i), base.GetGameObject(GridItem_MailBattleDetailMissile.Components.Leaf_Fire_01 + i), base.GetControl<UISprite>(GridItem_MailBattleDetailMissile.Components.Leaf_Fire_01 + i), base.GetControl<UILabel>(GridItem_MailBattleDetailMissile.Components.Label_Fire_01 + i), base.GetControl<UILabel>(GridItem_MailBattleDetailMissile.Components.Label_Used_01 + i), base.GetGameObject(GridItem_MailBattleDetailMissile.Components.Leaf_Remnants_01 + i), base.GetControl<UILabel>(GridItem_MailBattleDetailMissile.Components.Label_Remnants_01 + i));
		}
		base.GridHeight = 220f;
	}

	public override long UID()
	{
		// Needs OnData to have run first, since mData is set there.
		return this.mData.uid;
	}

	protected override void OnData(GridItemData data)
	{
		base.OnData(data);
		this.mData = (data as GridItem_MailBattleDetailMissile.GridData);
		List<JsonBattle.JsonMissile> missiles = this.mData.missiles;
		// Runs maxIndex - minIndex times, so that span must be at most four, the number of slots.
		// For example, minIndex 4 and maxIndex 8 fill slots 0 to 3 from missiles 4 to 7.
		for (int i = 0; this.mData.minIndex + i < this.mData.maxIndex; i++)
		{
			int missileIndex = this.mData.minIndex + i;
			// Past the end of the list the slot is hidden: with five missiles and minIndex 4, slot
			// 0 shows missile 4 and slots 1 to 3 are hidden.
			if (missiles.Count <= missileIndex)
			{
				this.slotItems[i].Missile_Leaf.SetActive(false);
			}
			else
			{
				this.slotItems[i].Missile_Leaf.SetActive(true);
				GridItem_MailBattleDetailMissile.SlotItem slotItem = this.slotItems[i];
				if (this.mData.IsRecon)
				{
					// Sorts the list held in GridData in place, by Count with the largest first
					// (second is compared to first), before any entry is read. Every row that
					// shares this list sees the new order.
					missiles.Sort(delegate(JsonBattle.JsonMissile first, JsonBattle.JsonMissile second)
					{
						return second.Count.CompareTo(first.Count);
					});
				}
				// An entry whose Count and TotalCount are both zero gets none of the updates
				// below.
				if (missiles[missileIndex].Count > 0 || missiles[missileIndex].TotalCount > 0)
				{
					slotItem.Missile_Leaf.SetActive(true);
					JsonBattle.JsonMissile jsonMissile = missiles[missileIndex];
					slotItem.Sprite_Port.spriteName = PublicUIMethod.GetMissileSpriteName(jsonMissile.Kind);
					slotItem.Label_Tier.text = PublicUIMethod.GetTierString(jsonMissile.Kind);
					// All three labels are reset to zero first, so the recon branch, which sets
					// only the fire label, leaves the used and remnants labels at 0.
					slotItem.Label_Fire.text = PublicUIMethod.ThousandSeparateString(0);
					slotItem.Label_Used.text = PublicUIMethod.ThousandSeparateString(0);
					slotItem.Label_Remnants.text = PublicUIMethod.ThousandSeparateString(0);
					if (!this.mData.IsRecon)
					{
						slotItem.Label_Fire.text = PublicUIMethod.ThousandSeparateString(jsonMissile.AttackedCount);
						slotItem.Leaf_Used.SetActive(true);
						slotItem.Label_Used.text = PublicUIMethod.ThousandSeparateString(jsonMissile.DeadCount);
						slotItem.Leaf_Remnants.SetActive(true);
						slotItem.Label_Remnants.text = PublicUIMethod.ThousandSeparateString(jsonMissile.SurvivedCount);
						// The sold-out marker shows when no missiles survived, meaning
						// SurvivedCount is 0 or below.
						slotItem.Left_SoldOut.SetActive(jsonMissile.SurvivedCount <= 0);
					}
					else
					{
						slotItem.Label_Fire.text = PublicUIMethod.ThousandSeparateString(jsonMissile.Count);
						// Recon rows reuse the fire slot to show the remaining count, so they swap
						// its icon and hide the used, remnants and sold-out parts.
						slotItem.Sprite_Fire.spriteName = "icon_Remnants_missile-";
						slotItem.Leaf_Used.SetActive(false);
						slotItem.Leaf_Remnants.SetActive(false);
						slotItem.Left_SoldOut.SetActive(false);
					}
				}
			}
		}
	}

	private GridItem_MailBattleDetailMissile.GridData mData;

	/// <summary>
	/// Four slots, one for each member of a Components group.
	/// </summary>
	private GridItem_MailBattleDetailMissile.SlotItem[] slotItems = new GridItem_MailBattleDetailMissile.SlotItem[4];

	private enum Components
	{
		Missile_Leaf_01,
		Missile_Leaf_02,
		Missile_Leaf_03,
		Missile_Leaf_04,
		Label_Tier_01,
		Label_Tier_02,
		Label_Tier_03,
		Label_Tier_04,
		Sprite_Port_01,
		Sprite_Port_02,
		Sprite_Port_03,
		Sprite_Port_04,
		Leaf_Destroyed_01,
		Leaf_Destroyed_02,
		Leaf_Destroyed_03,
		Leaf_Destroyed_04,
		Label_Des_Sinking_01,
		Label_Des_Sinking_02,
		Label_Des_Sinking_03,
		Label_Des_Sinking_04,
		Leaf_Select_01,
		Leaf_Select_02,
		Leaf_Select_03,
		Leaf_Select_04,
		Leaf_Soldout_01,
		Leaf_Soldout_02,
		Leaf_Soldout_03,
		Leaf_Soldout_04,
		Leaf_Fire_01,
		Leaf_Fire_02,
		Leaf_Fire_03,
		Leaf_Fire_04,
		Label_Fire_01,
		Label_Fire_02,
		Label_Fire_03,
		Label_Fire_04,
		Leaf_Used_01,
		Leaf_Used_02,
		Leaf_Used_03,
		Leaf_Used_04,
		Label_Used_01,
		Label_Used_02,
		Label_Used_03,
		Label_Used_04,
		Leaf_Remnants_01,
		Leaf_Remnants_02,
		Leaf_Remnants_03,
		Leaf_Remnants_04,
		Label_Remnants_01,
		Label_Remnants_02,
		Label_Remnants_03,
		Label_Remnants_04
	}

	internal class GridData : GridItemData
	{
		public GridData(long uid, List<JsonBattle.JsonMissile> missiles, int minIndex, int maxIndex, bool IsRecon)
		{
			this.uid = uid;
			// Kept by reference, not copied, so the recon sort in OnData reorders the caller's
			// list. minIndex is inclusive and maxIndex is exclusive.
			this.missiles = missiles;
			this.minIndex = minIndex;
			this.maxIndex = maxIndex;
			this.IsRecon = IsRecon;
		}

		public List<JsonBattle.JsonMissile> missiles;

		public long uid;

		public int minIndex;

		public int maxIndex;

		public bool IsRecon { get; internal set; }
	}

	public class SlotItem
	{
		/// <summary>
		/// The parameter order differs from the field order, so the call in BindControls has to
		/// follow this parameter list.
		/// </summary>
		public SlotItem(GameObject missile_Leaf, UILabel label_Tier, UISprite sprite_Port, GameObject leaf_Destroyed, UILabel label_Des_Sinking, GameObject leaf_Select, GameObject leaf_Used, GameObject left_SoldOut, GameObject leaf_Fire, UISprite sprite_Fire, UILabel label_Fire, UILabel label_Used, GameObject leaf_Remnants, UILabel label_Remnants)
		{
			this.Missile_Leaf = missile_Leaf;
			this.Label_Tier = label_Tier;
			this.Sprite_Port = sprite_Port;
			this.Leaf_Destroyed = leaf_Destroyed;
			this.Label_Des_Sinking = label_Des_Sinking;
			this.Leaf_Select = leaf_Select;
			this.Left_SoldOut = left_SoldOut;
			this.Leaf_Fire = leaf_Fire;
			this.Label_Fire = label_Fire;
			this.Sprite_Fire = sprite_Fire;
			this.Leaf_Used = leaf_Used;
			this.Label_Used = label_Used;
			this.Label_Remnants = label_Remnants;
			this.Leaf_Remnants = leaf_Remnants;
		}

		public GameObject Missile_Leaf;

		public UILabel Label_Tier;

		public UISprite Sprite_Port;

		public GameObject Leaf_Destroyed;

		public UILabel Label_Des_Sinking;

		public GameObject Leaf_Select;

		public GameObject Left_SoldOut;

		public UILabel Label_Fire;

		public UISprite Sprite_Fire;

		public GameObject Leaf_Fire;

		public UILabel Label_Used;

		public GameObject Leaf_Used;

		public UILabel Label_Remnants;

		public GameObject Leaf_Remnants;
	}
}
