/*
 * A dialog that shows the next-level upgrade for the building held by
 * TerritoryBuildingController.CurBuildingController. Open fills the resource labels, looks up
 * building data for level + 1, shows or hides the normal and immediate upgrade buttons, formats
 * the build time and fills the grid with prerequisite-building rows and resource-cost rows. While
 * the dialog is open, UpdateImmButton repeats every second to recompute the gold cost of immediate
 * completion. Close_End stops that timer and empties the grid. Both click handlers check the
 * worker queue before sending an extend request, then exit through OnClick_Exit, which releases
 * the button effect before closing.
 */
using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;
using ValtaNix;
using DEFINE;
using ScrollGrid;

public class MainShipRepairDlg : UIForm
{
	/// <summary>
	/// Holds one row per prerequisite building and one per nonzero resource cost. Open inserts the
	/// rows and Close_End removes them all.
	/// </summary>
	private ScrollGrid.InfinityGrid _customGrid;
	private UILabel _Label_Imm;
	private UILabel _Label_ImmGold;

	private Datas.BuildingInfoData _buildingData;

	private GameObject _buttonEffect = null;
	/// <summary>
	/// Holds the gold cost from the latest UpdateImmButton tick. Click_ImmUpgrade compares the
	/// user's gold against this value rather than recomputing it.
	/// </summary>
	private long requireGold;

	/// <summary>
	/// Each member is bound by BindControl&lt;Components&gt;() and then looked up by name through
	/// GetControl and GetGameObject.
	/// </summary>
	public enum Components 
	{
		Label_Bread,
		Label_Iron,
		Label_Wood,
		Label_Silver,
		Button_Return,

		Button_ImmUpgrade,
		Button_Upgrade,
		Label_LevelNo,
		Label_Detail,
		Label_ImmUpgrade,

		Label_GoldNum,
		Label_UpgradeTime,
		
		Grid_NeedResource,
	}

	public override void Init()
	{
		base.Init();

		_customGrid = GetControl<ScrollGrid.InfinityGrid>(Components.Grid_NeedResource);
		// The component is added to the template item before the grid's Init, and the template is
		// hidden. The grid starts with an empty list, and Open supplies the rows.
		_customGrid._serializeInfo.item.AddComponent<GridItem_NeedResource>();
		_customGrid._serializeInfo.item.SetActive(false);
		List<object> __list = new List<object>();
		_customGrid.Init(__list, _customGrid._serializeInfo.item);
	}

	public override void BindUIControls()
	{
		base.BindUIControls();
		BindControl<Components>();
	}

	public override void BindUIEvents()
	{
		BindEvent<UIButton>(Components.Button_Upgrade, Click_Upgrade);
		BindEvent<UIButton>(Components.Button_ImmUpgrade, Click_ImmUpgrade);
		BindEvent<UIButton>(Components.Button_Return, OnClick_Exit);
	}

	private void UpdateImmButton()
	{
		// Passes the four build costs, the constants 1 and 0, and the build time. The result is
		// redrawn with thousands separators, so 12345 shows as "12,345".
		requireGold = NrTSingleton<Territory>.Instance.GetImmediateCompleteResource(
			_buildingData.BuildFood, _buildingData.BuildIron, _buildingData.BuildOil, _buildingData.BuildSilver, 1, 0, _buildingData.BuildTime);
		_Label_ImmGold.text = requireGold.ToString("#,##0");
		// The label is white only when gold is strictly greater than the cost, so a balance equal
		// to the cost shows in red.
		_Label_ImmGold.color = NrTSingleton<User>.Instance.Gold > requireGold ? Color.white : Color.red;

		_Label_Imm.text = NTextManager.Instance.GetText("UI_BUILDING_MENU_COMMON_FREE_COMPLETE");

	}

	public void Click_ImmUpgrade()
	{
		TerritoryBuilding __curbuilding = TerritoryBuildingController.CurBuildingController.BuildingData;
		// A worker command count of 2 or more blocks the request. A failure box is shown if it can
		// be found, and the method returns either way.
		if (NrTSingleton<Territory>.Instance.GetWorkerCommandCount() >= 2)
		{
			MessageBoxDlg __dlgMBox = UIFormManager.Instance.GetUIForm<MessageBoxDlg>( "MessageBoxDlg", "UI Root" );
			if( __dlgMBox != null )
			{
				__dlgMBox.Set( NTextManager.Instance.GetText( "UI_COMMON_FAIL" ), NTextManager.Instance.GetText( "ERROR_FULL_WORKER_QUEUE" ),
					NTextManager.Instance.GetText( "UI_COMMON_CONFIRM_CHECK" ) );
				__dlgMBox.Open();
			}
			return ;
		}

		// This check relies on requireGold from the last timer tick, not on a fresh calculation.
		if (NrTSingleton<User>.Instance.Gold < requireGold)
		{
			PublicUIMethod.WarningEnoughGold ();
			return;
		}

		// Passes true where Click_Upgrade uses the default for the last argument. The dialog then
		// closes.
		NrTSingleton<Territory>.Instance.Send_GS_COMMAND_EXTEND_REQ(__curbuilding.kind, __curbuilding.posIndex, 0, true);
		OnClick_Exit();
	}

