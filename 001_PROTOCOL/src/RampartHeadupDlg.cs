/*
 * Manages the headup icon over a rampart building using three bit flags in _curState: a
 * guild-support request can be made, the work timer is running, and free completion is available.
 * SetControl builds the flags from the building's work info and the user's free-build time, and
 * closes the dialog if no flag is set. UpdateState redraws the icon, its click handler and the
 * bottom progress bar from the flags, and starts a once-per-second Update_TimeProgress while TIME
 * is set. Clicks, release calls and the timer clear flags through NextState, which closes the
 * dialog once no flag remains.
 */
using DEFINE;
using FlatBuffers;
using PROTOCOL;
using PROTOCOL.BASE;
using PROTOCOL.FLATBUFFERS;
using PROTOCOL.GAME;
using PROTOCOL.GAME.ID;
using System;
using UnityEngine;
public class RampartHeadupDlg : HeadupDlg
{
	/// <summary>
	/// Bit flags that combine in _curState, so several can be set at once, e.g. GUILD_REQUEST|TIME
	/// = 0x3.
	/// </summary>
	[Flags]
	public enum State
	{
		NONE = 0x0,
		GUILD_REQUEST = 0x1,
		TIME = 0x2,
		FREE = 0x4,
		ALL = 0x7FFFFFFF
	}

	private RampartHeadupDlg.State _curState;

	/// <summary>
	/// Threshold read once in SetControl and compared with remainSec; at or below it, FREE is
	/// offered.
	/// </summary>
	private long _freeWorkTime;

	/// <summary>
	/// Kept separately so the timer can still tell rampart creation apart after workInfo becomes
	/// null.
	/// </summary>
	private GameDefine.eCOMMAND_TYPE _commandType;

	public RampartHeadupDlg()
		: base()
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

	public override void Init()
	{
		base.Init();
		// Shows the icon and hides label, progress and glow; UpdateState later overrides these.
		this.SetActive(HeadupDlg.Components.Icon, true);
		this.SetActive(HeadupDlg.Components.Label_Icon, false);
		this.SetActive(HeadupDlg.Components.Progress_Icon, false);
		this.SetActive(HeadupDlg.Components.Sprite_IconGlow, false);
	}

	public override void SetControl()
	{
		base.SetControl();
		if (this.territoryBuildingController == null)
		{
			// Returns before the state is reset, so any earlier flags stay as they were.
			return;
		}
		// Flags are rebuilt from scratch on each call.
		this._curState = RampartHeadupDlg.State.NONE;
		this._freeWorkTime = User.GetFreeBuildTime();
		this._buildingData = this.territoryBuildingController.BuildingData;
		if (NrTSingleton<GuildManager>.Instance.IsPossibleWorkSupport(this._buildingData.workInfo, this._freeWorkTime))
		{
			this._curState |= RampartHeadupDlg.State.GUILD_REQUEST;
		}
		if (this._buildingData.workInfo != null)
		{
			this._commandType = (GameDefine.eCOMMAND_TYPE)this._buildingData.workInfo.COMMANDTYPE;
			// Full job length used as the progress denominator, e.g. start 1000 and complete 1600
			// give 600.
			this.totalSec = this._buildingData.workInfo.COMPLETETIME - this._buildingData.workInfo.STARTTIME;
			this.remainSec = PublicMethod.leftUTCDueDay(this._buildingData.workInfo.COMPLETETIME);
			// TIME is set only with more than 1 left, so a job at 1 or 0 gets no timer.
			if (this.remainSec > 1L)
			{
				this._curState |= RampartHeadupDlg.State.TIME;
			}
		}
		// No flag means nothing to show, so the dialog closes instead of drawing.
		if (0 == (int)this._curState)
		{
			this.Close();
			return;
		}
		this.UpdateState();
	}

	public override void Close()
	{
		base.Close();
	}

