/*
 * Drives the head-up over a carrier, with its state kept as [Flags] bits in _curState. While
 * carriers are locked, SetControl sets only CARRIER_CONSTRUCT and SetProgressBar shows the build
 * percentage. Once they are unlocked, the flags are rebuilt from the carrier's work info (types 46
 * and 47), its repair need and any pending upgrade reward. UpdateState resets every widget through
 * InitComponents and then draws the first flag that is on, in a fixed priority. Update runs each
 * frame to fill the repair gauge or the bottom slider, and clears the timed flag when the time
 * runs out.
 */
#region My NameSpace
using DEFINE;
using PROTOCOL;
using FlatBuffers;
using PROTOCOL.COMMON;
using PROTOCOL.GAME;
using ValtaNix;
using UnityEngine;
using System;
#endregion

/// <summary>
/// 부대 관리
/// </summary>
public class CarrierHeadupDlg : HeadupDlg
{
    [Flags]
    public enum State : int
    {
        NONE = 0,

        CARRIER_REPAIR = 1 << 0,

        TIME_REPAIR = 1 << 1,

		CARRIER_UPGRADE			= 1 << 2,
		CARRIER_UPGRADE_COMPLETED = 1 << 3,
		CARRIER_CONSTRUCT		= 1 << 4,

		/// <summary>
		/// ALL sets every bit of an int.
		/// </summary>
		ALL         = int.MaxValue
    }

    #region Base Getter, Setter

    private CarrierHeadupDlg.State _curState;

	/// <summary>
	/// Cached in BindUIControls from the Progress_Icon control.
	/// </summary>
	private UIProgressBar progressOrganize;

    #endregion


    #region Extend Getter, Setter

    #endregion


    #region Var(s)

    #endregion


    #region Func(s)

    /// <summary>
    /// 수송선 수리 버튼 클릭
    /// </summary>
    private void OnClick_CarrierRepair(GameObject pGo)
    {
        PublicSoundMethod.Play_CommonN3DIcon(AudioManager.ePlayType.FORCE);

        // The carrier is found by walking up from this head-up's GameObject to a parent
        // TerritoryCarrierController; without one, the click does nothing.
        TerritoryCarrierController carrierController = base.gameObject.GetComponentInParent<TerritoryCarrierController>();

        if (null != carrierController)
        {
            CarrierRepairDlg dlg = UIFormManager.Instance.GetUIForm<CarrierRepairDlg>("CarrierRepairDlg");
            if (dlg != null)
            {
                // The carrier ID is assigned before Open so the repair dialog opens on this
                // carrier.
                dlg.selectCarrierID = carrierController.ObjectData.carrierID;
                dlg.Open();
            }
        }

    }

    /// <summary>
    /// 수송선 업그레이드 완료 클릭
    /// </summary>
    private void OnClick_CarrierUpgradeCompleted(GameObject pGo)
    {
        PublicSoundMethod.Play_CommonN3DIcon(AudioManager.ePlayType.FORCE);

        TerritoryCarrierController carrierController = base.gameObject.GetComponentInParent<TerritoryCarrierController>();

        if (null != carrierController)
        {
            long _idx = 0;
            WORK_REWARD_STANDBY _workRewardSB = NrTSingleton<Territory>.Instance.GetWorkRewardStandbyBy_IDXnType(carrierController.ObjectData.carrierID, 46);
            if (null != _workRewardSB) _idx = _workRewardSB.IDX;
            // A missing standby entry leaves _idx at 0, which means nothing to claim, so no
            // request is sent.
            if (0 != _idx)
                NrTSingleton<User>.Instance.SendGS_WORK_REWARD_REQ(_idx);
        }
    }

    /// <summary>
    /// 수송선 수리 및 수송선 잠금해제 가속 클릭
    /// </summary>
    private void OnClick_CarrierFreightRepairACC(GameObject pGo)
    {
        PublicSoundMethod.Play_CommonN3DIcon(AudioManager.ePlayType.FORCE);

        TerritoryCarrierController carrierController = base.gameObject.GetComponentInParent<TerritoryCarrierController>();
        if (null != carrierController)
        {
            AccelerationDlg dlg = UIFormManager.Instance.GetUIForm<AccelerationDlg>("AccelerationDlg");
            if (dlg != null)
            {
                PROTOCOL.COMMON.WORK_INFO _workInfoSB = NrTSingleton<Territory>.Instance.GetWorkIDFrom_IDnType(carrierController.ObjectData.carrierID, 47);
                // The gold warning appears both when there is no type-47 work for this carrier and
                // when SetCarrier_ByWorkID returns false.
                if(_workInfoSB != null && dlg.SetCarrier_ByWorkID(_workInfoSB.IDX))
                {
                    dlg.Open();
                }
                else
                {
                    PublicUIMethod.WarningEnoughGold();
                }
            }
        }
    }

    #endregion


    #region Override

    public override void BindUIControls()
    {
        base.BindUIControls();

		progressOrganize = this.GetControl<UIProgressBar>(Components.Progress_Icon);

		UISprite bg = this.GetControl<UISprite>(Components.Foreground);
		// Forces the foreground sprite to full white.
		bg.color = Color.white;
    }

