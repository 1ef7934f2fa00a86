/*
 * Repairs the building that the current building controller points to. The cost of each resource,
 * the time and the item scale with the building's missing durability. SetGrid_Need_Item computes
 * these costs into fields and lists each nonzero cost as a grid row. UpdateImmButton reads the
 * same fields once a second to price an immediate repair in gold, and CheckNeedResource reads them
 * to validate a repair. Init must run before Open, because Open rebuilds the grid that Init
 * fetched and set up. Either repair button goes through RepairProcess, which checks durability and
 * resources, then SendRepairReq sends a normal (0) or immediate (1) request and the dialog closes.
 */
using System;
using System.Collections.Generic;
using ValtaNix;
using UnityEngine;
using ScrollGrid;

public class WallRepairDlg : UIForm
{
	public enum Components
	{
		Back_Collider,
		Button_X,
		Label_Title,
		Slider_Durability,
		Label_Num,
		Label_Durability,
		ScrollView,
		Grid_NeedResource,
		Button_Repair,
		Label_Repair,
		Label_Time,
		Button_Imm,
		Label_Imm,
		Label_GoldNumber
	}

	private UILabel _Label_Imm;
	private UILabel _Label_ImmGold;
	private ScrollGrid.InfinityGrid _GridNeed;
	/// <summary>
	/// This is the grid's row template; Init adds GridItem_NeedResource to it and hides it.
	/// </summary>
	public GameObject _NeedGridItemPrefab;

	/// <summary>
	/// SetGrid_Need_Item sets these, and RepairProcess compares them to refuse a repair at full
	/// durability.
	/// </summary>
	private double _curDurability;
	private double _maxDurability;

	/// <summary>
	/// SetGrid_Need_Item fills these resource costs. A cost of zero is neither listed nor able to
	/// fail a check.
	/// </summary>
	private long _needFood;
	private long _needOil;
	private long _needIron;
	private long _needSilver;

	/// <summary>
	/// These are set only when the required item kind exists in the item data. CheckNeedResource
	/// skips the item check while either one is zero.
	/// </summary>
	private int _itemKind;
	private long _itemCost;

	/// <summary>
	/// _time holds the repair seconds. UpdateImmButton recomputes _needGold every second.
	/// </summary>
	private long _time;
	private long _needGold;

	public override void Init()
	{
		base.Init();

		_GridNeed = GetControl<ScrollGrid.InfinityGrid>(Components.Grid_NeedResource);
		_NeedGridItemPrefab = _GridNeed._serializeInfo.item;
		_NeedGridItemPrefab.AddComponent<GridItem_NeedResource>();
		_NeedGridItemPrefab.SetActive(false);

		List<object> needList = new List<object>();
		_GridNeed.Init(needList, _NeedGridItemPrefab, new Type[0]);
	}

	public override void BindUIControls()
	{
		base.BindUIControls();
		BindControl<Components>();
	}

	public override void BindUIEvents()
	{
		base.BindUIEvents();
		BindEvent<UIButton>(Components.Button_Imm, OnClick_ImmRepair);
		BindEvent<UIButton>(Components.Button_Repair, OnClick_Repair);
		BindEvent<UIButton>(Components.Button_X, Close);
		BindEvent<UIButton>(Components.Back_Collider, OnClick_EmtpySpace);
	}

	public override void Open()
	{
		base.Open();

		_Label_Imm = GetControl<UILabel>(Components.Label_Imm);
		_Label_ImmGold = GetControl<UILabel>(Components.Label_GoldNumber);
		SetGrid_Need_Item();
		// Runs UpdateImmButton immediately and then every second. Close_End and a tap on the empty
		// background cancel it.
		InvokeRepeating("UpdateImmButton", 0.0f, 1.0f);
	}

	public override void Close()
	{
		base.Close();
		return;
	}

	public override void Close_End()
	{
		CancelInvoke("UpdateImmButton");
		base.Close_End();
	}

	public override void Refresh()
	{
		base.Refresh();
		// Recomputes every cost from the current building data and rebuilds the rows.
		SetGrid_Need_Item();
	}

	void UpdateImmButton()
	{
		_needGold = NrTSingleton<User>.Instance.CalcNeedGoldFromMyAssets(_needFood, _needIron, _needOil, _needSilver, _time);
		_Label_ImmGold.text = _needGold.ToString("#,##0");
		// The colour uses a strict comparison, so holding exactly the needed gold shows red.
		_Label_ImmGold.color = NrTSingleton<User>.Instance.Gold > _needGold ? Color.white : Color.red;

		_Label_Imm.text = string.Format( NTextManager.Instance.GetText( "UI_BUILDING_MENU_COMMON_FREE_COMPLETE" ) );
	}

