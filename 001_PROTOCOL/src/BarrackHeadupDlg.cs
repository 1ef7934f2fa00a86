/*
 * Drives the floating head-up icon over a barrack building, with the current work shown as a set
 * of bit flags in _curState. SetControl rebuilds the flags from the building's work info and any
 * pending ceremony reward, and closes the dialog if none apply. UpdateState redraws from the
 * flags. It picks one clickable icon (ceremony, then free complete, then guild request) and one
 * progress bar (extend, then training). Per-second InvokeRepeating callbacks refresh the bars and
 * clear their flags when the time runs out. Each click handler sends its request and calls
 * NextState, which clears flags and closes the dialog once nothing is left.
 */
#region My NameSpace
using Datas;
using DEFINE;
using FlatBuffers;
using PROTOCOL;
using PROTOCOL.FLATBUFFERS;
using PROTOCOL.GAME.ID;
using UnityEngine;
using Vector3 = UnityEngine.Vector3;
#endregion


/// <summary>
/// 부대 관리
/// </summary>
public class BarrackHeadupDlg : HeadupDlg
{
    /// <summary>
    /// Bit values meant to be OR-ed together in _curState, so more than one state can be active at
    /// once; IsFlag, SetFlag and removeFlag use bitwise operators on them.
    /// </summary>
    public enum State : int
    {
		NONE = 0,

        FREE_COMPLETE = 1 << 0,
        GUILD_REQUEST = 1 << 1,
		
        TRAINING_CEREMONY = 1 << 2,
        
        TIME_EXTEND = 1 << 3,
        TIME_TRAINING = 1 << 4,
		
		MAX = 17,
    }

    #region Base Getter, Setter

    /// <summary>
    /// Current combination of State bits; NONE means there is nothing to show and the dialog
    /// closes.
    /// </summary>
    BarrackHeadupDlg.State _curState;

    #endregion


    #region Extend Getter, Setter

    #endregion


    #region Var(s)

    /// <summary>
    /// Seconds threshold taken from User.GetFreeBuildTime; it is refreshed by CalcFreeWorkingTime
    /// right before each comparison against the remaining time.
    /// </summary>
    long _freeWorkTime;

    #endregion


    #region Func(s)

    public override void BindUIControls()
    {
        base.BindUIControls();
    }

    public override void BindUIEvents()
    {
        base.BindUIEvents() ;
    }

    public override void  Init()
    {
        base.Init();

        SetActive(Components.Icon, false);
        SetActive(Components.Label_Icon, false);
        SetActive(Components.Progress_Icon, false);
        SetActive(Components.Sprite_IconGlow, false);
    }

    public override void SetControl()
    {
        base.SetControl();
        
        // Without a building controller the method returns and leaves the existing state
        // untouched, rather than closing.
        if (null == territoryBuildingController)
            return;

        // Clears all flags so they are rebuilt from scratch on every call; flags from an earlier
        // call do not carry over.
        _curState = State.NONE;

        _buildingData = territoryBuildingController.BuildingData;
        if (null == _buildingData)
        {
            Close();
            return;
        }
        
        if( _buildingData.workInfo != null )
        {
            if( _buildingData.workInfo.COMMANDTYPE == 2 ||
                _buildingData.workInfo.COMMANDTYPE == 1)
            {
                // The guild request is offered only when no support was asked yet (ISSUPPORT 0)
                // and the guild has another member, and CheckGuildReq still declines it when the
                // work is already within the free-time threshold.
                if (_buildingData.workInfo.ISSUPPORT == 0 &&
                    NrTSingleton<GuildManager>.Instance.GetMemberCount() > 1 && false == IsFlag(State.GUILD_REQUEST))
                {
                    CheckGuildReq();
                }

                // totalSec and remainSec are shared with the progress callbacks, which divide by
                // totalSec to fill the slider.
                totalSec = _buildingData.workInfo.COMPLETETIME - _buildingData.workInfo.STARTTIME;
                remainSec = PublicMethod.leftUTCDueDay(_buildingData.workInfo.COMPLETETIME);
                // The time-extend bar needs more than one second left; training below (command
                // type 5) needs only more than zero.
                if (remainSec > 1)
                {
                    if (!IsFlag(State.TIME_EXTEND)) SetFlag(State.TIME_EXTEND);
                }
            }
            else if (_buildingData.workInfo.COMMANDTYPE == 5)
            {
                totalSec = _buildingData.workInfo.COMPLETETIME - _buildingData.workInfo.STARTTIME;
                remainSec = PublicMethod.leftUTCDueDay(_buildingData.workInfo.COMPLETETIME);
                if (remainSec > 0)
                {
                    if (!IsFlag(State.TIME_TRAINING)) SetFlag(State.TIME_TRAINING);
                }
            }
        }

        //사열 그릇이 있을 경우
        PROTOCOL.COMMON.WORK_REWARD_STANDBY WorkReward_Training_Ceremony = NrTSingleton<Territory>.Instance.GetWorkRewardStandbyByCommandType(5);
        // A pending reward of command type 5 sets the ceremony flag independently of the
        // building's own work info.
        if (null != WorkReward_Training_Ceremony) //---Training Ceremony
            if (!IsFlag(State.TRAINING_CEREMONY)) SetFlag(State.TRAINING_CEREMONY);

        // Nothing applied, so the head-up is closed instead of drawn empty.
        if (State.NONE == _curState)
        {
            Close();
            return;
        }

        UpdateState();
    }

