/*
 * Shows the headup icon and progress bar over a shipyard building. SetControl rebuilds a bit set
 * of `State` flags from the building's work info, the guild manager, the territory's work list and
 * the user's ship data. UpdateState turns those flags into one clickable icon, chosen by a fixed
 * priority, plus an independent countdown bar. Update_TimeProgress refreshes that bar once a
 * second. Click handlers send packets and then call NextState, which clears their flags and either
 * redraws or closes the dialog once no flag is left.
 */
using ValtaNix;
using PROTOCOL;
using PROTOCOL.COMMON;
using PROTOCOL.FLATBUFFERS;
using PROTOCOL.GAME.ID;
using System;
using System.Runtime.CompilerServices;
using UnityEngine;
using WORK_INFO = PROTOCOL.COMMON.WORK_INFO;

public class ShipyardHeadupDlg : HeadupDlg
{
	/// <summary>
	/// Several flags can be on at once; `_curState` holds their union and NONE means there is
	/// nothing to show.
	/// </summary>
	[Flags]
	public enum State
	{
		NONE = 0x0,
		GUILD_REQUEST = 0x1,
		TIME = 0x2,
		FREE = 0x4,
		SHIP_CREATE_COMPLETE = 0x8,
		SHIP_REPAIR = 0x10,
		GUILD_REQUEST_REPAIR = 0x20,
		ALL = 0x7FFFFFFF
	}

	private ShipyardHeadupDlg.State _curState;

	/// <summary>
	/// Free-build time read in SetControl, compared in Update_TimeProgress against `remainSec` to
	/// decide when FREE turns on.
	/// </summary>
	private long _freeWorkTime;

	/// <summary>
	/// Copied from the current work's COMMANDTYPE, or set to 49 when the building has no work.
	/// Update_TimeProgress uses it to choose which flags to clear, and 2 selects the upgrade effect
	/// and allows FREE.
	/// </summary>
	private DEFINE.GameDefine.eCOMMAND_TYPE _commandType;

	public ShipyardHeadupDlg()
	{
	}

	public override void BindUIControls()
	{
		base.BindUIControls();
	}

	public override void BindUIEvents()
	{
		base.BindUIEvents();
	}

	/// <summary>
	/// Starts with only the base icon visible; SetControl and UpdateState decide what is shown
	/// afterwards.
	/// </summary>
	public override void Init()
	{
		base.Init();
		base.SetActive(HeadupDlg.Components.Icon, true);
		base.SetActive(HeadupDlg.Components.Label_Icon, false);
		base.SetActive(HeadupDlg.Components.Progress_Icon, false);
		base.SetActive(HeadupDlg.Components.Sprite_IconGlow, false);
		base.SetActive(HeadupDlg.Components.Sprite_IconFree, false);
	}

