/*
 * Shows what it costs to raise the selected territory building to its next level and lets the
 * player start a normal upgrade or an instant one paid in gold. Open calls Refresh_All, which
 * loads the next-level BuildingInfoData into _buildingData. Refresh_NeedResources then fills the
 * requirement grid, sets the _needFood/_needIron/_needOil/_needSilver and item fields, and greys
 * out whichever buttons cannot be used. CheckNeedResource, the click handlers and the
 * once-per-second UpdateImmButton all read those cached needs, so Refresh_NeedResources must run
 * before any of them gives a meaningful answer. Close_End stops the repeating timer, releases the
 * gold-box effect, empties the grid and restores the head and back UI hidden by Open.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Text;
using ValtaNix;
using DEFINE;
using Datas;
using ScrollGrid;
using GameLogic;
using static DEFINE.GameDefine;

/// <summary>
/// Upgrade dialog form; the controls it uses are bound from the Components enum and looked up by
/// those names.
/// </summary>
public class MainUpgradeDlg : UIForm
{
	/// <summary>
	/// Control names that BindControl&lt;Components&gt;() binds and GetControl/SetText/SetActive
	/// look up; each name must match a control in the form.
	/// </summary>
	public enum Components
	{
		Button_ResourceFood,
		Button_ResourceIron,
		Button_ResourceOil,
		Button_ResourceSilver,
		Button_Gold,
		Label_Food,
		Label_Iron,
		Label_Oil,
		Label_Silver,
		Label_Cash,
		Button_Return,
		Button_ImmUpgrade,
		Button_Upgrade,
		Label_NextLevel,
		Label_LevelNo,
		Label_Detail,
		Label_Attack,
		Label_ImmUpgrade,
		Label_GoldNum,
		Label_UpgradeTime,
		Grid_NeedResource,
		Background_Up,
		Background_ImmeUp,
		Label_Upgrade,
		Sprite_Gold,
		Sprite_Goldbox,
		Sprite_Clock,
		FX_UI_Button_SpeededUp,
	}

	public enum BaseKind
	{
		BaseForge = 31000,
		BaseCannon = 32000,
	}

	/// <summary>
	/// Grid holding the requirement rows (buildings, resources, item); Refresh_NeedResources
	/// replaces its contents and Close_End clears it.
	/// </summary>
	ScrollGrid.InfinityGrid _customGrid;

	/// <summary>
	/// Subscribes to resource changes while enabled so the top bar follows live totals; OnDisable
	/// removes the same handler, keeping the two calls paired.
	/// </summary>
	public void OnEnable()
	{
		User.Instance.onChangeResource.Add(OnChangeUserResource);
	}

	public void OnDisable()
	{
		User.Instance.onChangeResource.Remove(OnChangeUserResource);
	}

	/// <summary>
	/// Forwards each resource change (type, delta, new total) to the top resource bar without
	/// touching the requirement grid.
	/// </summary>
	void OnChangeUserResource(eRESOURCE_TYPE resourceType, long changedValue, long totalValue)
	{
		_topResourceBar.OnChangeResources(resourceType, changedValue, totalValue);
	}

	public override void Init()
	{
		base.Init();

		// The grid's serialized template item gets the row component and is deactivated, so the
		// template itself is never shown; the grid starts with an empty data list and is filled
		// later by Refresh_NeedResources.
		_customGrid = GetControl<ScrollGrid.InfinityGrid>(Components.Grid_NeedResource);
		_customGrid._serializeInfo.item.AddComponent<GridItem_NeedResource>();
		_customGrid._serializeInfo.item.SetActive(false);

		List<object> datas = new List<object>();
		_customGrid.Init(datas, _customGrid._serializeInfo.item);

		// Reuses a TopResourceBar already on the object and adds one only when missing, so
		// repeated Init calls do not stack components.
		_topResourceBar = gameObject.GetComponent<TopResourceBar>();
		if (_topResourceBar == null)
			_topResourceBar = gameObject.AddComponent<TopResourceBar>();
		_topResourceBar.Init(gameObject);

		// The "next level" prefix is set once here; the level number itself goes into
		// Label_LevelNo on every Refresh_All.
		string msg = string.Format("{0} [FFD24C]{1}[-]", NTextManager.Instance.GetText("UI_COMMON_NEXT_LEVEL_NEXT"),
			PublicUIMethod.GetLevelString());
		SetText(Components.Label_NextLevel, msg);
	}

	/// <summary>
	/// 컨트롤 바인드
	/// </summary>
	public override void BindUIControls()
	{
		base.BindUIControls();
		BindControl<Components>();

		// The colours are captured from the labels as laid out, so SetGray_ImmeUp and SetGray_Up
		// can restore them when a button is ungreyed; this must run before any SetGray call, or
		// the default Color value would be restored instead.
		_goldColor = GetControl<UILabel>(Components.Label_GoldNum).color;
		_timeColor = GetControl<UILabel>(Components.Label_UpgradeTime).color;
		_generalColor = GetControl<UILabel>(Components.Label_ImmUpgrade).color;

		// Cached instant-upgrade labels, rewritten every second by UpdateImmButton.
		_Label_Imm = GetControl<UILabel>(Components.Label_ImmUpgrade);
		_Label_ImmGold = GetControl<UILabel>(Components.Label_GoldNum);
	}

	/// <summary>
	/// 이벤트 바인드
	/// </summary>
	public override void BindUIEvents()
	{
		base.BindEvent<UIButton>(Components.Button_Upgrade, Click_Upgrade);
		base.BindEvent<UIButton>(Components.Button_ImmUpgrade, Click_ImmUpgrade);
		base.BindEvent<UIButton>(Components.Button_Return, OnClick_Exit);
		base.BindEvent<UIButton>(Components.Button_ResourceFood, OnClick_ResourceFood);
		base.BindEvent<UIButton>(Components.Button_ResourceIron, OnClick_ResourceIron);
		base.BindEvent<UIButton>(Components.Button_ResourceOil, OnClick_ResourceOil);
		base.BindEvent<UIButton>(Components.Button_ResourceSilver, OnClick_ResourceSilver);

		base.BindEvent<UIButton>(Components.Button_Gold, OnClick_GoldBox);
	}

	/// <summary>
	/// Prices the instant upgrade in gold: the speed-buffed build time minus the free build time is
	/// charged along with the cached resource needs, and the gold equivalent of the required key
	/// item is added. For example, a buffed time of 600 s with 300 s free charges for 300 s. The
	/// method runs every second via InvokeRepeating and also at the start of CheckNeedResource, so
	/// _needGold is always current before a gold check.
	/// </summary>
	void UpdateImmButton()
	{
		if (_buildingData == null)
		{
			return;
		}

		long imm_need_time = BuffCalculator.GetTimeWithSpeedBuff(User.Instance.GetBuffStatManager(),
			(int)DEFINE.GameDefine.eBUFF_STAT_KIND.SPEED_BUILD, _buildingData.BuildTime);
		long free_time = User.GetFreeBuildTime();
		_needGold = User.Instance.CalcNeedGoldFromMyAssets(_needFood, _needIron, _needOil, _needSilver, imm_need_time - free_time);
		_needGold += User.Instance.CalcNeedKeyItemToGold(_buildingData.BuildItem, _buildingData.BuildItemCount);
		
		// A cost of zero or less shows the "free" text instead of a number.
		if (_needGold > 0)
		{
			_Label_ImmGold.text = _needGold.ToString("#,##0");
		}
		else
		{
			_Label_ImmGold.text = NTextManager.Instance.GetText("UI_COMMON_FREE");
		}
		_Label_Imm.text = NTextManager.Instance.GetText("UI_BUILDING_MENU_COMMON_FREE_COMPLETE");
	}	

	/// <summary>
	/// Instant upgrade sequence: validate gold and prerequisite buildings, confirm a current
	/// building exists below level 24, re-check gold, send the extend request with the immediate
	/// flag, grey both buttons, and then either close or stay open with _bImmUpgrade set.
	/// </summary>
	public void Click_ImmUpgrade()
	{
		string alarmString = string.Empty;
		if (IsImmUpgradePossible(out alarmString) == false)
		{
			// An empty message means IsImmUpgradePossible has already shown the gold warning, so
			// no second popup is opened.
			if (alarmString.Equals(string.Empty) == true)
			{
				return;
			}

			{
				PopUpAlarmDlg dlg = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>("PopUpAlarmDlg", "UI Root");
				if (dlg != null)
				{
					dlg.Set(alarmString, "Round_Alarm");
				}
			}
			return;
		}

		if (TerritoryBuildingController.CurBuildingController == null)
		{
			return;
		}
		if (TerritoryBuildingController.CurBuildingController.BuildingData == null)
		{
			return;
		}

		TerritoryBuilding curBuilding = TerritoryBuildingController.CurBuildingController.BuildingData;
		// Level 24 is the cap used throughout this dialog; nothing is sent for a building already
		// at it.
		if (curBuilding.Level >= 24)
		{
			return;
		}

		// Passing true makes CheckNeedResource compare only the recomputed gold cost against the
		// player's gold.
		eRESULT result = CheckNeedResource(true);
		if (result != eRESULT.OK)
		{
			ErrorNetworkHandler.OnError((int)result);
			return;
		}

		int buildItemKind = 0;
		if (_buildingData != null)
		{
			buildItemKind = _buildingData.BuildItem;
		}
		Territory.Instance.Send_GS_COMMAND_EXTEND_REQ(curBuilding.kind, curBuilding.posIndex, buildItemKind, true);

		// Both buttons are greyed as soon as the request goes out; because _bImmUpgrade is then
		// set, Refresh skips Refresh_NeedResources and leaves them grey until Refresh_All(true)
		// clears the flag.
		SetGray_ImmeUp(true);
		SetGray_Up(true);

		if (CheckCloseUI_ImmUpgrade(curBuilding) == true)
		{
			Exit();
			return;
		}

		// Keeps the dialog open in the pending state; Refresh honours this flag.
		_bImmUpgrade = true;
	}

	/// <summary>
	/// Decides whether the dialog closes right after an instant upgrade. It returns true for the
	/// castle itself, when the new level reaches 24, when the new level equals the castle's current
	/// level, and for the listed kinds when they are at level 1. For example, a building at level 9
	/// under a level-10 castle reaches 10 and closes the dialog.
	/// </summary>
	bool CheckCloseUI_ImmUpgrade(TerritoryBuilding curBuilding)
	{
		const int CASTLE = 1;
		const int MAX_BUILDING_LEVEL = 24;

		// 본부
		if (curBuilding.kind == CASTLE)
		{
			return true;
		}

		// 최대레벨
		if ((curBuilding.Level + 1) == MAX_BUILDING_LEVEL)
		{
			return true;
		}

		// 본부 최대레벨
		if (TerritoryController.Instance.GetBuildLevelFromKind(CASTLE) == (curBuilding.Level + 1))
		{
			return true;
		}

		// 첫 건설건물
		if (curBuilding.Level == 1)
		{
			// Only these kinds close the dialog from level 1; any other kind at level 1 falls
			// through to false.
			switch ((BUILDINGKIND)curBuilding.kind)
			{
				case BUILDINGKIND.GOLDMINE:
				case BUILDINGKIND.IRONMINE:
				case BUILDINGKIND.OILMINE:
				case BUILDINGKIND.CROPS:
				case BUILDINGKIND.CHURCH:
				case BUILDINGKIND.BARRACK:
				case BUILDINGKIND.HELIPORT:
				{
					return true;
				}
			}
		}

		return false;
	}

	/// <summary>
	/// Normal upgrade: on any unmet condition the "lack" alarm is shown; otherwise a click sound
	/// plays, the level cap and resources are re-checked, the request is sent when a work slot
	/// check passes, and the dialog closes.
	/// </summary>
	public void Click_Upgrade()
	{
		if (IsUpgradePossible() == false)
		{
			PopUpAlarmDlg pd = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>("PopUpAlarmDlg", "UI Root");
			if (pd != null)
			{
				pd.Set(NTextManager.Instance.GetText("ERROR_UPGRADE_FAIL_LACK"), "Round_Alarm");
			}
			return;
		}

		TerritoryBuilding curBuilding = TerritoryBuildingController.CurBuildingController.BuildingData;

		AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "selectIcon_T_upgrade", AudioManager.ePlayType.FORCE);

		// The level cap and resource failures return without closing, leaving the dialog open.
		if (curBuilding.Level >= 24)
		{
			return;
		}


		eRESULT result = CheckNeedResource();
		if (result != eRESULT.OK)
		{
			ErrorNetworkHandler.OnError((int)result);
			return;
		}

		// The extend request is sent only when CheckWorkslotForUpgrade returns true for the target
		// level; Exit runs either way.
		if (Territory.Instance.CheckWorkslotForUpgrade(curBuilding.kind, (curBuilding.Level + 1)) == true)
		{
			int buildItemKind = 0;
			if (_buildingData != null)
			{
				buildItemKind = _buildingData.BuildItem;
			}
			Territory.Instance.Send_GS_COMMAND_EXTEND_REQ(curBuilding.kind, curBuilding.posIndex, buildItemKind);
		}

		Exit();
	}

	/// <summary>
	/// Returns the first shortfall found. Instant mode checks gold only, after UpdateImmButton has
	/// refreshed _needGold. Normal mode checks food, iron, oil, silver and then the item, in that
	/// order, so lacking both iron and oil yields LACK_IRON. The item is checked only when both its
	/// kind and its count are positive.
	/// </summary>
	eRESULT CheckNeedResource(bool isImm = false)
	{
		eRESULT result = eRESULT.OK;
		UpdateImmButton();
		if (isImm == true)
		{
			if (_needGold > User.Instance.Gold)
			{
				result = eRESULT.LACK_GOLD;
			}
		}
		else
		{
			if (_needFood > User.Instance.Food)
			{
				result = eRESULT.LACK_FOOD;
			}
			else if (_needIron > User.Instance.Iron)
			{
				result = eRESULT.LACK_IRON;
			}
			else if (_needOil > User.Instance.Oil)
			{
				result = eRESULT.LACK_OIL;
			}
			else if (_needSilver > User.Instance.Silver)
			{
				result = eRESULT.LACK_SILVER;
			}
			else if (_needItemKind > 0 && _needItemCount > 0)
			{
				// The inventory count for the required item kind is compared against the count
				// cached by Refresh_NeedResources.
				int invenCount = Inventory.Instance.GetItemKindNum(_needItemKind);
				if(invenCount < _needItemCount)
				{
					result = eRESULT.LACK_ITEM;
				}
			}
		}

		return result;
	}

	/// <summary>
	/// On hide, resets the camera controller under the current building, if there is one.
	/// </summary>
	public override void Hide()
	{
		base.Hide();

		TerritoryBuildingController BuildingController = TerritoryBuildingController.CurBuildingController;
		if (BuildingController != null)
		{
			CamController_Object cam = BuildingController.gameObject.GetComponentInChildren<CamController_Object>();
			if (cam != null)
			{
				cam.Reset();
			}
		}
	}

	/// <summary>
	/// Restarts the level-flag tween on the current building before the base close runs.
	/// </summary>
	public override void Close()
	{
		TerritoryBuildingController BuildingController = TerritoryBuildingController.CurBuildingController;
		if (BuildingController != null && BuildingController.LevelFlagDlg != null)
		{
			TerritoryBuildingController.CurBuildingController.LevelFlagDlg.ActiveTween(true);
		}

		base.Close();
	}

	/// <summary>
	/// Undoes what Open set up: stops the UpdateImmButton repeat by name, returns the gold-box
	/// effect to FXManager, empties the grid, and shows the building name and head UI again. The
	/// back UI comes back only when SetIgnoreParentDlg was not called.
	/// </summary>
	public override void Close_End()
	{
		CancelInvoke("UpdateImmButton");

		if (null != _goldBoxEffect)
		{
			FXManager.Instance.ReleaseInstance(Recycler.KIND_OBJ.FX_UI_Button_Effect_G_1, _goldBoxEffect);
        	_goldBoxEffect = null;
		}

		base.Close_End();

		_customGrid.RemoveRange(0, _customGrid._dataManager._TotalDataCount);

		PublicUIMethod.SetTerritoryBuildingName(TerritoryBuildingController.CurBuildingController, true);
		ShowBuildingNameUI(true);

		PublicUIMethod.OpenAllHeadUI();
		if (_ignoreParentDlg == true)
		{
			return;
		}

		PublicUIMethod.ShowBackUI();
	}

	/// <summary>
	/// Open resets this flag to false, so it has to be set after opening to affect the next close.
	/// </summary>
	public void SetIgnoreParentDlg()
	{
		_ignoreParentDlg = true;
	}

	/// <summary>
	/// 열림
	/// </summary>
	public override void Open()
	{
		gameObject.SetActive(true);

		base.Open();

		ShowBuildingNameUI(false);

		_ignoreParentDlg = false;

		PublicUIMethod.CloseAllHeadUI();
		PublicUIMethod.HideBackUI();

		if (TerritoryBuildingController.CurBuildingController == null)
		{
			return;
		}

		PublicUIMethod.SetTerritoryBuildingName(TerritoryBuildingController.CurBuildingController, false);

		Refresh_All();

		// Calls UpdateImmButton immediately and then every second; the method name must match the
		// CancelInvoke in Close_End.
		InvokeRepeating("UpdateImmButton", 0f, 1f);

		// The effect is acquired only when none is held, so reopening before Close_End does not
		// acquire a second instance.
		if (null == _goldBoxEffect)
		{
			_goldBoxEffect = FXManager.Instance.AcquireInstance(Recycler.KIND_OBJ.FX_UI_Button_Effect_G_1,
				GetControl<UISprite>(MainUpgradeDlg.Components.Sprite_Goldbox).gameObject, false);
		}
		_topResourceBar.UpdateResource();
	}

	/// <summary>
	/// Skips work while the dialog is inactive; while an instant upgrade is pending, the
	/// requirement rows and button states are left untouched.
	/// </summary>
	public override void Refresh()
	{
		base.Refresh();

		if(!isActiveAndEnabled)
		{
			return;
		}			

		if (_bImmUpgrade == false)
		{
			Refresh_NeedResources();
		}
	}

	/// <summary>
	/// Each resource button opens the purchase dialog for that resource.
	/// </summary>
	void OnClick_ResourceFood()
	{
		PurchaseResourceDlg.OpenFood();
	}

	void OnClick_ResourceOil()
	{
		PurchaseResourceDlg.OpenOil();
	}

	void OnClick_ResourceIron()
	{
		PurchaseResourceDlg.OpenIron();
	}

	void OnClick_ResourceSilver()
	{
		PurchaseResourceDlg.OpenSilver();
	}

	/// <summary>
	/// Requests the gold shop list, tagged with the gold-button entry route.
	/// </summary>
	void OnClick_GoldBox()
	{
		User.Instance.SendGS_SHOP_GOLD_LIST_GET_REQ(PackageShop.PAYMENT_LOG_ENTRY_ROUTE.GOLD_BUTTON);
	}

	void OnClick_Exit()
	{
		TerritoryBuildingController BuildingController = TerritoryBuildingController.CurBuildingController;
		if (BuildingController != null && BuildingController.LevelFlagDlg != null)
		{
			TerritoryBuildingController.CurBuildingController.LevelFlagDlg.ActiveTween(true);
		}

		PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);
		Exit();
	}

	/// <summary>
	/// Closes through UIFormManager by form name, which leads into Close and Close_End.
	/// </summary>
	void Exit()
	{
		UIFormManager.Instance.CloseUIForm<MainUpgradeDlg>("MainUpgradeDlg");
	}

	/// <summary>
	/// Passing true greys the instant button: the speed-up effect is hidden, the sprites go grey
	/// and the labels turn gray. Passing false restores the colours captured in BindUIControls.
	/// </summary>
	void SetGray_ImmeUp(bool enable)
	{
		SetActive(MainUpgradeDlg.Components.FX_UI_Button_SpeededUp, !enable);
		GetControl<UISprite>(MainUpgradeDlg.Components.Background_ImmeUp).gray = enable;
		GetControl<UISprite>(MainUpgradeDlg.Components.Sprite_Gold).gray = enable;
		GetControl<UILabel>(Components.Label_ImmUpgrade).color = enable ? Color.gray : _generalColor;
		GetControl<UILabel>(Components.Label_GoldNum).color = enable ? Color.gray : _goldColor;
	}

	/// <summary>
	/// Same as SetGray_ImmeUp for the normal upgrade button, including the clock sprite, which is
	/// restored to the general label colour.
	/// </summary>
	void SetGray_Up(bool enable)
	{
		GetControl<UISprite>(MainUpgradeDlg.Components.Background_Up).gray = enable;
		GetControl<UILabel>(MainUpgradeDlg.Components.Label_Upgrade).color = enable ? Color.gray : _generalColor;
		GetControl<UILabel>(Components.Label_UpgradeTime).color = enable ? Color.gray : _timeColor;
		GetControl<UISprite>(Components.Sprite_Clock).color = enable ? Color.gray : _generalColor;
	}

	/// <summary>
	/// The build item required for the next level, cached by Refresh_NeedResources and read by
	/// CheckNeedResource; both are zero when the level needs no known item.
	/// </summary>
	int _needItemKind = 0;
	int _needItemCount = 0;
	/// <summary>
	/// Forwards _hireTime and _needWorkGold to Territory.HireWorkSlot.
	/// </summary>
	void ReqHireWorkSlot()
	{
		Territory.Instance.HireWorkSlot(_hireTime, _needWorkGold);
	}

	/// <summary>
	/// Shared static buffers that are reused to build the row texts; each use clears them first
	/// (Length = 0 or Clear).
	/// </summary>
	static StringBuilder localstr = new StringBuilder(128);
	static StringBuilder tempStr = new StringBuilder(128);

	/// <summary>
	/// Shows or hides the floating name of the current building immediately.
	/// </summary>
	void ShowBuildingNameUI(bool enable)
	{
		if (null != TerritoryBuildingController.CurBuildingController)
		{
			TerritoryBuildingController.CurBuildingController.ShowNameImmed(enable);
		}
	}

	/// <summary>
	/// At the level cap the detail text is blank; otherwise it shows the description of the first
	/// BuildingDetailInfo entry for this building kind.
	/// </summary>
	void SetDetailInfo()
	{
		TerritoryBuilding curBuilding = TerritoryBuildingController.CurBuildingController.BuildingData;

		if (curBuilding.Level >= 24)
		{
			GetControl<UILabel>(Components.Label_Detail).text = string.Empty;
			return;
		}

		string resultDetail = string.Empty;
		List<Datas.BuildingDetailInfoData> infoList = Datas.BuildingDetailInfo.Find(curBuilding.kind);

		resultDetail = NTextManager.Instance.GetText(infoList[0].Desc);

		GetControl<UILabel>(Components.Label_Detail).text = resultDetail;
	}

	/// <summary>
	/// Builds the castle hint. It maps every level-1 building kind to the castle level it requires,
	/// picks the smallest required level above the current one, and lists the names of the kinds
	/// needing exactly that level, leaving out the barrack. For example, at castle level 5 with
	/// requirements of 3, 7, 7 and 9, it lists the two kinds that need 7.
	/// </summary>
	string SetCastleDetail()
	{
		string result = string.Empty;

		TerritoryBuilding curBuilding = TerritoryBuildingController.CurBuildingController.BuildingData;
		
		Dictionary<int, int> buildingDici = new Dictionary<int, int>();
		for (int i = 0; i < Datas.BuildingInfo.Length; i++)
		{
			BuildingInfoData buildingInfo = Datas.BuildingInfo.Get(i);
			
			if(buildingInfo.Level != 1)
			{
				continue;
			}
			
			// Only the first castle entry among a kind's prerequisites is recorded.
			for (int j = 0; j < buildingInfo.ReqKindLevelLength; j++)
			{
				IntPair intPair = buildingInfo.GetReqKindLevel(j);
				if(intPair.Key == (int)BUILDINGKIND.CASTLE)
				{
					buildingDici.Add(buildingInfo.Kind, intPair.Value);
					break;
				}
			}
		}

		if (buildingDici.Count > 0)
		{
			StringBuilder buildNameStr = new StringBuilder();
			int min = int.MaxValue;
			foreach (KeyValuePair<int, int> pair in buildingDici)
			{
				int castLevel = pair.Value;
				
				// Requirements at or below the current level are ignored; if every requirement is,
				// min stays int.MaxValue, no name matches and the result remains empty.
				if(castLevel < min)
				{
					if(castLevel > curBuilding.Level)
					{
						min = castLevel;	
					}
				}
			}
			
			int cnt = 0;
			foreach (KeyValuePair<int, int> pair in buildingDici)
			{
				if(min != pair.Value)
					continue;
				
				BuildingInfoData bdingInfo = Datas.BuildingInfo.Find(pair.Key);
				if(bdingInfo == null || bdingInfo != null && bdingInfo.Kind == (int)BUILDINGKIND.BARRACK)
					continue;
				
				if (cnt > 0)
				{
					buildNameStr.Append(string.Format(", {0}", NTextManager.Instance.GetText(bdingInfo.Name)));
				}
				else
				{
					buildNameStr.Append(NTextManager.Instance.GetText(bdingInfo.Name));
				}

				cnt++;
			}

			if (cnt > 0)
			{
				result = string.Format(NTextManager.Instance.GetText("UI_BUILDING_UPGRADE_OPEN_CASTLE"), min, buildNameStr.ToString());
			}
		}

		return result;
	}

	/// <summary>
	/// Scans levels from the next one up to 23 for the first whose Value0 exceeds the current
	/// level's, treats that Value0 as an army kind, and formats that level with the army's name. If
	/// no level qualifies, armyKind stays 0 and text is produced only if ArmyInfo.Find(0) returns
	/// data.
	/// </summary>
	string SetBarrackDetail()
	{
		string result = string.Empty;

		TerritoryBuilding curBuilding = TerritoryBuildingController.CurBuildingController.BuildingData;
		
		int armyKind = 0;
		int Level = 0;

		BuildingInfoData curInfo = BuildingInfo.Find(curBuilding.kind, curBuilding.Level);

		for (int i = (curBuilding.Level + 1); i < 24; i++)
		{
			BuildingInfoData binfo = BuildingInfo.Find(curBuilding.kind, i);
			if(binfo != null)
			{
				if(binfo.Value0 > curInfo.Value0)
				{
					armyKind = (int)binfo.Value0;
					Level = i;
					break;
				}
			}
		}
		
		ArmyInfoData armyInfo = Datas.ArmyInfo.Find(armyKind);
		if(armyInfo != null)
		{
			result = string.Format(NTextManager.Instance.GetText("UI_BUILDING_ARMORY_UPGRADE_PRODUCTION"), Level, NTextManager.Instance.GetText(armyInfo.Name) );
		}

		return result;
	}

	/// <summary>
	/// Same scan as SetBarrackDetail, with Value0 looked up as a ship kind to name the first ship
	/// unlocked above the current level.
	/// </summary>
	string SetShipyardDetail()
	{
		string result = string.Empty;

		TerritoryBuilding curBuilding = TerritoryBuildingController.CurBuildingController.BuildingData;
		
		int shipKind = 0;
		int Level = 0;

		BuildingInfoData curInfo = BuildingInfo.Find(curBuilding.kind, curBuilding.Level);

		for (int i = curBuilding.Level + 1; i < 24; i++)
		{
			BuildingInfoData binfo = BuildingInfo.Find(curBuilding.kind, i);
			if(binfo != null)
			{
				if(binfo.Value0 > curInfo.Value0)
				{
					shipKind = (int)binfo.Value0;
					Level = i;
					break;
				}
			}
		}
		
		ShipInfoData shipInfo = ShipInfo.Find(shipKind);
		if(shipInfo != null)
		{
			result = string.Format(NTextManager.Instance.GetText("UI_BUILDING_UPGRADE_SHIPYARD_SHIPBILDING"), Level, NTextManager.Instance.GetText(shipInfo.Name) );
		}

		return result;
	}

	/// <summary>
	/// Builds the research hint. It collects the level-0 research entries whose royal society
	/// requirement is above the current level and keeps the lowest such requirement as minKind.
	/// Entries needing exactly minKind are counted per group; the first non-empty group in the
	/// order reign, munitions, battle, ship, war, economy is named, and the remaining count is
	/// added as "others".
	/// </summary>
	string SetRoyalDetail()
	{
		string result = string.Empty;
		
		TerritoryBuilding curBuilding = TerritoryBuildingController.CurBuildingController.BuildingData;

		List<int> prevKinds = new List<int>();
		int minKind = int.MaxValue;
		int maxKindCount = Datas.RoyalsocietyInfo.Length;
		for (int i = 0; i < maxKindCount; i++)
		{
			RoyalsocietyInfoData infoData = Datas.RoyalsocietyInfo.Get(i);

			if (infoData.Level != 0)
			{
				continue;
			}
			
			int buildingLimit = 0;
			if (infoData.NeedBuilding((int)BUILDINGKIND.ROYALSOCIETY, ref buildingLimit))
			{
				if (buildingLimit > curBuilding.Level)
				{
					prevKinds.Add(infoData.Kind);
				}
			}
		}

		minKind = int.MaxValue;
		for (int i = 0; i < prevKinds.Count; i++)
		{
			RoyalsocietyInfoData infoData = Datas.RoyalsocietyInfo.Find(prevKinds[i], 0);

			int buildingLimit = 0;
			infoData.NeedBuilding((int)BUILDINGKIND.ROYALSOCIETY, ref buildingLimit);
			if (buildingLimit < minKind)
			{
				if (buildingLimit > curBuilding.Level)
				{
					minKind = buildingLimit;
				}
			}
		}

		// Per-group counters, in the same order as the if-chain below that chooses which group is
		// named.
		int group_1 = 0;
		int group_2 = 0;
		int group_3 = 0;
		int group_4 = 0;
		int group_5 = 0;
		int group_6 = 0;
		StringBuilder groupingString = new StringBuilder();

		for (int i = 0; i < prevKinds.Count; i++)
		{
			RoyalsocietyInfoData infoData = Datas.RoyalsocietyInfo.Find(prevKinds[i], 0);
			int buildingLimit = 0;
			infoData.NeedBuilding((int)BUILDINGKIND.ROYALSOCIETY, ref buildingLimit);
			if (buildingLimit != minKind)
			{
				continue;
			}

			RoyalsocietyUiInfoData uiInfo = Datas.RoyalsocietyUiInfo.Find(prevKinds[i]);
			switch (uiInfo.Group)
			{
				case RoyalsocietyGroup.REIGN:
				{
					group_1++;
					break;
				}
				case RoyalsocietyGroup.AMMOTION:
				{
					group_2++;
					break;
				}
				case RoyalsocietyGroup.BATTLE:
				{
					group_3++;
					break;
				}
				case RoyalsocietyGroup.SHIP:
				{
					group_4++;
					break;
				}
				case RoyalsocietyGroup.WAR:
				{
					group_5++;
					break;
				}
				case RoyalsocietyGroup.ECONOMY:
				{
					group_6++;
					break;
				}
				default:
				{
					break;
				}
			}
		}

		// showGroup records the named group's count so it can be subtracted from the total; for
		// example, 2 battle plus 1 ship names battle and reports 1 other.
		int showGroup = 0;
		if (group_1 > 0)
		{
			groupingString.AppendFormat("{0} {1}{2}", NTextManager.Instance.GetText("ROYALSOCIETY_CATEGORY_REIGN"), group_1,
				NTextManager.Instance.GetText("ROYALSOCIETY_CATEGORY"));
			showGroup = group_1;
		}
		else if (group_2 > 0)
		{
			groupingString.AppendFormat("{0} {1}{2}", NTextManager.Instance.GetText("ROYALSOCIETY_CATEGORY_MUNITIONS"), group_2,
				NTextManager.Instance.GetText("ROYALSOCIETY_CATEGORY"));
			showGroup = group_2;
		}
		else if (group_3 > 0)
		{
			groupingString.AppendFormat("{0} {1}{2}", NTextManager.Instance.GetText("ROYALSOCIETY_CATEGORY_BATTLE"), group_3,
				NTextManager.Instance.GetText("ROYALSOCIETY_CATEGORY"));
			showGroup = group_3;
		}
		else if (group_4 > 0)
		{
			groupingString.AppendFormat("{0} {1}{2}", NTextManager.Instance.GetText("ROYALSOCIETY_CATEGORY_SHIP"), group_4,
				NTextManager.Instance.GetText("ROYALSOCIETY_CATEGORY"));
			showGroup = group_4;
		}
		else if (group_5 > 0)
		{
			groupingString.AppendFormat("{0} {1}{2}", NTextManager.Instance.GetText("ROYALSOCIETY_CATEGORY_WAR"), group_5,
				NTextManager.Instance.GetText("ROYALSOCIETY_CATEGORY"));
			showGroup = group_5;
		}
		else if (group_6 > 0)
		{
			groupingString.AppendFormat("{0} {1}{2}", NTextManager.Instance.GetText("ROYALSOCIETY_CATEGORY_ECONOMY"), group_6,
				NTextManager.Instance.GetText("ROYALSOCIETY_CATEGORY"));
			showGroup = group_6;
		}

		int groupOthers = group_1 + group_2 + group_3 + group_4 + group_5 + group_6 - showGroup;
		if (groupOthers > 0)
		{
			groupingString.AppendFormat(NTextManager.Instance.GetText("UI_ROYALSOCIETY_DESC_OTHER"), groupOthers,
					NTextManager.Instance.GetText("ROYALSOCIETY_CATEGORY"));
		}

		result = string.Format(NTextManager.Instance.GetText("UI_BUILDING_UPGRADE_ROYALSOCIETY_RESEARCH"), minKind, groupingString.ToString());
		return result;
	}

	/// <summary>
	/// Finds the first level up to 24 where Value0 rises and shows that level with the new Value0
	/// as a number; it returns empty when nothing rises.
	/// </summary>
	string SetHangarDetail()
	{
		string result = string.Empty;

		TerritoryBuilding curBuilding = TerritoryBuildingController.CurBuildingController.BuildingData;

		BuildingInfoData curInfo = BuildingInfo.Find(curBuilding.kind, curBuilding.Level);
		int buildLevel = 0;
		int value0 = 0;
		for (int i = (curBuilding.Level + 1); i <= 24; i++)
		{
			BuildingInfoData binfo = BuildingInfo.Find(curBuilding.kind, i);
			if (binfo != null)
			{
				if (binfo.Value0 > curInfo.Value0)
				{
					value0 = (int)binfo.Value0;
					buildLevel = i;
					break;
				}
			}
		}
		
		if(buildLevel > 0 && value0 > 0)
		{
			result = string.Format(NTextManager.Instance.GetText("UI_HANGAR_UPGRADE_DESC"), buildLevel, value0.ToString());
		}
		else
		{
			result = string.Empty;
		}

		return result;
	}

	/// <summary>
	/// Finds the first level up to 24 where Value3 rises, then names the level-1 aircraft whose
	/// kind is the current Value3 plus one. For example, a current Value3 of 2 names aircraft kind
	/// 3.
	/// </summary>
	string SetAirFactoryDetail()
	{
		string result = string.Empty;

		TerritoryBuilding curBuilding = TerritoryBuildingController.CurBuildingController.BuildingData;

		BuildingInfoData curInfo = BuildingInfo.Find(curBuilding.kind, curBuilding.Level);
		int buildLevel = 0;
		int value3 = 0;
		for (int i = (curBuilding.Level + 1); i <= 24; i++)
		{
			BuildingInfoData binfo = BuildingInfo.Find(curBuilding.kind, i);
			if (binfo != null)
			{
				if (binfo.Value3 > curInfo.Value3)
				{
					value3 = (int)binfo.Value3;
					buildLevel = i;
					break;
				}
			}
		}
		
		if(buildLevel > 0 && value3 > 0)
		{
			AircraftInfoData airInfo = Datas.AircraftInfo.Find((int)curInfo.Value3 + 1, 1);
			if(airInfo != null)
			{
				string name = NTextManager.Instance.GetText(airInfo.Name);
				result = string.Format(NTextManager.Instance.GetText("UI_BUILDING_UPGRADE_FORGE_CANNON_CRAFT"), buildLevel, name);
			}
		}
		else
		{
			result = string.Empty;
		}

		return result;
	}

	/// <summary>
	/// Same scan on Value0, treating the value as a missile kind; the text is empty when
	/// MissileInfo has no entry for it.
	/// </summary>
	string SetBoomhouseDetail()
	{
		string result = string.Empty;

		TerritoryBuilding curBuilding = TerritoryBuildingController.CurBuildingController.BuildingData;

		BuildingInfoData curInfo = BuildingInfo.Find(curBuilding.kind, curBuilding.Level);
		int buildLevel = 0;
		int value0 = 0;
		for (int i = (curBuilding.Level + 1); i <= 24; i++)
		{
			BuildingInfoData binfo = BuildingInfo.Find(curBuilding.kind, i);
			if (binfo != null)
			{
				if (binfo.Value0 > curInfo.Value0)
				{
					value0 = (int)binfo.Value0;
					buildLevel = i;
					break;
				}
			}
		}
		
		MissileInfoData missileInfo = Datas.MissileInfo.Find(value0);
		if(missileInfo != null)
		{
			result = string.Format(NTextManager.Instance.GetText("UI_BUILDING_UPGRADE_FORGE_CANNON_CRAFT"), buildLevel, NTextManager.Instance.GetText(missileInfo.Name));
		}
		else
		{
			result = string.Empty;
		}

		return result;
	}

	/// <summary>
	/// Same Value0 scan and text as SetHangarDetail.
	/// </summary>
	string SetCarriersShipyardDetail()
	{
		string result = string.Empty;

		TerritoryBuilding curBuilding = TerritoryBuildingController.CurBuildingController.BuildingData;

		BuildingInfoData curInfo = BuildingInfo.Find(curBuilding.kind, curBuilding.Level);
		int buildLevel = 0;
		int value0 = 0;
		for (int i = (curBuilding.Level + 1); i <= 24; i++)
		{
			BuildingInfoData binfo = BuildingInfo.Find(curBuilding.kind, i);
			if (binfo != null)
			{
				if (binfo.Value0 > curInfo.Value0)
				{
					value0 = (int)binfo.Value0;
					buildLevel = i;
					break;
				}
			}
		}
		
		if(buildLevel > 0 && value0 > 0)
		{
			result = string.Format(NTextManager.Instance.GetText("UI_HANGAR_UPGRADE_DESC"), buildLevel, value0.ToString());
		}
		else
		{
			result = string.Empty;
		}

		return result;
	}

	/// <summary>
	/// Same as SetHangarDetail, except it returns empty right away when the current level has no
	/// BuildingInfoData.
	/// </summary>
	string SetUnderBunkerDetail()
	{
		string result = string.Empty;

		TerritoryBuilding curBuilding = TerritoryBuildingController.CurBuildingController.BuildingData;

		BuildingInfoData curInfo = BuildingInfo.Find(curBuilding.kind, curBuilding.Level);
		if(curInfo == null)
		{
			return string.Empty;
		}
		
		int buildLevel = 0;
		int value0 = 0;
		for (int i = (curBuilding.Level + 1); i <= 24; i++)
		{
			BuildingInfoData binfo = BuildingInfo.Find(curBuilding.kind, i);
			if (binfo != null)
			{
				if (binfo.Value0 > curInfo.Value0)
				{
					value0 = (int)binfo.Value0;
					buildLevel = i;
					break;
				}
			}
		}
		
		if(buildLevel > 0 && value0 > 0)
		{
			result = string.Format(NTextManager.Instance.GetText("UI_HANGAR_UPGRADE_DESC"), buildLevel, value0.ToString());
		}
		else
		{
			result = string.Empty;
		}

		return result;
	}

	#region Resources & Cost
	/// <summary>
	/// Reloads the whole dialog for the current building. Passing true clears the pending
	/// instant-upgrade state. At the maximum level _buildingData is null, and Refresh_NeedResources
	/// then hides both upgrade buttons.
	/// </summary>
	public void Refresh_All(bool bAck = false)
	{
		if (bAck == true)
		{
			_bImmUpgrade = false;
		}

		TerritoryBuildingController BuildingController = TerritoryBuildingController.CurBuildingController;
		if (BuildingController == null)
		{
			return;
		}

		TerritoryBuilding curBuilding = TerritoryBuildingController.CurBuildingController.BuildingData;

		int level = curBuilding.Level + 1;
		GetControl<UILabel>(Components.Label_LevelNo).text = level.ToString();
		SetDetailInfo();

		// _buildingData describes the target level and _curBuildingData the present one; both are
		// used for the power gain, and the requirement code uses the first.
		_buildingData = null;
		_buildingData = BuildingInfo.Find(curBuilding.kind, level);
		_curBuildingData = BuildingInfo.Find(curBuilding.kind, curBuilding.Level);

		if (_buildingData == null)
		{
			Refresh_NeedResources();
			return;
		}

		// Shows the battle power gained, e.g. 1,500 at the target level minus 1,200 now gives
		// "+300".
		int addPower = _buildingData.BattlePower - _curBuildingData.BattlePower;
		SetText(Components.Label_Attack, string.Format("+{0:n0}", addPower));

		Refresh_NeedResources();

		// The build time in seconds after the build-speed buff; the label appends the buff
		// description to the formatted time.
		long need_time = BuffCalculator.GetTimeWithSpeedBuff(User.Instance.GetBuffStatManager(),
			(int)DEFINE.GameDefine.eBUFF_STAT_KIND.SPEED_BUILD, _buildingData.BuildTime);
		StringBuilder sb = new StringBuilder();
		TimeSpan ts = new TimeSpan(0, 0, (int)need_time);
		if (ts.Days > 0)
		{
			sb.Append(ts.Days + NTextManager.Instance.GetText("MEASURE_DAY_COUNT"));
		}
		if (ts.Hours > 0)
		{
			sb.Append(ts.Hours + NTextManager.Instance.GetText("MEASURE_HOUR_COUNT"));
		}
		if (ts.Minutes > 0)
		{
			sb.Append(ts.Minutes + NTextManager.Instance.GetText("MEASURE_MINUTE_COUNT"));
		}
		if (ts.Seconds > 0)
		{
			sb.Append(ts.Seconds + NTextManager.Instance.GetText("MEASURE_SECOND_COUNT"));
		}

		string buff = PublicUIMethod.GetSpeedBuffString((int)DEFINE.GameDefine.eBUFF_STAT_KIND.SPEED_BUILD);

		GetControl<UILabel>(Components.Label_UpgradeTime).text = PublicMethod.TimeToString(need_time) + buff;
	}

	/// <summary>
	/// Refreshes the owned-resource labels, then rebuilds the requirement rows in order:
	/// prerequisite buildings, the four resources, then the build item. It replaces the grid's
	/// contents and greys the buttons from the same checks the click handlers use. _buildingData
	/// must already be set by Refresh_All.
	/// </summary>
	void Refresh_NeedResources()
	{
		GetControl<UILabel>(Components.Label_Food).text = PublicUIMethod.GetUnitizedString(User.Instance.Food);
		GetControl<UILabel>(Components.Label_Iron).text = PublicUIMethod.GetUnitizedString(User.Instance.Iron);
		GetControl<UILabel>(Components.Label_Oil).text = PublicUIMethod.GetUnitizedString(User.Instance.Oil);
		GetControl<UILabel>(Components.Label_Silver).text = PublicUIMethod.GetUnitizedString(User.Instance.Silver);
		GetControl<UILabel>(Components.Label_Cash).text = PublicUIMethod.GetUnitizedString(User.Instance.Gold);

		// Both buttons are re-shown first so that only the null branch below can leave them
		// hidden.
		base.SetActive(Components.Button_Upgrade, true);
		base.SetActive(Components.Button_ImmUpgrade, true);
		base.SetActive(Components.FX_UI_Button_SpeededUp, true);

		if (_buildingData == null)
		{
			GetControl<UIButton>(MainUpgradeDlg.Components.Button_Upgrade).gameObject.SetActive(false);
			GetControl<UIButton>(MainUpgradeDlg.Components.Button_ImmUpgrade).gameObject.SetActive(false);
			return;
		}

		List<object> buildingList = new List<object>();

		int reqKind = 0;
		int reqLevel = 0;
		BuildingInfoData reqBuildingInfo = null;

		// One row per prerequisite (kind, level), marked met when that building exists at that
		// level; kinds without BuildingInfo are skipped.
		for (int i = 0; i < _buildingData.ReqKindLevelLength; i++)
		{
			IntPair buildIntPair = _buildingData.GetReqKindLevel(i);
			reqKind = buildIntPair.Key;
			reqLevel = buildIntPair.Value;

			reqBuildingInfo = BuildingInfo.Find(reqKind);

			if (reqBuildingInfo == null)
			{
				continue;
			}

			string imageName = string.Empty;
			imageName = "icon_building";

			string Bname = string.Empty;
			Bname = PublicUIMethod.GetLevelString() + reqLevel.ToString() + "  " + NTextManager.Instance.GetText(reqBuildingInfo.Name);

			buildingList.Add(new GridItem_NeedResourceInfo(
					imageName,
					Bname,
					TerritoryController.Instance.IsExistBuilding(reqKind, reqLevel),
					reqBuildingInfo.Kind,
					1,
					false,
					eNEED_RESOURCE_TYPE.BUILDING,
					this
					));
		}

		// The base costs are adjusted by the active buffs through the ref argument; the adjusted
		// amounts are what the player must pay and what gets cached below.
		BuffAssistant.RequireToProduce toUpgradeRes =
			new BuffAssistant.RequireToProduce(_buildingData.BuildFood, _buildingData.BuildIron, _buildingData.BuildOil, _buildingData.BuildSilver, 0.0);
		NrTSingleton<BuffAssistant>.Instance.CalcToUpgradeBuilding(ref toUpgradeRes);

		// Reset so that a resource the level does not use stays at 0 and always passes
		// CheckNeedResource.
		_needFood = _needOil = _needIron = _needSilver = 0;

		// Adds one resource row. It returns early when that resource's base cost is zero, so no
		// row appears and its need stays 0. Otherwise it caches the need and writes
		// "current/need", with the current amount coloured negative when short; for example, 1,200
		// food against 3,000 shows "1,200/3,000".
		Action<eRESOURCE_TYPE, long> chkNeedResource = (e, need) =>
		{
			long current = 0;
			string imageName = string.Empty;
			switch (e)
			{
				case eRESOURCE_TYPE.FOOD:
				{
					if (_buildingData.BuildFood <= 0)
						return;
					current = User.Instance.Food;
					_needFood = need;
					imageName = "item_Food_base";
					break;
				}
				case eRESOURCE_TYPE.IRON:
				{
					if (_buildingData.BuildIron <= 0)
						return;
					current = User.Instance.Iron;
					_needIron = need;
					imageName = "item_iron_base";
					break;
				}
				case eRESOURCE_TYPE.OIL:
				{
					if (_buildingData.BuildOil <= 0)
						return;
					current = User.Instance.Oil;
					_needOil = need;
					imageName = "item_Oil_base";
					break;
				}
				case eRESOURCE_TYPE.SILVER:
				{
					if (_buildingData.BuildSilver <= 0)
						return;
					current = User.Instance.Silver;
					_needSilver = need;
					imageName = "item_silver_base";
					break;
				}
			}

			var bEnough = current >= need;
			localstr.Length = 0;
			var currentText = current.ToString("#,0");
			if (bEnough)
				localstr.Append(currentText);
			else
				localstr.Append(PublicUIMethod.GetNGUIColorString(currentText, PublicUIMethod.COLOR_STAT_NEGATIVE));
			localstr.Append('/').Append(need.ToString("#,0"));

			buildingList.Add(new GridItem_NeedResourceInfo(
				imageName,
				localstr.ToString(),
				bEnough,
				e,
				toUpgradeRes.Food,
				toUpgradeRes.Iron,
				toUpgradeRes.Oil,
				toUpgradeRes.Silver
				));
		};

		chkNeedResource(eRESOURCE_TYPE.FOOD, toUpgradeRes.Food);
		chkNeedResource(eRESOURCE_TYPE.IRON, toUpgradeRes.Iron);
		chkNeedResource(eRESOURCE_TYPE.OIL, toUpgradeRes.Oil);
		chkNeedResource(eRESOURCE_TYPE.SILVER, toUpgradeRes.Silver);

		int buildItemKind = _buildingData.BuildItem;
		int buildItemCount = _buildingData.BuildItemCount;

		Datas.ItemInfoData buildItemData = null;
		buildItemData = Datas.ItemInfo.Find(buildItemKind);
		// An item row is added only when ItemInfo knows the kind; otherwise the item requirement
		// is cleared so CheckNeedResource skips it.
		if(buildItemData != null)
		{
			_needItemKind = buildItemKind;
			_needItemCount = buildItemCount;

			int count = Inventory.Instance.GetItemNum(_needItemKind);
			bool enough = (count >= _needItemCount);

			tempStr.Clear();
			tempStr.Append(PublicUIMethod.HaveNeedCompareString(count, _needItemCount));

			GridItem_NeedResourceInfo itemInfo = new GridItem_NeedResourceInfo(
				"iCon_Casino_Dice",
				tempStr.ToString(),
				enough,
				0,
				_needItemKind,
				false,
				eNEED_RESOURCE_TYPE.ITEM,
				this
			);
			// The required count is set on the row after construction, since the constructor takes
			// the item kind but not the count.
			itemInfo._itemCount = _needItemCount;
				
			buildingList.Add(itemInfo);	
		}
		else
		{
			_needItemKind = 0;
			_needItemCount = 0;
		}

		// The grid is emptied and refilled on every refresh instead of being updated row by row.
		_customGrid.RemoveRange(0, _customGrid._dataManager._TotalDataCount);
		_customGrid.InsertRange(0, buildingList);

		// The instant button needs only the prerequisite buildings and enough gold; the normal
		// button also needs IsEnableUpgrade and enough resources. The gold check also refreshes
		// the gold label through UpdateImmButton.
		bool isMaxLevel = TerritoryController.Instance.IsEnableUpgrade(_buildingData);
		bool isHaveBuilding = TerritoryController.Instance.IsEnableUpgrade_ExistBuilding(_buildingData);
		bool isEnoughGold = CheckNeedResource(true) == eRESULT.OK;
		bool isEnoughResource = CheckNeedResource() == eRESULT.OK;

		SetGray_ImmeUp(!(isHaveBuilding && isEnoughGold));
		SetGray_Up(!(isMaxLevel && isHaveBuilding && isEnoughResource));
	}

	/// <summary>
	/// Checks gold first: on a shortfall it shows the gold warning itself and returns an empty
	/// message. Missing prerequisite buildings return the "lack" text for the caller to show.
	/// </summary>
	bool IsImmUpgradePossible(out string resultStr)
	{
		bool haveReqBuilding = TerritoryController.Instance.IsEnableUpgrade_ExistBuilding(_buildingData);
		bool isEnoughGold = (CheckNeedResource(true) == eRESULT.OK);

		if (isEnoughGold == false)
		{
			PublicUIMethod.WarningEnoughGold();
			resultStr = string.Empty;
			return false;
		}

		if (haveReqBuilding == false)
		{
			resultStr = NTextManager.Instance.GetText("ERROR_UPGRADE_FAIL_LACK");
			return false;
		}

		resultStr = string.Empty;
		return true;
	}

	/// <summary>
	/// True only when IsEnableUpgrade, the prerequisite check and the resource check all pass; all
	/// three are evaluated each time.
	/// </summary>
	bool IsUpgradePossible()
	{
		bool haveReqBuilding = TerritoryController.Instance.IsEnableUpgrade_ExistBuilding(_buildingData);
		bool isMaxLevel = TerritoryController.Instance.IsEnableUpgrade(_buildingData);
		bool isEnoughResource = (CheckNeedResource() == eRESULT.OK);

		return isMaxLevel && haveReqBuilding && isEnoughResource;
	}

	#endregion Resources & Cost

	UILabel _Label_Imm;
	UILabel _Label_ImmGold;

	/// <summary>
	/// _buildingData is null when no data exists for the next level, which hides both upgrade
	/// buttons.
	/// </summary>
	BuildingInfoData _buildingData;
	BuildingInfoData _curBuildingData;

	UnityEngine.GameObject _buttonEffect;

	/// <summary>
	/// Buff-adjusted resource costs of the next level, set by Refresh_NeedResources and zero for
	/// unused resources.
	/// </summary>
	long _needFood;
	long _needOil;
	long _needIron;
	long _needSilver;

	/// <summary>
	/// Gold cost of the instant upgrade, recomputed by UpdateImmButton.
	/// </summary>
	long _needGold;

	/// <summary>
	/// When true, Close_End leaves the back UI hidden.
	/// </summary>
	bool _ignoreParentDlg;

	/// <summary>
	/// Gold-box effect instance held from Open until Close_End releases it.
	/// </summary>
	UnityEngine.GameObject _goldBoxEffect = null;

	/// <summary>
	/// Set after an instant-upgrade request that keeps the dialog open; while set, Refresh does not
	/// rebuild the rows, and Refresh_All(true) clears it.
	/// </summary>
	bool _bImmUpgrade;

	/// <summary>
	/// Original label colours restored when a button leaves the grey state.
	/// </summary>
	private Color _goldColor;
	private Color _timeColor;
	private Color _generalColor;

	long _hireTime;
	long _needWorkGold;

	/// <summary>
	/// Top resource bar found or added in Init; it receives resource changes while the dialog is
	/// enabled.
	/// </summary>
	TopResourceBar _topResourceBar;
}