	public void UpdateState()
	{
		// FREE wins over GUILD_REQUEST for the icon button; TIME is handled on its own for the
		// bottom progress bar.
		string iconSpriteName = string.Empty;
		base.SetSpriteIconBack("Cmn_Btn_Headup_Bg");
		this.SetActive(HeadupDlg.Components.Icon, false);
		this.SetActive(HeadupDlg.Components.Label_Icon, false);
		this.SetActive(HeadupDlg.Components.Sprite_IconFree, false);
		if ((this._curState & RampartHeadupDlg.State.FREE) != 0)
		{
			this.SetActive(HeadupDlg.Components.Icon, true);
			iconSpriteName = string.Empty;
			this.BindEvent<UIButton>(HeadupDlg.Components.Button_Icon, new UIEventListener.VoidDelegate(this.OnClick_FreeComplete));
			base.SetSpriteIconBack("Cmn_Btn_Headup_Bg");
			this.SetActive(HeadupDlg.Components.Sprite_IconFree, true);
		}
		else if ((this._curState & RampartHeadupDlg.State.GUILD_REQUEST) != 0)
		{
			this.SetActive(HeadupDlg.Components.Icon, true);
			iconSpriteName = "Pic_GuildSuport";
			this.BindEvent<UIButton>(HeadupDlg.Components.Button_Icon, new UIEventListener.VoidDelegate(this.OnClick_GUILD_WORK_SUPPORT_REQUEST_REQ));
		}
		if ((this._curState & RampartHeadupDlg.State.TIME) != 0)
		{
			this.SetProgress(true, HeadupDlg.Components.FX_UI_UpgradeIcon);
			this.SetActive(HeadupDlg.Components.Label_BottomProgressTitle, false);
			this.SetActive(HeadupDlg.Components.Slider_BottomProgressTime, true);
			this.SetActive(HeadupDlg.Components.Sprite_BottomProgressIcon, false);
			// Stops repeated UpdateState calls from starting extra timers.
			if (!base.IsInvoking("Update_TimeProgress"))
			{
				base.InvokeRepeating("Update_TimeProgress", 0f, 1f);
			}
		}
		else
		{
			this.SetProgress(false, HeadupDlg.Components.BottomProgress);
		}
		// In the free state the name stays empty, so Sprite_Icon is hidden while Sprite_IconFree
		// shows.
		if (string.IsNullOrEmpty(iconSpriteName))
		{
			this.SetActive(HeadupDlg.Components.Sprite_Icon, false);
		}
		else
		{
			this.SetActive(HeadupDlg.Components.Sprite_Icon, true);
			this.SetSprite(HeadupDlg.Components.Sprite_Icon, iconSpriteName);
		}
	}

	public override void ReleaseState(Enum pEnum)
	{
		// The base class is told first; then the given flags are cleared through NextState.
		base.ReleaseState(pEnum);
		this.NextState((RampartHeadupDlg.State)pEnum);
	}

	public override void ReleaseFreeWork()
	{
		base.ReleaseFreeWork();
		// Clears all three flags, which always leaves _curState at zero and closes the dialog.
		this.ReleaseState(RampartHeadupDlg.State.GUILD_REQUEST | RampartHeadupDlg.State.TIME | RampartHeadupDlg.State.FREE);
	}

