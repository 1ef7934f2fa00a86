/*
 * Shows an upgrade dialog for one carrier. It compares the carrier with the next kind in the data
 * tables and lets the player start either a timed upgrade or an immediate one. Open first runs
 * CheckNeedUpgrade, which loads curCarrierInfo and NrNextCarrierInfo, and every later method reads
 * those two fields. The Ready page lists upgrade details in one grid. The Upgrade page fills a
 * second grid from the target's five upgrade slots. Those grid rows are the only input for the
 * resource checks, the button graying and the gold price, so they must be filled before any check
 * runs. A passed check sends an upgrade request carrying the player's current assets, then closes
 * the dialog.
 */
using DEFINE;
using FlatBuffers;
using ValtaNix;
using PROTOCOL;
using PROTOCOL.FLATBUFFERS;
using PROTOCOL.GAME.ID;
using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;
using ScrollGrid;

public class CarrierUpgradeDlg : UIForm
{
	public enum Components
	{
		Back_Collider,
		Button_Close,
		Button_Upgrade,
		Upgrade,
		Label_Tier02,
		Label_Tier02_Next1,
		Contents,
		Texture_Carrier,
		Label_Name01,
		Label_Grade,
		Scroll_Detail,
		ScrollView_Info,
		Grid_Info,
		NeedResource,
		Scroll_Position,
		Scroll_NeedResource,
		Grid_NeedResource,
		Button_NormalUpgrade,
		Background_Up,
		Label_Upgrade,
		Label_UpgradeTime,
		Sprite_Clock,
		Button_ImmUpgrade,
		Background_ImmeUp,
		Label_ImmUpgrade,
		Label_GoldNum,
		Sprite_Gold,
		Upgrade_Arrow,
		FX_UI_Button_SpeededUp,
		Label_NeedResourceTitle
	}

	public enum UpgradePage
	{
		Ready,
		Upgrade
	}

	private const int resourcesKindCount = 5;

	/// <summary>
	/// Static, so every instance shares this buffer. SetNeedResources clears it before each use,
	/// and item rows copy its text out with ToString before it is reused.
	/// </summary>
	private static StringBuilder localstr = new StringBuilder(128);

	/// <summary>
	/// The caller must set this before Open, because CheckNeedUpgrade looks the carrier up by this
	/// ID.
	/// </summary>
	public long selectCarrierID;

	/// <summary>
	/// The carrier being upgraded. It is null until CheckNeedUpgrade finds it.
	/// </summary>
	private Carrier curCarrierInfo;

	/// <summary>
	/// The data-table entry for the current kind plus one. Its name, level, grade, image, upgrade
	/// time and upgrade slots describe the upgrade target.
	/// </summary>
	private Datas.CarrierInfoData NrNextCarrierInfo;

	private ScrollGrid.InfinityGrid _GridDetail;

	private ScrollGrid.InfinityGrid _customGrid;

	/// <summary>
	/// The three colors are captured at bind time so that SetGray_Up and SetGray_ImmeUp can restore
	/// labels after graying them.
	/// </summary>
	private Color _goldColor;

	private Color _timeColor;

	private Color _generalColor;

	private UILabel _Label_Imm;

	private UILabel _Label_ImmGold;

	private GameObject _buttonEffect;

	/// <summary>
	/// Starts as Ready. SetNeedResources switches it to Upgrade and SetCarrierDetailInfo switches
	/// it back. Refresh and OnClick_Return read it.
	/// </summary>
	private UpgradePage upgradePage;

	private UIPanel _PanelDetail;

	private UIScrollViewEx _ScrolDetail;

	private UIPanel _PanelNeedResource;

	private UIScrollViewEx _ScrolNeedResource;

	/// <summary>
	/// Looks up both infinity grids, then prepares them with empty data through InitGrid.
	/// </summary>
	public override void Init()
	{
		base.Init();
		_GridDetail = GetControl<ScrollGrid.InfinityGrid>(Components.Grid_Info);
		_customGrid = GetControl<ScrollGrid.InfinityGrid>(Components.Grid_NeedResource);
		InitGrid();
	}

	/// <summary>
	/// Turns each grid's serialized template into a hidden row prefab with its row component
	/// attached. Both grids start with no data, and both scroll areas stay hidden until
	/// ChangeComponent picks a page.
	/// </summary>
	private void InitGrid()
	{
		GameObject templateItem = _GridDetail._serializeInfo.item;
		templateItem.AddComponent<GridItem_CarrierUpgrade>();
		templateItem.SetActive(false);
		List<object> initialData = new List<object>();
		_GridDetail.Init(initialData, templateItem);
		templateItem = _customGrid._serializeInfo.item;
		templateItem.AddComponent<GridItem_NeedResource>();
		templateItem.SetActive(false);
		initialData = new List<object>();
		_customGrid.Init(initialData, templateItem);
		SetActive(Components.Scroll_Detail, false);
		SetActive(Components.NeedResource, false);
	}

