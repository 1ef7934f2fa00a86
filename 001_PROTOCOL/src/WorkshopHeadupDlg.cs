/*
 * Manages a workshop building's head-up button, which can offer free completion, guild help or
 * collection of finished equipment. It also shows one of two countdowns: one for upgrade or
 * defense work and one for crafting work. SetControl rebuilds the _curState bitmask through three
 * checks, each adding its own bits, then either closes the dialog or calls UpdateState.
 * UpdateState picks one icon and one progress bar by fixed priority and starts the matching
 * once-per-second callback. Each callback refreshes the bar and, when its job ends or its data is
 * gone, removes its bits through NextState. NextState closes the dialog when the mask is empty and
 * otherwise redraws.
 */
using PROTOCOL;
using FlatBuffers;
using System;
using UnityEngine;
using PROTOCOL.FLATBUFFERS;
using PROTOCOL.GAME.ID;
using static DEFINE.GameDefine;

#region 공방
/// <summary>
/// 공방에 대한 스페셜 버튼 생성 Headup Dlg
/// </summary>
public class WorkshopHeadupDlg : HeadupDlg
{
    /// <summary>
    /// Bits are combined with OR; UpdateState chooses among them by priority rather than showing
    /// all of them. ALL covers every non-sign bit of an int.
    /// </summary>
    [Flags]
    public enum State : int
    {
        NONE = 0,
        GUILD_REQUEST = 1 << 0,     // 길드 신청 여부
        EQUIPMENT = 1 << 1,         // 장비 완료여부
        TIME = 1 << 2,// 사용시간체크
        TIME_EQUIPMENT = 1 << 3,     // 장비 생성 시간 체크
        FREE = 1 << 4,    // 무료 촉진 가능 여부

        ALL = 0x7FFFFFFF,
    }

    /// <summary>
    /// Current feature bits; SetControl rebuilds it from NONE, and NextState or the check methods
    /// change it.
    /// </summary>
    State _curState;
    /// <summary>
    /// Compared against remainSec during the upgrade countdown to decide when FREE is added.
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

        if (territoryBuildingController == null)
            return;

        // The previous mask is kept so that an equipment countdown that was running can keep the
        // dialog open after the rebuild.
        var prevState = this._curState;
        this._curState = State.NONE;

        // Read before the checks because CheckNeedGuildRequest passes it on.
        _freeWorkTime = PublicMethod.GetFreeTime();
        this._buildingData = territoryBuildingController.BuildingData;

        // CheckNeedTime runs first because it sets totalSec and remainSec, which the progress
        // callbacks later use.
        this.CheckNeedTime();
        this.CheckNeedGuildRequest();
        this.CheckEquipment();

        // Closes only when nothing applies and the previous mask did not include TIME_EQUIPMENT.
        // When that bit was set, UpdateState runs with an empty mask, which hides the icon and the
        // progress bar.
        if (this._curState == State.NONE && (prevState & State.TIME_EQUIPMENT) != State.TIME_EQUIPMENT)
        {
            this.Close();
            return;
        }