    public override void Close()
    {
        base.Close();
    }
    
    public override void ReleaseState(System.Enum pEnum)
    {
        base.ReleaseState(pEnum);

        // pEnum is unboxed to BarrackHeadupDlg.State, so it must be a value of this enum; any
        // other enum type throws InvalidCastException.
        NextState((State)pEnum);
    }

	public override void ReleaseFreeWork ()
	{
		base.ReleaseFreeWork ();

        // Clears the three work-related flags together, leaving TRAINING_CEREMONY and
        // TIME_TRAINING as they were.
        ReleaseState(State.FREE_COMPLETE | State.GUILD_REQUEST | State.TIME_EXTEND);
	}
	
	public override void HeadupQuestHelper()
	{
		if(true == IsFlag(State.TRAINING_CEREMONY))
        	NrTSingleton<QuestGuideManager>.Instance.AttachHeadupGuideRing(GetGameObject(Components.Button_Icon));
	}

	public override void OnClick_FreeComplete(GameObject pGO)
    {
        NFlatBufferBuilder.SendBytes<GS_COMMAND_FREE_COMPLETE_REQ>( ePACKET_ID.GS_COMMAND_FREE_COMPLETE_REQ,
                               ePACKET_ID.GS_COMMAND_FREE_COMPLETE_ACK,
                               () => GS_COMMAND_FREE_COMPLETE_REQ.CreateGS_COMMAND_FREE_COMPLETE_REQ(NFlatBufferBuilder.FBB, _buildingData.workInfo.IDX),
                               true);
        // Hides the bar and drops the flags at once, without waiting for the ACK, and stops the
        // per-second extend callback so it cannot set FREE_COMPLETE again.
        SetProgress(false, Components.BottomProgress);
        NextState(State.FREE_COMPLETE | State.GUILD_REQUEST | State.TIME_EXTEND);
        CancelInvoke("Update_ExtendProgressbar");
    }

    // 사열 그릇 클릭
    void OnClick_CeremonyBarrak(GameObject pGo)
    {
        long _idx = 0;

        PROTOCOL.COMMON.WORK_REWARD_STANDBY _workRewardSB = NrTSingleton<Territory>.Instance.GetWorkRewardStandbyByCommandType(5);
        // An IDX of 0, or no standby entry, means there is nothing to claim, so no request is
        // sent.
        if (null != _workRewardSB) _idx = _workRewardSB.IDX;
        if (0 != _idx)
        {
            NrTSingleton<User>.Instance.SendGS_WORK_REWARD_REQ(_idx);
        }
    }

    // 길드 버프 요청
    void OnClick_GUILD_WORK_SUPPORT_REQUEST_REQ(GameObject pGo)
    {
		AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "n3dicon_T_guildsupport", AudioManager.ePlayType.FORCE);
		
        NFlatBufferBuilder.SendBytes<GS_GUILD_WORK_SUPPORT_REQUEST_REQ>( ePACKET_ID.GS_GUILD_WORK_SUPPORT_REQUEST_REQ,
                               ePACKET_ID.GS_GUILD_WORK_SUPPORT_REQUEST_ACK,
                               () => GS_GUILD_WORK_SUPPORT_REQUEST_REQ.CreateGS_GUILD_WORK_SUPPORT_REQUEST_REQ(NFlatBufferBuilder.FBB,_buildingData.workInfo.IDX),
                               true);