	/// <summary>
	/// Label_ImmUpgrade's color becomes _generalColor, which is later restored on Label_Upgrade and
	/// Sprite_Clock as well. Each scroll area's panel and scroll view are taken from the same
	/// component entry.
	/// </summary>
	public override void BindUIControls()
	{
		base.BindUIControls();
		BindControl<Components>();
		_goldColor = GetControl<UILabel>(Components.Label_GoldNum).color;
		_timeColor = GetControl<UILabel>(Components.Label_UpgradeTime).color;
		_generalColor = GetControl<UILabel>(Components.Label_ImmUpgrade).color;
		_Label_Imm = GetControl<UILabel>(Components.Label_ImmUpgrade);
		_Label_ImmGold = GetControl<UILabel>(Components.Label_GoldNum);
		_PanelNeedResource = GetControl<UIPanel>(Components.Scroll_NeedResource);
		_ScrolNeedResource = GetControl<UIScrollViewEx>(Components.Scroll_NeedResource);
		_PanelDetail = GetControl<UIPanel>(Components.ScrollView_Info);
		_ScrolDetail = GetControl<UIScrollViewEx>(Components.ScrollView_Info);
	}

	public override void BindUIEvents()
	{
		base.BindUIEvents();
		BindEvent<UIButton>(Components.Button_ImmUpgrade, OnClick_Imm);
		BindEvent<UIButton>(Components.Button_NormalUpgrade, OnClick_Upgrade);
		BindEvent<UIButton>(Components.Button_Upgrade, OnClick_OpenUpgradeResoure);
		BindEvent<UIButton>(Components.Button_Close, OnClick_Return);
		BindEvent<UIButton>(Components.Back_Collider, OnClick_EmptySpace);
	}

	/// <summary>
	/// If CheckNeedUpgrade fails, for example at max level, the dialog closes without showing
	/// anything. Otherwise it hides the head and back UI, which Close_End restores, and fills the
	/// header and the Ready page.
	/// </summary>
	public override void Open()
	{
		if (!CheckNeedUpgrade())
		{
			Close();
			return;
		}
		base.Open();
		PublicUIMethod.CloseAllHeadUI();
		PublicUIMethod.HideBackUI();
		SetCarrierInfo();
	}

	/// <summary>
	/// Returns the button effect object to the FX pool.
	/// </summary>
	public override void Close()
	{
		base.Close();
		if ((bool)_buttonEffect)
		{
			FXManager.Instance.ReleaseInstance((Recycler.KIND_OBJ)2301, _buttonEffect);
		}
	}

	/// <summary>
	/// Releases the effect and clears its reference. Empties both grids so the next open starts
	/// blank, and restores the head and back UI that Open hid.
	/// </summary>
	public override void Close_End()
	{
		if (null != _buttonEffect)
		{
			FXManager.Instance.ReleaseInstance((Recycler.KIND_OBJ)2301, _buttonEffect);
			_buttonEffect = null;
		}
		base.Close_End();
		_customGrid.Clear();
		_customGrid.RemoveRange(0, _customGrid._dataManager._TotalDataCount);
		_GridDetail.Clear();
		_GridDetail.RemoveRange(0, _GridDetail._dataManager._TotalDataCount);
		PublicUIMethod.OpenAllHeadUI();
		PublicUIMethod.ShowBackUI();
	}

	/// <summary>
	/// Redraws only while the Upgrade page is showing and the component is active. On the Ready
	/// page a refresh request is ignored.
	/// </summary>
	public override void Refresh()
	{
		if (upgradePage == UpgradePage.Upgrade && isActiveAndEnabled)
		{
			base.Refresh();
			Refresh_NeedResources();
		}
	}

	/// <summary>
	/// The tier labels show the current level next to the target level, while the name, grade,
	/// grade color and image all come from the target entry. It ends by building the Ready page.
	/// </summary>
	public void SetCarrierInfo()
	{
		SetActive(Components.Upgrade_Arrow, true);
		SetText(Components.Label_Name01, NTextManager.Instance.GetText(NrNextCarrierInfo.Name));
		SetText(Components.Label_Tier02, PublicUIMethod.GetLevelString(curCarrierInfo.m_iCarrierLevel));
		SetText(Components.Label_Tier02_Next1, PublicUIMethod.GetLevelString(NrNextCarrierInfo.Level));
		SetText(Components.Label_Grade, PublicUIMethod.GetSquadronGradeStringKey(NrNextCarrierInfo.Grade));
		SetTextColor(Components.Label_Grade, PublicUIMethod.GetColorAircraftGrade((short)NrNextCarrierInfo.Grade));
		GetControl<UITexture>(Components.Texture_Carrier).material = PublicUIMethod.GetCarrierMaterialPath(NrNextCarrierInfo);
		SetText(Components.Label_NeedResourceTitle, NTextManager.Instance.GetText("UI_BUILDING_UPGRADE_CONDITION"));
		SetCarrierDetailInfo();
	}

