/*
 * Shows a head-up button and a countdown bar above a building while its work order runs. The
 * bitmask _curState records which features apply. SetControl rebuilds that mask from the
 * building's work info and closes the dialog when nothing applies. UpdateState turns the mask into
 * visible widgets and picks the button's click handler. A repeating Update_TimeProgress refreshes
 * the bar, adds FREE once the remaining time reaches the free threshold, and clears flags when the
 * work ends. Click handlers and ReleaseState drop flags through NextState, which closes the dialog
 * as soon as the mask is empty.
 */
using System;
using UnityEngine;
using FlatBuffers;
using PROTOCOL;
using PROTOCOL.GAME.ID;
using PROTOCOL.FLATBUFFERS;
using DG.Tweening;


#region 수색탑
/// <summary>
/// 무조건 오픈되는 수색탑에 대한 스페셜 버튼 생성 Headup Dlg
/// </summary>
public class WatchTowerHeadupDlg : HeadupDlg
{
    /// <summary>
    /// Flags combine with OR and are tested with AND, so several can be active at once. ALL sets
    /// every bit of an int except the sign bit, so passing it to NextState empties the mask.
    /// </summary>
    [Flags]
    public enum State : int
    {
        NONE = 0,
        GUILD_REQUEST = 1 << 0,
        TIME = 1 << 1,
        FREE = 1 << 2,    // 무료 촉진 가능 여부

        ALL = 0x7FFFFFFF,
    }

    /// <summary>
    /// Bitmask of active features; rebuilt from NONE on each SetControl and narrowed by NextState.
    /// </summary>
    State _curState;
    /// <summary>
    /// Compared directly with remainSec, so it is in the same time unit; it is read again on each
    /// SetControl.
    /// </summary>
    long _freeWorkTime;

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

        // Without a controller there is no building data, so the previous mask and widgets stay as
        // they were.
        if (territoryBuildingController == null)
            return;

        // Cleared before rebuilding so flags from an earlier work order do not carry over.
        this._curState = State.NONE;
        _freeWorkTime = User.GetFreeBuildTime();

        this._buildingData = territoryBuildingController.BuildingData;
        if (NrTSingleton<GuildManager>.Instance.IsPossibleWorkSupport(this._buildingData.workInfo, _freeWorkTime) == true)
            this._curState |= State.GUILD_REQUEST;

        if (_buildingData.workInfo != null)
        {
            // Kept for the progress ratio; e.g. STARTTIME 1000 and COMPLETETIME 1600 give totalSec
            // 600.
            this.totalSec = _buildingData.workInfo.COMPLETETIME - _buildingData.workInfo.STARTTIME;
            this.remainSec = PublicMethod.leftUTCDueDay(_buildingData.workInfo.COMPLETETIME);

            // Requires more than one unit left, so a job about to finish does not start the bar.
            if (this.remainSec > 1)
                this._curState |= State.TIME;
        }

        if (this._curState == State.NONE)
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
        string iconName = string.Empty;

        // Widgets are reset first because UpdateState runs again after every flag change and must
        // not leave parts of the previous button showing.
        this.SetSpriteIconBack("Cmn_Btn_Headup_Bg");
        this.SetActive(Components.Icon, false);
        this.SetActive(Components.Label_Icon, false);
        this.SetActive(Components.Sprite_IconFree, false);

        // FREE is tested before GUILD_REQUEST, so once the free threshold is reached the button
        // switches to free completion even while guild help is still possible. Each BindEvent call
        // rebinds the click handler.
        if ((this._curState & State.FREE) != 0)
        {
            this.SetActive(Components.Icon, true);

            // An empty name hides Sprite_Icon further down; the free marker sprite is shown
            // instead.
            iconName = string.Empty;
            this.BindEvent<UIButton>(Components.Button_Icon, this.OnClick_FreeComplete);

            this.SetSpriteIconBack("Cmn_Btn_Headup_Bg");
            this.SetActive(Components.Sprite_IconFree, true);
        }
        else if ((this._curState & State.GUILD_REQUEST) != 0)
        {
            this.SetActive(Components.Icon, true);

            iconName = "Pic_GuildSuport";
            this.BindEvent<UIButton>(Components.Button_Icon, this.OnClick_GUILD_WORK_SUPPORT_REQUEST_REQ);
        }

        if ((this._curState & State.TIME) != 0)
        {
            this.SetProgress(true, Components.FX_UI_UpgradeIcon);

            this.SetActive(Components.Label_BottomProgressTitle, false);
            this.SetActive(Components.Slider_BottomProgressTime, true);
            this.SetActive(Components.Sprite_BottomProgressIcon, false);

            // UpdateState runs many times, and Unity schedules a new repeating call on each
            // InvokeRepeating, so this guard keeps only one timer.
            if (!IsInvoking("Update_TimeProgress"))
                InvokeRepeating("Update_TimeProgress", 0f, 1f);
        }
        else
            SetProgress(false, Components.BottomProgress);

