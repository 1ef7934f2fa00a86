/*
 * Applies the same headup pattern to the supply tent building, limited to guild support, countdown
 * and free completion. SetControl reads the building's current job, adds GUILD_REQUEST when guild
 * support is possible and TIME when time remains, and closes at once if neither applies.
 * UpdateState shows the free-completion badge in preference to the guild-support icon and starts
 * the per-second Update_TimeProgress, which adds FREE when the remaining time reaches the free
 * threshold. Clicks, ReleaseState and ReleaseFreeWork strip flags through NextState, which closes
 * the headup once none remain.
 */
using UnityEngine;
using System;
using FlatBuffers;
using PROTOCOL.FLATBUFFERS;
using PROTOCOL.GAME.ID;

public class SupplyTentHeadupDlg : HeadupDlg
{
    [Flags]
    public enum State
    {
        NONE = 0,
        GUILD_REQUEST = 0x0001,
        TIME = 0x0002,
        FREE = 0x0004,
        ALL = int.MaxValue,
    }

    State _curState;
    /// <summary>
    /// Threshold from User.GetFreeBuildTime, reread on each SetControl, at or below which the job
    /// gains the FREE action.
    /// </summary>
    long _freeWorkTime = 0;

    public SupplyTentHeadupDlg() { }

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

