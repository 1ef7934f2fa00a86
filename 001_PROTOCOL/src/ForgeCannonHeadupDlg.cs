/*
 * Drives a head-up button and countdown bar over a territory building, using bit flags held in
 * _curState. SetControl rebuilds the flags from the building's work info and any pending reward
 * for command type 12, and closes the dialog when none apply. UpdateState shows one button, in
 * priority order ceremony, then free complete, then guild request. It also shows at most one timer
 * bar, extend before production, and starts a repeating once-per-second invoke for it. Click
 * handlers and timer callbacks clear the flags they handled through NextState, which redraws and
 * closes once no flag is left.
 */
using System;
using UnityEngine;

public class ForgeCannonHeadupDlg : HeadupDlg
{
    /// <summary>
    /// Values are single bits, so several can be held at once and combined bitwise; for example
    /// GUILD_REQUEST | TIME_EXTEND is 2 | 8 = 10, and IsFlag tests either bit.
    /// </summary>
    public enum State
    {
        NONE = 0,
        FREE_COMPLETE = 1,
        GUILD_REQUEST = 2,
        CANNON_CEREMONY = 4,
        TIME_EXTEND = 8,
        TIME_PRODUCTION = 16,
        MAX = 17
    }

    /// <summary>
    /// Set of currently active State flags; NONE means nothing to show, and both SetControl and
    /// NextState close the dialog on seeing it.
    /// </summary>
    private ForgeCannonHeadupDlg.State _curState;

    /// <summary>
    /// Free-completion threshold from User.GetFreeBuildTime, compared against the remaining time to
    /// decide when FREE_COMPLETE appears or the guild request is skipped.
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

    /// <summary>
    /// Hides the icon parts up front; UpdateState later turns Icon back on only in a branch that
    /// has a button to show.
    /// </summary>
    public override void Init()
    {
        base.Init();
        this.SetActive(HeadupDlg.Components.Icon, false);
        this.SetActive(HeadupDlg.Components.Label_Icon, false);
        this.SetActive(HeadupDlg.Components.Progress_Icon, false);
        this.SetActive(HeadupDlg.Components.Sprite_IconGlow, false);
    }

