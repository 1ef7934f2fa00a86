/*
 * Drives the headup icon and countdown bar shown over the territory building that handles squadron
 * work, using a set of pending-action flags. SetControl rebuilds the flags from the first squadron
 * repair job when the territory is repairing squadrons, or otherwise from the building's current
 * upgrade job. UpdateState then turns the flags into one clickable icon plus an optional progress
 * bar. While TIME is set, Update_TimeProgress runs every second, refreshing the bar and adding
 * FREE once the remaining time falls within the free-completion window. Click handlers and
 * ReleaseState remove flags through NextState, which closes the headup once no flag remains.
 */
using UnityEngine;
using DEFINE;
using static DEFINE.GameDefine;
using System;
using System.Collections.Generic;
using FlatBuffers;
using PROTOCOL.FLATBUFFERS;
using PROTOCOL.COMMON;
using PROTOCOL.GAME.ID;
using WORK_INFO = PROTOCOL.COMMON.WORK_INFO;

public class SquadronHeadupDlg : HeadupDlg
{
    /// <summary>
    /// Bits combine, so several pending actions can coexist; UpdateState shows only the
    /// highest-priority icon among them, while TIME drives the progress bar on its own.
    /// </summary>
    [Flags]
    public enum State
    {
        NONE = 0,
        GUILD_REQUEST = 0x0001,
        TIME = 0x0002,
        FREE = 0x0004,
        GUILD_REQUEST_REPAIR = 0x0008,
        NEED_SQUADRON_REPAIR = 0x0010,
        ALL = int.MaxValue,
    }

    /// <summary>
    /// Rebuilt from NONE on every SetControl; once NextState empties it, the dialog closes.
    /// </summary>
    State _curState;
    /// <summary>
    /// Threshold from User.GetFreeBuildTime, in the same units as remainSec, at or below which a
    /// running job gains the FREE action; compared on each tick.
    /// </summary>
    long _freeWorkTime = 0;
    /// <summary>
    /// Set to COMMAND_SQUADRON_REPAIR for repair jobs, which changes which flags an ended countdown
    /// clears, blocks the FREE transition and picks the second upgrade effect.
    /// </summary>
    eCOMMAND_TYPE _commandType = eCOMMAND_TYPE.NONE;

    public SquadronHeadupDlg() { }

    /// <summary>
    /// Runs once per second through InvokeRepeating while TIME is set. With no job data, or once
    /// the countdown has run out, it hides the bar and removes the job's flags; for repair jobs
    /// NEED_SQUADRON_REPAIR is left, so the repair-all icon can stay up.
    /// </summary>
    void Update_TimeProgress()
    {
        if (_buildingData == null || _buildingData.workInfo == null)
        {
            SetProgress(false, Components.BottomProgress);

            if (_commandType == eCOMMAND_TYPE.COMMAND_SQUADRON_REPAIR)
                NextState(State.TIME | State.GUILD_REQUEST_REPAIR);
            else
                NextState(State.GUILD_REQUEST | State.TIME | State.FREE);
            
            return;
        }

        // Recomputed from the completion time on each tick rather than decremented, so a late tick
        // still shows the true remaining time.
        remainSec = PublicMethod.leftUTCDueDay(_buildingData.workInfo.COMPLETETIME);

        if (_slider == null || remainSec <= 0)
        {
            SetProgress(false, Components.BottomProgress);

            if (_commandType == eCOMMAND_TYPE.COMMAND_SQUADRON_REPAIR)
                NextState(State.TIME | State.GUILD_REQUEST_REPAIR);
            else
                NextState(State.GUILD_REQUEST | State.TIME | State.FREE);

            return;
        }

        // 라벨
        _label_slider.text = PublicMethod.TimeToString(remainSec);

        // 슬라이더
        _slider.value = 1f - remainSec / (float)totalSec;

        // FREE is added once, on the first tick where remaining time is at or below _freeWorkTime
        // (threshold 300, remaining 299); the IsFlag check keeps UpdateState from running every
        // tick after that. Repair jobs never gain FREE.
        if (_commandType != eCOMMAND_TYPE.COMMAND_SQUADRON_REPAIR && remainSec <= _freeWorkTime && !IsFlag(State.FREE))
        {
            _curState |= State.FREE;
            UpdateState();
        }
    }