	private void OnClick_GUILD_WORK_SUPPORT_REQUEST_REQ(GameObject pGO)
	{
		AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "n3dicon_T_guildsupport", AudioManager.ePlayType.FORCE, 0f, 0f, 1f);
		Func<object> func = delegate()
		{
			return GS_GUILD_WORK_SUPPORT_REQUEST_REQ.CreateGS_GUILD_WORK_SUPPORT_REQUEST_REQ(NFlatBufferBuilder.FBB, this._buildingData.workInfo.IDX);
		};
		NFlatBufferBuilder.SendBytes<GS_GUILD_WORK_SUPPORT_REQUEST_REQ>(ePACKET_ID.GS_GUILD_WORK_SUPPORT_REQUEST_REQ, ePACKET_ID.GS_GUILD_WORK_SUPPORT_REQUEST_REQ, func, true);
		// Marks the work as supported locally right after sending, then drops GUILD_REQUEST from
		// the icon.
		this._buildingData.workInfo.ISSUPPORT = 1;
		this.NextState(RampartHeadupDlg.State.GUILD_REQUEST);
	}

	public override void OnClick_FreeComplete(GameObject pGO)
	{
		// The work index is looked up from the building's object id and captured by the builder
		// delegate.
		long workIDXFromObjectID = NrTSingleton<Territory>.Instance.GetWorkIDXFromObjectID(this._buildingData.idx);
		Func<object> func = delegate()
		{
			return GS_COMMAND_FREE_COMPLETE_REQ.CreateGS_COMMAND_FREE_COMPLETE_REQ(NFlatBufferBuilder.FBB, workIDXFromObjectID);
		};
		NFlatBufferBuilder.SendBytes<GS_COMMAND_FREE_COMPLETE_REQ>(ePACKET_ID.GS_COMMAND_FREE_COMPLETE_REQ, ePACKET_ID.GS_COMMAND_FREE_COMPLETE_REQ, func, true);
	}

	private void NextState(RampartHeadupDlg.State removeState)
	{
		// E.g. state 0x3 minus TIME (0x2) leaves 0x1 and the icon is redrawn; removing 0x3 leaves
		// 0 and closes the dialog.
		this._curState &= ~removeState;
		if (0 == (int)this._curState)
		{
			this.Close();
			return;
		}
		this.UpdateState();
	}

	private void Update_TimeProgress()
	{
		// Missing work info ends the job: rampart creation clears GUILD_REQUEST and TIME but keeps
		// FREE, and other commands clear all three.
		if (this._buildingData == null || this._buildingData.workInfo == null)
		{
			this.SetProgress(false, HeadupDlg.Components.BottomProgress);
			if (this._commandType == GameDefine.eCOMMAND_TYPE.RAMPART_CREATE)
			{
				this.NextState(RampartHeadupDlg.State.GUILD_REQUEST | RampartHeadupDlg.State.TIME);
			}
			else
			{
				this.NextState(RampartHeadupDlg.State.GUILD_REQUEST | RampartHeadupDlg.State.TIME | RampartHeadupDlg.State.FREE);
			}
			return;
		}
		this.remainSec = PublicMethod.leftUTCDueDay(this._buildingData.workInfo.COMPLETETIME);
		// A missing slider or an expired timer ends the progress display the same way.
		if (this._slider == null || this.remainSec <= 0L)
		{
			this.SetProgress(false, HeadupDlg.Components.BottomProgress);
			if (this._commandType == GameDefine.eCOMMAND_TYPE.RAMPART_CREATE)
			{
				this.NextState(RampartHeadupDlg.State.GUILD_REQUEST | RampartHeadupDlg.State.TIME);
			}
			else
			{
				this.NextState(RampartHeadupDlg.State.GUILD_REQUEST | RampartHeadupDlg.State.TIME | RampartHeadupDlg.State.FREE);
			}
			return;
		}
		this._label_slider.text = PublicMethod.TimeToString(this.remainSec);
		// Elapsed fraction, e.g. totalSec 600 and remainSec 150 give 1 - 0.25 = 0.75.
		this._slider.value = 1f - (float)this.remainSec / (float)this.totalSec;
		// FREE is added once for non-creation work when the remaining time falls within the free
		// threshold; checking FREE first avoids a redraw on every tick.
		if (this._commandType != GameDefine.eCOMMAND_TYPE.RAMPART_CREATE && this.remainSec <= this._freeWorkTime && (this._curState & RampartHeadupDlg.State.FREE) == 0)
		{
			this._curState |= RampartHeadupDlg.State.FREE;
			this.UpdateState();
		}
	}
}