	void SetGrid_Need_Item()
	{
		this._GridNeed.RemoveRange(0, this._GridNeed._dataManager._TotalDataCount);

		List<object> needList = new List<object>();
		TerritoryBuilding BuildingData = TerritoryBuildingController.CurBuildingController.BuildingData;

		Datas.BuildingInfoData build = Datas.BuildingInfo.Find(BuildingData.kind, BuildingData.Level);
		// Maximum durability is Value0 of the data row for the current level.
		_maxDurability = build.Value0;
		_curDurability = BuildingData.Durability;

		// Costs come from the row for the larger of the level and 2, so levels 0 and 1 use the
		// level-2 costs.
		int buildolv = Math.Max(BuildingData.Level, 2);
		Datas.BuildingInfoData buildingOriginDBData = Datas.BuildingInfo.Find(BuildingData.kind, buildolv);

		// The rate is the missing fraction times BP_RATE(Value2). At durability 600 of 1,000 the
		// missing fraction is 0.4, and if BP_RATE returned 0.5 the rate would be 0.2, turning a
		// build food of 10,000 into 2,000. At full durability the rate is 0, so every cost is
		// zero.
		double rate = (1 - (_curDurability / _maxDurability)) * PublicMethod.BP_RATE(build.Value2);

		BuffAssistant.RequireToProduce require = new BuffAssistant.RequireToProduce();

		require.food = buildingOriginDBData.BuildFood * rate;	
		require.oil = buildingOriginDBData.BuildOil * rate;		
		require.iron = buildingOriginDBData.BuildIron * rate;	
		require.silver = buildingOriginDBData.BuildSilver * rate;
		require.timeSec = buildingOriginDBData.BuildTime * rate;

		// The scaled doubles are read back through the capitalised properties into whole-number
		// fields.
		_needFood = require.Food;
		_needOil = require.Oil;
		_needIron = require.Iron;
		_needSilver = require.Silver;

		_time = require.TimeSec;

		GetControl<UILabel>(Components.Label_Num).text = string.Format("{0}/{1}", PublicUIMethod.ThousandSeparateString((int)_curDurability), PublicUIMethod.ThousandSeparateString((int)_maxDurability));
		GetControl<UISlider>(Components.Slider_Durability).value = (float)(_curDurability / _maxDurability);

		GetControl<UILabel>(Components.Label_Time).text = PublicMethod.ConvertTime(_time);

		// Rows are added only for positive costs, in the order food, iron, oil, silver. The flag
		// marks whether the user holds at least that much. Every row receives all four costs.
		if (_needFood > 0)
		{
			needList.Add(new GridItem_NeedResourceInfo("icon_resource_bread", PublicUIMethod.ThousandSeparateString(_needFood), _needFood <= NrTSingleton<User>.Instance.Food,
				DEFINE.GameDefine.eRESOURCE_TYPE.RT_FOOD, _needFood, _needIron, _needOil, _needSilver));
		}

		if (_needIron > 0)
		{
			needList.Add(new GridItem_NeedResourceInfo("icon_resource_iron", PublicUIMethod.ThousandSeparateString(_needIron), _needIron <= NrTSingleton<User>.Instance.Iron,
				DEFINE.GameDefine.eRESOURCE_TYPE.RT_IRON, _needFood, _needIron, _needOil, _needSilver));
		}

		if (_needOil > 0)
		{
			needList.Add(new GridItem_NeedResourceInfo("icon_resource_wood", PublicUIMethod.ThousandSeparateString(_needOil),  _needOil <= NrTSingleton<User>.Instance.Oil,
				DEFINE.GameDefine.eRESOURCE_TYPE.RT_OIL, _needFood, _needIron, _needOil, _needSilver));
		}

		if (_needSilver > 0)
		{
			needList.Add(new GridItem_NeedResourceInfo("icon_resource_silver", PublicUIMethod.ThousandSeparateString(_needSilver), _needSilver <= NrTSingleton<User>.Instance.Silver,
				DEFINE.GameDefine.eRESOURCE_TYPE.RT_SILVER, _needFood, _needIron, _needOil, _needSilver));
		}

		//아이템 필요 개수

		int needItemKind = buildingOriginDBData.BuildItem;
		// The item count scales by the same rate, then goes through REVISE_REQUIRED and is
		// truncated to int.
		int needItemValue = (int)(PublicMethod.REVISE_REQUIRED(buildingOriginDBData.BuildItemCount * rate));

		Datas.ItemInfoData reqItem = null;
		reqItem = Datas.ItemInfo.Find(needItemKind);
		if (null != reqItem)
		{
			int haveItmNum = NrTSingleton<Inventory>.Instance.GetItemKindNum(needItemKind);
			bool isPrice = haveItmNum >= needItemValue ? true : false;
			// The item row uses a different constructor that also receives this dialog.
			needList.Add(new GridItem_NeedResourceInfo(reqItem.Icon, 
				PublicUIMethod.ThousandSeparateString(needItemValue), isPrice, 
				1, needItemKind, 0, this));
			_itemKind = needItemKind;
			_itemCost = needItemValue;
		}
		else
		{
			needItemKind = 0;
			needItemValue = 0;
		}

		_GridNeed.InsertRange(0, needList);
		// The grid is centred on the first row.
		_GridNeed.CenterOnTarget(0);

	}

	void OnClick_ImmRepair()
	{
		RepairProcess(true);
	}

	void OnClick_Repair()
	{
		AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "selectIcon_T_upgrade", AudioManager.ePlayType.FORCE);
		RepairProcess(false);