    public override void SetProgressBar(long lSquadronID)
    {
    }

    // 함대 수리
    void OnClick_SquadronRepair(GameObject pSender)
    {
        // Opens the repair window on its squadron list; no flag is cleared here, so the icon stays
        // until SetControl or ReleaseState changes the state.
        PublicSoundMethod.Play_CommonN3DIcon(AudioManager.ePlayType.FORCE);

        RepairDlg repairDlg = UIFormManager.Instance.OpenUIForm<RepairDlg>("RepairDlg");
        if (repairDlg != null)
            repairDlg.OpenRepairList(BaseGridDlg.ShowState.SQUADRON);
    }

    // 길드 지원
    void OnClick_GUILD_WORK_SUPPORT_REQUEST_REQ(GameObject pGO)
    {
        // Without a current job there is no work index to send, so the click is ignored.
        if (_buildingData == null || _buildingData.workInfo == null)
            return;

        AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "n3dicon_T_guildsupport", AudioManager.ePlayType.FORCE);

        // Handed to SendBytes to build the request on the shared builder; it reads IDX through the
        // _buildingData field, not from a copy taken at click time.
        object OnCreate()
        {
            FlatBufferBuilder builder = NFlatBufferBuilder.FBB;
            return GS_GUILD_WORK_SUPPORT_REQUEST_REQ.CreateGS_GUILD_WORK_SUPPORT_REQUEST_REQ(builder, _buildingData.workInfo.IDX);
        }

        NFlatBufferBuilder.SendBytes<GS_GUILD_WORK_SUPPORT_REQUEST_REQ>(
            ePACKET_ID.GS_GUILD_WORK_SUPPORT_REQUEST_REQ,
            ePACKET_ID.GS_GUILD_WORK_SUPPORT_REQUEST_ACK,
            OnCreate,
            withErrMessage: true);