    public override void BindUIEvents()
    {
        base.BindUIEvents();
    }

    /// <summary>
    /// Icon : 수송선 이미지
    /// Label : 수송선 이름
    /// Progress : [Icon Label] Text 밑에 있는 Progress or 수송선 수리,잠금 해제 진행시 수송선 이미지가 남은 시간만큼 흰색에서 회색으로 변함
    /// Button : 수송선 수리 클릭시 수리 화면 open
    /// BottomProgress : 현재 수송선의 진행상태 확인
    /// </summary>
    public override void Init()
    {
        base.Init();
        
        SetActive(Components.Icon, true);
        SetActive(Components.Label_Icon, false);
        SetActive(Components.Sprite_IconGlow, false);
    }

    public override void SetControl()
    {
        base.SetControl();
        
        if(null == territoryCarrierContoller)
            return;
        
        _carrierData = territoryCarrierContoller.ObjectData;
        if (null == _carrierData)
        {
            Close();
            return;
        }

        // Only the timed and reward flags are reset; the construct bit survives repeated
        // SetControl calls.
        AllReleaseState();

        if (NrTSingleton<Territory>.Instance.IsCarrierUnlock())
        {
            if (null != _carrierData.workInfo)
            {
                totalSec = _carrierData.workInfo.COMPLETETIME - _carrierData.workInfo.STARTTIME;
                remainSec = PublicMethod.leftUTCDueDay(_carrierData.workInfo.COMPLETETIME);
                // A work needs more than one second left to count. Type 47 maps to the repair
                // timer and 46 to the upgrade bar; other command types set nothing.
                if (remainSec > 1)
                {
                    switch (_carrierData.workInfo.COMMANDTYPE)
                    {
                        case 47:
                            SetFlag(State.TIME_REPAIR);
                            break;
                        case 46:
                            SetFlag(State.CARRIER_UPGRADE);
                            break;
                    }
                }
            }

            Carrier _Carrier = NrTSingleton<User>.Instance.GetCarrierInfo(_carrierData.carrierID);
            if (null != _Carrier)
            {
                if (_Carrier.IsNeedCarrierRepair())
                    SetFlag(State.CARRIER_REPAIR);
            }

            PROTOCOL.COMMON.WORK_REWARD_STANDBY _WorkRewardStandby_UpgradeCarrier = NrTSingleton<Territory>.Instance.GetWorkRewardStandbyBy_IDXnType(_carrierData.carrierID, 46);
            if (null != _WorkRewardStandby_UpgradeCarrier) //---Carrier Constrauction completed
                SetFlag(State.CARRIER_UPGRADE_COMPLETED);
        }
        else
        {
            // Locked carriers skip every other check, so the construction bar is the only state
            // set.
            SetFlag(State.CARRIER_CONSTRUCT);
        }

        // Unlike the barrack head-up, this does not close when no flag ended up set; UpdateState
        // just leaves every widget hidden.
        UpdateState();
    }

    public override void Close()
    {
        base.Close();
    }

    /// <summary>
    /// Hides every widget this class toggles, so each UpdateState starts from a blank head-up and
    /// nothing from the previous state lingers.
    /// </summary>
    public void InitComponents()
    {
        SetSpriteIconBack("Cmn_Btn_Headup_Bg");

        SetActive(Components.Icon, false);
        SetActive(Components.Label_Icon, false);
        SetActive(Components.Sprite_IconFree, false);
        SetActive(Components.Progress_Icon, false);

        SetActive(Components.Button_Icon, false);

        SetActive(Components.BottomProgress, false);
        SetActive(Components.Label_BottomProgressTitle, false);
        SetActive(Components.Sprite_BottomProgressIcon, false);
        SetActive(Components.Slider_BottomProgressTime, false);
    }

