/*
 * Drives a clickable headup icon over an underground bunker building from bit flags in _curState.
 * SetControl resets the flags and takes one of two paths. With active work, it sets TIME and
 * possibly GUILD_REQUEST through CheckGuildReq. With no work, it sets SHELTER, REPAIR and
 * BUNKER_INPUT from the user's shelter, damaged units and the building's input state. UpdateState
 * shows one action icon in the priority FREE, SHELTER, GUILD_REQUEST, BUNKER_INPUT, REPAIR, plus a
 * countdown bar for TIME that Update_TimeProgress refreshes every second. NextState clears handled
 * flags and closes the dialog when none remain.
 */
using System;
using DEFINE;
using Datas;
using ValtaNix;
using PROTOCOL;
using PROTOCOL.FLATBUFFERS;
using PROTOCOL.GAME.ID;
using FlatBuffers;
using UnityEngine;

public class UnderBunkerHeadupDlg : HeadupDlg
{
	public UnderBunkerHeadupDlg()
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
		SetActive(HeadupDlg.Components.Icon, true);
		SetActive(HeadupDlg.Components.Sprite_Icon, true);
		SetActive(HeadupDlg.Components.Label_Icon, false);
		SetActive(HeadupDlg.Components.Progress_Icon, false);
		SetActive(HeadupDlg.Components.Sprite_IconGlow, false);
		SetActive(HeadupDlg.Components.Sprite_IconFree, false);
	}

	public override void SetControl()
	{
		base.SetControl();
		if (null == territoryBuildingController)
		{
			return;
		}
		this._curState = UnderBunkerHeadupDlg.State.NONE;
		this._freeWorkTime = User.GetFreeBuildTime();
		this._buildingData = territoryBuildingController.BuildingData;
		// A workInfo with IDX above zero counts as running work; any other case goes to the idle
		// branch below.
		if(null != this._buildingData.workInfo && this._buildingData.workInfo.IDX > 0)
		{
			this.totalSec = this._buildingData.workInfo.COMPLETETIME - this._buildingData.workInfo.STARTTIME;
			this.remainSec = PublicMethod.leftUTCDueDay(this._buildingData.workInfo.COMPLETETIME);
			if(this.remainSec > 1L)
			{
				SetFlag(UnderBunkerHeadupDlg.State.TIME);
			}

			// Guild support is only offered for command types 1 and 2, for work not yet supported,
			// and when the guild has more than one member.
			if (this._buildingData.workInfo.COMMANDTYPE == 2 || this._buildingData.workInfo.COMMANDTYPE == 1)
			{
				if( this._buildingData.workInfo.ISSUPPORT == 0 && NrTSingleton<GuildManager>.Instance.GetMemberCount() > 1
					&& IsFlag(UnderBunkerHeadupDlg.State.GUILD_REQUEST) == false)
				{
					// CheckGuildReq sets GUILD_REQUEST itself, and its return value is not used
					// here.
					CheckGuildReq();
				}
			}
		}
		else
		{
			Shelter shelter = NrTSingleton<User>.Instance._Shelter;
			if ( shelter != null && shelter.HasCave() && IsFlag(UnderBunkerHeadupDlg.State.SHELTER) == false)
			{
				SetFlag(UnderBunkerHeadupDlg.State.SHELTER);
			}

			if (NrTSingleton<User>.Instance.HasNeedRepairBunkerUnit() && IsFlag(UnderBunkerHeadupDlg.State.REPAIR) == false)
			{
				SetFlag(UnderBunkerHeadupDlg.State.REPAIR);
			}

			if(this._buildingData.IsBuildingInput() && IsFlag(UnderBunkerHeadupDlg.State.BUNKER_INPUT) == false)
			{
				SetFlag(UnderBunkerHeadupDlg.State.BUNKER_INPUT);
			}
		}

		// If neither branch found anything to show, the dialog closes instead of drawing.
		if (this._curState == UnderBunkerHeadupDlg.State.NONE)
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
		// The icon is hidden first, so when only TIME is set no branch matches and just the
		// countdown bar is shown.
		SetActive(HeadupDlg.Components.Icon, false);
		if( IsFlag(UnderBunkerHeadupDlg.State.FREE))
		{
			SetActive(HeadupDlg.Components.Icon, true);
			SetActive(HeadupDlg.Components.Sprite_IconFree, true);
			SetActive(HeadupDlg.Components.Sprite_Icon, false);
			base.BindEvent<UIButton>(HeadupDlg.Components.Button_Icon, new UIEventListener.VoidDelegate(this.OnClick_FreeComplete));
		}
		else if(IsFlag(UnderBunkerHeadupDlg.State.SHELTER) )
		{
			SetActive(HeadupDlg.Components.Icon, true);
			SetSprite(HeadupDlg.Components.Sprite_Icon, "Pic_CompletCanon");
			base.BindEvent<UIButton>(HeadupDlg.Components.Button_Icon, new UIEventListener.VoidDelegate(this.OnClick_CaveConversion));
			SetSpriteIconBack("Cmn_Btn_Headup_Bg");
		}
		else if(IsFlag(UnderBunkerHeadupDlg.State.GUILD_REQUEST) )
		{
			ShowGuildRequestButton();
		}
		else if(IsFlag(UnderBunkerHeadupDlg.State.BUNKER_INPUT))
		{
			ShowHeadUpButton();
		}
		else if(IsFlag(UnderBunkerHeadupDlg.State.REPAIR))
		{
			// The REPAIR, BUNKER_INPUT and GUILD_REQUEST views shrink the dialog to 0.04 scale and
			// move it to layer "C4"; the FREE and SHELTER views leave scale and layer as they are.
			this.gameObject.transform.localScale = new UnityEngine.Vector3(0.04f, 0.04f, 0.04f);
			gameObject.transform.SetLayersRecursively("C4");
			SetActive(HeadupDlg.Components.Icon, true);
			SetActive(HeadupDlg.Components.Sprite_Icon, true);
			SetActive(HeadupDlg.Components.Label_Icon, false);
			SetActive(HeadupDlg.Components.Sprite_IconFree, false);
			SetSprite(HeadupDlg.Components.Sprite_Icon, "Pic_AllRepair");
			base.BindEvent<UIButton>(HeadupDlg.Components.Button_Icon, new UIEventListener.VoidDelegate(this.OnClick_BunkerRepair));
			SetSpriteIconBack("Cmn_Btn_Headup_Bg");
		}

		if( IsFlag(UnderBunkerHeadupDlg.State.TIME) )
		{
			base.SetProgress(true, HeadupDlg.Components.FX_UI_UpgradeIcon);
			SetActive(HeadupDlg.Components.Label_BottomProgressTitle, false);
			SetActive(HeadupDlg.Components.Slider_BottomProgressTime, true);
			SetActive(HeadupDlg.Components.Sprite_BottomProgressIcon, false);
			// The guard stops repeated UpdateState calls from starting a second repeating timer.
			if (!base.IsInvoking("Update_TimeProgress"))
			{
				base.InvokeRepeating("Update_TimeProgress", 0f, 1f);
			}
		}
		else
		{
			base.SetProgress(false, HeadupDlg.Components.BottomProgress);
		}
	}

	public override void ReleaseState(Enum pEnum)
	{
		base.ReleaseState(pEnum);
		// pEnum must be a boxed UnderBunkerHeadupDlg.State, because unboxing any other enum type
		// throws InvalidCastException.
		this.NextState((UnderBunkerHeadupDlg.State)((object)pEnum));
	}

	public override void ReleaseFreeWork()
	{
		base.ReleaseFreeWork();
		// All six named flags are removed in one call, so NextState reaches NONE and the dialog
		// closes.
		this.ReleaseState(UnderBunkerHeadupDlg.State.GUILD_REQUEST | UnderBunkerHeadupDlg.State.TIME | UnderBunkerHeadupDlg.State.FREE | UnderBunkerHeadupDlg.State.SHELTER | UnderBunkerHeadupDlg.State.BUNKER_INPUT | UnderBunkerHeadupDlg.State.REPAIR);
	}

	private void OnClick_BunkerRepair(GameObject pGo)
	{
		PublicSoundMethod.Play_CommonN3DIcon(AudioManager.ePlayType.FORCE);
		RepairDlg repairDlg = UIFormManager.Instance.OpenUIForm<RepairDlg>("RepairDlg", "UI Root", true);
		if (null != repairDlg)
		{
			BaseGridDlg.ShowState repairState = BaseGridDlg.ShowState.NONE;
			// The user data reports which repair list applies; when it stays NONE, the repair
			// dialog is left open without calling OpenRepairList.
			NrTSingleton<User>.Instance.GetBunkerUnitRepairType(out repairState);

			if (repairState != BaseGridDlg.ShowState.NONE)
			{
				repairDlg.OpenRepairList(repairState);
			}
		}
	}

	private void OnClick_BunkerOpen(GameObject pGO)
	{
		PublicSoundMethod.Play_CommonN3DIcon(AudioManager.ePlayType.FORCE);

		// The bunker's requirements are read from the building controller registered under kind
		// 63.
		TerritoryBuildingController controller = TerritoryController.Instance.GetBuildingController_ByKind(63);
		if (null != controller)
		{
			int kind = controller.BuildingData.kind;
			int level = controller.BuildingData.Level;
			BuildingInfoData buildData = BuildingInfo.Find(kind, level);
			if (null != buildData)
			{
				int reqKind = 0;
				int reqLevel = 0;

				// Each pass overwrites reqKind and reqLevel, so only the last requirement pair
				// reaches the check below; with no pairs both stay 0.
				for( int i = 0; i < buildData.ReqKindLevelLength; ++i)
				{
					IntPair intPair = buildData.GetReqKindLevel(i);
					reqKind = intPair.Key;
					reqLevel = intPair.Value;
				}
				
				// A castle level below the required level shows an alarm naming the required
				// building and level; otherwise the bunker form opens.
				if (NrTSingleton<Territory>.Instance.GetCastleLevel() < reqLevel)
				{
					BuildingInfoData reqData = BuildingInfo.Find(reqKind, reqLevel);
					if (null != reqData)
					{
						PopUpAlarmDlg dlg = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>("PopUpAlarmDlg", "UI Root", true);
						if (null != dlg)
						{
							dlg.Set(string.Format(NTextManager.Instance.GetText("ERROR_REQUIRE_MORE_LEVEL"), NTextManager.Instance.GetText(reqData.Name), reqLevel), "Round_Alarm", UICom_AlarmInfo.ALARM_TYPE.NONE, "Atlas_Common", string.Empty);
						}
					}
				}
				else
				{
					UnderBunkerDlg UnderBunkerDlg = UIFormManager.Instance.GetUIForm<UnderBunkerDlg>("UnderBunkerDlg", "UI Root");
					if (null != UnderBunkerDlg)
					{
						UnderBunkerDlg.Open();

						if (controller.BuildingData != null)
						{
							// The ship tab is the default, and it switches to the squadron tab
							// when the building's unit kind is BASE_UNIT_MAN.
							UnderBunkerDlg.CurTab = UnderBunkerDlg.eTab_TYPE.eTAB_SHIP;
							if (controller.BuildingData.GetUnitKind() == GameDefine.eCOMMON_UNIT_TYPE.BASE_UNIT_MAN)
							{
								UnderBunkerDlg.CurTab = UnderBunkerDlg.eTab_TYPE.eTAB_SQUADRON;
							}
							UnderBunkerDlg.SetTabButton(UnderBunkerDlg.CurTab);
						}
					}
				}
			}
		}
	}

	public override void OnClick_FreeComplete(GameObject pGO)
	{
		// The work id comes from Territory by the building's idx, not from workInfo.
		long workID = NrTSingleton<Territory>.Instance.GetWorkIDXFromObjectID(this._buildingData.idx);
		Func<object> pFuncEncoder = delegate
		{
			object result = GS_COMMAND_FREE_COMPLETE_REQ.CreateGS_COMMAND_FREE_COMPLETE_REQ(NFlatBufferBuilder.FBB, workID);
			
			return result;
		};
		NFlatBufferBuilder.SendBytes<GS_COMMAND_FREE_COMPLETE_REQ>(ePACKET_ID.GS_COMMAND_FREE_COMPLETE_REQ, ePACKET_ID.GS_COMMAND_FREE_COMPLETE_ACK, pFuncEncoder, true);
	}

	private void OnClick_CaveConversion(GameObject pGO)
	{
		Func<object> pFuncEncoder = delegate()
		{
			// The conversion request carries only the user's UID and a default VectorOffset. No
			// flag is changed here, so the shelter icon stays until a ReleaseState call clears it.
			object result = GS_CAVE_UNIT_CONVERSION_REQ.CreateGS_CAVE_UNIT_CONVERSION_REQ(NFlatBufferBuilder.FBB, NrTSingleton<User>.Instance.UID, default(VectorOffset));
			return result;
		};
		NFlatBufferBuilder.SendBytes<GS_CAVE_UNIT_CONVERSION_REQ>(ePACKET_ID.GS_CAVE_UNIT_CONVERSION_REQ, ePACKET_ID.GS_CAVE_UNIT_CONVERSION_ACK, pFuncEncoder, true);
	}

	private void OnClick_GUILD_WORK_SUPPORT_REQUEST_REQ(GameObject pGo)
	{
		AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "n3dicon_T_guildsupport", AudioManager.ePlayType.FORCE, 0f, 0f, 1f);
		Func<object> pFuncEncoder = delegate()
		{
			object result = GS_GUILD_WORK_SUPPORT_REQUEST_REQ.CreateGS_GUILD_WORK_SUPPORT_REQUEST_REQ(NFlatBufferBuilder.FBB, this._buildingData.workInfo.IDX);
			return result;
		};
		NFlatBufferBuilder.SendBytes<GS_GUILD_WORK_SUPPORT_REQUEST_REQ>(ePACKET_ID.GS_GUILD_WORK_SUPPORT_REQUEST_REQ, ePACKET_ID.GS_GUILD_WORK_SUPPORT_REQUEST_ACK, pFuncEncoder, true);
		// Support is marked locally right after the send call, and GUILD_REQUEST is cleared so the
		// next icon by priority is shown.
		this._buildingData.workInfo.ISSUPPORT = 1;
		this.NextState(UnderBunkerHeadupDlg.State.GUILD_REQUEST);
	}

	private void NextState(UnderBunkerHeadupDlg.State removeState)
	{
		removeFlag(removeState);

		if (this._curState == UnderBunkerHeadupDlg.State.NONE)
		{
			this.Close();
			return;
		}
		this.UpdateState();
	}

	private void Update_TimeProgress()
	{
		// Missing work info hides the bar and clears the timer-related flags. SHELTER,
		// BUNKER_INPUT and REPAIR are kept, so the dialog may stay open.
		if (this._buildingData == null || null == this._buildingData.workInfo)
		{
			base.SetProgress(false, HeadupDlg.Components.BottomProgress);
			this.NextState(UnderBunkerHeadupDlg.State.FREE | UnderBunkerHeadupDlg.State.TIME | UnderBunkerHeadupDlg.State.GUILD_REQUEST);
			return;
		}

		this.remainSec = PublicMethod.leftUTCDueDay(this._buildingData.workInfo.COMPLETETIME);
		if (null == this._slider || this.remainSec <= 0L)
		{
			base.SetProgress(false, HeadupDlg.Components.BottomProgress);
			this.NextState(UnderBunkerHeadupDlg.State.FREE | UnderBunkerHeadupDlg.State.TIME | UnderBunkerHeadupDlg.State.GUILD_REQUEST);
			return;
		}

		this._label_slider.text = PublicMethod.TimeToString(this.remainSec);
		// Elapsed fraction of the work, e.g. total 600 and remaining 150 give 0.75.
		this._slider.value = 1f - (float)this.remainSec / (float)this.totalSec;
		// FREE is set once the remaining time is within the free-build allowance captured in
		// SetControl. The FREE check keeps this from redrawing on every tick.
		if (this.remainSec <= this._freeWorkTime && (this._curState& UnderBunkerHeadupDlg.State.FREE) == UnderBunkerHeadupDlg.State.NONE)
		{
			SetFlag(UnderBunkerHeadupDlg.State.FREE);
			this.UpdateState();
		}
	}

	private void ShowHeadUpButton()
	{
		this.gameObject.transform.localScale = new UnityEngine.Vector3(0.04f, 0.04f, 0.04f);
		gameObject.transform.SetLayersRecursively("C4");
		SetActive(HeadupDlg.Components.Icon, true);
		SetActive(HeadupDlg.Components.Sprite_Icon, true);
		SetActive(HeadupDlg.Components.Label_Icon, false);
		SetActive(HeadupDlg.Components.Sprite_IconFree, false);
		SetSprite(HeadupDlg.Components.Sprite_Icon, "icon_ShipHide");
		base.BindEvent<UIButton>(HeadupDlg.Components.Button_Icon, new UIEventListener.VoidDelegate(this.OnClick_BunkerOpen));
		SetSpriteIconBack("Cmn_Btn_Headup_Bg");
	}

	private void ShowGuildRequestButton()
	{
		this.gameObject.transform.localScale = new UnityEngine.Vector3(0.04f, 0.04f, 0.04f);
		gameObject.transform.SetLayersRecursively("C4");
		SetActive(HeadupDlg.Components.Icon, true);
		SetActive(HeadupDlg.Components.Sprite_Icon, true);
		SetActive(HeadupDlg.Components.Label_Icon, false);
		SetActive(HeadupDlg.Components.Sprite_IconFree, false);
		SetSprite(HeadupDlg.Components.Sprite_Icon, "Pic_GuildSuport");
		base.BindEvent<UIButton>(HeadupDlg.Components.Button_Icon, new UIEventListener.VoidDelegate(this.OnClick_GUILD_WORK_SUPPORT_REQUEST_REQ));
		SetSpriteIconBack("Cmn_Btn_Headup_Bg");
	}

	/// <summary>
	/// Returns false and sets no flag for command types 1 and 2 when the remaining time is already
	/// within the free-build allowance (e.g. allowance 300, remaining 120). Otherwise it sets
	/// GUILD_REQUEST and returns true; other command types always pass.
	/// </summary>
	private bool CheckGuildReq()
	{
		bool result = true;
		long freeBuildTime = User.GetFreeBuildTime();

		if( this._buildingData.workInfo.COMMANDTYPE == 1 || this._buildingData.workInfo.COMMANDTYPE == 2)
		{
			if (PublicMethod.leftUTCDueDay(this._buildingData.workInfo.COMPLETETIME) <= freeBuildTime)
			{
				result = false;
			}
		}

		if(result)
		{
			SetFlag(UnderBunkerHeadupDlg.State.GUILD_REQUEST);
		}

		return result;
	}

	bool IsFlag( UnderBunkerHeadupDlg.State state)
	{
		return (_curState & state) != UnderBunkerHeadupDlg.State.NONE;
	}

	void SetFlag( UnderBunkerHeadupDlg.State state)
	{
		_curState |= state;
	}

	void removeFlag(UnderBunkerHeadupDlg.State state)
	{
		_curState &= ~state;
	}

	/// <summary>
	/// Bit set of the pending headup actions, read and changed only through IsFlag, SetFlag and
	/// removeFlag in the shown code.
	/// </summary>
	private UnderBunkerHeadupDlg.State _curState;

	private long _freeWorkTime;

	/// <summary>
	/// Values are distinct powers of two so they combine in _curState; ALL is int.MaxValue and
	/// covers every non-sign bit.
	/// </summary>
	public enum State
	{
		NONE = 0,
		GUILD_REQUEST = 0x1,
		TIME = 0x2,
		FREE = 0x4,
		SHELTER = 0x8,
		BUNKER_INPUT = 0x0010,
		REPAIR = 0x0020,
		ALL = 2147483647
	}
}