	/// <summary>
	/// Rebuilds `_curState` from NONE on every call. With no territory building controller it
	/// returns before the reset, so the previous flags stay.
	/// </summary>
	public override void SetControl()
	{
		base.SetControl();
		if (this.territoryBuildingController == null)
		{
			return;
		}
		this._curState = ShipyardHeadupDlg.State.NONE;
		this._commandType = 0;
		this._buildingData = this.territoryBuildingController.BuildingData;
		if (this._buildingData.workInfo != null)
		{
			// Only work that still has seconds left adds flags in this branch; a finished work
			// contributes nothing here.
			if (PublicMethod.leftUTCSeconds(this._buildingData.workInfo.COMPLETETIME) > 0L)
			{
				this._freeWorkTime = User.GetFreeBuildTime();
				if (NrTSingleton<GuildManager>.Instance.IsPossibleWorkSupport(this._buildingData.workInfo, this._freeWorkTime))
				{
					this._curState |= ShipyardHeadupDlg.State.GUILD_REQUEST;
				}
				// E.g. STARTTIME 1000 and COMPLETETIME 1600 give totalSec 600, the denominator of
				// the slider ratio.
				this.totalSec = this._buildingData.workInfo.COMPLETETIME - this._buildingData.workInfo.STARTTIME;
				this.remainSec = PublicMethod.leftUTCDueDay(this._buildingData.workInfo.COMPLETETIME);
				this._commandType = (DEFINE.GameDefine.eCOMMAND_TYPE)this._buildingData.workInfo.COMMANDTYPE;
				// The timer is shown only while more than one second remains; otherwise the
				// command type is dropped so no upgrade effect or FREE applies.
				if (this.remainSec > 1L)
				{
					this.SetFlag(ShipyardHeadupDlg.State.TIME);
				}
				else
				{
					this._commandType = 0;
					if (this.IsFlag(ShipyardHeadupDlg.State.TIME))
					{
						this._curState = ShipyardHeadupDlg.State.NONE;
					}
				}
				if (NrTSingleton<User>.Instance.IsNeedShipRepair() && !this.IsFlag(ShipyardHeadupDlg.State.SHIP_REPAIR))
				{
					this.SetFlag(ShipyardHeadupDlg.State.SHIP_REPAIR);
				}
			}
		}
		else
		{
			// Storing 49 makes Update_TimeProgress clear GUILD_REQUEST_REPAIR instead of the work
			// flags when it ends.
			this._commandType = (DEFINE.GameDefine.eCOMMAND_TYPE)49;
			System.Collections.Generic.List<WORK_INFO> repairWorks = new System.Collections.Generic.List<WORK_INFO>();
			repairWorks.Clear();
			// The list is handed out through `out` and replaces the one created above, so the null
			// check below is on the returned value.
			NrTSingleton<Territory>.Instance.GetWorkListbyCommandType(49, out repairWorks);
			if (repairWorks != null)
			{
				foreach (WORK_INFO repairWork in repairWorks)
				{
					if (repairWork != null)
					{
						Ship shipInfo = NrTSingleton<User>.Instance.GetShipInfo(repairWork.TARGET_IDX);
						// Works whose target ship has a CarrierID above zero are skipped and
						// cannot raise the guild repair flag.
						if (shipInfo != null && shipInfo.CarrierID > 0L)
						{
							continue;
						}
						if (NrTSingleton<GuildManager>.Instance.IsPossibleWorkSupport(repairWork, 0L))
						{
							this._curState |= ShipyardHeadupDlg.State.GUILD_REQUEST_REPAIR;
						}
					}
				}
			}
			// SHIP_REPAIR is added only when no guild repair request was found.
			if (!this.IsFlag(ShipyardHeadupDlg.State.GUILD_REQUEST_REPAIR) && NrTSingleton<User>.Instance.IsNeedShipRepair() && !this.IsFlag(ShipyardHeadupDlg.State.SHIP_REPAIR))
			{
				this.SetFlag(ShipyardHeadupDlg.State.SHIP_REPAIR);
			}
		}
		// Checked in both branches, so a waiting launching-ceremony ship shows whether or not the
		// building is busy.
		if (NrTSingleton<User>.Instance.GetLaunchingCeremonyShip() != null && !this.IsFlag(ShipyardHeadupDlg.State.SHIP_CREATE_COMPLETE))
		{
			this.SetFlag(ShipyardHeadupDlg.State.SHIP_CREATE_COMPLETE);
		}
		if (this._curState == ShipyardHeadupDlg.State.NONE)
		{
			this.Close();
			return;
		}
		this.UpdateState();
	}

	/// <summary>
	/// True if any bit of `_state` is set, so a combined mask asks "any of these".
	/// </summary>
	private bool IsFlag(ShipyardHeadupDlg.State _state)
	{
		return (this._curState & _state) != ShipyardHeadupDlg.State.NONE;
	}

	private void SetFlag(ShipyardHeadupDlg.State _state)
	{
		this._curState |= _state;
	}

	/// <summary>
	/// Opens the ship repair list without clearing a flag, so the repair icon stays until
	/// SetControl runs again.
	/// </summary>
	private void OnClick_DockShipRepair(GameObject pGo)
	{
		PublicSoundMethod.Play_CommonN3DIcon(AudioManager.ePlayType.FORCE);
		RepairDlg repairDlg = UIFormManager.Instance.OpenUIForm<RepairDlg>("RepairDlg", "UI Root", true);
		if (repairDlg != null)
		{
			repairDlg.OpenRepairList(BaseGridDlg.ShowState.SHIP);
		}
	}

	public override void Close()
	{
		base.Close();
		this._commandType = 0;
	}