    /// <summary>
    /// Rebuilds _curState from NONE on each call and closes the dialog if the building data is
    /// missing, the building is locked, or no flag ends up set. Without a
    /// territoryBuildingController it returns early and leaves the previous flags as they were.
    /// </summary>
    public override void SetControl()
    {
        base.SetControl();
        if (this.territoryBuildingController == null)
        {
            return;
        }
        this._curState = ForgeCannonHeadupDlg.State.NONE;
        this._buildingData = this.territoryBuildingController.BuildingData;
        if (this._buildingData == null)
        {
            this.Close();
            return;
        }
        if (this.territoryBuildingController.IsBuildingLock())
        {
            this.Close();
            return;
        }
        if (this._buildingData.workInfo != null)
        {
            // Command types 1 and 2 lead to the guild request and the extend timer, and command
            // type 12 to the production timer; any other command type adds no work flag here.
            if (this._buildingData.workInfo.COMMANDTYPE == 2 || this._buildingData.workInfo.COMMANDTYPE == 1)
            {
                // The guild request is considered only when ISSUPPORT is 0 and the guild has more
                // than one member; CheckGuildReq can still decline if the work is already inside
                // the free-completion window.
                if (this._buildingData.workInfo.ISSUPPORT == 0 && NrTSingleton<GuildManager>.Instance.GetMemberCount() > 1 && !this.IsFlag(ForgeCannonHeadupDlg.State.GUILD_REQUEST))
                {
                    this.CheckGuildReq();
                }
                this.totalSec = this._buildingData.workInfo.COMPLETETIME - this._buildingData.workInfo.STARTTIME;
                this.remainSec = PublicMethod.leftUTCDueDay(this._buildingData.workInfo.COMPLETETIME);
                // The extend bar needs more than 1 remaining, while the production bar below needs
                // only more than 0.
                if (this.remainSec > 1L && !this.IsFlag(ForgeCannonHeadupDlg.State.TIME_EXTEND))
                {
                    this.SetFlag(ForgeCannonHeadupDlg.State.TIME_EXTEND);
                }
            }
            else if (this._buildingData.workInfo.COMMANDTYPE == 12)
            {
                this.totalSec = this._buildingData.workInfo.COMPLETETIME - this._buildingData.workInfo.STARTTIME;
                this.remainSec = PublicMethod.leftUTCDueDay(this._buildingData.workInfo.COMPLETETIME);
                if (this.remainSec > 0L && !this.IsFlag(ForgeCannonHeadupDlg.State.TIME_PRODUCTION))
                {
                    this.SetFlag(ForgeCannonHeadupDlg.State.TIME_PRODUCTION);
                }
            }
        }
        // The ceremony flag comes from a pending work reward for command type 12 and does not
        // depend on workInfo, so it can be set while no work is running.
        PROTOCOL.COMMON.WORK_REWARD_STANDBY workRewardStandbyByCommandType = NrTSingleton<Territory>.Instance.GetWorkRewardStandbyByCommandType(12);
        if (workRewardStandbyByCommandType != null && !this.IsFlag(ForgeCannonHeadupDlg.State.CANNON_CEREMONY))
        {
            this.SetFlag(ForgeCannonHeadupDlg.State.CANNON_CEREMONY);
        }
        if (this._curState == ForgeCannonHeadupDlg.State.NONE)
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

    /// <summary>
    /// The incoming Enum is cast to this class's State, so callers must pass values from that enum
    /// for the bits to line up.
    /// </summary>
    public override void ReleaseState(Enum pEnum)
    {
        base.ReleaseState(pEnum);
        this.NextState((ForgeCannonHeadupDlg.State)pEnum);
    }

    /// <summary>
    /// Clears free complete, guild request and extend together (1 | 2 | 8 = 11) and leaves the
    /// ceremony and production flags in place.
    /// </summary>
    public override void ReleaseFreeWork()
    {
        base.ReleaseFreeWork();
        this.ReleaseState(ForgeCannonHeadupDlg.State.FREE_COMPLETE | ForgeCannonHeadupDlg.State.GUILD_REQUEST | ForgeCannonHeadupDlg.State.TIME_EXTEND);
    }

    /// <summary>
    /// Sends the free-complete request, then hides the bottom bar, clears the extend-related flags
    /// and stops the extend tick at once, without waiting for a reply.
    /// </summary>
    public override void OnClick_FreeComplete(GameObject pGO)
    {
        // The packet is built from workInfo.IDX only when SendBytes invokes this delegate.
        Func<object> createPacket = () => PROTOCOL.FLATBUFFERS.GS_COMMAND_FREE_COMPLETE_REQ.CreateGS_COMMAND_FREE_COMPLETE_REQ(FlatBuffers.NFlatBufferBuilder.FBB, this._buildingData.workInfo.IDX);
        FlatBuffers.NFlatBufferBuilder.SendBytes<PROTOCOL.FLATBUFFERS.GS_COMMAND_FREE_COMPLETE_REQ>(PROTOCOL.GAME.ID.ePACKET_ID.GS_COMMAND_FREE_COMPLETE_REQ, PROTOCOL.GAME.ID.ePACKET_ID.GS_COMMAND_FREE_COMPLETE_REQ, createPacket, true);
        this.SetProgress(false, HeadupDlg.Components.BottomProgress);
        this.NextState(ForgeCannonHeadupDlg.State.FREE_COMPLETE | ForgeCannonHeadupDlg.State.GUILD_REQUEST | ForgeCannonHeadupDlg.State.TIME_EXTEND);
        base.CancelInvoke("Update_ExtendProgressbar");
    }

    /// <summary>
    /// Sends the reward request only when a pending reward for command type 12 exists with a
    /// nonzero IDX, but clears CANNON_CEREMONY in every case.
    /// </summary>
    private void OnClick_CeremonyCannon(GameObject pGo)
    {
        AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "select_T_build_24", AudioManager.ePlayType.FORCE, 0f, 0f, 1f);
        long iDX = 0L;
        PROTOCOL.COMMON.WORK_REWARD_STANDBY workRewardStandbyByCommandType = NrTSingleton<Territory>.Instance.GetWorkRewardStandbyByCommandType(12);
        if (workRewardStandbyByCommandType != null)
        {
            iDX = workRewardStandbyByCommandType.IDX;
        }
        if (iDX != 0L)
        {
            NrTSingleton<User>.Instance.SendGS_WORK_REWARD_REQ(iDX);
        }
        this.NextState(ForgeCannonHeadupDlg.State.CANNON_CEREMONY);
    }