        // ISSUPPORT is set locally so that a later SetControl does not offer the guild request
        // again while the server's reply is pending.
        _buildingData.workInfo.ISSUPPORT = 1; // 서버의 적용 전까지는 로컬에서 처리
        NextState(State.GUILD_REQUEST);
    }

    /// UI상태 갱신
    public void UpdateState()
    {
        string spriteName = string.Empty;

		SetActive(Components.Label_Icon, false);
        SetActive(Components.Sprite_IconFree, false);
        SetActive(Components.Icon, false);

        // Scale and layer are reapplied on every redraw.
        gameObject.transform.localScale = new Vector3(0.04f, 0.04f, 0.04f);
        gameObject.transform.SetLayersRecursively("C4");

        // Resets the icon to its start position before the 30-unit offset below is added, so
        // repeated calls do not stack the offset.
        GetGameObject(Components.Icon).transform.localPosition = _iconStartPosition;

        TerritoryBuildingController upgradeBuilding = null;

        if (null != TerritoryController.Instance)
            upgradeBuilding = TerritoryController.Instance.GetBuildingController_ByKind(6);

        // The first matching flag wins. With the ceremony flag set, the icon appears only if a
        // kind-6 building exists and is not UPGRADING; otherwise no icon is drawn and no button is
        // bound.
        if (IsFlag(State.TRAINING_CEREMONY))
        {
            if (null != upgradeBuilding && upgradeBuilding.BuildingData.GetStatus() != TerritoryBuilding.Status.UPGRADING) // 캐논을 업그레이드 하고 있지 않음
            {
                SetSpriteIconBack("Cmn_Btn_Headup_Bg");
                SetActive(Components.Icon, true);
                spriteName = "Pic_CompletCanon";
                this.BindEvent<UIButton>(Components.Button_Icon, OnClick_CeremonyBarrak);
            }
        }
        else if (IsFlag(State.FREE_COMPLETE))
        {
            // The free-complete case uses Sprite_IconFree instead of Sprite_Icon, so spriteName
            // stays empty and Sprite_Icon is hidden below.
            spriteName = string.Empty;
            this.BindEvent<UIButton>(Components.Button_Icon, OnClick_FreeComplete);

            SetSpriteIconBack("Cmn_Btn_Headup_Bg");

            SetActive(Components.Icon, true);
            SetActive(Components.Sprite_IconFree, true);
        }
        else if (IsFlag(State.GUILD_REQUEST))
        {
            SetSpriteIconBack("Cmn_Btn_Headup_Bg");

            SetActive(Components.Icon, true);

            spriteName = "Pic_GuildSuport";
            this.BindEvent<UIButton>(Components.Button_Icon, OnClick_GUILD_WORK_SUPPORT_REQUEST_REQ);
        }

        if (IsFlag(State.TIME_EXTEND))
        {
            SetProgress(true, Components.FX_UI_UpgradeIcon);

            SetActive(Components.Label_BottomProgressTitle, false);
            SetActive(Components.Slider_BottomProgressTime, true);
            SetActive(Components.Sprite_BottomProgressIcon, false);

            // The IsInvoking guard keeps repeated UpdateState calls from stacking a second
            // one-second timer.
            if (!IsInvoking("Update_ExtendProgressbar"))
            {
                CalcFreeWorkingTime();
                InvokeRepeating("Update_ExtendProgressbar", 0.0F, 1.0F);
            }
        }
        else if (IsFlag(State.TIME_TRAINING))
        {
            SetProgress(true, Components.FX_UI_UpgradeIcon2);

            SetActive(Components.Label_BottomProgressTitle, false);
            SetActive(Components.Slider_BottomProgressTime, true);
            SetActive(Components.Sprite_BottomProgressIcon, false);

            if (!IsInvoking("Update_TrainingProgressbar"))
            {
                InvokeRepeating("Update_TrainingProgressbar", 0.0F, 1.0F);
            }
        }

        Vector3 iconDefault = Vector3.zero;

        if (string.IsNullOrEmpty(spriteName))
        {
            SetActive(Components.Sprite_Icon, false);
        }
        else
        {
            SetActive(Components.Sprite_Icon, true);
            SetSprite(Components.Sprite_Icon, spriteName);
            // Raises the icon 30 units only when a sprite is shown, e.g. from the start position y
            // to y+30.
            iconDefault.y += 30.0f;
        }

        GetGameObject(Components.Icon).transform.localPosition += iconDefault;
    }

    void Update_ExtendProgressbar()
    {
        // Lost building or work data is treated like completion: the bar is hidden, the work flags
        // are cleared and the timer stops.
        if (null == _buildingData || null == _buildingData.workInfo)
        {
            SetProgress(false, Components.BottomProgress);
            NextState(State.FREE_COMPLETE | State.GUILD_REQUEST | State.TIME_EXTEND);
            CancelInvoke("Update_ExtendProgressbar");
            return;
        }

        remainSec = PublicMethod.leftUTCDueDay(_buildingData.workInfo.COMPLETETIME);
        if (null == _slider || remainSec <= 0)
        {
            SetProgress(false, Components.BottomProgress);
            NextState(State.FREE_COMPLETE | State.GUILD_REQUEST | State.TIME_EXTEND);
            CancelInvoke("Update_ExtendProgressbar");
            return;
        }

        _label_slider.text = PublicMethod.TimeToString(remainSec);
        // Fill is the elapsed fraction; e.g. totalSec 600 and remainSec 150 give 1 - 0.25 = 0.75.
        _slider.value = 1.0f - (remainSec / (float)totalSec);

        CalcFreeWorkingTime();
        // When the remaining time drops to the free threshold, FREE_COMPLETE is set once and the
        // icon is redrawn; the guard stops this from repeating every second.
        if (remainSec <= _freeWorkTime && false == IsFlag(State.FREE_COMPLETE))
        {
            SetFlag(State.FREE_COMPLETE);
            UpdateState();
        }
    }

    void Update_TrainingProgressbar()
    {
        if (null == _buildingData || null == _buildingData.workInfo)
        {
            SetProgress(false, Components.BottomProgress);
            NextState(State.TIME_TRAINING);
            CancelInvoke("Update_TrainingProgressbar");
            return;
        }

        remainSec = PublicMethod.leftUTCDueDay(_buildingData.workInfo.COMPLETETIME);
        if (null == _slider || remainSec <= 0)
        {
            SetProgress(false, Components.BottomProgress);
            NextState(State.TIME_TRAINING);
            CancelInvoke("Update_TrainingProgressbar");
            return;
        }

        _label_slider.text = PublicMethod.TimeToString(remainSec);
        _slider.value = 1.0f - (remainSec / (float)totalSec);
    }

    void CalcFreeWorkingTime()
    {
        // [헤드업] 시간단축 기준값
        _freeWorkTime = User.GetFreeBuildTime();
    }

    /// <summary>
    /// Returns true and sets GUILD_REQUEST unless the work has command type 1 or 2 and its
    /// remaining time is at or below the free threshold; e.g. threshold 300 and 200 seconds left
    /// give false.
    /// </summary>
    bool CheckGuildReq()
    {
        bool reVal = true;

        CalcFreeWorkingTime();

        if (_buildingData.workInfo.COMMANDTYPE == 1 ||
            _buildingData.workInfo.COMMANDTYPE == 2)
        {
            
            if ( PublicMethod.leftUTCDueDay(_buildingData.workInfo.COMPLETETIME) <= _freeWorkTime)
            {
                reVal = false;
            }
        }

        if (reVal)
        {
            SetFlag(State.GUILD_REQUEST);
        }

        return reVal;
    }

    public void NextState(State removeState)
    {
        // Flags are cleared before the redraw, so UpdateState already sees the reduced set; the
        // close check comes after the redraw.
        removeFlag(removeState);

        UpdateState();

        if (State.NONE == _curState)
        {
            Close();
            return;
        }
    }

    bool IsFlag(State _state)
    {
        // True when any bit of the argument is set, so a combined value such as FREE_COMPLETE |
        // GUILD_REQUEST matches if either one is on.
        if ((_curState & _state) == State.NONE) return false;
        return true;
    }

    void SetFlag(State _state)
    {
        _curState |= _state;
    }

    public void removeFlag(State _removeState)
    {
        // Clears every bit present in the argument and leaves the others untouched.
        _curState &= ~_removeState;
    }

    #endregion
}