    public override void SetControl()
    {
        base.SetControl();

        if (territoryBuildingController == null)
            return;

        _curState = State.NONE;

        _freeWorkTime = User.GetFreeBuildTime();

        // _buildingData is used directly below, so the controller must supply it; its workInfo may
        // still be null and is passed to IsPossibleWorkSupport as it is.
        _buildingData = territoryBuildingController.BuildingData;

        if (NrTSingleton<GuildManager>.Instance.IsPossibleWorkSupport(_buildingData.workInfo, _freeWorkTime))
            _curState |= State.GUILD_REQUEST;

        if (_buildingData.workInfo != null)
        {
            totalSec = _buildingData.workInfo.COMPLETETIME - _buildingData.workInfo.STARTTIME;
            remainSec = PublicMethod.leftUTCDueDay(_buildingData.workInfo.COMPLETETIME);

            // Only more than one unit of remaining time starts the countdown; a job at its end
            // adds no TIME.
            if (remainSec > 1)
                _curState |= State.TIME;
        }

        if (_curState == State.NONE)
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

    #region UpdateState

    public void UpdateState()
    {
        string strSprite = string.Empty;
        SetSpriteIconBack("Cmn_Btn_Headup_Bg");
        SetActive(Components.Icon, false);
        SetActive(Components.Label_Icon, false);
        SetActive(Components.Sprite_IconFree, false);

        // FREE takes precedence over GUILD_REQUEST; the free badge stands in for a picture, so
        // strSprite stays empty and Sprite_Icon is hidden.
        if ((_curState & State.FREE) != 0)
        {
            SetActive(Components.Icon, true);
            strSprite = string.Empty;

            BindEvent<UIButton>(Components.Button_Icon, OnClick_FreeComplete);

            SetSpriteIconBack("Cmn_Btn_Headup_Bg");

            SetActive(Components.Sprite_IconFree, true);
        }

        else if ((_curState & State.GUILD_REQUEST) != 0)
        {
            SetActive(Components.Icon, true);
            strSprite = "Pic_GuildSuport";

            BindEvent<UIButton>(Components.Button_Icon, OnClick_GUILD_WORK_SUPPORT_REQUEST_REQ);
        }

        if ((_curState & State.TIME) != 0)
        {
            SetProgress(true, Components.FX_UI_UpgradeIcon);
            SetActive(Components.Label_BottomProgressTitle, false);
            SetActive(Components.Slider_BottomProgressTime, true);
            SetActive(Components.Sprite_BottomProgressIcon, false);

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

    public override void ReleaseState(Enum pEnum)
    {
        base.ReleaseState(pEnum);

        NextState((State)pEnum);
    }

    /// <summary>
    /// Clearing all three bits empties the state, so NextState closes the headup.
    /// </summary>
    public override void ReleaseFreeWork()
    {
        base.ReleaseFreeWork();
        ReleaseState(State.GUILD_REQUEST | State.TIME | State.FREE);
    }

    /// <summary>
    /// Requests guild help for the building's current job, then drops GUILD_REQUEST so only the
    /// countdown remains, or the headup closes if nothing else is set.
    /// </summary>
    void OnClick_GUILD_WORK_SUPPORT_REQUEST_REQ(GameObject pGO)
    {
        AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "n3dicon_T_guildsupport", AudioManager.ePlayType.FORCE);

        object OnCreate()
        {
            return GS_GUILD_WORK_SUPPORT_REQUEST_REQ.CreateGS_GUILD_WORK_SUPPORT_REQUEST_REQ(NFlatBufferBuilder.FBB, _buildingData.workInfo.IDX);
        }

        NFlatBufferBuilder.SendBytes<GS_GUILD_WORK_SUPPORT_REQUEST_REQ>(
            ePACKET_ID.GS_GUILD_WORK_SUPPORT_REQUEST_REQ,
            ePACKET_ID.GS_GUILD_WORK_SUPPORT_REQUEST_ACK,
            OnCreate,
            withErrMessage: true);

        // 지원 요청 한 것 바로 반영
        _buildingData.workInfo.ISSUPPORT = 1;
        NextState(State.GUILD_REQUEST);
    }

    // 즉시 완료
    public override void OnClick_FreeComplete(GameObject pGO)
    {
        // The work index is looked up from the territory by the building's idx rather than read
        // from _buildingData.workInfo.
        long workID = NrTSingleton<Territory>.Instance.GetWorkIDXFromObjectID(_buildingData.idx);

        object OnCreate()
        {
            return GS_COMMAND_FREE_COMPLETE_REQ.CreateGS_COMMAND_FREE_COMPLETE_REQ(NFlatBufferBuilder.FBB, workID);
        }

        NFlatBufferBuilder.SendBytes<GS_COMMAND_FREE_COMPLETE_REQ>(
            ePACKET_ID.GS_COMMAND_FREE_COMPLETE_REQ,
            ePACKET_ID.GS_COMMAND_FREE_COMPLETE_ACK,
            OnCreate,
            withErrMessage: true);
    }

    /// <summary>
    /// Removes the given bits, then closes when nothing is left or redraws otherwise.
    /// </summary>
    void NextState(State removeState)
    {
        _curState &= ~removeState;
        if (_curState == State.NONE)
            Close();
        else
            UpdateState();
    }

    /// <summary>
    /// Per-second tick: ends all three states when the job data is gone or the time has run out.
    /// Otherwise it updates the label and fill, so remainSec 90 of totalSec 360 gives 0.75. It adds
    /// FREE once, when remaining time is at or below _freeWorkTime.
    /// </summary>
    void Update_TimeProgress()
    {
        if (_buildingData == null || _buildingData.workInfo == null)
        {
            SetProgress(false, Components.BottomProgress);

            NextState(State.GUILD_REQUEST | State.TIME | State.FREE);
            return;
        }

        remainSec = PublicMethod.leftUTCDueDay(_buildingData.workInfo.COMPLETETIME);

        if (_slider == null || remainSec <= 0)
        {
            SetProgress(false, Components.BottomProgress);

            NextState(State.GUILD_REQUEST | State.TIME | State.FREE);
            return;
        }

        // 라벨
        _label_slider.text = PublicMethod.TimeToString(remainSec);

        // 슬라이더
        _slider.value = 1f - remainSec / (float)totalSec;

        if (remainSec <= _freeWorkTime && (_curState & State.FREE) == 0)
        {
            _curState |= State.FREE;
            UpdateState();
        }
    }
}