	/// <summary>
	/// Loads curCarrierInfo, then loads the table entry for kind + 1; a carrier of kind 1003, for
	/// example, targets entry 1004. A max-level carrier and a missing next entry both show the same
	/// max-level alarm and return false. A missing carrier returns false without any alarm.
	/// </summary>
	public bool CheckNeedUpgrade()
	{
		curCarrierInfo = NrTSingleton<User>.Instance.GetCarrierInfo(selectCarrierID);
		if (curCarrierInfo == null)
		{
			return false;
		}
		PopUpAlarmDlg alarmDlg = UIFormManager.Instance.GetUIForm<PopUpAlarmDlg>("PopUpAlarmDlg", "UI Root");
		if (Datas.CarrierInfo.IsUpgradeCarrierMaxLevel(curCarrierInfo.m_iCarrierLevel))
		{
			if (alarmDlg != null)
			{
				alarmDlg.Open();
				alarmDlg.Set(NTextManager.Instance.GetText("ERROR_CARRIER_LEVEL_MAX"), "Round_Alarm", UICom_AlarmInfo.ALARM_TYPE.NONE, "Atlas_Common", string.Empty);
			}
			return false;
		}
		// This result is stored in the field, and every later page and check depends on it.
		NrNextCarrierInfo = Datas.CarrierInfo.Find(curCarrierInfo.m_iCarrierKind + 1);
		if (NrNextCarrierInfo == null)
		{
			if (alarmDlg != null)
			{
				alarmDlg.Open();
				alarmDlg.Set(NTextManager.Instance.GetText("ERROR_CARRIER_LEVEL_MAX"), "Round_Alarm", UICom_AlarmInfo.ALARM_TYPE.NONE, "Atlas_Common", string.Empty);
			}
			return false;
		}
		return true;
	}

	/// <summary>
	/// Rebuilds the Upgrade page from current assets. It then shows the upgrade time after the
	/// speed buff has been applied to the target's UpgradeTime.
	/// </summary>
	private void Refresh_NeedResources()
	{
		SetNeedResources();
		long upgradeSeconds = BuffCalculator.GetTimeWithSpeedBuff(NrTSingleton<User>.Instance.GetBuffStatManager(), 1050, NrNextCarrierInfo.UpgradeTime);
		StringBuilder stringBuilder = new StringBuilder();
		TimeSpan timeSpan = new TimeSpan(0, 0, (int)upgradeSeconds);
		if (timeSpan.Days > 0)
		{
			stringBuilder.Append(timeSpan.Days + NTextManager.Instance.GetText("MEASURE_DAY_COUNT"));
		}
		if (timeSpan.Hours > 0)
		{
			stringBuilder.Append(timeSpan.Hours + NTextManager.Instance.GetText("MEASURE_HOUR_COUNT"));
		}
		if (timeSpan.Minutes > 0)
		{
			stringBuilder.Append(timeSpan.Minutes + NTextManager.Instance.GetText("MEASURE_MINUTE_COUNT"));
		}
		if (timeSpan.Seconds > 0)
		{
			stringBuilder.Append(timeSpan.Seconds + NTextManager.Instance.GetText("MEASURE_SECOND_COUNT"));
		}
		GetControl<UILabel>(Components.Label_UpgradeTime).text = PublicMethod.TimeToString(upgradeSeconds);
	}

	/// <summary>
	/// Switches from the Ready page to the Upgrade page.
	/// </summary>
	public void OnClick_OpenUpgradeResoure()
	{
		Refresh_NeedResources();
	}

	/// <summary>
	/// Checks as a non-immediate upgrade. An empty error string means IsUpgradePossible has already
	/// shown its own gold warning, so no second popup opens.
	/// </summary>
	public void OnClick_Upgrade()
	{
		string errorStr = string.Empty;
		if (!IsUpgradePossible(isImm: false, out errorStr))
		{
			if (!errorStr.Equals(string.Empty))
			{
				PopUpAlarmDlg popUp = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>("PopUpAlarmDlg", "UI Root", true);
				if (popUp != null)
				{
					popUp.Set(errorStr, "Round_Alarm", UICom_AlarmInfo.ALARM_TYPE.NONE, "Atlas_Common", string.Empty);
				}
			}
			return;
		}
		if (curCarrierInfo == null)
		{
			NrTSingleton<TutorialManager>.Instance.ResetCurrentGuide();
			return;
		}
		Datas.NextLevelInfo NextCarrierLevelInfo = new Datas.NextLevelInfo(-1, -1);
		int carrierGroup = curCarrierInfo.GetNrCarrierData().Group;
		int level = curCarrierInfo.GetNrCarrierData().Level;
		// The next kind and level come from the carrier's own group and level, not from
		// NrNextCarrierInfo. If that lookup comes back empty, nothing is sent and the dialog stays
		// open.
		NextCarrierLevelInfo = Datas.CarrierInfo.GetNextUpgradeKind(carrierGroup, level);
		if (!NextCarrierLevelInfo.IsEmpty())
		{
			// The packet body is built in a closure given to SendBytes. It carries the target kind
			// and level, the carrier ID and the player's food, iron, oil, silver and gold. The
			// last argument is false here and true in OnClick_Imm.
			Func<object> body = () =>
			{
				FlatBufferBuilder fbb = NFlatBufferBuilder.FBB;
				return GS_COMMAND_CARRIER_UPGRADE_TYPE_REQ.CreateGS_COMMAND_CARRIER_UPGRADE_TYPE_REQ(fbb, 46, NextCarrierLevelInfo.NextKind, NextCarrierLevelInfo.NextLevel, curCarrierInfo.m_iCarrierID, ASSET.CreateASSET(fbb, NrTSingleton<User>.Instance.Food, NrTSingleton<User>.Instance.Iron, NrTSingleton<User>.Instance.Oil, NrTSingleton<User>.Instance.Silver, NrTSingleton<User>.Instance.Gold), false);
			};
			ePACKET_ID id = ePACKET_ID.GS_COMMAND_CARRIER_UPGRADE_TYPE_REQ;
			ePACKET_ID iD = ePACKET_ID.GS_COMMAND_CARRIER_UPGRADE_TYPE_ACK;
			// The request is paired with its ACK id. The dialog closes right after sending and
			// does not wait for the reply.
			NFlatBufferBuilder.SendBytes<GS_COMMAND_CARRIER_UPGRADE_TYPE_REQ>(id, iD, body, true);
			Close();
		}
	}

