/*
 * Shows a head-up icon over a market building, driven by a bit set of pending conditions: a guild
 * work-support request, a running work timer, a free-completion offer and a visiting black-market
 * NPC. SetControl rebuilds that set from the building's work info, the user's free build time and
 * the NPC flag, and closes the dialog when nothing applies. UpdateState then picks one clickable
 * icon by priority and shows or hides the bottom progress bar. While TIME is set,
 * Update_TimeProgress runs every second to refresh the slider and add FREE near the end. Clicks
 * and timers clear their own bit through NextState, which closes the dialog once the set is empty.
 */
using System;
using UnityEngine;

public class MarketPlaceHeadupDlg : HeadupDlg
{
	/// <summary>
	/// Each value is a single bit, so several conditions can be combined in _curState, and ALL sets
	/// every bit.
	/// </summary>
	[System.Flags]
	public enum State
	{
		NONE = 0x0,
		GUILD_REQUEST = 0x1,
		TIME = 0x2,
		FREE = 0x4,
		NPC_COMMING = 0x8,
		ALL = int.MaxValue
	}

	/// <summary>
	/// The conditions still pending for this building; NONE means the dialog has nothing to show
	/// and is closed.
	/// </summary>
	private State _curState;
	/// <summary>
	/// Remaining-work threshold in the same unit as remainSec, cached in SetControl; at or below it
	/// the icon switches to free completion.
	/// </summary>
	private long _freeWorkTime;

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
		this.SetActive(HeadupDlg.Components.Icon, true);
		this.SetActive(HeadupDlg.Components.Label_Icon, false);
		this.SetActive(HeadupDlg.Components.Progress_Icon, false);
		this.SetActive(HeadupDlg.Components.Sprite_IconGlow, false);
	}

	public override void SetControl()
	{
		base.SetControl();
		if (territoryBuildingController == null)
		{
			return;
		}
		// The state is rebuilt from scratch on every call, so bits from an earlier setup do not
		// carry over.
		this._curState = State.NONE;
		this._freeWorkTime = User.GetFreeBuildTime();
		this._buildingData = territoryBuildingController.BuildingData;
		// Locked buildings get no head-up at all.
		if (this._buildingData.status == TerritoryBuilding.Status.LOCK)
		{
			base.Close();
			return;
		}
		if (NrTSingleton<GuildManager>.Instance.IsPossibleWorkSupport(this._buildingData.workInfo, this._freeWorkTime))
		{
			this._curState |= State.GUILD_REQUEST;
		}
		if (this._buildingData.workInfo != null)
		{
			// totalSec is the full work duration and later serves as the slider's denominator.
			base.totalSec = this._buildingData.workInfo.COMPLETETIME - this._buildingData.workInfo.STARTTIME;
			base.remainSec = PublicMethod.leftUTCDueDay(this._buildingData.workInfo.COMPLETETIME);
			// TIME is only set when more than one second is left, so a job about to finish starts
			// no timer.
			if (1L < base.remainSec)
			{
				this._curState |= State.TIME;
			}
		}
		if (this._buildingData.status != TerritoryBuilding.Status.LOCK 
			&& NrTSingleton<User>.Instance.BlackMarket.NpcEnable)
		{
			_curState |= State.NPC_COMMING;
			// The visit ends the stay-time constant times ONE_HOUR after the NPC arrived. For
			// example, a stay of 2 ends at arrival + 2 * ONE_HOUR.
			long visitEndTime = NrTSingleton<User>.Instance.BlackMarket.NpcCommingTime + Datas.ConstInfo.BlackmarketNpcStayTime * PublicMethod.ONE_HOUR;
			long currnetTime = PublicMethod.GetDueDay();
			long commingRemainTime = visitEndTime - currnetTime;
			if (commingRemainTime > 0)
			{
				// Cancelling first keeps repeated SetControl calls from stacking several leave
				// callbacks. Invoke reads its delay in seconds, and when the visit is already over
				// no callback is scheduled at all.
				this.CancelInvoke("OnNpcLeave");
				this.Invoke("OnNpcLeave", commingRemainTime);
			}
		}
		if (this._curState == State.NONE)
		{
			base.Close();
			return;
		}
		this.UpdateState();
	}

	public void UpdateState()
	{
		// An empty sprite name makes the final step hide Sprite_Icon.
		string pSprite = string.Empty;
		base.SetSpriteIconBack("Cmn_Btn_Headup_Bg");
		this.SetActive(HeadupDlg.Components.Icon, false);
		this.SetActive(HeadupDlg.Components.Label_Icon, false);
		this.SetActive(HeadupDlg.Components.Sprite_IconFree, false);
		// The icon follows a fixed priority of FREE, then GUILD_REQUEST, then NPC_COMMING, so only
		// one click handler is bound at a time.
		if ((this._curState & State.FREE) != State.NONE)
		{
			this.SetActive(HeadupDlg.Components.Icon, true);
			pSprite = string.Empty;
			this.BindEvent<UIButton>(HeadupDlg.Components.Button_Icon, new UIEventListener.VoidDelegate(this.OnClick_FreeComplete));
			base.SetSpriteIconBack("Cmn_Btn_Headup_Bg");
			this.SetActive(HeadupDlg.Components.Sprite_IconFree, true);
		}
		else if ((this._curState & State.GUILD_REQUEST) != State.NONE)
		{
			this.SetActive(HeadupDlg.Components.Icon, true);
			pSprite = "Pic_GuildSuport";
			this.BindEvent<UIButton>(HeadupDlg.Components.Button_Icon, new UIEventListener.VoidDelegate(this.OnClick_GUILD_WORK_SUPPORT_REQUEST_REQ));
		}
		else if ((this._curState & State.NPC_COMMING) != State.NONE)
		{
			this.SetActive(HeadupDlg.Components.Icon, true);
			pSprite = "icon_Blackmarket_NPC";
			this.BindEvent<UIButton>(HeadupDlg.Components.Button_Icon, new UIEventListener.VoidDelegate(this.OnClick_OpenUI));
		}
		// The progress bar depends only on TIME. The IsInvoking check stops repeated UpdateState
		// calls from starting extra one-second ticks.
		if ((this._curState & State.TIME) != State.NONE)
		{
			this.SetProgress(true, HeadupDlg.Components.FX_UI_UpgradeIcon);
			this.SetActive(HeadupDlg.Components.Label_BottomProgressTitle, false);
			this.SetActive(HeadupDlg.Components.Slider_BottomProgressTime, true);
			this.SetActive(HeadupDlg.Components.Sprite_BottomProgressIcon, false);
			if (!this.IsInvoking("Update_TimeProgress"))
			{
				this.InvokeRepeating("Update_TimeProgress", 0f, 1f);
			}
		}
		else
		{
			this.SetProgress(false, HeadupDlg.Components.BottomProgress);
			// Stops the tick once TIME has been cleared.
			this.CancelInvoke("Update_TimeProgress");
		}
		if (string.IsNullOrEmpty(pSprite))
		{
			this.SetActive(HeadupDlg.Components.Sprite_Icon, false);
		}
		else
		{
			this.SetActive(HeadupDlg.Components.Sprite_Icon, true);
			this.SetSprite(HeadupDlg.Components.Sprite_Icon, pSprite);
		}
	}

	public override void ReleaseState(Enum pEnum)
	{
		base.ReleaseState(pEnum);
		this.NextState((State)((object)pEnum));
	}

	public override void ReleaseFreeWork()
	{
		base.ReleaseFreeWork();
		// Releasing free work clears the guild, timer and free bits, so the dialog only stays open
		// if the NPC bit is still set.
		this.ReleaseState(State.GUILD_REQUEST | State.TIME | State.FREE);
	}

	// Click Event
	private void OnClick_OpenUI(GameObject pGO)
	{
		NrTSingleton<User>.Instance.BlackMarket.SendGetList(true);
	}

	private void OnNpcLeave()
	{
		// Runs when the NPC's stay ends. It refreshes the black-market list and drops only the NPC
		// bit.
		PublicSoundMethod.Play_SelectIcon();
		NrTSingleton<User>.Instance.BlackMarket.SendGetList(false);
		this.NextState(State.NPC_COMMING);
	}

	private void OnClick_GUILD_WORK_SUPPORT_REQUEST_REQ(GameObject pGO)
	{
		AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "n3dicon_T_guildsupport", AudioManager.ePlayType.FORCE, 0f, 0f, 1f);
		// The packet is built lazily through this local function, which SendBytes calls.
		object build() => 
			PROTOCOL.FLATBUFFERS.GS_GUILD_WORK_SUPPORT_REQUEST_REQ.CreateGS_GUILD_WORK_SUPPORT_REQUEST_REQ(FlatBuffers.NFlatBufferBuilder.FBB, this._buildingData.workInfo.IDX);

		FlatBuffers.NFlatBufferBuilder.SendBytes<PROTOCOL.FLATBUFFERS.GS_GUILD_WORK_SUPPORT_REQUEST_REQ>(PROTOCOL.GAME.ID.ePACKET_ID.GS_GUILD_WORK_SUPPORT_REQUEST_REQ, PROTOCOL.GAME.ID.ePACKET_ID.GS_GUILD_WORK_SUPPORT_REQUEST_REQ, build);
		// The work is marked as supported locally right after sending, without waiting for a
		// reply, and the guild bit is removed.
		this._buildingData.workInfo.ISSUPPORT = 1;
		this.NextState(State.GUILD_REQUEST);
	}

	public override void OnClick_FreeComplete(GameObject pGO)
	{
		// The free-complete request needs the work index, which is looked up from the building's
		// idx.
		long workID = NrTSingleton<Territory>.Instance.GetWorkIDXFromObjectID(this._buildingData.idx);
		object build() => 
			PROTOCOL.FLATBUFFERS.GS_COMMAND_FREE_COMPLETE_REQ.CreateGS_COMMAND_FREE_COMPLETE_REQ(FlatBuffers.NFlatBufferBuilder.FBB, workID);

		FlatBuffers.NFlatBufferBuilder.SendBytes<PROTOCOL.FLATBUFFERS.GS_COMMAND_FREE_COMPLETE_REQ>(PROTOCOL.GAME.ID.ePACKET_ID.GS_COMMAND_FREE_COMPLETE_REQ, PROTOCOL.GAME.ID.ePACKET_ID.GS_COMMAND_FREE_COMPLETE_REQ, build);
	}

	private void NextState(State removeState)
	{
		// Clears the given bits. For example, TIME|NPC_COMMING minus GUILD_REQUEST|TIME|FREE
		// leaves NPC_COMMING, so the dialog stays and redraws.
		this._curState &= ~removeState;
		if (this._curState == State.NONE)
		{
			base.Close();
			return;
		}
		this.UpdateState();
	}

	private void Update_TimeProgress()
	{
		// If the work info is gone, the work is treated as finished and all work-related bits are
		// dropped.
		if (this._buildingData == null || this._buildingData.workInfo == null)
		{
			this.SetProgress(false, HeadupDlg.Components.BottomProgress);
			this.NextState(State.GUILD_REQUEST | State.TIME | State.FREE);
			return;
		}
		base.remainSec = PublicMethod.leftUTCDueDay(this._buildingData.workInfo.COMPLETETIME);
		// A missing slider or an expired timer ends the work display the same way.
		if (this._slider == null || (base.remainSec <= 0L))
		{
			this.SetProgress(false, HeadupDlg.Components.BottomProgress);
			this.NextState(State.GUILD_REQUEST | State.TIME | State.FREE);
			return;
		}
		this._label_slider.text = PublicMethod.TimeToString(base.remainSec);
		// The slider fills from 0 to 1 as time passes. For example, totalSec 100 and remainSec 25
		// give 0.75.
		this._slider.value = 1f - ((float)base.remainSec / (float)base.totalSec);
		// FREE is added only once, so UpdateState does not rerun on every tick after the threshold
		// is crossed.
		if (base.remainSec <= this._freeWorkTime && (this._curState & State.FREE) == State.NONE)
		{
			this._curState |= State.FREE;
			this.UpdateState();
		}
	}
}