	/// <summary>
	/// Only the first matching branch of the priority chain FREE, GUILD_REQUEST,
	/// GUILD_REQUEST_REPAIR, SHIP_CREATE_COMPLETE, SHIP_REPAIR shows an icon and binds Button_Icon.
	/// TIME is handled separately below.
	/// </summary>
	public void UpdateState()
	{
		string iconSpriteName = string.Empty;
		base.SetSpriteIconBack("Cmn_Btn_Headup_Bg");
		base.SetActive(HeadupDlg.Components.Icon, false);
		base.SetActive(HeadupDlg.Components.Label_Icon, false);
		base.SetActive(HeadupDlg.Components.Sprite_IconFree, false);
		// FREE leaves the sprite name empty, so Sprite_Icon is hidden and only the free sprite
		// shows.
		if ((this._curState & ShipyardHeadupDlg.State.FREE) != ShipyardHeadupDlg.State.NONE)
		{
			base.SetActive(HeadupDlg.Components.Icon, true);
			iconSpriteName = string.Empty;
			base.BindEvent<UIButton>(HeadupDlg.Components.Button_Icon, new UIEventListener.VoidDelegate(this.OnClick_FreeComplete));
			base.SetSpriteIconBack("Cmn_Btn_Headup_Bg");
			base.SetActive(HeadupDlg.Components.Sprite_IconFree, true);
		}
		else if ((this._curState & ShipyardHeadupDlg.State.GUILD_REQUEST) != ShipyardHeadupDlg.State.NONE)
		{
			base.SetActive(HeadupDlg.Components.Icon, true);
			iconSpriteName = "Pic_GuildSuport";
			base.BindEvent<UIButton>(HeadupDlg.Components.Button_Icon, new UIEventListener.VoidDelegate(this.OnClick_GUILD_WORK_SUPPORT_REQUEST_REQ));
		}
		else if ((this._curState & ShipyardHeadupDlg.State.GUILD_REQUEST_REPAIR) != ShipyardHeadupDlg.State.NONE)
		{
			base.SetActive(HeadupDlg.Components.Icon, true);
			iconSpriteName = "Pic_GuildSuport";
			base.BindEvent<UIButton>(HeadupDlg.Components.Button_Icon, new UIEventListener.VoidDelegate(this.OnClick_GUILD_REPAIR_SUPPORT_REQUEST_REQ));
		}
		else if (this.IsFlag(ShipyardHeadupDlg.State.SHIP_CREATE_COMPLETE))
		{
			base.SetActive(HeadupDlg.Components.Icon, true);
			iconSpriteName = "Pic_LaunchingCeremony";
			base.BindEvent<UIButton>(HeadupDlg.Components.Button_Icon, new UIEventListener.VoidDelegate(this.OnClick_LaunchingCeremony));
		}
		else if (this.IsFlag(ShipyardHeadupDlg.State.SHIP_REPAIR))
		{
			base.SetSpriteIconBack("Cmn_Btn_Headup_Bg");
			base.SetActive(HeadupDlg.Components.Icon, true);
			iconSpriteName = "Pic_AllRepair";
			base.BindEvent<UIButton>(HeadupDlg.Components.Button_Icon, new UIEventListener.VoidDelegate(this.OnClick_DockShipRepair));
		}
		if ((this._curState & ShipyardHeadupDlg.State.TIME) != ShipyardHeadupDlg.State.NONE)
		{
			if (this._commandType == (DEFINE.GameDefine.eCOMMAND_TYPE)2)
			{
				base.SetProgress(true, HeadupDlg.Components.FX_UI_UpgradeIcon);
			}
			else
			{
				base.SetProgress(true, HeadupDlg.Components.FX_UI_UpgradeIcon2);
			}
			base.SetActive(HeadupDlg.Components.Label_BottomProgressTitle, false);
			base.SetActive(HeadupDlg.Components.Slider_BottomProgressTime, true);
			base.SetActive(HeadupDlg.Components.Sprite_BottomProgressIcon, false);
			// UpdateState runs repeatedly; the guard keeps a single repeating call. The method is
			// invoked by name, so renaming Update_TimeProgress breaks the timer.
			if (!base.IsInvoking("Update_TimeProgress"))
			{
				base.InvokeRepeating("Update_TimeProgress", 0f, 1f);
			}
		}
		else
		{
			base.SetProgress(false, HeadupDlg.Components.BottomProgress);
		}
		if (string.IsNullOrEmpty(iconSpriteName))
		{
			base.SetActive(HeadupDlg.Components.Sprite_Icon, false);
		}
		else
		{
			base.SetActive(HeadupDlg.Components.Sprite_Icon, true);
			base.SetSprite(HeadupDlg.Components.Sprite_Icon, iconSpriteName);
		}
	}

