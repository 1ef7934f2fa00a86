/*
 * Drives a clickable headup icon over a treasure building from a small set of bit flags.
 * SetControl rebuilds the flags from the building's work timer, guild support eligibility and
 * treasure inventory, then UpdateState turns them into one icon, its sprite and its click handler,
 * plus an optional countdown bar. While TIME is set, Update_TreasureTimeProgress runs every second
 * to refresh the bar and adds FREE once the remaining time fits inside the free-build allowance.
 * NextState clears handled flags and closes the dialog when none remain.
 */
using System;
using System.Runtime.CompilerServices;
using FlatBuffers;
using PROTOCOL.GAME.ID;
using UnityEngine;

public class TreasureHeadupDlg : HeadupDlg
{
	public TreasureHeadupDlg()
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
		// Only the icon root is shown at start, and UpdateState toggles it again for each state.
		SetActive(HeadupDlg.Components.Icon, true);
		SetActive(HeadupDlg.Components.Label_Icon, false);
		SetActive(HeadupDlg.Components.Progress_Icon, false);
		SetActive(HeadupDlg.Components.Sprite_IconGlow, false);
	}

	public override void SetControl()
	{
		base.SetControl();
		if (null == territoryBuildingController)
		{
			return;
		}
		// Flags are rebuilt from NONE on every call, so nothing from an earlier SetControl carries
		// over.
		this._curState = TreasureHeadupDlg.State.NONE;
		this._freeWorkTime = User.GetFreeBuildTime();
		this._buildingData = territoryBuildingController.BuildingData;
		if (NrTSingleton<GuildManager>.Instance.IsPossibleWorkSupport(this._buildingData.workInfo, this._freeWorkTime))
		{
			this._curState |= TreasureHeadupDlg.State.GUILD_REQUEST;
		}
		if (null != this._buildingData.workInfo)
		{
			// totalSec is the whole work duration and later serves as the progress denominator,
			// e.g. start 1000 and complete 1600 give 600.
			this.totalSec = this._buildingData.workInfo.COMPLETETIME - this._buildingData.workInfo.STARTTIME;
			this.remainSec = PublicMethod.leftUTCDueDay(this._buildingData.workInfo.COMPLETETIME);
			// The countdown is only shown when more than one second is left.
			if (this.remainSec > 1L)
			{
				this._curState |= TreasureHeadupDlg.State.TIME;
			}
		}
		if (this._buildingData.status != TerritoryBuilding.Status.LOCK && NrTSingleton<Inventory>.Instance.TreasureInven.CanLevelUp())
		{
			this._curState |= TreasureHeadupDlg.State.GAIN_TREASURE;
		}
		if (this._curState == TreasureHeadupDlg.State.NONE)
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
		string pFileName = string.Empty;
		SetSpriteIconBack("Cmn_Btn_Headup_Bg");
		SetActive(HeadupDlg.Components.Icon, false);
		SetActive(HeadupDlg.Components.Label_Icon, false);
		SetActive(HeadupDlg.Components.Sprite_IconFree, false);
		// The icon goes back to its start position before the optional upward shift at the end, so
		// repeated UpdateState calls do not stack the 50-unit offset.
		base.GetGameObject(HeadupDlg.Components.Icon).transform.localPosition = this._iconStartPosition;
		// Only one click handler is bound, with priority FREE, then GUILD_REQUEST, then
		// GAIN_TREASURE; FREE keeps pFileName empty so the free sprite replaces Sprite_Icon.
		if ((this._curState & TreasureHeadupDlg.State.FREE) != TreasureHeadupDlg.State.NONE)
		{
			SetActive(HeadupDlg.Components.Icon, true);
			pFileName = string.Empty;
			base.BindEvent<UIButton>(HeadupDlg.Components.Button_Icon, new UIEventListener.VoidDelegate(this.OnClick_FreeComplete));
			SetSpriteIconBack("Cmn_Btn_Headup_Bg");
			SetActive(HeadupDlg.Components.Sprite_IconFree, true);
		}
		else if ((this._curState & TreasureHeadupDlg.State.GUILD_REQUEST) != TreasureHeadupDlg.State.NONE)
		{
			SetActive(HeadupDlg.Components.Icon, true);
			pFileName = "Pic_GuildSuport";
			base.BindEvent<UIButton>(HeadupDlg.Components.Button_Icon, new UIEventListener.VoidDelegate(this.OnClick_GUILD_WORK_SUPPORT_REQUEST_REQ));
		}
		else if ((this._curState & TreasureHeadupDlg.State.GAIN_TREASURE) != TreasureHeadupDlg.State.NONE)
		{
			SetActive(HeadupDlg.Components.Icon, true);
			pFileName = "Pic_OpenResource";
			base.BindEvent<UIButton>(HeadupDlg.Components.Button_Icon, new UIEventListener.VoidDelegate(this.OnClick_Treasure));
		}
		// TIME is checked apart from the icon branches, so the bar can show beside any icon. The
		// IsInvoking guard keeps repeated UpdateState calls from scheduling a second repeating
		// timer.
		if ((this._curState & TreasureHeadupDlg.State.TIME) != TreasureHeadupDlg.State.NONE)
		{
			base.SetProgress(true, HeadupDlg.Components.FX_UI_UpgradeIcon);
			SetActive(HeadupDlg.Components.Label_BottomProgressTitle, false);
			SetActive(HeadupDlg.Components.Slider_BottomProgressTime, true);
			SetActive(HeadupDlg.Components.Sprite_BottomProgressIcon, false);
			if (!base.IsInvoking("Update_TreasureTimeProgress"))
			{
				base.InvokeRepeating("Update_TreasureTimeProgress", 0f, 1f);
			}
		}
		else
		{
			base.SetProgress(false, HeadupDlg.Components.BottomProgress);
		}
		Vector3 zero = Vector3.zero;
		// A named sprite lifts the icon by 50 on y, e.g. a start position of (0,10,0) becomes
		// (0,60,0).
		if (string.IsNullOrEmpty(pFileName))
		{
			SetActive(HeadupDlg.Components.Sprite_Icon, false);
		}
		else
		{
			SetActive(HeadupDlg.Components.Sprite_Icon, true);
			SetSprite(HeadupDlg.Components.Sprite_Icon, pFileName);
			zero.y += 50f;
		}
		base.GetGameObject(HeadupDlg.Components.Icon).transform.localPosition += zero;
	}

	public override void ReleaseState(Enum pEnum)
	{
		base.ReleaseState(pEnum);
		// pEnum must be a boxed TreasureHeadupDlg.State, because unboxing any other enum type
		// throws InvalidCastException.
		this.NextState((TreasureHeadupDlg.State)((object)pEnum));
	}

	public override void ReleaseFreeWork()
	{
		base.ReleaseFreeWork();
	}

	private void OnClick_GUILD_WORK_SUPPORT_REQUEST_REQ(GameObject pGO)
	{
		AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "n3dicon_T_guildsupport", AudioManager.ePlayType.FORCE, 0f, 0f, 1f);
		Func<object> pFuncEncoder = delegate()
		{
			object result = PROTOCOL.FLATBUFFERS.GS_GUILD_WORK_SUPPORT_REQUEST_REQ.CreateGS_GUILD_WORK_SUPPORT_REQUEST_REQ(NFlatBufferBuilder.FBB, this._buildingData.workInfo.IDX);
			return result;
		};
		NFlatBufferBuilder.SendBytes<PROTOCOL.FLATBUFFERS.GS_GUILD_WORK_SUPPORT_REQUEST_REQ>(ePACKET_ID.GS_GUILD_WORK_SUPPORT_REQUEST_REQ, ePACKET_ID.GS_GUILD_WORK_SUPPORT_REQUEST_ACK, pFuncEncoder, true);
		// The work is marked as supported locally right after the send call, and GUILD_REQUEST is
		// cleared so the button disappears at once.
		this._buildingData.workInfo.ISSUPPORT = 1;
		this.NextState(TreasureHeadupDlg.State.GUILD_REQUEST);
	}

	private void OnClick_Treasure(GameObject pGO)
	{
		PublicSoundMethod.Play_CommonN3DIcon(AudioManager.ePlayType.FORCE);
		UIFormManager.Instance.GetUIForm<IntelligenceAgencyMainDlg>().Open();
	}

	public override void OnClick_FreeComplete(GameObject pGO)
	{
		// The work id comes from Territory by the building's idx, not from workInfo.
		long workID = NrTSingleton<Territory>.Instance.GetWorkIDXFromObjectID(this._buildingData.idx);
		Func<object> pFuncEncoder = delegate()
		{
			object result = PROTOCOL.FLATBUFFERS.GS_COMMAND_FREE_COMPLETE_REQ.CreateGS_COMMAND_FREE_COMPLETE_REQ(NFlatBufferBuilder.FBB, workID);
			return result;
		};
		NFlatBufferBuilder.SendBytes<PROTOCOL.FLATBUFFERS.GS_COMMAND_FREE_COMPLETE_REQ>(ePACKET_ID.GS_COMMAND_FREE_COMPLETE_REQ, ePACKET_ID.GS_COMMAND_FREE_COMPLETE_ACK, pFuncEncoder, true);
	}

	private void NextState(TreasureHeadupDlg.State removeState)
	{
		// Example: state GUILD_REQUEST|TIME (5) minus GUILD_REQUEST leaves TIME (4), so the dialog
		// redraws with only the bar; removing TIME as well gives NONE and closes it.
		this._curState &= ~removeState;
		if (this._curState == TreasureHeadupDlg.State.NONE)
		{
			this.Close();
			return;
		}
		this.UpdateState();
	}

	private void Update_TreasureTimeProgress()
	{
		if (this._buildingData == null || null == this._buildingData.workInfo)
		{
			base.SetProgress(false, HeadupDlg.Components.BottomProgress);
			// When the work info is gone, the timer-related flags are cleared, but GAIN_TREASURE
			// survives, so the dialog can stay open with the treasure icon.
			this.NextState(TreasureHeadupDlg.State.FREE | TreasureHeadupDlg.State.TIME | TreasureHeadupDlg.State.GUILD_REQUEST);
			return;
		}
		this.remainSec = PublicMethod.leftUTCDueDay(this._buildingData.workInfo.COMPLETETIME);
		if (null == this._slider || this.remainSec <= 0L)
		{
			base.SetProgress(false, HeadupDlg.Components.BottomProgress);
			this.NextState(TreasureHeadupDlg.State.FREE | TreasureHeadupDlg.State.TIME | TreasureHeadupDlg.State.GUILD_REQUEST);
			return;
		}
		this._label_slider.text = PublicMethod.TimeToString(this.remainSec);
		// Progress is the elapsed fraction, e.g. total 600 and remaining 150 give 0.75.
		this._slider.value = 1f - (float)this.remainSec / (float)this.totalSec;
		// FREE is added once when the remaining time drops to the free-build allowance (e.g.
		// allowance 300, remaining 299). The FREE check stops a redraw on every later tick.
		if (this.remainSec <= this._freeWorkTime && (this._curState & TreasureHeadupDlg.State.FREE) == TreasureHeadupDlg.State.NONE)
		{
			this._curState |= TreasureHeadupDlg.State.FREE;
			this.UpdateState();
		}
	}

	private TreasureHeadupDlg.State _curState;

	/// <summary>
	/// The free-build allowance is captured in SetControl and compared with remainSec on each tick.
	/// </summary>
	private long _freeWorkTime;

	/// <summary>
	/// Each flag is its own bit so several can be set together; ALL is int.MaxValue and covers
	/// every non-sign bit.
	/// </summary>
	[Flags]
	public enum State
	{
		NONE = 0,
		GUILD_REQUEST = 1,
		GAIN_TREASURE = 2,
		TIME = 4,
		FREE = 8,
		ALL = 2147483647
	}
}