        this.UpdateState();
    }

    public override void ReleaseState(Enum pEnum)
    {
        base.ReleaseState(pEnum);

        // pEnum is cast to this class's State and the bits are removed through NextState.
        this.NextState((State)pEnum);
    }

    public override void ReleaseFreeWork()
    {
        base.ReleaseFreeWork();

        // Clears the guild, upgrade-timer and free bits; EQUIPMENT and TIME_EQUIPMENT are kept, so
        // the dialog stays open if either is set.
        this.ReleaseState(State.GUILD_REQUEST | State.TIME | State.FREE);
    }

    public void UpdateState()
    {
        string iconName = string.Empty;

        this.SetSpriteIconBack("Cmn_Btn_Headup_Bg");
        this.SetActive(Components.Icon, false);
        this.SetActive(Components.Label_Icon, false);
        this.SetActive(Components.Sprite_IconFree, false);

        // Restores the starting position before the offset at the end is added, so repeated calls
        // do not push the icon higher each time.
        GetGameObject(Components.Icon).transform.localPosition = this._iconStartPosition;

        // Icon priority is FREE, then GUILD_REQUEST, then EQUIPMENT; only the first match binds
        // the button.
        if ((this._curState & State.FREE) != 0)
        {
            this.SetActive(Components.Icon, true);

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
        else if ((this._curState & State.EQUIPMENT) != 0)
        {
            this.SetActive(Components.Icon, true);

            iconName = "Pic_Equipment";
            this.BindEvent<UIButton>(Components.Button_Icon, this.OnClick_Equipment);
        }
        else
        {
            this.SetActive(Components.Icon, false);
        }

        // The upgrade timer takes precedence over the equipment timer; each uses its own effect
        // and its own repeating callback.
        if ((this._curState & State.TIME) != 0)
        {
            this.SetProgress(true, Components.FX_UI_UpgradeIcon);

            this.SetActive(Components.Label_BottomProgressTitle, false);
            this.SetActive(Components.Slider_BottomProgressTime, true);
            this.SetActive(Components.Sprite_BottomProgressIcon, false);

            if (!IsInvoking("Update_TimeProgress"))
                InvokeRepeating("Update_TimeProgress", 0f, 1f);
        }
        else if ((this._curState & State.TIME_EQUIPMENT) != 0)
        {
            this.SetProgress(true, Components.FX_UI_UpgradeIcon2);

            this.SetActive(Components.Label_BottomProgressTitle, false);
            this.SetActive(Components.Slider_BottomProgressTime, true);
            this.SetActive(Components.Sprite_BottomProgressIcon, false);

            // Guarded like the upgrade timer so repeated UpdateState calls schedule only one
            // callback.
            if (!IsInvoking("Update_TimeProgress_Equipment"))
                InvokeRepeating("Update_TimeProgress_Equipment", 0f, 1f);
        }
        else
            this.SetProgress(false, Components.BottomProgress);

        Vector3 pos = Vector3.zero;

        if (string.IsNullOrEmpty(iconName))
        {
            this.SetActive(Components.Sprite_Icon, false);
        }
        else
        {
            this.SetActive(Components.Sprite_Icon, true);
            this.SetSprite(Components.Sprite_Icon, iconName);

            // A named icon is raised by 10 units in local y; the free marker keeps the base
            // position.
            pos.y += 10;
        }

        GetGameObject(Components.Icon).transform.localPosition += pos;

        // Applies layer "C4" to this object and all its children on every redraw.
        gameObject.transform.SetLayersRecursively("C4");

    }


    private void CheckNeedGuildRequest()
    {
        // Needs both building data and work info before asking whether guild help applies.
        if (this._buildingData != null && this._buildingData.workInfo != null)
        {
            if (NeedGuildRequest(this._buildingData.workInfo, _freeWorkTime))
                this._curState |= State.GUILD_REQUEST;
        }
    }

    private void CheckNeedTime()
    {
        if (_buildingData.workInfo != null)
        {
            // Upgrade and defense work use the TIME bit and the upgrade timer.
            if (_buildingData.workInfo.COMMANDTYPE == (int)eCOMMAND_TYPE.COMMAND_TYPE_UPGRADE ||
                _buildingData.workInfo.COMMANDTYPE == (int)eCOMMAND_TYPE.COMMAND_TYPE_DEFENSE_HOLE)
            {
                this.totalSec = _buildingData.workInfo.COMPLETETIME - _buildingData.workInfo.STARTTIME;
                this.remainSec = PublicMethod.leftUTCDueDay(_buildingData.workInfo.COMPLETETIME);

                // Any time left, even one unit, starts the timer here.
                if (this.remainSec > 0)
                    this._curState |= State.TIME;
            }
            else if (_buildingData.workInfo.COMMANDTYPE == (int)eCOMMAND_TYPE.COMMAND_TYPE_CRAFT ||
                _buildingData.workInfo.COMMANDTYPE == (int)eCOMMAND_TYPE.COMMAND_TYPE_EQUIPMENT_COUNT_PLUS)
            {
                this.totalSec = _buildingData.workInfo.COMPLETETIME - _buildingData.workInfo.STARTTIME;
                this.remainSec = PublicMethod.leftUTCDueDay(_buildingData.workInfo.COMPLETETIME);

                // SetControl has just reset the mask to NONE, so on that path the bit is simply
                // added.
                if (this.remainSec > 0 && !IsFlag(State.TIME_EQUIPMENT))
                    this.SetFlag(State.TIME_EQUIPMENT);
            }
        }
    }

    private void CheckEquipment()
    {
        // Any pending crafted equipment in the inventory shows the collect button, whatever the
        // building's work state is.
        if (NrTSingleton<Inventory>.Instance.CraftedEquipment != null)
            this._curState |= State.EQUIPMENT;
    }

    private void OnClick_GUILD_WORK_SUPPORT_REQUEST_REQ(GameObject pGO)
    {
        AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "n3dicon_T_guildsupport", AudioManager.ePlayType.FORCE, 0, 0, 1);

        Func<object> func = () =>
        {
            // workInfo.IDX is read when the lambda is invoked.
            var _req = GS_GUILD_WORK_SUPPORT_REQUEST_REQ.CreateGS_GUILD_WORK_SUPPORT_REQUEST_REQ(NFlatBufferBuilder.FBB, _buildingData.workInfo.IDX);
            return _req;
        };
        NFlatBufferBuilder.SendBytes<GS_GUILD_WORK_SUPPORT_REQUEST_REQ>(ePACKET_ID.GS_GUILD_WORK_SUPPORT_REQUEST_REQ,
            ePACKET_ID.GS_GUILD_WORK_SUPPORT_REQUEST_REQ, func, true);
        // Marked as supported locally right after the send, and the guild bit is dropped so the
        // next priority icon appears or the dialog closes.
        _buildingData.workInfo.ISSUPPORT = 1;
        this.NextState(State.GUILD_REQUEST);
    }

    private void OnClick_Equipment(GameObject pGO)
    {
        PublicSoundMethod.Play_CommonN3DIcon(AudioManager.ePlayType.FORCE);

        // Read again at click time; if the equipment has been collected in the meantime, nothing
        // opens.
        var equipment = NrTSingleton<Inventory>.Instance.CraftedEquipment;

        if (equipment != null)
        {
            var dlg = UIFormManager.Instance.OpenUIForm<IndustryDlg_new>(
                "IndustryDlg_new", "UI Root", true);
            // The opened form receives the finished equipment to show.
            dlg.GetCompletedEquipment(equipment);
        }
    }

    public override void OnClick_FreeComplete(GameObject pGO)
    {
        // The work index comes from the building's idx and is captured by the lambda.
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
        // Only the given bits are cleared; e.g. GUILD_REQUEST|EQUIPMENT (3) minus GUILD_REQUEST
        // leaves EQUIPMENT (2), so the equipment button appears.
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
        // When work info disappears, the upgrade-related bits are cleared while EQUIPMENT and
        // TIME_EQUIPMENT stay.
        if (this._buildingData == null || this._buildingData.workInfo == null)
        {
            this.SetProgress(false, Components.BottomProgress);
            this.NextState(State.GUILD_REQUEST | State.TIME | State.FREE);
            return;
        }

        this.remainSec = PublicMethod.leftUTCDueDay(_buildingData.workInfo.COMPLETETIME);

        // When time runs out, the bits are cleared and this callback is cancelled so it stops
        // firing.
        if (this._slider == null || this.remainSec <= 0)
        {
            this.SetProgress(false, Components.BottomProgress);
            this.NextState(State.GUILD_REQUEST | State.TIME | State.FREE);
            this.CancelInvoke("Update_TimeProgress");
            return;
        }

        this._label_slider.text = PublicMethod.TimeToString(remainSec);
        // Both values are cast to float before dividing; e.g. 90 of 360 remaining gives 0.75.
        this._slider.value = 1f - (float)remainSec / (float)totalSec;

        //해당 시간이 이하일 경우 무료 조각을 사용할수 있는지 체크한다.
        if (remainSec <= _freeWorkTime && (_curState & State.FREE) == 0)
        {
            // Added once, because the FREE test above then fails; the redraw swaps the button to
            // free completion.
            this._curState |= State.FREE;
            this.UpdateState();
        }
    }

    /// <summary>
    /// Countdown for crafting work: it only refreshes the bar and never adds FREE.
    /// </summary>
    private void Update_TimeProgress_Equipment()
    {
        if (this._buildingData == null || this._buildingData.workInfo == null)
        {
            this.SetProgress(false, Components.BottomProgress);
            // Clears the guild and equipment-timer bits and stops this callback; an EQUIPMENT bit
            // left set keeps the dialog open.
            this.NextState(State.GUILD_REQUEST | State.TIME_EQUIPMENT);
            this.CancelInvoke("Update_TimeProgress_Equipment");
            return;
        }

        this.remainSec = PublicMethod.leftUTCDueDay(_buildingData.workInfo.COMPLETETIME);

        if (this._slider == null || this.remainSec <= 0)
        {
            this.SetProgress(false, Components.BottomProgress);
            // Same ending when the craft time runs out or there is no slider.
            this.NextState(State.GUILD_REQUEST | State.TIME_EQUIPMENT);
            this.CancelInvoke("Update_TimeProgress_Equipment");
            return;
        }

        this._label_slider.text = PublicMethod.TimeToString(remainSec);
        // Same ratio as the upgrade bar; e.g. totalSec 200 and remainSec 50 give 0.75.
        this._slider.value = 1f - (float)remainSec / (float)totalSec;
    }

    bool IsFlag(State _state)
    {
        // True if any of the given bits is set, not necessarily all of them.
        return ((this._curState & _state) != 0);
    }
    void SetFlag(State _state)
    {
        // Adds bits without touching the others.
        this._curState |= _state;
    }
}
#endregion