	/// <summary>
	/// Follows the same flow as OnClick_Upgrade. The difference is that the check runs with isImm
	/// true, so gold replaces resource kinds 1 to 4, and the request's last argument is true.
	/// </summary>
	private void OnClick_Imm()
	{
		string errorStr = string.Empty;
		if (!IsUpgradePossible(isImm: true, out errorStr))
		{
			if (!errorStr.Equals(string.Empty))
			{
				PopUpAlarmDlg popUp = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>("PopUpAlarmDlg", "UI Root", true);
				if (popUp != null)
				{
					popUp.Set(errorStr, "Round_Alarm", UICom_AlarmInfo.ALARM_TYPE.NONE, "Atlas_Common", string.Empty);
				}
			}
			return;
		}
		if (curCarrierInfo == null)
		{
			NrTSingleton<TutorialManager>.Instance.ResetCurrentGuide();
			return;
		}
		Datas.NextLevelInfo NextCarrierLevelInfo = new Datas.NextLevelInfo(-1, -1);
		int carrierGroup = curCarrierInfo.GetNrCarrierData().Group;
		int level = curCarrierInfo.GetNrCarrierData().Level;
		NextCarrierLevelInfo = Datas.CarrierInfo.GetNextUpgradeKind(carrierGroup, level);
		if (!NextCarrierLevelInfo.IsEmpty())
		{
			Func<object> body = () =>
			{
				FlatBufferBuilder fbb = NFlatBufferBuilder.FBB;
				return GS_COMMAND_CARRIER_UPGRADE_TYPE_REQ.CreateGS_COMMAND_CARRIER_UPGRADE_TYPE_REQ(fbb, 46, NextCarrierLevelInfo.NextKind, NextCarrierLevelInfo.NextLevel, curCarrierInfo.m_iCarrierID, ASSET.CreateASSET(fbb, NrTSingleton<User>.Instance.Food, NrTSingleton<User>.Instance.Iron, NrTSingleton<User>.Instance.Oil, NrTSingleton<User>.Instance.Silver, NrTSingleton<User>.Instance.Gold), true);
			};
			ePACKET_ID id = ePACKET_ID.GS_COMMAND_CARRIER_UPGRADE_TYPE_REQ;
			ePACKET_ID iD = ePACKET_ID.GS_COMMAND_CARRIER_UPGRADE_TYPE_ACK;
			NFlatBufferBuilder.SendBytes<GS_COMMAND_CARRIER_UPGRADE_TYPE_REQ>(id, iD, body, true);
			Close();
		}
	}

	/// <summary>
	/// True grays the immediate button and hides its speed-up effect. False restores the colors
	/// cached in BindUIControls and shows the effect again.
	/// </summary>
	private void SetGray_ImmeUp(bool bGray)
	{
		SetActive(Components.FX_UI_Button_SpeededUp, !bGray);
		GetControl<UISprite>(Components.Background_ImmeUp).gray = bGray;
		GetControl<UISprite>(Components.Sprite_Gold).gray = bGray;
		GetControl<UILabel>(Components.Label_ImmUpgrade).color = ((!bGray) ? _generalColor : Color.gray);
		GetControl<UILabel>(Components.Label_GoldNum).color = ((!bGray) ? _goldColor : Color.gray);
	}

	/// <summary>
	/// Grays or restores the normal upgrade button. The clock sprite is restored to _generalColor
	/// rather than to its own original color.
	/// </summary>
	private void SetGray_Up(bool bGray)
	{
		GetControl<UISprite>(Components.Background_Up).gray = bGray;
		GetControl<UILabel>(Components.Label_Upgrade).color = ((!bGray) ? _generalColor : Color.gray);
		GetControl<UILabel>(Components.Label_UpgradeTime).color = ((!bGray) ? _timeColor : Color.gray);
		GetControl<UISprite>(Components.Sprite_Clock).color = ((!bGray) ? _generalColor : Color.gray);
	}