	public void Click_Upgrade()
	{
		TerritoryBuilding __curbuilding = TerritoryBuildingController.CurBuildingController.BuildingData;
		if (NrTSingleton<Territory>.Instance.GetWorkerCommandCount() >= 2)
		{
			MessageBoxDlg __dlgMBox = UIFormManager.Instance.GetUIForm<MessageBoxDlg>( "MessageBoxDlg", "UI Root" );
			if( __dlgMBox != null )
			{
				__dlgMBox.Set( NTextManager.Instance.GetText( "UI_COMMON_FAIL" ), NTextManager.Instance.GetText( "ERROR_FULL_WORKER_QUEUE" ),
					NTextManager.Instance.GetText( "UI_COMMON_CONFIRM_CHECK" ) );
				__dlgMBox.Open();
			}
			return ;
		}

		// The request is sent only when this check returns true, but the dialog closes in both
		// cases.
		if (NrTSingleton<Territory>.Instance.CheckAreadyRegistWorkAndErrorMessage(__curbuilding.idx))
		{
			NrTSingleton<Territory>.Instance.Send_GS_COMMAND_EXTEND_REQ(__curbuilding.kind, __curbuilding.posIndex, 0);
		}
		OnClick_Exit();
	}

	public override void Close()
	{
		base.Close();
	}

	public override void Close_End()
	{
		// Stops the one-second refresh that Open started with InvokeRepeating.
		CancelInvoke("UpdateImmButton");
		base.Close_End();
		// Removes every row so the next Open, which inserts at index 0, starts from an empty grid.
		_customGrid.RemoveRange(0, _customGrid._dataManager._TotalDataCount);

		// Passes true here, where Open passes false for the same building.
		PublicUIMethod.SetTerritoryBuildingName(TerritoryBuildingController.CurBuildingController, true);
	}