    // UI상태 갱신
    public void UpdateState()
    {
        string spriteName = string.Empty;

        InitComponents();

        // The first flag that is on decides the view: construct, then upgrade reward, then repair
        // needed, then repair timer, then upgrade bar.
        if (IsFlag(State.CARRIER_CONSTRUCT))
        {
            SetActive(Components.BottomProgress, true);
            SetActive(Components.Slider_BottomProgressTime, true);
            SetActive(Components.Sprite_BottomProgressIcon, true);
            SetSprite(Components.Sprite_BottomProgressIcon, "icon_CarrierUpgrade");

            SetProgressBar();
        }
        else if (IsFlag(State.CARRIER_UPGRADE_COMPLETED))
        {
            SetActive(Components.Icon, true);
            SetActive(Components.Button_Icon, true);

            spriteName = "icon_CarrierUpgrade";
            this.BindEvent<UIButton>(Components.Button_Icon, OnClick_CarrierUpgradeCompleted);

            SetSpriteIconBack("Cmn_Btn_Headup_Bg");
        }
        else if (IsFlag(State.CARRIER_REPAIR))
        {
            SetActive(Components.Icon, true);
            SetActive(Components.Button_Icon, true);

            spriteName = "Pic_Hospital";
            this.BindEvent<UIButton>(Components.Button_Icon, OnClick_CarrierRepair);

            SetSpriteIconBack("Cmn_Btn_Headup_Bg");
        }
        else if (IsFlag(State.TIME_REPAIR))
        {
            SetActive(Components.Icon, true);
            SetActive(Components.Button_Icon, true);

            SetActive(Components.Label_Icon, true);
            SetActive(Components.Progress_Icon, true);

            // The repair timer uses the small gauge on the icon, not the bottom bar, so the bottom
            // bar is kept hidden.
            if (IsActive(Components.BottomProgress))
            {
                SetActive(Components.BottomProgress, false);
            }

            spriteName = "Pic_Repair";
            this.BindEvent<UIButton>(Components.Button_Icon, OnClick_CarrierFreightRepairACC);

            SetSpriteIconBack("Cmn_Btn_Headup_Bg");
        }
        else if (IsFlag(State.CARRIER_UPGRADE))
        {
            SetActive(Components.BottomProgress, true);
            SetActive(Components.Slider_BottomProgressTime, true);
            SetActive(Components.Sprite_BottomProgressIcon, true);
            SetSprite(Components.Sprite_BottomProgressIcon, "icon_CarrierUpgrade");        
        }

        if (string.IsNullOrEmpty(spriteName))
        {
            SetActive(Components.Sprite_Icon, false);
        }
        else
        {
            SetActive(Components.Sprite_Icon, true);
            SetSprite(Components.Sprite_Icon, spriteName);
        }
    }
    
    private void SetProgressBar()
    {
        if (!NrTSingleton<Territory>.Instance.IsCarrierUnlock())
        {
            _label_slider.text = string.Format(NTextManager.Instance.GetText("UI_BUILDING_PROGRESS_ONGOING"), _carrierData.carrierConstructProgress);
            // Progress is a 0-100 percentage mapped onto the 0-1 slider; e.g. 45 shows 45 in the
            // label and fills 0.45.
            _slider.value = _carrierData.carrierConstructProgress/100.0f;
        }
    }

    /// <summary>
    /// Runs every frame through Unity's Update, not through a repeating invoke as the barrack
    /// head-up does.
    /// </summary>
    void Update()
    {
        // 수송선 미해금 상태시 (ProgressBar는 OnNetEvent(EVENT_CODE.S2C_TERRITORY_CARRIERPROGRESS_NTF)에서 처리
        if (!NrTSingleton<Territory>.Instance.IsCarrierUnlock())
        {
            return;
        }

        if (null == _carrierData || null == _carrierData.workInfo)
        {
            return;
        }

        remainSec = PublicMethod.leftUTCDueDay(_carrierData.workInfo.COMPLETETIME);

        if (null == _slider || remainSec <= 0)
        {
            SetActive(Components.BottomProgress, false);

            // Only one timed flag is cleared per frame, with repair before upgrade; if both were
            // on, the upgrade flag is cleared on a following frame.
            if (IsFlag(State.TIME_REPAIR))
            {
                NextState(State.TIME_REPAIR);
            }
            else if (IsFlag(State.CARRIER_UPGRADE))
            {
                NextState(State.CARRIER_UPGRADE);
            }

            return;
        }

        // The repair timer fills the icon gauge, and every other state fills the bottom slider;
        // e.g. totalSec 1000 and remainSec 250 give 0.75.
        if (IsFlag(State.TIME_REPAIR))
        {
            _label_gauge.text = PublicMethod.TimeToString(remainSec);
            _gauge.fillAmount = 1.0f - (remainSec / (float)totalSec);
        }
        else
        {
            _label_slider.text = PublicMethod.TimeToString(remainSec);
            _slider.value = 1.0f - (remainSec / (float)totalSec);
        }
    }

    public override void ReleaseState(Enum pEnum)
    {
        base.ReleaseState(pEnum);

        // pEnum must be a CarrierHeadupDlg.State value; unboxing a different enum type throws
        // InvalidCastException.
        NextState((State)pEnum);
    }

    // CARRIER_CONSTRUCT 외 모든 State Off
    public void AllReleaseState()
    {
        _curState &= ~(State.CARRIER_REPAIR | State.TIME_REPAIR | State.CARRIER_UPGRADE | State.CARRIER_UPGRADE_COMPLETED);
    }

    private void NextState(CarrierHeadupDlg.State _removeState)
    {
        // Clears the given bits and closes right away when none remain. The redraw happens only
        // while some flag is still set, the reverse order of the barrack version.
        _curState &= ~_removeState;

        if (State.NONE == _curState)
        {
            Close();
            return;
        }

        UpdateState();
    }

    private bool IsFlag(CarrierHeadupDlg.State _state)
    {
        // True if any bit of the argument is on, so combined values match on any one of their
        // bits.
        if ((_curState & _state) == State.NONE) return false;
        return true;
    }

    private void SetFlag(CarrierHeadupDlg.State _state)
    {
        _curState |= _state;
    }

	#endregion
}
