/*
 * Drives the headup icon over the gambling-house building. SetControl collects each reason to show
 * the icon as a bit in _curState. UpdateState turns those bits into one clickable icon plus an
 * optional countdown bar. Click handlers, the once-a-second Update_TimeProgress timer and
 * ReleaseState/ReleaseFreeWork each clear bits through NextState, which closes the dialog as soon
 * as no bit is left. SetControl reads the building through territoryBuildingController, so that
 * controller must be assigned before it runs.
 */
using System;
using FlatBuffers;
using ValtaNix;
using PROTOCOL;
using PROTOCOL.FLATBUFFERS;
using PROTOCOL.GAME.ID;
using UnityEngine;

public class GambleHeadupDlg : HeadupDlg
{
	/// <summary>
	/// Each value is a single bit, so several reasons can be pending at once and each can be
	/// cleared on its own with &amp;= ~flag.
	/// </summary>
	[Flags]
	public enum State
	{
		NONE = 0,
		GUILD_REQUEST = 1,
		GAMBLE = 2,
		TIME = 4,
		FREE = 8,
		MONTH = 0x10,
		ALL = int.MaxValue
	}

	private State _curState;

	/// <summary>
	/// Threshold from User.GetFreeBuildTime(), in the same unit as remainSec; once the remaining
	/// work time drops to it, Update_TimeProgress raises FREE.
	/// </summary>
	private long _freeWorkTime;

	/// <summary>
	/// Set to 1 by IsDiceFree when a free dice roll exists; OnClick_Gamble reacts only to that
	/// value.
	/// </summary>
	private short _gameType;

	public override void BindUIControls()
	{
		base.BindUIControls();
	}

	public override void BindUIEvents()
	{
		base.BindUIEvents();
	}

	public override void Init()
	{
		base.Init();
		SetActive(Components.Icon, true);
		SetActive(Components.Label_Icon, false);
		SetActive(Components.Progress_Icon, false);
		SetActive(Components.Sprite_IconGlow, false);
	}

	/// <summary>
	/// Raises GAMBLE when the user has at least one free dice roll; with a count of 0 or below, the
	/// flags are left as they are.
	/// </summary>
	private bool IsDiceFree()
	{
		if (0 < NrTSingleton<User>.Instance.GambleData.DiceFreeCount)
		{
			_gameType = 1;
			_curState |= State.GAMBLE;
			return true;
		}
		return false;
	}

	/// <summary>
	/// MONTH is raised when the monthly package is not bought, or is bought but not yet claimed,
	/// and cleared otherwise; the result lives in _curState, not in the return value.
	/// </summary>
	private bool IsMonthly()
	{
		if (NrTSingleton<User>.Instance.MonthRewardShop.IsNotPurchaseMonthly())
		{
			_curState |= State.MONTH;
		}
		else if (NrTSingleton<User>.Instance.MonthRewardShop.IsNotRewardMonthly())
		{
			_curState |= State.MONTH;
		}
		else
		{
			_curState &= ~State.MONTH;
		}
		return false;
	}

	public override void SetControl()
	{
		base.SetControl();
		// Without a controller there is no building to inspect, so the dialog is left as it is
		// rather than closed.
		if (territoryBuildingController == null)
		{
			return;
		}
		// The icon needs the kind-1 building at level 5 or higher; a missing building, or level 4
		// and below, closes the dialog.
		TerritoryBuildingController buildingController_ByKind = TerritoryController.Instance.GetBuildingController_ByKind(1);
		if (buildingController_ByKind != null)
		{
			if (buildingController_ByKind.BuildingData.Level < 5)
			{
				Close();
				return;
			}
		}
		else
		{
			Close();
			return;
		}
		// Flags are rebuilt from scratch on each SetControl call, so reasons from an earlier call
		// do not carry over.
		_curState = State.NONE;
		_freeWorkTime = User.GetFreeBuildTime();
		// MONTH is considered only when the monthly feature is on; with the shop off it is
		// cleared, and with the feature off it keeps its reset value of unset.
		if (GameFramework.Instance.MonthlyStatus)
		{
			if (GameFramework.Instance.ShopStatus)
			{
				IsMonthly();
			}
			else
			{
				_curState &= ~State.MONTH;
			}
		}
		// Must run before the workInfo block below, because it is the step that loads
		// _buildingData from the controller.
		Check_GuildRequest();
		// Without gambling-house data for id 1, the dialog closes even if other flags were already
		// raised.
		Datas.GamblinghouseData gamblinghouseData = Datas.Gamblinghouse.Find(1);
		if (gamblinghouseData == null)
		{
			Close();
			return;
		}
		IsDiceFree();
		if (_buildingData.workInfo != null)
		{
			// Example: STARTTIME 1000 and COMPLETETIME 1600 give totalSec 600; a remaining time of
			// 1 or less does not count as running work, so TIME stays unset.
			totalSec = _buildingData.workInfo.COMPLETETIME - _buildingData.workInfo.STARTTIME;
			remainSec = PublicMethod.leftUTCDueDay(_buildingData.workInfo.COMPLETETIME);
			if (1 < remainSec)
			{
				_curState |= State.TIME;
			}
		}
		if (_curState == State.NONE)
		{
			Close();
		}
		else
		{
			UpdateState();
		}
	}