	public override void Open()
	{
		base.Open();

		GetControl<UILabel>(Components.Label_Bread).text = PublicUIMethod.GetUnitizedString(NrTSingleton<User>.Instance.Food);
		GetControl<UILabel>(Components.Label_Iron).text = PublicUIMethod.GetUnitizedString(NrTSingleton<User>.Instance.Iron);
		GetControl<UILabel>(Components.Label_Wood).text = PublicUIMethod.GetUnitizedString(NrTSingleton<User>.Instance.Oil);
		GetControl<UILabel>(Components.Label_Silver).text = PublicUIMethod.GetUnitizedString(NrTSingleton<User>.Instance.Silver);

		// With no current building, only the four resource labels are set. No rows, timer or
		// effect are created.
		if (TerritoryBuildingController.CurBuildingController == null)
		{
			return;
		}

		#region 건물 이름 변경
		// 건물 이름을 변경한다.
		PublicUIMethod.SetTerritoryBuildingName(TerritoryBuildingController.CurBuildingController, false);
		#endregion

		TerritoryBuilding __curbuilding = TerritoryBuildingController.CurBuildingController.BuildingData;

		int __NextLevel = __curbuilding.Level + 1; // level_req

		GetControl<UILabel>(Components.Label_LevelNo).text = __NextLevel.ToString();

		GetControl<UILabel>(Components.Label_Detail).text = NTextManager.Instance.GetText("UI_COMMON_DETAIL_INFO");

		_Label_Imm = GetControl<UILabel>(Components.Label_ImmUpgrade);
		_Label_ImmGold = GetControl<UILabel>(Components.Label_GoldNum);

		bool checkEnableDraw = false;
		_buildingData = null;
		// Looks up data for the next level. A null result hides both upgrade buttons and returns
		// before the time label, grid, effect and timer are set up.
		_buildingData = Datas.BuildingInfo.Find(__curbuilding.kind, __NextLevel);
		if (_buildingData == null)
		{
			GetControl<UIButton>(Components.Button_Upgrade).gameObject.SetActive(false);
			GetControl<UIButton>(Components.Button_ImmUpgrade).gameObject.SetActive(false);
			return;
		}

		checkEnableDraw = TerritoryController.Instance.IsEnableUpgrade(_buildingData);
		bool checkImmUpgrade = TerritoryController.Instance.IsEnableUpgrade_ExistBuilding(_buildingData);

		GetControl<UIButton>(Components.Button_Upgrade).gameObject.SetActive(checkEnableDraw);
		GetControl<UIButton>(Components.Button_ImmUpgrade).gameObject.SetActive(checkImmUpgrade);

		StringBuilder clearTimeString = new StringBuilder();
		// Converts the build time in seconds into a TimeSpan, and each nonzero unit is appended
		// with its own text. For example, 90061 seconds gives 1 day, 1 hour, 1 minute and 1
		// second, while 3600 gives only the hour part. A build time of 0 leaves the label empty.
		TimeSpan clearTimeSpan = new TimeSpan(0, 0, (int)_buildingData.BuildTime);
		if (clearTimeSpan.Days > 0)
		{
			clearTimeString.Append(clearTimeSpan.Days + NTextManager.Instance.GetText("MEASURE_DAY_COUNT"));
		}
		if (clearTimeSpan.Hours > 0)
		{
			clearTimeString.Append(clearTimeSpan.Hours + NTextManager.Instance.GetText("MEASURE_HOUR_COUNT"));
		}
		if (clearTimeSpan.Minutes > 0)
		{
			clearTimeString.Append(clearTimeSpan.Minutes + NTextManager.Instance.GetText("MEASURE_MINUTE_COUNT"));
		}
		if (clearTimeSpan.Seconds > 0)
		{
			clearTimeString.Append(clearTimeSpan.Seconds + NTextManager.Instance.GetText("MEASURE_SECOND_COUNT"));
		}
		GetControl<UILabel>(Components.Label_UpgradeTime).text = clearTimeString.ToString();

		List<object> __list = new List<object>();

		// Prerequisite rows come first. Each shows the required building's name with the level,
		// and IsExistBuilding decides whether it is met.
		for (int i = 0; i < _buildingData.ReqKindLevelLength; i++)
		{
			Datas.IntPair keyValue = _buildingData.GetReqKindLevel(i);
			int __kind = keyValue.Key;
			int __level = keyValue.Value;
			Datas.BuildingInfoData __data = Datas.BuildingInfo.Find(__kind);
			__list.Add(new GridItem_NeedResourceInfo(string.Empty, NTextManager.Instance.GetText(__data.Name) + "  " + PublicUIMethod.GetLevelString() + __level.ToString(),
				TerritoryController.Instance.IsExistBuilding(__kind, __level), __data.Kind, 0, this));
		}

		bool isEnough = false;

		// A resource row is added only for a positive cost. Each row also carries all four costs
		// along with the one it displays.
		if (_buildingData.BuildFood > 0)
		{
			isEnough = NrTSingleton<User>.Instance.Food >= _buildingData.BuildFood;
			__list.Add(new GridItem_NeedResourceInfo("icon_resource_bread", PublicUIMethod.ThousandSeparateString(_buildingData.BuildFood), isEnough, GameDefine.eRESOURCE_TYPE.FOOD, _buildingData.BuildFood, _buildingData.BuildIron, _buildingData.BuildOil, _buildingData.BuildSilver));
		}
		if (_buildingData.BuildIron > 0)
		{
			isEnough = NrTSingleton<User>.Instance.Iron >= _buildingData.BuildIron;
			__list.Add(new GridItem_NeedResourceInfo("icon_resource_iron", PublicUIMethod.ThousandSeparateString(_buildingData.BuildIron), isEnough, GameDefine.eRESOURCE_TYPE.IRON, _buildingData.BuildFood, _buildingData.BuildIron, _buildingData.BuildOil, _buildingData.BuildSilver));
		}
		if (_buildingData.BuildOil > 0)
		{
			isEnough = NrTSingleton<User>.Instance.Oil >= _buildingData.BuildOil;
			__list.Add(new GridItem_NeedResourceInfo("icon_resource_wood", PublicUIMethod.ThousandSeparateString(_buildingData.BuildOil), isEnough, GameDefine.eRESOURCE_TYPE.OIL, _buildingData.BuildFood, _buildingData.BuildIron, _buildingData.BuildOil, _buildingData.BuildSilver));
		}
		if (_buildingData.BuildSilver > 0)
		{
			isEnough = NrTSingleton<User>.Instance.Silver >= _buildingData.BuildSilver;
			__list.Add(new GridItem_NeedResourceInfo("icon_resource_silver", PublicUIMethod.ThousandSeparateString(_buildingData.BuildSilver), isEnough, GameDefine.eRESOURCE_TYPE.SILVER, _buildingData.BuildFood, _buildingData.BuildIron, _buildingData.BuildOil, _buildingData.BuildSilver));
		}
		_customGrid.InsertRange(0, __list);
		_customGrid.CenterOnTarget(2);

		// The effect is attached to the immediate-upgrade button and released in OnClick_Exit
		// under the same kind.
		_buttonEffect = FXManager.Instance.AcquireInstance((Recycler.KIND_OBJ)2301, GetGameObject(Components.Button_ImmUpgrade), false);

		// Runs UpdateImmButton at once and then every second, so the cost and its colour follow
		// the user's gold while the dialog is open.
		InvokeRepeating("UpdateImmButton", 0, 1);
	}

	private void OnClick_Exit()
	{
		// The field is set to null after release, so a second exit does not release the effect
		// again.
		if (_buttonEffect)
		{
			FXManager.Instance.ReleaseInstance((Recycler.KIND_OBJ)2301, _buttonEffect);
			_buttonEffect = null;
		}

		Close();
	}
}