	/// <summary>
	/// On the Upgrade page the close button acts as a back button, returning to the Ready page
	/// without a click sound. Only from the Ready page does it play the sound and close.
	/// </summary>
	private void OnClick_Return()
	{
		if (upgradePage == UpgradePage.Upgrade)
		{
			SetCarrierDetailInfo();
			return;
		}
		PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);
		Close();
	}

	/// <summary>
	/// Tapping the background closes the dialog from either page.
	/// </summary>
	private void OnClick_EmptySpace()
	{
		Close();
	}

	/// <summary>
	/// Called only from SetNeedResources to decide graying. Unlike CheckUpgradePossible it keeps
	/// scanning after a shortfall, so the result is the code from the last failing row. With isImm,
	/// gold is checked first and fails at once.
	/// </summary>
	private eRESULT CheckNeedResource(bool isImm = false)
	{
		eRESULT result = eRESULT.SUCCEED;
		if (curCarrierInfo == null)
		{
			return eRESULT.FAIL;
		}
		if (NrNextCarrierInfo == null)
		{
			return eRESULT.FAIL;
		}
		if (isImm)
		{
			// CheckImmGold also writes the gold price into the immediate button's labels, so this
			// comparison refreshes that text as a side effect.
			if (CheckImmGold() > NrTSingleton<User>.Instance.Gold)
			{
				result = eRESULT.RESOURCE_INSUFFICIENT_GOLD;
				return result;
			}
			for (int i = 0; i < _customGrid._dataManager._TotalDataCount; i++)
			{
				if (_customGrid._dataManager._TotalDataList[i] == null)
				{
					continue;
				}
				GridItem_NeedResourceInfo gridItem_NeedResourceInfo = _customGrid._dataManager._TotalDataList[i] as GridItem_NeedResourceInfo;
				// Kinds 1 to 4 are skipped here because the gold price covers them. Only item rows
				// are compared with the inventory.
				if (gridItem_NeedResourceInfo != null && gridItem_NeedResourceInfo._itemKind != 1 && gridItem_NeedResourceInfo._itemKind != 2 && gridItem_NeedResourceInfo._itemKind != 3 && gridItem_NeedResourceInfo._itemKind != 4)
				{
					int itemNum = NrTSingleton<Inventory>.Instance.GetItemNum(gridItem_NeedResourceInfo._itemKind);
					if (gridItem_NeedResourceInfo._itemCount > itemNum)
					{
						result = eRESULT.NOT_ENOUGH_NEEDITEM_FOR_SQUADRON_LEVEL;
					}
				}
			}
		}
		else
		{
			for (int j = 0; j < _customGrid._dataManager._TotalDataCount; j++)
			{
				if (_customGrid._dataManager._TotalDataList[j] == null)
				{
					continue;
				}
				GridItem_NeedResourceInfo needResourceInfo = _customGrid._dataManager._TotalDataList[j] as GridItem_NeedResourceInfo;
				if (needResourceInfo == null)
				{
					continue;
				}
				// Kinds 1 to 4 compare the row's matching need field with the user's food, iron,
				// oil or silver. Any other kind is an inventory item compared by count. For
				// example, a kind 2 row needing 500 iron while the user has 300 gives
				// RESOURCE_INSUFFICIENT_IRON.
				switch (needResourceInfo._itemKind)
				{
				case 1:
					if (needResourceInfo._needFood > NrTSingleton<User>.Instance.Food)
					{
						result = eRESULT.RESOURCE_INSUFFICIENT_OIL;
					}
					break;
				case 2:
					if (needResourceInfo._needIron > NrTSingleton<User>.Instance.Iron)
					{
						result = eRESULT.RESOURCE_INSUFFICIENT_IRON;
					}
					break;
				case 3:
					if (needResourceInfo._needOil > NrTSingleton<User>.Instance.Oil)
					{
						result = eRESULT.RESOURCE_INSUFFICIENT_RUBBLE;
					}
					break;
				case 4:
					if (needResourceInfo._needSilver > NrTSingleton<User>.Instance.Silver)
					{
						result = eRESULT.RESOURCE_INSUFFICIENT_SILVER;
					}
					break;
				default:
				{
					int ownedItemNum = NrTSingleton<Inventory>.Instance.GetItemNum(needResourceInfo._itemKind);
					if (needResourceInfo._itemCount > ownedItemNum)
					{
						result = eRESULT.NOT_ENOUGH_NEEDITEM_FOR_SQUADRON_LEVEL;
					}
					break;
				}
				}
			}
		}
		return result;
	}

	/// <summary>
	/// Runs the same comparisons as CheckNeedResource but returns at the first failure. In the
	/// immediate case items are checked before gold, so a missing item is reported even when gold
	/// is also short. If the grid has no rows, the non-immediate check returns SUCCEED.
	/// </summary>
	private eRESULT CheckUpgradePossible(bool isImm = false)
	{
		eRESULT result = eRESULT.SUCCEED;
		if (curCarrierInfo == null)
		{
			return eRESULT.FAIL;
		}
		if (NrNextCarrierInfo == null)
		{
			return eRESULT.FAIL;
		}
		if (isImm)
		{
			for (int i = 0; i < _customGrid._dataManager._TotalDataCount; i++)
			{
				if (_customGrid._dataManager._TotalDataList[i] == null)
				{
					continue;
				}
				GridItem_NeedResourceInfo gridItem_NeedResourceInfo = _customGrid._dataManager._TotalDataList[i] as GridItem_NeedResourceInfo;
				if (gridItem_NeedResourceInfo != null)
				{
					switch (gridItem_NeedResourceInfo._itemKind)
					{
					case 1:
					case 2:
					case 3:
					case 4:
						continue;
					}
					int itemNum = NrTSingleton<Inventory>.Instance.GetItemNum(gridItem_NeedResourceInfo._itemKind);
					if (gridItem_NeedResourceInfo._itemCount > itemNum)
					{
						return result = eRESULT.NOT_ENOUGH_NEEDITEM_FOR_SQUADRON_LEVEL;
					}
				}
			}
			if (CheckImmGold() > NrTSingleton<User>.Instance.Gold)
			{
				result = eRESULT.RESOURCE_INSUFFICIENT_GOLD;
				return result;
			}
		}
		else
		{
			for (int j = 0; j < _customGrid._dataManager._TotalDataCount; j++)
			{
				if (_customGrid._dataManager._TotalDataList[j] == null)
				{
					continue;
				}
				GridItem_NeedResourceInfo needResourceInfo = _customGrid._dataManager._TotalDataList[j] as GridItem_NeedResourceInfo;
				if (needResourceInfo == null)
				{
					continue;
				}
				switch (needResourceInfo._itemKind)
				{
				case 1:
					if (needResourceInfo._needFood > NrTSingleton<User>.Instance.Food)
					{
						return result = eRESULT.RESOURCE_INSUFFICIENT_OIL;
					}
					break;
				case 2:
					if (needResourceInfo._needIron > NrTSingleton<User>.Instance.Iron)
					{
						return result = eRESULT.RESOURCE_INSUFFICIENT_IRON;
					}
					break;
				case 3:
					if (needResourceInfo._needOil > NrTSingleton<User>.Instance.Oil)
					{
						return result = eRESULT.RESOURCE_INSUFFICIENT_RUBBLE;
					}
					break;
				case 4:
					if (needResourceInfo._needSilver > NrTSingleton<User>.Instance.Silver)
					{
						return result = eRESULT.RESOURCE_INSUFFICIENT_SILVER;
					}
					break;
				default:
				{
					int ownedItemNum = NrTSingleton<Inventory>.Instance.GetItemNum(needResourceInfo._itemKind);
					if (needResourceInfo._itemCount > ownedItemNum)
					{
						return result = eRESULT.NOT_ENOUGH_NEEDITEM_FOR_SQUADRON_LEVEL;
					}
					break;
				}
				}
			}
		}
		return result;
	}

	/// <summary>
	/// Turns the check result into a localized message. The four resource shortfalls share one
	/// message, and a missing item has another. Any other failure, such as a gold shortage or FAIL,
	/// shows the gold warning directly and leaves errorStr empty. On success it checks max level
	/// again, using the level Territory reports for the carrier's kind.
	/// </summary>
	private bool IsUpgradePossible(bool isImm, out string errorStr)
	{
		switch (CheckUpgradePossible(isImm))
		{
		case eRESULT.RESOURCE_INSUFFICIENT_OIL:
		case eRESULT.RESOURCE_INSUFFICIENT_IRON:
		case eRESULT.RESOURCE_INSUFFICIENT_RUBBLE:
		case eRESULT.RESOURCE_INSUFFICIENT_SILVER:
			errorStr = NTextManager.Instance.GetText("UI_MESSAGE_SQUADRON_UPGRADE_FAIL");
			return false;
		case eRESULT.NOT_ENOUGH_NEEDITEM_FOR_SQUADRON_LEVEL:
			errorStr = NTextManager.Instance.GetText("ERROR_AIRCRAFT_UPGRADE_FAIL_NOBLUEPRINT");
			return false;
		default:
			errorStr = string.Empty;
			PublicUIMethod.WarningEnoughGold();
			return false;
		case eRESULT.SUCCEED:
		{
			int carrierLevelFromKind = NrTSingleton<Territory>.Instance.GetCarrierLevelFromKind(curCarrierInfo.m_iCarrierKind);
			if (Datas.CarrierInfo.IsUpgradeCarrierMaxLevel(carrierLevelFromKind))
			{
				errorStr = NTextManager.Instance.GetText("ERROR_CARRIER_LEVEL_MAX");
				return false;
			}
			errorStr = string.Empty;
			return true;
		}
		}
	}

	/// <summary>
	/// True shows the Ready page controls: the detail scroll and the button that opens the
	/// requirement page. False shows the requirement list and both upgrade buttons. The two sets
	/// are always opposite.
	/// </summary>
	private void ChangeComponent(bool bShow)
	{
		SetActive(Components.Scroll_Detail, bShow);
		SetActive(Components.Button_Upgrade, bShow);
		SetActive(Components.NeedResource, !bShow);
		SetActive(Components.Button_NormalUpgrade, !bShow);
		SetActive(Components.Button_ImmUpgrade, !bShow);
	}

	/// <summary>
	/// Marks the Ready page, empties the detail grid, refills it from the carrier's info for
	/// NrNextCarrierInfo and scrolls back to the top. curCarrierInfo must not be null here.
	/// </summary>
	public void SetCarrierDetailInfo()
	{
		upgradePage = UpgradePage.Ready;
		ChangeComponent(bShow: true);
		if (_PanelDetail != null)
		{
			_PanelDetail.Update();
		}
		_GridDetail.Clear();
		_GridDetail.RemoveRange(0, _GridDetail._dataManager._TotalDataCount);
		List<object> detailList = new List<object>();
		detailList.Clear();
		curCarrierInfo.GetCarrierBuffInfo(true, out detailList);
		curCarrierInfo.GetCarrierUpgradeInfo(NrNextCarrierInfo, out detailList);
		_GridDetail.InsertRange(0, detailList);
		_ScrolDetail.ResetPosition();
	}

	/// <summary>
	/// Builds one row for each upgrade slot of the target, replaces the grid rows, then grays each
	/// button according to CheckNeedResource.
	/// </summary>
	private void SetNeedResources()
	{
		upgradePage = UpgradePage.Upgrade;
		ChangeComponent(bShow: false);
		if (_PanelNeedResource != null)
		{
			_PanelNeedResource.Update();
		}
		List<object> ObjectList = new List<object>();
		// With no target entry the page still switches, but the rows already in the grid are left
		// as they were.
		if (NrNextCarrierInfo == null)
		{
			return;
		}
		List<NeedItemInfo> needItems = new List<NeedItemInfo>();
		// The five slots are read in a fixed order, one NeedItemInfo each.
		needItems.Add(new NeedItemInfo(NrNextCarrierInfo.UpgradeItem1.Key, NrNextCarrierInfo.UpgradeItem1.Value));
		needItems.Add(new NeedItemInfo(NrNextCarrierInfo.UpgradeItem2.Key, NrNextCarrierInfo.UpgradeItem2.Value));
		needItems.Add(new NeedItemInfo(NrNextCarrierInfo.UpgradeItem3.Key, NrNextCarrierInfo.UpgradeItem3.Value));
		needItems.Add(new NeedItemInfo(NrNextCarrierInfo.UpgradeItem4.Key, NrNextCarrierInfo.UpgradeItem4.Value));
		needItems.Add(new NeedItemInfo(NrNextCarrierInfo.UpgradeItem5.Key, NrNextCarrierInfo.UpgradeItem5.Value));
		{
			foreach (NeedItemInfo needItem in needItems)
			{
				string iconName = string.Empty;
				long needResource = 0L;
				long curResource = 0L;
				int resourceType = 0;
				Action addResourceRow;
				switch (needItem.itemKind)
				{
				case 1:
				{
					curResource = NrTSingleton<User>.Instance.Food;
					needResource = needItem.needCount;
					resourceType = needItem.itemKind;
					iconName = ((GameDefine.eRESOURCE_TYPE)resourceType).GetItemSpriteName();
					// The delegate runs right away, so it captures this iteration's current
					// amount, needed amount, icon and kind.
					Action addFoodRow = delegate
					{
						localstr.Clear();
						localstr.Append(PublicUIMethod.HaveNeedCompareString(curResource, needItem.needCount));
						ObjectList.Add(new GridItem_NeedResourceInfo(iconName, needResource, curResource, (GameDefine.eRESOURCE_TYPE)resourceType));
					};
					addFoodRow();
					break;
				}
				case 2:
				{
					curResource = NrTSingleton<User>.Instance.Iron;
					needResource = needItem.needCount;
					resourceType = needItem.itemKind;
					iconName = ((GameDefine.eRESOURCE_TYPE)resourceType).GetItemSpriteName();
					addResourceRow = delegate
					{
						localstr.Clear();
						localstr.Append(PublicUIMethod.HaveNeedCompareString(curResource, needItem.needCount));
						ObjectList.Add(new GridItem_NeedResourceInfo(iconName, needResource, curResource, (GameDefine.eRESOURCE_TYPE)resourceType));
					};
					addResourceRow();
					break;
				}
				case 3:
				{
					curResource = NrTSingleton<User>.Instance.Oil;
					needResource = needItem.needCount;
					resourceType = needItem.itemKind;
					iconName = ((GameDefine.eRESOURCE_TYPE)resourceType).GetItemSpriteName();
					addResourceRow = delegate
					{
						localstr.Clear();
						localstr.Append(PublicUIMethod.HaveNeedCompareString(curResource, needItem.needCount));
						ObjectList.Add(new GridItem_NeedResourceInfo(iconName, needResource, curResource, (GameDefine.eRESOURCE_TYPE)resourceType));
					};
					addResourceRow();
					break;
				}
				case 4:
				{
					curResource = NrTSingleton<User>.Instance.Silver;
					needResource = needItem.needCount;
					resourceType = needItem.itemKind;
					iconName = ((GameDefine.eRESOURCE_TYPE)resourceType).GetItemSpriteName();
					addResourceRow = delegate
					{
						localstr.Clear();
						localstr.Append(PublicUIMethod.HaveNeedCompareString(curResource, needItem.needCount));
						ObjectList.Add(new GridItem_NeedResourceInfo(iconName, needResource, curResource, (GameDefine.eRESOURCE_TYPE)resourceType));
					};
					addResourceRow();
					break;
				}
				default:
				{
					long ownedCount = NrTSingleton<Inventory>.Instance.GetItemNum(needItem.itemKind);
					// True when the owned count reaches the needed count. Owning 3 of 5 gives
					// false.
					bool isGreaterThanFactor = ownedCount >= needItem.needCount;
					localstr.Clear();
					// The row text is the localized blueprint title followed by the
					// owned-versus-needed comparison.
					string blueprintLine = $"{NTextManager.Instance.GetText("UI_HANGAR_TITLE_BLUEPRINT")} : {PublicUIMethod.HaveNeedCompareString(ownedCount, needItem.needCount)}";
					localstr.Append(blueprintLine);
					Datas.ItemInfoData itemInfoData = Datas.ItemInfo.Find(needItem.itemKind);
					// A slot whose kind has no entry in the item table adds no row.
					if (itemInfoData != null)
					{
						GridItem_NeedResourceInfo gridItem_NeedResourceInfo = new GridItem_NeedResourceInfo(itemInfoData.Icon, localstr.ToString(), isGreaterThanFactor, 1, needItem.itemKind, false, GameDefine.eNEED_RESOURCE_TYPE.ITEM, this);
						// The required count that CheckNeedResource, CheckUpgradePossible and
						// CalcNeedGold read back from the row.
						gridItem_NeedResourceInfo._itemCount = needItem.needCount;
						Item ownedItem = NrTSingleton<Inventory>.Instance.GetItem(needItem.itemKind);
						// When the player owns none, a zero-count item of that kind is attached so
						// the row still has an item.
						if (ownedItem == null)
						{
							gridItem_NeedResourceInfo.SetNeedItem(new Item(needItem.itemKind, 0));
						}
						else
						{
							gridItem_NeedResourceInfo.SetNeedItem(ownedItem);
						}
						ObjectList.Add(gridItem_NeedResourceInfo);
					}
					break;
				}
				}
			}
		}
		// The resource checks below read the new rows, so they must run after InsertRange.
		_customGrid.RemoveRange(0, _customGrid._dataManager._TotalDataCount);
		_customGrid.InsertRange(0, ObjectList);
		_ScrolNeedResource.ResetPosition();
		bool isUpgradeGray = CheckNeedResource() != eRESULT.SUCCEED;
		bool isImmGray = CheckNeedResource(isImm: true) != eRESULT.SUCCEED;
		SetGray_Up(isUpgradeGray);
		SetGray_ImmeUp(isImmGray);
	}

	/// <summary>
	/// Adds up a gold price from the grid rows. Each item row adds CalcNeedKeyItemToGold for its
	/// kind and count. A resource row only records the need for its kind, so a later row of the
	/// same kind replaces an earlier one. The four needs and the buffed upgrade time are then
	/// passed to CalcNeedGoldFromMyAssets.
	/// </summary>
	private long CalcNeedGold()
	{
		long itemGold = 0L;
		long needFood = 0L;
		long needIron = 0L;
		long needOil = 0L;
		long needSilver = 0L;
		for (int i = 0; i < _customGrid._dataManager._TotalDataCount; i++)
		{
			if (_customGrid._dataManager._TotalDataList[i] == null)
			{
				continue;
			}
			GridItem_NeedResourceInfo gridItem_NeedResourceInfo = _customGrid._dataManager._TotalDataList[i] as GridItem_NeedResourceInfo;
			if (gridItem_NeedResourceInfo != null)
			{
				switch (gridItem_NeedResourceInfo._itemKind)
				{
				case 1:
					needFood = gridItem_NeedResourceInfo._needFood;
					break;
				case 2:
					needIron = gridItem_NeedResourceInfo._needIron;
					break;
				case 3:
					needOil = gridItem_NeedResourceInfo._needOil;
					break;
				case 4:
					needSilver = gridItem_NeedResourceInfo._needSilver;
					break;
				default:
					itemGold += NrTSingleton<User>.Instance.CalcNeedKeyItemToGold(gridItem_NeedResourceInfo._itemKind, gridItem_NeedResourceInfo._itemCount);
					break;
				}
			}
		}
		// Uses the same buffed time that Refresh_NeedResources shows on the time label.
		long timeWithSpeedBuff = BuffCalculator.GetTimeWithSpeedBuff(NrTSingleton<User>.Instance.GetBuffStatManager(), 1050, NrNextCarrierInfo.UpgradeTime);
		return itemGold + NrTSingleton<User>.Instance.CalcNeedGoldFromMyAssets(needFood, needIron, needOil, needSilver, timeWithSpeedBuff);
	}

	/// <summary>
	/// Returns the gold price and writes it on the immediate button with group separators, so 12500
	/// shows as 12,500. A price of zero or less shows the localized free text instead.
	/// </summary>
	private long CheckImmGold()
	{
		long needGold = CalcNeedGold();
		if (needGold > 0)
		{
			_Label_ImmGold.text = CalcNeedGold().ToString("#,##0");
		}
		else
		{
			_Label_ImmGold.text = NTextManager.Instance.GetText("UI_COMMON_FREE");
		}
		_Label_Imm.text = NTextManager.Instance.GetText("UI_BUILDING_MENU_COMMON_FREE_COMPLETE");
		return needGold;
	}
}