        if (string.IsNullOrEmpty(iconName))
        {
            this.SetActive(Components.Sprite_Icon, false);
        }
        else
        {
            this.SetActive(Components.Sprite_Icon, true);
            this.SetSprite(Components.Sprite_Icon, iconName);
        }
    }

    public override void ReleaseState(Enum pEnum)
    {
        base.ReleaseState(pEnum);

        // pEnum is cast to this class's State, so callers pass these flags; they are removed
        // through the same path as any other release.
        this.NextState((State)pEnum);
    }

    public override void ReleaseFreeWork()
    {
        base.ReleaseFreeWork();
    }

    private void OnClick_GUILD_WORK_SUPPORT_REQUEST_REQ(GameObject pGO)
    {
        AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "n3dicon_T_guildsupport", AudioManager.ePlayType.FORCE, 0, 0, 1);

        Func<object> func = () =>
        {
            // The lambda reads workInfo.IDX when it is invoked, not when it is created.
            var _req = GS_GUILD_WORK_SUPPORT_REQUEST_REQ.CreateGS_GUILD_WORK_SUPPORT_REQUEST_REQ(NFlatBufferBuilder.FBB, _buildingData.workInfo.IDX);
            return _req;
        };
        NFlatBufferBuilder.SendBytes<GS_GUILD_WORK_SUPPORT_REQUEST_REQ>(ePACKET_ID.GS_GUILD_WORK_SUPPORT_REQUEST_REQ,
            ePACKET_ID.GS_GUILD_WORK_SUPPORT_REQUEST_REQ, func, true);
        // Marks the work as supported locally right after sending, without waiting for a reply.
        // Removing the guild flag then moves the button on or closes the dialog.
        _buildingData.workInfo.ISSUPPORT = 1;
        this.NextState(State.GUILD_REQUEST);
    }

    public override void OnClick_FreeComplete(GameObject pGO)
    {
        // The work index is looked up once here and captured by the lambda.
        var workID = NrTSingleton<Territory>.Instance.GetWorkIDXFromObjectID(_buildingData.idx);

        Func<object> func = () =>
        {
            var req = GS_COMMAND_FREE_COMPLETE_REQ.CreateGS_COMMAND_FREE_COMPLETE_REQ(NFlatBufferBuilder.FBB, workID);
            return req;
        };
        NFlatBufferBuilder.SendBytes<GS_COMMAND_FREE_COMPLETE_REQ>(ePACKET_ID.GS_COMMAND_FREE_COMPLETE_REQ,
            ePACKET_ID.GS_COMMAND_FREE_COMPLETE_REQ, func, true);
    }


    private void NextState(State removeState)
    {
        // Clears only the given bits; e.g. with GUILD_REQUEST|TIME (3), removing GUILD_REQUEST
        // leaves TIME (2) and the widgets are redrawn.
        this._curState &= ~removeState;

        if (this._curState == State.NONE)
        {
            this.Close();
            return;
        }

        this.UpdateState();
    }

    private void Update_TimeProgress()
    {
        // With no work info left, every flag this dialog uses is cleared, which empties the mask
        // and closes the dialog.
        if (this._buildingData == null || this._buildingData.workInfo == null)
        {
            this.SetProgress(false, Components.BottomProgress);
            this.NextState(State.GUILD_REQUEST | State.TIME | State.FREE);
            return;
        }

        // Recomputed on each tick from the completion time rather than counted down, so the
        // display follows the real clock.
        this.remainSec = PublicMethod.leftUTCDueDay(_buildingData.workInfo.COMPLETETIME);

        // A finished job, or a missing slider, ends the countdown in the same way as missing work
        // info.
        if (this._slider == null || this.remainSec <= 0)
        {
            this.SetProgress(false, Components.BottomProgress);
            this.NextState(State.GUILD_REQUEST | State.TIME | State.FREE);
            return;
        }

        this._label_slider.text = PublicMethod.TimeToString(remainSec);
        // Fraction done; e.g. totalSec 600 and remainSec 150 give 1 - 0.25 = 0.75.
        this._slider.value = 1f - remainSec / (float)totalSec;

        //해당 시간이 이하일 경우 무료 조각을 사용할수 있는지 체크한다.
        if (remainSec <= _freeWorkTime && (_curState & State.FREE) == 0)
        {
            // After this bit is set the check above stays false, so the button is rebound only
            // once. E.g. with a threshold of 300, the tick that reads 300 or less switches to free
            // completion.
            this._curState |= State.FREE;
            this.UpdateState();
        }
    }
}
#endregion