	public override void Close()
	{
		base.Close();
	}

	public override void ReleaseState(Enum pEnum)
	{
		base.ReleaseState(pEnum);
		// Clears the given bits and then closes or redraws through NextState; pEnum is expected to
		// carry this class's State bits.
		NextState((State)(object)pEnum);
	}

	public override void ReleaseFreeWork()
	{
		base.ReleaseFreeWork();
		// Free completion ends the work, so the work-bound reasons are dropped while GAMBLE and
		// MONTH remain.
		ReleaseState(State.GUILD_REQUEST | State.TIME | State.FREE);
	}

	/// <summary>
	/// Shows one icon chosen by priority: FREE, then GUILD_REQUEST, then GAMBLE, then MONTH. TIME
	/// is independent and drives the countdown bar next to any icon. For example, GAMBLE|MONTH|TIME
	/// shows the dice icon with a running bar.
	/// </summary>
	public void UpdateState()
	{
		string empty = string.Empty;
		SetSpriteIconBack("Cmn_Btn_Headup_Bg");
		SetActive(Components.Icon, false);
		SetActive(Components.Label_Icon, false);
		SetActive(Components.Sprite_IconFree, false);
		// FREE leaves the sprite name empty, so the last step hides Sprite_Icon and only
		// Sprite_IconFree marks the button.
		if ((_curState & State.FREE) != 0)
		{
			SetActive(Components.Icon, true);
			empty = string.Empty;
			this.BindEvent<UIButton>(Components.Button_Icon, OnClick_FreeComplete);
			SetSpriteIconBack("Cmn_Btn_Headup_Bg");
			SetActive(Components.Sprite_IconFree, true);
		}
		else if ((_curState & State.GUILD_REQUEST) != 0)
		{
			SetActive(Components.Icon, true);
			empty = "Pic_GuildSuport";
			this.BindEvent<UIButton>(Components.Button_Icon, OnClick_GUILD_WORK_SUPPORT_REQUEST_REQ);
		}
		else if ((_curState & State.GAMBLE) != 0)
		{
			SetActive(Components.Icon, true);
			empty = "Pic_Casino_Dice";
			this.BindEvent<UIButton>(Components.Button_Icon, OnClick_Gamble);
		}
		else if ((_curState & State.MONTH) != 0)
		{
			SetActive(Components.Icon, true);
			empty = "Pic_MonthlyPackage";
			this.BindEvent<UIButton>(Components.Button_Icon, OnClick_Monthly);
		}
		if ((_curState & State.TIME) != 0)
		{
			SetProgress(true, Components.FX_UI_UpgradeIcon);
			SetActive(Components.Label_BottomProgressTitle, false);
			SetActive(Components.Slider_BottomProgressTime, true);
			SetActive(Components.Sprite_BottomProgressIcon, false);
			// The guard stops repeated UpdateState calls from stacking several timers on the same
			// method.
			if (!IsInvoking("Update_TimeProgress"))
			{
				InvokeRepeating("Update_TimeProgress", 0f, 1f);
			}
		}
		else
		{
			SetProgress(false);
		}
		if (string.IsNullOrEmpty(empty))
		{
			SetActive(Components.Sprite_Icon, false);
		}
		else
		{
			SetActive(Components.Sprite_Icon, true);
			SetSprite(Components.Sprite_Icon, empty);
		}
	}

	public override void OnClick_FreeComplete(GameObject pGO)
	{
		// The request names the work by its work index, which is looked up from the building's
		// object idx.
		long workID = NrTSingleton<Territory>.Instance.GetWorkIDXFromObjectID(_buildingData.idx);
		NFlatBufferBuilder.SendBytes<GS_COMMAND_FREE_COMPLETE_REQ>(ePACKET_ID.GS_COMMAND_FREE_COMPLETE_REQ, ePACKET_ID.GS_COMMAND_FREE_COMPLETE_ACK, () => GS_COMMAND_FREE_COMPLETE_REQ.CreateGS_COMMAND_FREE_COMPLETE_REQ(NFlatBufferBuilder.FBB, workID), true);
	}