		// The tutorial is notified even when RepairProcess returned early on a failed check.
		NrTSingleton<TutorialManager>.Instance.OnClear(TutorialStep.TutorialStep_Type.DLGCLICK, this.gameObject.name, "Button_Repair");
	}

	void OnClick_EmtpySpace()
	{
		CancelInvoke("UpdateImmButton");
		this.Close();
	}

	public void RepairProcess(bool bImm)
	{
		// At full durability a warning box opens and this dialog closes without sending anything.
		if (_curDurability >= _maxDurability)
		{
			MessageBoxDlg msgBox = UIFormManager.Instance.OpenUIForm<MessageBoxDlg>("MessageBoxDlg", "UI Root", true);
			msgBox.Set(NTextManager.Instance.GetText("UI_COMMON_WARNING"), NTextManager.Instance.GetText("ERROR_RAMPART_FULL_ENDURANCE"), NTextManager.Instance.GetText("UI_COMMON_CONFIRM_CHECK"));
			this.Close();
			return;
		}

		if (bImm)
		{
			// An immediate repair checks only gold and the item. A normal repair checks food, oil,
			// iron, silver and then the item, and stops at the first shortage. Any error goes to
			// ErrorNetworkHandler, and the dialog stays open.
			eRESULT err = this.CheckNeedResource(true);
			if (err != eRESULT.ERROR_SUCCESS)
			{
				ErrorNetworkHandler.OnError((int)err);
				return;
			}

			this.SendRepairImm();
		}
		else
		{
			eRESULT err = this.CheckNeedResource();
			if (err != eRESULT.ERROR_SUCCESS)
			{
				ErrorNetworkHandler.OnError((int)err);
				return;
			}

			this.SendRepair();
		}
	}

	eRESULT CheckNeedResource(bool isImm = false)
	{
		eRESULT errcode = eRESULT.ERROR_SUCCESS;

		if (isImm)
		{
			if (_needGold > NrTSingleton<User>.Instance.Gold)
			{
				errcode = eRESULT.ERROR_GOLD_IS_LACKED;
				return errcode;
			}

			// Equal counts pass; only holding fewer than _itemCost fails.
			if (_itemKind > 0 && _itemCost > 0)
			{
				int realItemNum = NrTSingleton<Inventory>.Instance.GetItemKindNum(_itemKind);
				if (realItemNum < _itemCost)
				{
					errcode = eRESULT.ERROR_REPAIR_ITEM_IS_LACKED;
					return errcode;
				}
			}
		}
		else
		{
			if (_needFood > NrTSingleton<User>.Instance.Food)
			{
				errcode = eRESULT.ERROR_BREAD_IS_LACKED;
				return errcode;
			}

			if (_needOil > NrTSingleton<User>.Instance.Oil)
			{
				errcode = eRESULT.ERROR_OIL_IS_LACKED;
				return errcode;
			}

			if (_needIron > NrTSingleton<User>.Instance.Iron)
			{
				errcode = eRESULT.ERROR_IRON_IS_LACKED;
				return errcode;
			}

			if (_needSilver > NrTSingleton<User>.Instance.Silver)
			{
				errcode = eRESULT.ERROR_SILVER_IS_LACKED;
				return errcode;
			}

			if (_itemKind > 0 && _itemCost > 0)
			{
				int realItemNum = NrTSingleton<Inventory>.Instance.GetItemKindNum(_itemKind);
				if (realItemNum < _itemCost)
				{
					errcode = eRESULT.ERROR_REPAIR_ITEM_IS_LACKED;
					return errcode;
				}
			}
		}

		return errcode;
	}

	public void SendRepairImm()
	{
		// The dialog closes right after sending, without waiting for the answer.
		SendRepairReq(1);
		Close();
	}

	public void SendRepair()
	{
		SendRepairReq(0);
		Close();
	}

	// The wall's repair: answered by GS_COMMAND_BUILDING_REPAIR_TYPE_ACK.
	void SendRepairReq(sbyte imm)
	{
		TerritoryBuilding building = TerritoryBuildingController.CurBuildingController.BuildingData;
		// The request is built inside the delegate from the building's kind, a constant 1, the
		// position index cast to short and the immediate flag.
		Func<object> func = () => PROTOCOL.FLATBUFFERS.GS_COMMAND_BUILDING_REPAIR_TYPE_REQ.CreateGS_COMMAND_BUILDING_REPAIR_TYPE_REQ(FlatBuffers.NFlatBufferBuilder.FBB,
			(sbyte)DEFINE.GameDefine.eCOMMAND_TYPE.BUILDING_REPAIR_TYPE, building.kind, 1, (short)building.posIndex, imm);
		FlatBuffers.NFlatBufferBuilder.SendBytes<PROTOCOL.FLATBUFFERS.GS_COMMAND_BUILDING_REPAIR_TYPE_REQ>(PROTOCOL.GAME.ID.ePACKET_ID.GS_COMMAND_BUILDING_REPAIR_TYPE_REQ, PROTOCOL.GAME.ID.ePACKET_ID.GS_COMMAND_BUILDING_REPAIR_TYPE_ACK, func, true);
	}
}
