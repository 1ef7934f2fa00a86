/*
 * Works out what it costs to repair every ship in the user's repair list, shows those costs as
 * rows in a scroll grid, and sends a single repair request for all of those ships. Open and
 * Refresh first clear the shared running totals with initNeedResourceInfo. They then call
 * ShowShipAllRepair, which runs CalcNeedResourceFromShip for each ship. It turns each resource
 * total above zero, and each cannon item that passes its checks, into a ShipAllRepairInfo row that
 * points back to this dialog. ShipRepair sends GS_SHIP_REPAIR_REQ with the whole ID list and
 * closes the dialog.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using ScrollGrid;

public class ShipAllRepairDlg : UIForm
{
	public enum Components
	{
		Button_Repair,
		Button_x,
		Label_GoldNumber,
		ScrollView_ResourceList,
		Grid_ResourceList,
	}

	/// <summary>
	/// Running totals over all ships in the repair list. CalcNeedResourceFromShip only adds to
	/// them, so initNeedResourceInfo must run before each recount, or the totals from the previous
	/// showing carry over.
	/// </summary>
	private long totalNeedFood;
	private long totalNeedOil;
	private long totalNeedIron;
	private long totalNeedSilver;

	List<Item> needCannonItemList = new List<Item>();

	ScrollGrid.InfinityGrid _gridShipRepairList;

	private List<object> listGridItem = new List<object>();

	public override void BindUIControls()
	{
		base.BindUIControls();

		this.BindControl<Components>();

		_gridShipRepairList = this.GetControl<ScrollGrid.InfinityGrid> (Components.Grid_ResourceList);
		// The grid's serialized template item gets the row component and is hidden. The grid
		// starts with an empty data list and gets its rows only when ShowShipAllRepair inserts
		// them.
		GameObject itemObject = _gridShipRepairList._serializeInfo.item;
		itemObject.AddComponent<GridItem_ShipAllRepair>();
		itemObject.SetActive(false);

		var dataList = new List<object>();
		_gridShipRepairList.Init(dataList, itemObject);
	}

	public override void BindUIEvents()
	{
		base.BindUIEvents();

		this.BindEvent<UIButton>(Components.Button_Repair, new UIEventListener.VoidDelegate(ShipRepair));
		this.BindEvent<UIButton>(Components.Button_x, new EventDelegate.Callback(OnClick_Return));
	}

	public override void Open ()
	{
		base.Open ();

		initNeedResourceInfo ();
		ShowShipAllRepair ();
		SetText (Components.Label_GoldNumber, "0");

		_gridShipRepairList.JumpOnTarget (0, false, true);
	}

	public override void Close ()
	{
		// The totals are cleared on close as well, so a later Open starts from zero.
		initNeedResourceInfo ();
		base.Close ();
	}

	public override void Close_End ()
	{
		base.Close_End ();
	}

	public override void Refresh ()
	{
		base.Refresh ();
		initNeedResourceInfo ();
		ShowShipAllRepair ();
	}

	public void initNeedResourceInfo()
	{
		totalNeedFood = 0;
		totalNeedOil = 0;
		totalNeedIron = 0;
		totalNeedSilver = 0;
		needCannonItemList.Clear ();
	}

	public void ShowShipAllRepair()
	{
		//1. 전체 수리에 사용될 자원 계산
		var shipIDList = NrTSingleton<User>.Instance.GetRepairShipIDList ();

		// With no ships to repair it returns before the grid is cleared, so rows from an earlier
		// fill stay as they are.
		if (shipIDList.Count <= 0) 
			return;

		for (int i = 0; i < shipIDList.Count; i++) {

			var shipInfo = NrTSingleton<User>.Instance.GetShipInfo(shipIDList[i]);

			if (shipInfo == null)
				continue;

			CalcNeedResourceFromShip (shipIDList[i]);
		}

		//2.ScrollView에 필요한 자원 출력
		listGridItem.Clear();
		// Removes every existing row, so a refresh replaces the rows instead of adding duplicates
		// after them.
		_gridShipRepairList.RemoveRange(0, _gridShipRepairList._dataManager._TotalDataCount);

		// One row per resource, added only when its total is positive, in the order food, iron,
		// oil, silver. Each row carries only its own amount.
		if (totalNeedFood > 0) {
			ShipAllRepairInfo shipAll = null;
			shipAll = new ShipAllRepairInfo ();
			shipAll.needFood = totalNeedFood;
			shipAll._parentDlg = this;
			listGridItem.Add (shipAll);
		}

		if (totalNeedIron > 0) {
			ShipAllRepairInfo shipAll = null;
			shipAll = new ShipAllRepairInfo ();
			shipAll.needIron = totalNeedIron;
			shipAll._parentDlg = this;
			listGridItem.Add (shipAll);
		}

		if (totalNeedOil > 0) {
			ShipAllRepairInfo shipAll = null;
			shipAll = new ShipAllRepairInfo ();
			shipAll.needOil = totalNeedOil;
			shipAll._parentDlg = this;
			listGridItem.Add (shipAll);
		}

		if (totalNeedSilver > 0) {
			ShipAllRepairInfo shipAll = null;
			shipAll = new ShipAllRepairInfo ();
			shipAll.needSilver = totalNeedSilver;
			shipAll._parentDlg = this;
			listGridItem.Add (shipAll);
		}

		// A cannon row is skipped if the item is null or its kind or count is not positive. When a
		// building controller of kind 24 with data exists, the row is also skipped if that
		// building's level is below the level GetLevelForTier gives for the item's tier. It is
		// skipped too if the research node is missing or below the required level. Without such a
		// controller the item is added unchecked.
		for (int i = 0; i < needCannonItemList.Count; i++) {
			ShipAllRepairInfo shipAll = null;
			shipAll = new ShipAllRepairInfo ();

			if (needCannonItemList [i] == null)
				continue;

			if (needCannonItemList [i].kind <= 0 || needCannonItemList [i].num <= 0)
				continue;

			Datas.ItemInfoData itemInfo = Datas.ItemInfo.Find(needCannonItemList [i].kind);

			Datas.ItemInfoData equipItemInfo = Datas.ItemInfo.Find (itemInfo.Kind);

			TerritoryBuildingController controller = TerritoryController.Instance.GetBuildingController_ByKind(24);
			if (controller != null && controller.BuildingData != null)
			{
				int level = Datas.BuildingInfo.GetLevelForTier(controller.BuildingData.kind, equipItemInfo.Value7);

				bool bExplore = false;
				Skill.Tree.INode node = NrTSingleton<User>.Instance._rsSkillTree.GetNode(itemInfo.ResearchCondition.Key);
				if (null == node)
				{
					if (0 < itemInfo.ResearchCondition.Key)
						bExplore = false;
				}
				else
				{
					bExplore = node.STOCK._level >= itemInfo.ResearchCondition.Value;
				}

				if (controller.BuildingData.Level < level || bExplore == false)
					continue;
			}

			shipAll.needCannonItem = needCannonItemList[i];
			shipAll._parentDlg = this;
			listGridItem.Add (shipAll);
		}

		_gridShipRepairList.InsertRange (0, listGridItem);

		SetText(Components.Label_GoldNumber, "0");
	}

	/// <summary>
	/// Adds one ship's repair cost to the totals. Example: durability 600 of 1000 gives 0.4
	/// remaining, so 0.6 damage. A rate of 5000 gives 0.5, so the factor is 0.3, and a BuildFood of
	/// 1000 asks for 300 food before buffs are applied.
	/// </summary>
	public void CalcNeedResourceFromShip(long shipID)
	{
		Ship ship = NrTSingleton<User>.Instance.GetShipInfo(shipID);
		
		if (ship == null)
			return;

		Datas.ShipInfoData info = Datas.ShipInfo.Find (ship.ShipKind);

		if (info == null)
			return;

		string ret = string.Empty;

		Datas.ShipInfoData sid = Datas.ShipInfo.Find (ship.ShipKind);
		
		if (sid == null)
			return;

		double damagePercent = ship.ShipDuability / (double)ship.m_maxDurability;

		long rate = Datas.ConstInfo.RepairingFeesRate;

		// A positive rate in the ship's own data replaces the ConstInfo default.
		if (sid.BuildRepairingFeesRate > 0)
		{
			rate = sid.BuildRepairingFeesRate;
		}
		
		damagePercent = 1.0f - damagePercent;

		// The rate is in ten-thousandths, so 10000 scales the damage by exactly 1.0.
		double recoveryPercent = rate * 0.0001;
		
		damagePercent = damagePercent * recoveryPercent;
		
		BuffAssistant.RequireToProduce itemRequire = new BuffAssistant.RequireToProduce(
			sid.BuildFood * damagePercent,
			sid.BuildOil * damagePercent,
			sid.BuildIron * damagePercent,
			sid.BuildSilver * damagePercent,
			0);

		// The struct is passed by ref, and the totals take the values it holds after
		// BuffAssistant's call.
		NrTSingleton<BuffAssistant>.Instance.CalcToRepairShip(ref itemRequire);

		totalNeedFood += itemRequire.Food;
		totalNeedOil += itemRequire.Oil;
		totalNeedIron += itemRequire.Iron;
		totalNeedSilver += itemRequire.Silver;
	}

	public void ShipRepair ( GameObject sender )
	{
		AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "ui_common_click", AudioManager.ePlayType.FORCE, 0, 0, 1);

		var shipIdList = NrTSingleton<User>.Instance.GetRepairShipIDList ();
		if (shipIdList.Count <= 0)
			return;

		// The request is built on the shared FBB builder from the captured ship ID list. SendBytes
		// is given both the request ID and the ACK ID that answers it.
		Func<object> funcRequest = delegate
		{
			var vectorOffset = PROTOCOL.FLATBUFFERS.GS_SHIP_REPAIR_REQ.CreateShipIDVector(FlatBuffers.NFlatBufferBuilder.FBB, shipIdList.ToArray());
			var packet = PROTOCOL.FLATBUFFERS.GS_SHIP_REPAIR_REQ.CreateGS_SHIP_REPAIR_REQ(FlatBuffers.NFlatBufferBuilder.FBB,
				vectorOffset,0,0,0,0,0,true,false);
			return packet;
		};
		FlatBuffers.NFlatBufferBuilder.SendBytes<PROTOCOL.FLATBUFFERS.GS_SHIP_REPAIR_REQ>(PROTOCOL.GAME.ID.ePACKET_ID.GS_SHIP_REPAIR_REQ, PROTOCOL.GAME.ID.ePACKET_ID.GS_SHIP_REPAIR_ACK, funcRequest, true);

		// Close also resets the totals through initNeedResourceInfo.
		Close ();
	}

	void OnClick_Return()
	{
		PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);
		
		Close();
	}
	
	void OnClick_EmtpySpace(){
		Close ();
	}
}