        // 지원 요청 한 것 바로 반영
        _buildingData.workInfo.ISSUPPORT = 1;
        // Removing GUILD_REQUEST lets UpdateState fall through to the next icon, or closes the
        // headup if nothing else is pending.
        NextState(State.GUILD_REQUEST);
    }

    /// <summary>
    /// Asks for guild help on each repair job not yet marked ISSUPPORT, sending one request per
    /// job, then drops GUILD_REQUEST_REPAIR. Jobs are marked before sending, so a repeated click
    /// skips them.
    /// </summary>
    void OnClick_GUILD_REPAIR_SUPPORT_REQUEST_REQ(GameObject pGO)
    {
        AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "n3dicon_T_guildsupport", AudioManager.ePlayType.FORCE);

        List<WORK_INFO> workList = new List<WORK_INFO>();
        workList.Clear();

        // The out argument replaces the list created above; a null result sends nothing, but the
        // flag is still cleared below.
        NrTSingleton<Territory>.Instance.GetWorkListbyCommandType((int)eCOMMAND_TYPE.COMMAND_SQUADRON_REPAIR, out workList);
        if (workList != null)
        {
            for (int i = 0; i < workList.Count; ++i)
            {
                WORK_INFO workInfo = workList[i];

                if (workInfo == null || workInfo.ISSUPPORT > 0)
                    continue;

                workInfo.ISSUPPORT = 1;

                // Declared inside the loop body, so each closure captures that iteration's own
                // workInfo and builds the request for the right job.
                object OnCreate()
                {
                    FlatBufferBuilder builder = NFlatBufferBuilder.FBB;
                    return GS_GUILD_WORK_SUPPORT_REQUEST_REQ.CreateGS_GUILD_WORK_SUPPORT_REQUEST_REQ(builder, workInfo.IDX);
                }

                NFlatBufferBuilder.SendBytes<GS_GUILD_WORK_SUPPORT_REQUEST_REQ>(
                    ePACKET_ID.GS_GUILD_WORK_SUPPORT_REQUEST_REQ,
                    ePACKET_ID.GS_GUILD_WORK_SUPPORT_REQUEST_ACK,
                    OnCreate,
                    withErrMessage: true);
            }
        }

        NextState(State.GUILD_REQUEST_REPAIR);
    }

    public override void OnClick_FreeComplete(GameObject pGO)
    {
        // Needs the current job's index; without it nothing is sent. The click itself does not
        // change the flags.
        if (_buildingData == null || _buildingData.workInfo == null)
            return;

        object OnCreate()
        {
            FlatBufferBuilder builder = NFlatBufferBuilder.FBB;
            return GS_COMMAND_FREE_COMPLETE_REQ.CreateGS_COMMAND_FREE_COMPLETE_REQ(builder, _buildingData.workInfo.IDX);
        }

        NFlatBufferBuilder.SendBytes<GS_COMMAND_FREE_COMPLETE_REQ>(
            ePACKET_ID.GS_COMMAND_FREE_COMPLETE_REQ,
            ePACKET_ID.GS_COMMAND_FREE_COMPLETE_ACK,
            OnCreate,
            withErrMessage: true);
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

        // Starts with the icon shown but its label, progress, glow and free-badge parts hidden;
        // UpdateState later decides what becomes visible.
        SetActive(Components.Icon, true);
        SetActive(Components.Label_Icon, false);
        SetActive(Components.Progress_Icon, false);
        SetActive(Components.Sprite_IconGlow, false);
        SetActive(Components.Sprite_IconFree, false);
    }

    public override void SetControl()
    {
        base.SetControl();

        if (territoryBuildingController == null)
            return;

        // Flags are rebuilt from scratch so nothing from a previous job survives.
        _curState = State.NONE;

        // The repair need is recorded independently of any job, so the repair-all icon can show
        // even when no work is running.
        if (NrTSingleton<User>.Instance.IsNeedSquadronRepair(Squadron.eSquadronRepairType.eTypeTerritory) && !IsFlag(State.NEED_SQUADRON_REPAIR))
            SetFlag(State.NEED_SQUADRON_REPAIR);

        // A repairing territory takes precedence: when IsSquadronRepairHeadup returns true, the
        // building's own upgrade job is not examined.
        if (!IsSquadronRepairHeadup())
            SetBuildingHeadup();

        if (_curState == State.NONE)
        {
            Close();
            return;
        }

        UpdateState();
    }

    /// <summary>
    /// Fills flags from the building's upgrade job. It goes on only when the building has a work
    /// entry that IsBuildingUpgrade accepts, whose KIND equals 22 and which still has time left;
    /// otherwise no flag is added.
    /// </summary>
    void SetBuildingHeadup()
    {
        WORK_INFO workInfo = NrTSingleton<Territory>.Instance.GetWorkInfoByTargetIDX(_buildingData.idx);

        if (workInfo != null && PublicUIMethod.IsBuildingUpgrade(workInfo.IDX))
        {
            if (workInfo.KIND != 22 || PublicMethod.leftUTCDueDay(workInfo.COMPLETETIME) <= 0)
                return;
        }
        else
            return;

        if (territoryBuildingController != null)
        {
            _buildingData = territoryBuildingController.BuildingData;
            _freeWorkTime = User.GetFreeBuildTime();
            if (_buildingData != null && _buildingData.workInfo != null)
            {
                if (NrTSingleton<GuildManager>.Instance.IsPossibleWorkSupport(_buildingData.workInfo, _freeWorkTime))
                    SetFlag(State.GUILD_REQUEST);

                _commandType = (eCOMMAND_TYPE)_buildingData.workInfo.COMMANDTYPE;

                totalSec = _buildingData.workInfo.COMPLETETIME - _buildingData.workInfo.STARTTIME;
                remainSec = PublicMethod.leftUTCDueDay(_buildingData.workInfo.COMPLETETIME);
            }

            // If the building data has no work info, remainSec keeps its previous value and this
            // test uses it. With one unit or less left, no countdown starts: the command type is
            // cleared, and the state is wiped only if TIME was already set.
            if (remainSec > 1)
            {
                SetFlag(State.TIME);
            }
            else
            {
                _commandType = eCOMMAND_TYPE.NONE;

                if (IsFlag(State.TIME))
                    _curState = State.NONE;
            }
        }
    }

    /// <summary>
    /// Returns true whenever the territory is repairing squadrons, even if no repair job is found,
    /// which makes SetControl skip the building headup. It offers GUILD_REQUEST_REPAIR when any
    /// repair job whose squadron has no carrier ID can still receive guild support. It then times
    /// the countdown from the job given by GetFirstWorkDescending. It relies on SetControl having
    /// checked territoryBuildingController for null.
    /// </summary>
    bool IsSquadronRepairHeadup()
    {
        if (NrTSingleton<User>.Instance.IsTerrtorySquadronRepairing())
        {
            List<WORK_INFO> workList = new List<WORK_INFO>();
            workList.Clear();

            NrTSingleton<Territory>.Instance.GetWorkListbyCommandType((int)eCOMMAND_TYPE.COMMAND_SQUADRON_REPAIR, out workList);
            if (workList != null)
            {
                for (int i = 0; i < workList.Count; ++i)
                {
                    WORK_INFO workInfo = workList[i];
                    if (workInfo == null)
                        continue;

                    Squadron squadron = NrTSingleton<User>.Instance.GetSquadron(workInfo.TARGET_IDX);
                    if (squadron != null && 0 < squadron.m_lCarrierID)
                        continue; // 정박상태

                    // Passes 0 as the free-time argument, where the building path passes
                    // _freeWorkTime.
                    if (NrTSingleton<GuildManager>.Instance.IsPossibleWorkSupport(workInfo, 0))
                    {
                        _curState |= State.GUILD_REQUEST_REPAIR;
                        break;
                    }
                }
            }

            WORK_INFO firstWorkInfo = NrTSingleton<Territory>.Instance.GetFirstWorkDescending((int)eCOMMAND_TYPE.COMMAND_SQUADRON_REPAIR);
            if (firstWorkInfo != null)
            {
                // _buildingData is read after SetWorking, and Update_TimeProgress and the click
                // handlers then work from it.
                territoryBuildingController.SetWorking(firstWorkInfo);
                _buildingData = territoryBuildingController.BuildingData;

                _commandType = eCOMMAND_TYPE.COMMAND_SQUADRON_REPAIR;

                totalSec = firstWorkInfo.COMPLETETIME - firstWorkInfo.STARTTIME;
                remainSec = PublicMethod.leftUTCDueDay(firstWorkInfo.COMPLETETIME);
                if (remainSec > 1)
                {
                    SetFlag(State.TIME);
                }
                else
                {
                    _commandType = eCOMMAND_TYPE.NONE;

                    if (IsFlag(State.TIME))
                        _curState = State.NONE;
                }
            }

            return true;
        }

        return false;
    }

    public override void Close()
    {
        base.Close();

        // Resets the command type so repair-specific behaviour does not carry into
        // Update_TimeProgress or UpdateState before the next SetControl sets it again.
        _commandType = eCOMMAND_TYPE.NONE;
    }
    #region UpdateState

    /// <summary>
    /// Resets the icon parts, then picks one action in priority order FREE, GUILD_REQUEST,
    /// GUILD_REQUEST_REPAIR, NEED_SQUADRON_REPAIR and binds the matching handler to the icon
    /// button. TIME independently shows the progress bar; with GUILD_REQUEST and TIME set, the
    /// guild-support picture appears above a running countdown.
    /// </summary>
    public void UpdateState()
    {
        string strSprite = string.Empty;
        SetSpriteIconBack("Cmn_Btn_Headup_Bg");
        SetActive(Components.Icon, false);
        SetActive(Components.Label_Icon, false);
        SetActive(Components.Sprite_IconFree, false);

        if (IsFlag(State.FREE))
        {
            SetActive(Components.Icon, true);
            strSprite = string.Empty;

            // The FREE icon has no picture, only Sprite_IconFree, so strSprite stays empty and
            // Sprite_Icon is hidden below.
            BindEvent<UIButton>(Components.Button_Icon, OnClick_FreeComplete);

            SetActive(Components.Sprite_IconFree, true);
        }

        else if (IsFlag(State.GUILD_REQUEST))
        {
            SetActive(Components.Icon, true);
            strSprite = "Pic_GuildSuport";

            BindEvent<UIButton>(Components.Button_Icon, OnClick_GUILD_WORK_SUPPORT_REQUEST_REQ);
        }
        else if (IsFlag(State.GUILD_REQUEST_REPAIR))
        {
            SetActive(Components.Icon, true);
            strSprite = "Pic_GuildSuport";

            BindEvent<UIButton>(Components.Button_Icon, OnClick_GUILD_REPAIR_SUPPORT_REQUEST_REQ);
        }
        else if (IsFlag(State.NEED_SQUADRON_REPAIR))
        {
            SetActive(Components.Icon, true);
            strSprite = "Pic_AllRepair";

            BindEvent<UIButton>(Components.Button_Icon, OnClick_SquadronRepair);
        }

        if (IsFlag(State.TIME))
        {
            SetActive(Components.Label_BottomProgressTitle, false);
            SetActive(Components.Sprite_BottomProgressIcon, false);

            Components fx = Components.FX_UI_UpgradeIcon;

            if (_commandType == eCOMMAND_TYPE.COMMAND_SQUADRON_REPAIR)
                fx = Components.FX_UI_UpgradeIcon2;

            SetProgress(true, fx);
            SetActive(Components.Slider_BottomProgressTime, true);

            // The IsInvoking check keeps repeated UpdateState calls from starting a second
            // one-second timer.
            if (!IsInvoking("Update_TimeProgress"))
                InvokeRepeating("Update_TimeProgress", 0f, 1f);
        }
        else
            SetProgress(false, Components.BottomProgress);

        if (string.IsNullOrEmpty(strSprite))
            SetActive(Components.Sprite_Icon, false);
        else
        {
            SetActive(Components.Sprite_Icon, true);
            SetSprite(Components.Sprite_Icon, strSprite);
        }
    }
    #endregion

    /// <summary>
    /// Callers pass this class's State values as a plain Enum; they are cast back and removed, so
    /// several bits passed together are all removed at once.
    /// </summary>
    public override void ReleaseState(Enum pEnum)
    {
        base.ReleaseState(pEnum);

        NextState((State)pEnum);
    }

    /// <summary>
    /// True when any bit of the argument is set, not only when all of them are.
    /// </summary>
    bool IsFlag(State state)  { return ((_curState & state) != State.NONE); }
    void SetFlag(State state) { _curState |= state; }
    void DelFlag(State removeState) { _curState &= ~removeState; }

    /// <summary>
    /// Shared exit for state changes: removes the given bits, then closes when nothing is left or
    /// redraws otherwise. Removing bits that are not set changes nothing.
    /// </summary>
    void NextState(State removeState)
    {
        _curState &= ~removeState;
        if (_curState == State.NONE)
            Close();
        else
            UpdateState();
    }
}