	private void OnClick_GUILD_WORK_SUPPORT_REQUEST_REQ(GameObject pGO)
	{
		AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "n3dicon_T_guildsupport", AudioManager.ePlayType.FORCE, 0f);
		NFlatBufferBuilder.SendBytes<GS_GUILD_WORK_SUPPORT_REQUEST_REQ>(ePACKET_ID.GS_GUILD_WORK_SUPPORT_REQUEST_REQ, ePACKET_ID.GS_GUILD_WORK_SUPPORT_REQUEST_ACK, () => GS_GUILD_WORK_SUPPORT_REQUEST_REQ.CreateGS_GUILD_WORK_SUPPORT_REQUEST_REQ(NFlatBufferBuilder.FBB, _buildingData.workInfo.IDX), true);
		// Marks the work as supported locally right after sending, then drops GUILD_REQUEST so the
		// icon falls through to the next pending reason.
		_buildingData.workInfo.ISSUPPORT = 1;
		NextState(State.GUILD_REQUEST);
	}

	private void OnClick_Gamble(GameObject pGO)
	{
		PublicSoundMethod.Play_CommonN3DIcon(AudioManager.ePlayType.FORCE);
		// Only game type 1 is handled; it opens an alert popup with the
		// UI_GAMBLEHOUSE_UNKNOWN_GAME text.
		if (_gameType == 1)
		{
			PopUpAlarmDlg alarmDlg = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>("PopUpAlarmDlg", "UI Root");
			alarmDlg.Set(NTextManager.Instance.GetText("UI_GAMBLEHOUSE_UNKNOWN_GAME"), "Round_Alarm", UICom_AlarmInfo.ALARM_TYPE.NONE, "Atlas_Common", string.Empty);
		}
	}

	private void OnClick_Monthly(GameObject pGO)
	{
		PublicSoundMethod.Play_CommonN3DIcon(AudioManager.ePlayType.FORCE);
		// With the monthly feature off, the click shows an error text instead of requesting the
		// reward list.
		if (GameFramework.Instance.MonthlyStatus)
		{
			NrTSingleton<User>.Instance.MonthRewardShop.SendGS_SHOP_MONTHREWARD_LIST_GET_REQ();
			MonthlyBonusDlg.IsOpen = true;
		}
		else
		{
			PopUpAlarmDlg.SetPoupAlramDlg(NTextManager.Instance.GetText("ERROR_NOT_OPEN_CBT"));
		}
	}

	private void NextState(State removeState)
	{
		// Clearing a bit that is not set changes nothing; for example, GAMBLE|TIME minus TIME
		// leaves GAMBLE, and the dialog redraws.
		_curState &= ~removeState;
		if (_curState == State.NONE)
		{
			Close();
		}
		else
		{
			UpdateState();
		}
	}

	private void Update_TimeProgress()
	{
		// Losing the building or its work info ends all work-bound reasons; the dialog closes
		// unless GAMBLE or MONTH is still set.
		if (_buildingData == null || _buildingData.workInfo == null)
		{
			SetProgress(false);
			NextState(State.GUILD_REQUEST | State.TIME | State.FREE);
			return;
		}
		remainSec = PublicMethod.leftUTCDueDay(_buildingData.workInfo.COMPLETETIME);
		if (_slider == null || remainSec <= 0)
		{
			SetProgress(false);
			NextState(State.GUILD_REQUEST | State.TIME | State.FREE);
		}
		else
		{
			_label_slider.text = PublicMethod.TimeToString(remainSec);
			// The bar fills as time runs out: totalSec 600 and remainSec 150 give 1 - 0.25 = 0.75.
			_slider.value = 1f - remainSec / (float)totalSec;
			// Once the remaining time reaches the free threshold, FREE is raised and the icon
			// becomes the free-complete button; the flag test stops a redraw on every later tick.
			if (remainSec <= _freeWorkTime && (_curState & State.FREE) == 0)
			{
				_curState |= State.FREE;
				UpdateState();
			}
		}
	}

	private void Check_GuildRequest()
	{
		// This is also where BuildingData is cached for the rest of SetControl and for later
		// clicks and timer ticks.
		_buildingData = territoryBuildingController.BuildingData;
		if (NrTSingleton<GuildManager>.Instance.IsPossibleWorkSupport(_buildingData.workInfo, _freeWorkTime))
		{
			_curState |= State.GUILD_REQUEST;
		}
	}
}