    private void OnClick_GUILD_WORK_SUPPORT_REQUEST_REQ(GameObject pGo)
    {
        AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "n3dicon_T_guildsupport", AudioManager.ePlayType.FORCE, 0f, 0f, 1f);
        Func<object> createPacket = () => PROTOCOL.FLATBUFFERS.GS_GUILD_WORK_SUPPORT_REQUEST_REQ.CreateGS_GUILD_WORK_SUPPORT_REQUEST_REQ(FlatBuffers.NFlatBufferBuilder.FBB, this._buildingData.workInfo.IDX);
        FlatBuffers.NFlatBufferBuilder.SendBytes<PROTOCOL.FLATBUFFERS.GS_GUILD_WORK_SUPPORT_REQUEST_REQ>(PROTOCOL.GAME.ID.ePACKET_ID.GS_GUILD_WORK_SUPPORT_REQUEST_REQ, PROTOCOL.GAME.ID.ePACKET_ID.GS_GUILD_WORK_SUPPORT_REQUEST_REQ, createPacket, true);
        // ISSUPPORT is set to 1 locally right after sending, so a later SetControl no longer
        // offers the guild request.
        this._buildingData.workInfo.ISSUPPORT = 1;
        this.NextState(ForgeCannonHeadupDlg.State.GUILD_REQUEST);
    }

    /// <summary>
    /// Resets icon visibility, scale and layer, then draws from the flags. Because the buttons are
    /// chosen in strict priority, with flags 4 | 2 only the ceremony icon appears; once its click
    /// clears 4, the redraw shows the guild icon.
    /// </summary>
    public void UpdateState()
    {
        string iconSprite = string.Empty;
        this.SetActive(HeadupDlg.Components.Label_Icon, false);
        this.SetActive(HeadupDlg.Components.Sprite_IconFree, false);
        this.SetActive(HeadupDlg.Components.Icon, false);
        base.gameObject.transform.localScale = new Vector3(0.04f, 0.04f, 0.04f);
        TransformExtensionMethods.SetLayersRecursively(base.gameObject.transform, "C4");
        TerritoryBuildingController territoryBuildingController = null;
        if (TerritoryController.Instance != null)
        {
            // The ceremony button is shown only if the building of kind 24 exists and is not
            // upgrading; otherwise this branch draws nothing and, being first, hides the
            // lower-priority buttons as well.
            territoryBuildingController = TerritoryController.Instance.GetBuildingController_ByKind(24);
        }
        if (this.IsFlag(ForgeCannonHeadupDlg.State.CANNON_CEREMONY))
        {
            if (territoryBuildingController != null && territoryBuildingController.BuildingData.GetStatus() != TerritoryBuilding.Status.UPGRADING)
            {
                base.SetSpriteIconBack("Cmn_Btn_Headup_Bg");
                this.SetActive(HeadupDlg.Components.Icon, true);
                iconSprite = "Pic_CompletWeapone";
                base.BindEvent<UIButton>(HeadupDlg.Components.Button_Icon, new UIEventListener.VoidDelegate(this.OnClick_CeremonyCannon));
            }
        }
        else if (this.IsFlag(ForgeCannonHeadupDlg.State.FREE_COMPLETE))
        {
            // Free complete shows Sprite_IconFree instead of a named sprite, so iconSprite stays
            // empty and Sprite_Icon is hidden at the end.
            iconSprite = string.Empty;
            base.BindEvent<UIButton>(HeadupDlg.Components.Button_Icon, new UIEventListener.VoidDelegate(this.OnClick_FreeComplete));
            base.SetSpriteIconBack("Cmn_Btn_Headup_Bg");
            this.SetActive(HeadupDlg.Components.Icon, true);
            this.SetActive(HeadupDlg.Components.Sprite_IconFree, true);
        }
        else if (this.IsFlag(ForgeCannonHeadupDlg.State.GUILD_REQUEST))
        {
            base.SetSpriteIconBack("Cmn_Btn_Headup_Bg");
            this.SetActive(HeadupDlg.Components.Icon, true);
            iconSprite = "Pic_GuildSuport";
            base.BindEvent<UIButton>(HeadupDlg.Components.Button_Icon, new UIEventListener.VoidDelegate(this.OnClick_GUILD_WORK_SUPPORT_REQUEST_REQ));
        }
        if (this.IsFlag(ForgeCannonHeadupDlg.State.TIME_EXTEND))
        {
            base.SetProgress(true, HeadupDlg.Components.FX_UI_UpgradeIcon);
            this.SetActive(HeadupDlg.Components.Label_BottomProgressTitle, false);
            this.SetActive(HeadupDlg.Components.Slider_BottomProgressTime, true);
            this.SetActive(HeadupDlg.Components.Sprite_BottomProgressIcon, false);
            // The IsInvoking guard keeps repeated UpdateState calls from stacking several
            // repeating ticks.
            if (!base.IsInvoking("Update_ExtendProgressbar"))
            {
                this.CalcFreeWorkingTime();
                base.InvokeRepeating("Update_ExtendProgressbar", 0f, 1f);
            }
        }
        else if (this.IsFlag(ForgeCannonHeadupDlg.State.TIME_PRODUCTION))
        {
            base.SetProgress(true, HeadupDlg.Components.FX_UI_UpgradeIcon2);
            this.SetActive(HeadupDlg.Components.Label_BottomProgressTitle, false);
            this.SetActive(HeadupDlg.Components.Slider_BottomProgressTime, true);
            this.SetActive(HeadupDlg.Components.Sprite_BottomProgressIcon, false);
            if (!base.IsInvoking("Update_ProductionProgressbar"))
            {
                base.InvokeRepeating("Update_ProductionProgressbar", 0f, 1f);
            }
        }
        // An empty name means no branch picked a sprite, so the sprite slot is hidden rather than
        // left showing an old image.
        if (string.IsNullOrEmpty(iconSprite))
        {
            this.SetActive(HeadupDlg.Components.Sprite_Icon, false);
        }
        else
        {
            this.SetActive(HeadupDlg.Components.Sprite_Icon, true);
            base.SetSprite(HeadupDlg.Components.Sprite_Icon, iconSprite);
        }
    }

    /// <summary>
    /// Runs once a second for the extend bar. It stops itself and clears flags 1, 2 and 8 when the
    /// work data is gone, the slider is missing or time has run out. Otherwise it shows the
    /// remaining time and fills the slider as 1 - remain/total; with a total of 600 and 150
    /// remaining the value is 0.75.
    /// </summary>
    private void Update_ExtendProgressbar()
    {
        if (this._buildingData == null || this._buildingData.workInfo == null)
        {
            this.SetProgress(false, HeadupDlg.Components.BottomProgress);
            this.NextState(ForgeCannonHeadupDlg.State.FREE_COMPLETE | ForgeCannonHeadupDlg.State.GUILD_REQUEST | ForgeCannonHeadupDlg.State.TIME_EXTEND);
            base.CancelInvoke("Update_ExtendProgressbar");
            return;
        }
        this.remainSec = PublicMethod.leftUTCDueDay(this._buildingData.workInfo.COMPLETETIME);
        if (this._slider == null || this.remainSec <= 0L)
        {
            this.SetProgress(false, HeadupDlg.Components.BottomProgress);
            this.NextState(ForgeCannonHeadupDlg.State.FREE_COMPLETE | ForgeCannonHeadupDlg.State.GUILD_REQUEST | ForgeCannonHeadupDlg.State.TIME_EXTEND);
            base.CancelInvoke("Update_ExtendProgressbar");
            return;
        }
        this._label_slider.text = PublicMethod.TimeToString(this.remainSec);
        this._slider.value = 1f - (float)this.remainSec / (float)this.totalSec;
        this.CalcFreeWorkingTime();
        // FREE_COMPLETE is raised on the first tick when the remaining time reaches the free build
        // time, and the redraw swaps the guild button for the free button.
        if (this.remainSec <= this._freeWorkTime && !this.IsFlag(ForgeCannonHeadupDlg.State.FREE_COMPLETE))
        {
            this.SetFlag(ForgeCannonHeadupDlg.State.FREE_COMPLETE);
            this.UpdateState();
        }
    }

    /// <summary>
    /// Same countdown as the extend bar but for production work; it clears only TIME_PRODUCTION and
    /// never checks free completion.
    /// </summary>
    private void Update_ProductionProgressbar()
    {
        if (this._buildingData == null || this._buildingData.workInfo == null)
        {
            this.SetProgress(false, HeadupDlg.Components.BottomProgress);
            this.NextState(ForgeCannonHeadupDlg.State.TIME_PRODUCTION);
            base.CancelInvoke("Update_ProductionProgressbar");
            return;
        }
        this.remainSec = PublicMethod.leftUTCDueDay(this._buildingData.workInfo.COMPLETETIME);
        if (this._slider == null || this.remainSec <= 0L)
        {
            this.SetProgress(false, HeadupDlg.Components.BottomProgress);
            this.NextState(ForgeCannonHeadupDlg.State.TIME_PRODUCTION);
            base.CancelInvoke("Update_ProductionProgressbar");
            return;
        }
        this._label_slider.text = PublicMethod.TimeToString(this.remainSec);
        this._slider.value = 1f - (float)this.remainSec / (float)this.totalSec;
    }

    private void CalcFreeWorkingTime()
    {
        this._freeWorkTime = User.GetFreeBuildTime();
    }

    /// <summary>
    /// Sets GUILD_REQUEST unless the work is command type 1 or 2 and already within the free build
    /// time; for example, with 120 remaining and a free time of 300 the request is skipped because
    /// free completion applies. SetControl ignores the returned value.
    /// </summary>
    private bool CheckGuildReq()
    {
        bool result = true;
        this.CalcFreeWorkingTime();
        if (this._buildingData.workInfo.COMMANDTYPE == 1 || this._buildingData.workInfo.COMMANDTYPE == 2)
        {
            if (PublicMethod.leftUTCDueDay(this._buildingData.workInfo.COMPLETETIME) <= this._freeWorkTime)
            {
                result = false;
            }
        }
        if (result)
        {
            this.SetFlag(ForgeCannonHeadupDlg.State.GUILD_REQUEST);
        }
        return result;
    }

    /// <summary>
    /// Redraws before the NONE check, so the dialog is refreshed with the remaining flags and
    /// closes only when none remain.
    /// </summary>
    public void NextState(ForgeCannonHeadupDlg.State removeState)
    {
        this.removeFlag(removeState);
        this.UpdateState();
        if (this._curState == ForgeCannonHeadupDlg.State.NONE)
        {
            this.Close();
            return;
        }
    }

    private bool IsFlag(ForgeCannonHeadupDlg.State _state)
    {
        return (this._curState & _state) != ForgeCannonHeadupDlg.State.NONE;
    }

    private void SetFlag(ForgeCannonHeadupDlg.State _state)
    {
        this._curState |= _state;
    }

    /// <summary>
    /// Clears exactly the given bits and keeps all the others.
    /// </summary>
    public void removeFlag(ForgeCannonHeadupDlg.State _removeState)
    {
        this._curState = (this._curState & ~_removeState);
    }
}