	/// <summary>
	/// Clears the given flags after the base handling; `pEnum` is unboxed as a `State`.
	/// </summary>
	public override void ReleaseState(Enum pEnum)
	{
		base.ReleaseState(pEnum);
		this.NextState((ShipyardHeadupDlg.State)((object)pEnum));
	}

	public override void ReleaseFreeWork()
	{
		base.ReleaseFreeWork();
		// The same three work flags that Update_TimeProgress clears when the work ends.
		this.ReleaseState(ShipyardHeadupDlg.State.GUILD_REQUEST | ShipyardHeadupDlg.State.TIME | ShipyardHeadupDlg.State.FREE);
	}

	private void OnClick_GUILD_WORK_SUPPORT_REQUEST_REQ(GameObject pGO)
	{
		if (this._buildingData == null || this._buildingData.workInfo == null)
		{
			return;
		}
		AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "n3dicon_T_guildsupport", AudioManager.ePlayType.FORCE, 0f, 0f, 1f);
		// The packet body is built inside the callback, which reads the work IDX through `this`.
		FlatBuffers.NFlatBufferBuilder.SendBytes<GS_GUILD_WORK_SUPPORT_REQUEST_REQ>(ePACKET_ID.GS_GUILD_WORK_SUPPORT_REQUEST_REQ, ePACKET_ID.GS_GUILD_WORK_SUPPORT_REQUEST_REQ, () => GS_GUILD_WORK_SUPPORT_REQUEST_REQ.CreateGS_GUILD_WORK_SUPPORT_REQUEST_REQ(FlatBuffers.NFlatBufferBuilder.FBB, this._buildingData.workInfo.IDX), true);
		// Marked locally after sending, then only GUILD_REQUEST is dropped, so other icons can
		// take its place.
		this._buildingData.workInfo.ISSUPPORT = 1;
		this.NextState(ShipyardHeadupDlg.State.GUILD_REQUEST);
	}

	/// <summary>
	/// Sends one support request per listed work whose ISSUPPORT is 0 or below, and marks each one
	/// so a repeated click does not resend it.
	/// </summary>
	private void OnClick_GUILD_REPAIR_SUPPORT_REQUEST_REQ(GameObject pGO)
	{
		AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "n3dicon_T_guildsupport", AudioManager.ePlayType.FORCE, 0f, 0f, 1f);
		System.Collections.Generic.List<WORK_INFO> repairWorks = new System.Collections.Generic.List<WORK_INFO>();
		repairWorks.Clear();
		NrTSingleton<Territory>.Instance.GetWorkListbyCommandType(49, out repairWorks);
		if (repairWorks != null)
		{
			using (System.Collections.Generic.List<WORK_INFO>.Enumerator enumerator = repairWorks.GetEnumerator())
			{
				while (enumerator.MoveNext())
				{
					WORK_INFO workInfo = enumerator.Current;
					if (workInfo != null)
					{
						if (workInfo.ISSUPPORT <= 0)
						{
							workInfo.ISSUPPORT = 1;
							// `workInfo` is declared inside the loop, so each callback captures
							// its own work's IDX.
							FlatBuffers.NFlatBufferBuilder.SendBytes<GS_GUILD_WORK_SUPPORT_REQUEST_REQ>(ePACKET_ID.GS_GUILD_WORK_SUPPORT_REQUEST_REQ, ePACKET_ID.GS_GUILD_WORK_SUPPORT_REQUEST_REQ, () => GS_GUILD_WORK_SUPPORT_REQUEST_REQ.CreateGS_GUILD_WORK_SUPPORT_REQUEST_REQ(FlatBuffers.NFlatBufferBuilder.FBB, workInfo.IDX), true);
						}
					}
				}
			}
		}
		this.NextState(ShipyardHeadupDlg.State.GUILD_REQUEST_REPAIR);
	}

	public override void OnClick_FreeComplete(GameObject pGO)
	{
		// Only sends the request; no local flag changes here.
		FlatBuffers.NFlatBufferBuilder.SendBytes<GS_COMMAND_FREE_COMPLETE_REQ>(ePACKET_ID.GS_COMMAND_FREE_COMPLETE_REQ, ePACKET_ID.GS_COMMAND_FREE_COMPLETE_REQ, () => GS_COMMAND_FREE_COMPLETE_REQ.CreateGS_COMMAND_FREE_COMPLETE_REQ(FlatBuffers.NFlatBufferBuilder.FBB, this._buildingData.workInfo.IDX), true);
	}

	private void OnClick_LaunchingCeremony(GameObject sender)
	{
		TutorialGuide currentGuide = NrTSingleton<TutorialManager>.Instance.CurrentGuide;
		// While the tutorial guide of kind 21 is active, the click is ignored unless this
		// condition lets it through.
		if (currentGuide != null && currentGuide.Kind == 21 && currentGuide.State != TutorialGuide.TutorialState.RUNNING && currentGuide.currentStepIndex != 3)
		{
			return;
		}
		if (!NrTSingleton<User>.Instance.CheckMakeableShip(1))
		{
			PopUpAlarmDlg alarmDlg = UIFormManager.Instance.GetUIForm<PopUpAlarmDlg>("PopUpAlarmDlg", "UI Root");
			if (alarmDlg != null)
			{
				// The ship cannot be made, so an alarm is shown and the flag is kept for another
				// try.
				alarmDlg.Set(string.Format(NTextManager.Instance.GetText("ERROR_SHIPYARD_REQUIRE_SHIPYARD"), new object[0]), "Round_Alarm", UICom_AlarmInfo.ALARM_TYPE.NONE, "Atlas_Common", string.Empty);
			}
			return;
		}
		NrTSingleton<User>.Instance.Send_GS_SHIP_LAUNCHING_REQ();
		this.NextState(ShipyardHeadupDlg.State.SHIP_CREATE_COMPLETE);
	}

	/// <summary>
	/// E.g. with `_curState` TIME|SHIP_REPAIR, removing GUILD_REQUEST|TIME|FREE leaves SHIP_REPAIR
	/// and redraws the repair icon. Removing bits that are not set changes nothing.
	/// </summary>
	private void NextState(ShipyardHeadupDlg.State removeState)
	{
		this._curState &= ~removeState;
		if (this._curState == ShipyardHeadupDlg.State.NONE)
		{
			this.Close();
			return;
		}
		this.UpdateState();
	}

	/// <summary>
	/// Runs once a second while TIME is set; it ends the timer when the data or slider is gone or
	/// time has run out.
	/// </summary>
	private void Update_TimeProgress()
	{
		if (this._buildingData == null || this._buildingData.workInfo == null)
		{
			base.SetProgress(false, HeadupDlg.Components.BottomProgress);
			if (this._commandType == (DEFINE.GameDefine.eCOMMAND_TYPE)49)
			{
				this.NextState(ShipyardHeadupDlg.State.GUILD_REQUEST_REPAIR);
			}
			else
			{
				this.NextState(ShipyardHeadupDlg.State.GUILD_REQUEST | ShipyardHeadupDlg.State.TIME | ShipyardHeadupDlg.State.FREE);
			}
			return;
		}
		this.remainSec = PublicMethod.leftUTCDueDay(this._buildingData.workInfo.COMPLETETIME);
		if (this._slider == null || this.remainSec <= 0L)
		{
			base.SetProgress(false, HeadupDlg.Components.BottomProgress);
			if (this._commandType == (DEFINE.GameDefine.eCOMMAND_TYPE)49)
			{
				this.NextState(ShipyardHeadupDlg.State.GUILD_REQUEST_REPAIR);
			}
			else
			{
				this.NextState(ShipyardHeadupDlg.State.GUILD_REQUEST | ShipyardHeadupDlg.State.TIME | ShipyardHeadupDlg.State.FREE);
			}
			return;
		}
		this._label_slider.text = PublicMethod.TimeToString(this.remainSec);
		// E.g. totalSec 600 and remainSec 150 give 1 - 0.25 = 0.75 filled.
		this._slider.value = 1f - (float)this.remainSec / (float)this.totalSec;
		// With `_freeWorkTime` 300, FREE turns on when remainSec reaches 300. The FREE check keeps
		// UpdateState from being called on every later tick.
		if (this._commandType == (DEFINE.GameDefine.eCOMMAND_TYPE)2 && this.remainSec <= this._freeWorkTime && (this._curState & ShipyardHeadupDlg.State.FREE) == ShipyardHeadupDlg.State.NONE)
		{
			this._curState |= ShipyardHeadupDlg.State.FREE;
			this.UpdateState();
		}
	}
}
