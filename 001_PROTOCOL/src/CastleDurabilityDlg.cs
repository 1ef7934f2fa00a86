/*
 * Shows the castle wall's durability in a popup and lets the player repair the wall or put out a
 * fire. Open calls SetDataInfo, which reads the fire-type work entry from Territory, the castle's
 * current durability from its building controller and its maximum durability from BuildingInfo. If
 * there is nothing to repair or extinguish, an alarm message appears and the window stays closed.
 * Otherwise ResetRepairTime and UpdateData fill in the labels, slider and buttons, and UIUpdate
 * recomputes the repair cooldown every half second. The buttons send FlatBuffers requests, and
 * refreshData repeats the load sequence, closing the window once nothing is left to do.
 */
using UnityEngine;
using PROTOCOL;
using PROTOCOL.GAME;
using Datas;
using PROTOCOL.FLATBUFFERS;
using FlatBuffers;
using ValtaNix;

//==================================================================
// 제목 : 성벽 내구도 다이얼로그
//==================================================================

public class CastleDurabilityDlg : UIForm
{
	//=== Gui Components ==============================================
	public enum Components
	{
		Back_Collider,
		Button_X,
		Button_Extinguish,
		Button_Repair,
		Label_Title,
		Label_Durability,
		Label_Repair,
        Label_Time,
        Sprite_Clock,
        Label_Free,

        //Progressbar
        Slider_Durability,
        Label_Num,
        Label_Detail,
    }
    private Color _goldColor;
    private Color _timeColor;
    private Color _generalColor;
    private Color _repairGerneralColor;

    #region Components
    UISlider sliderDurability;
    #endregion

    /// <summary>
    /// Bit flags of the current fire-type work, tested against FIRE and RUPTURE in Calc_TickDamege;
    /// 0 when no such work exists.
    /// </summary>
    int _WorkKind = 0;
    /// <summary>
    /// Completion time of the fire work; ProgressRemainTime is derived from it through
    /// leftUTCDueDay.
    /// </summary>
    long CompleteUTCTime = 0;
    float ProgressRemainTime = 0;
    float ProgressTotalTime = 0;
    /// <summary>
    /// Subtracted from the current durability in Update_RepairTime before that value is compared
    /// with the maximum.
    /// </summary>
    float ProgressLastTime = 0;
    long _MaxDurability = 0;
    long _CurDurability = 0;

    // 수리
    float RepairStartTime = 0;
    float RepairLastTime = 0;
    float RepairRemainTime = 0;
    /// <summary>
    /// Length of the repair cooldown. For example, 600 units after RepairStartTime the remainder is
    /// 1800 - 600 = 1200.
    /// </summary>
    float RapairCompleteTime = 1800;

    int TickDamage = 0;
    /// <summary>
    /// Unscaled-time marker that throttles UIUpdate so it runs Update_RepairTime once per half
    /// second.
    /// </summary>
    float lastCheckTime = 0.0f;
    //=== Main Functions ==============================================

    //==============================================================
    // Do not Delete This Function
    //==============================================================
    public CastleDurabilityDlg() { }

	//==============================================================
	// Control Binding
	//==============================================================
	public override void BindUIControls()
	{
		base.BindUIControls();
		
		BindControl<Components>();

        // The original label colors are cached here so that SetGray_Repair can restore them after
        // graying.
        _timeColor = GetControl<UILabel>(Components.Label_Time).color;
        sliderDurability = GetControl<UISlider>(Components.Slider_Durability);
        _repairGerneralColor = GetControl<UILabel>(Components.Label_Repair).color;
    }
	
	//==============================================================
	// Event Binding
	//==============================================================
	public override void BindUIEvents()
	{
		BindEvent<UIButton>(Components.Button_X, OnClick_X);
        BindEvent<UIButton>(Components.Button_Repair, OnClick_Repair);
        BindEvent<UIButton>(Components.Button_Extinguish, OnClick_Extinguish);

        BindEvent<UIButton>(Components.Back_Collider, OnClick_EmptySpace);
	}
	
	//==============================================================
	// Init
	//==============================================================
	public override void Init()
	{
		base.Init();
	}
	
	//==============================================================
	// 이 창이 열릴 때 
	//==============================================================
	public override void Open()
	{
        // SetDataInfo returns false when the castle or its level data is missing, or when there is
        // neither a fire nor any damage. The early return skips base.Open, so the window never
        // opens.
        if (!SetDataInfo())
        {
            PublicUIMethod.SetPopUpAlarmMsg(NTextManager.Instance.GetText("UI_CASTLE_ENDURANCE_FULL_MESSAGE"));
            return;
        }

        // Loads RepairStartTime from the castle build info; the first UIUpdate tick then derives
        // the cooldown and repair button state from it.
        ResetRepairTime();
        UpdateData();


		// Base ================================
		base.Open();
        
        // Backdating by 0.5 makes the first UIUpdate after opening run Update_RepairTime at once.
        lastCheckTime = Time.unscaledTime - 0.5f;
    }

	public override void UIUpdate()
	{
		base.UIUpdate();

        // The marker advances by a fixed 0.5 instead of jumping to the current time. After a stall
        // it catches up one step per frame: with the marker at 10.0 and the time at 11.3, two
        // consecutive frames fire.
        if (lastCheckTime + 0.5f < Time.unscaledTime)
        {
            lastCheckTime += 0.5f;
            Update_RepairTime();
        }
    }
	
	//=== Event Functions =============================================

	//==============================================================
	// X 버튼을 눌렀을시 실행되는 함수
	//==============================================================
	void OnClick_X()
	{
		PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);
		Close();
	}

    void OnClick_Repair()
    {
        AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "selectIcon_T_upgrade", AudioManager.ePlayType.FORCE, 0, 0, 1.0f);
        // While the cooldown is running, the popup shows the remaining whole minutes, truncated:
        // 1250 gives 20.
        if (RepairRemainTime > 0) // 쿨타임
        {
            PublicUIMethod.SetPopUpAlarmMsg(string.Format(NTextManager.Instance.GetText("UI_CASTLE_REPAIR_COOLTIME_REMAIN"), (long)(RepairRemainTime / 60)));
        }
        else
        {
            Send_Server_Repair_Req();
        }
        
    }

    void OnClick_Extinguish()
    {
        // Gold is checked on the client before sending; the request itself carries
        // CastleExtinguishCost.
        if (User.Instance.Gold < ConstInfo.CastleExtinguishCost)
        {
            PublicUIMethod.WarningEnoughGold();
            AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "ui_common_click", AudioManager.ePlayType.FORCE, 0, 0, 1.0f);
        }
        else
        {
            Send_Server_Extunguish_Req();
        }
    }

    void OnClick_EmptySpace()
    {
        Close();
    }

    //==============================================================
    //	화재 등 틱뎀물 계산해주는 함수,받아오기 
    //==============================================================
    void Calc_TickDamege()
	{
        bool isnotEmpty = false;

        // FIRE is checked first, so when both FIRE and RUPTURE are set the big-fire tick wins.
        isnotEmpty = ((_WorkKind & (int)BIT_FLAG_BUILDING.FIRE) != 0);
        if(isnotEmpty)
        {
            TickDamage = ConstInfo.CastleBigFireTick;
            return;
        }

        isnotEmpty = ((_WorkKind & (int)BIT_FLAG_BUILDING.RUPTURE) != 0);
        if (isnotEmpty)
        {
            TickDamage = ConstInfo.CastleFireTick;
            return;
        }

        // Reached only when neither flag is set, so the tick damage becomes 0.
        if(!isnotEmpty)
        {
            TickDamage = 0;
        }
    }

    //==============================================================
    //	성벽의 내구도 정보
    //==============================================================
    bool SetDataInfo()
    {
        // A. 내구도 정보 SET
        // 1. Work ID IDX
        long iWorkid = Territory.Instance.GetWorkIDX_FireDurabilityType();

        // 화재발생
        if (iWorkid > 0)
        {
            // iWorkid > 0 means a fire-type work exists; its kind flags and completion time drive
            // the fire state.
            PROTOCOL.COMMON.WORK_INFO workInfo = Territory.Instance.WorkDic[iWorkid];
            CompleteUTCTime = workInfo.COMPLETETIME;
            ProgressRemainTime = PublicMethod.leftUTCDueDay(CompleteUTCTime);
            ProgressLastTime = 0;
            _WorkKind = workInfo.KIND;
        }
        // 화재발생x
        else
        {
            ProgressLastTime = 0;
            ProgressLastTime = 0;
            ProgressRemainTime = 0;
            CompleteUTCTime = 0;
            _WorkKind = 0;
        }


        SetWorkKind(_WorkKind);

        // B. 내구도 정보
        TerritoryBuildingController _castle = TerritoryController.Instance.GetBuildingController_ByKind((int)BUILDING_KIND.CASTLE);
        // Without a castle controller there is no durability to show, so the caller treats this as
        // nothing to display.
        if (_castle == null)
            return false;

        // 3. 현재내구도
        _CurDurability = _castle.BuildingData.Durability;

        // 4. 최대내구도
        BuildingInfoData baseInfo = BuildingInfo.Find((int)BUILDING_KIND.CASTLE, _castle.BuildingData.Level);
        if (baseInfo == null)
            return false;
        // Value0 of the castle's level entry is used as the maximum durability.
        _MaxDurability = (long)baseInfo.Value0;

        // Both buttons start grayed and are ungrayed below only when their conditions hold.
        SetGray_Repair(true);
        SetGray_Extinguish(true);
        // 복구가능시간텀
        if (_CurDurability < _MaxDurability)
        {
            SetGray_Repair(false);
            RepairLastTime = PublicMethod.GetUTCDueDay() - RepairStartTime;
            // Even when the wall is damaged, repair stays gray until 1800 units have passed since
            // RepairStartTime.
            if (RepairLastTime < (double)RapairCompleteTime)
            {
                SetGray_Repair(true);
            }
        }

        // Extinguish becomes active only when a fire work exists and the player has enough gold.
        if (iWorkid > 0 && User.Instance.Gold >= ConstInfo.CastleExtinguishCost)
        {
            SetGray_Extinguish(false);
        }

        // With no fire and full durability (for example 1000 of 1000) this returns false, so Open
        // refuses and refreshData closes.
        if ((iWorkid > 0 && _WorkKind != 0) || _MaxDurability > _CurDurability)
        {
            return true;
        }

        return false;
    }

    //==============================================================
    //	Label정보
    //==============================================================
    void SetLabel()
	{
        GetControl<UILabel>(Components.Label_Title).text = NTextManager.Instance.GetText("UI_CASTLE_ENDURANCE_TITLE");

        SetActive(Components.Label_Detail, false);

        // 복구비용
        GetControl<UILabel>(Components.Label_Repair).text = NTextManager.Instance.GetText("UI_RAMPART_REPAIR_BUTTON");

        // 무료
        GetControl<UILabel>(Components.Label_Free).text = NTextManager.Instance.GetText("UI_COMMON_FREE");
    }

	//==============================================================
	// UI 내 모든 정보들 갱신
	//==============================================================
	void UpdateData()
	{
        SetLabel();

        // The fire state comes from IsleStateFire and not from the work index used in SetDataInfo,
        // so the two checks are separate.
        if (Territory.Instance.IsleStateFire())
        {
            //화염상태
            SetActive(Components.Label_Detail, true);

            UIButton btnRepair = GetControl<UIButton>(Components.Button_Repair);
            // During a fire only the extinguish button is shown; repair is hidden.
            btnRepair.SetActive(false);

            UIButton btnExtingus = GetControl<UIButton>(Components.Button_Extinguish);
            btnExtingus.SetActive(true);

            // 수리 슬라이더
            sliderDurability.value = _CurDurability / (float)_MaxDurability;
            GetControl<UILabel>(Components.Label_Num).text = PublicUIMethod.HaveNeedCompareString(_CurDurability, _MaxDurability);

            // 설명( 화제 피해 )
            GetControl<UILabel>(Components.Label_Detail).text = NTextManager.Instance.GetText("UI_CASTLE_ENDURANCE_FIRE_REPAIR_MESSAGE");
        }
        else
        {
            //화염상태 x
            UIButton btnExtingus = GetControl<UIButton>(Components.Button_Extinguish);
            btnExtingus.SetActive(false);

            // 수리 필요
            if (_MaxDurability - _CurDurability > 0)
            {
                // This branch runs only when the wall is damaged. At full durability without fire,
                // the repair button and slider are left untouched.
                UIButton btnRepair = GetControl<UIButton>(Components.Button_Repair);
                btnRepair.SetActive(true);

                SetActive(Components.Label_Detail, true);
                GetControl<UILabel>(Components.Label_Detail).text = NTextManager.Instance.GetText("UI_CASTLE_ENDURANCE_FIRE_REPAIR_MESSAGE");

                // 수리 슬라이더
                sliderDurability.value = _CurDurability / (float)_MaxDurability;
                // The slider above shows the fraction 750 / 1000 = 0.75 for that damage; Label_Num
                // shows the same two values through HaveNeedCompareString.
                GetControl<UILabel>(Components.Label_Num).text = PublicUIMethod.HaveNeedCompareString(_CurDurability, _MaxDurability);
            }
        }
    }

    //==============================================================
    // 스케줄 
    //==============================================================
    void Update_RepairTime()
    {
        // 쿨타임 30분
        RepairLastTime = PublicMethod.GetUTCDueDay() - RepairStartTime;
        // The remainder is clamped to 0 once elapsed time reaches the cooldown, so the time label
        // never shows a negative value.
        if (RepairLastTime >= RapairCompleteTime)   // 복구가능
        {
            RepairRemainTime = 0;
        }
        else                                        // 아직 복구불가능
        {
            RepairRemainTime = RapairCompleteTime - RepairLastTime;
        }        

        // 복구버튼 상태
        if(_MaxDurability - (_CurDurability - (long)ProgressLastTime) > 0)
        {
            // The wall still needs repair, so the button state follows the cooldown: gray while
            // time remains, active at 0.
            if(RepairRemainTime > 0)
            {
                SetGray_Repair(true);
            }
            else
            {
                SetGray_Repair(false);
            }
        }
        else
        {
            // At full durability the repair button stays gray regardless of the cooldown.
            SetGray_Repair(true);
        }

        // 복구시간
        GetControl<UILabel>(Components.Label_Time).text = PublicMethod.TimeToString((long)RepairRemainTime);
    }    

    // 진압버튼 상태.
    void SetGray_Extinguish(bool enable)
    {
        UISprite spriteExtinguish = GetControl<UISprite>(Components.Button_Extinguish);
        // Passing true grays the sprite, giving the button its disabled look.
        spriteExtinguish.gray = enable;
    }

    // 복구버튼 상태
    void SetGray_Repair(bool enable)
    {
        UISprite spriteRepair = GetControl<UISprite>(Components.Button_Repair);
        spriteRepair.gray = enable;

        UISprite spriteClock = GetControl<UISprite>(Components.Sprite_Clock);
        spriteClock.gray = enable;

        // true grays the repair visuals; false restores the colors cached in BindUIControls.
        GetControl<UILabel>(Components.Label_Repair).color = enable ? Color.gray : _repairGerneralColor;
        GetControl<UILabel>(Components.Label_Time).color = enable ? Color.gray : _timeColor;

        // Label_Free and Label_Time are shown one at a time: Free when repair is available, the
        // countdown while it is grayed.
        SetActive(Components.Label_Free, !enable);
        SetActive(Components.Label_Time, enable);
    }

    //==============================================================
    // 진압 서버 전송
    //==============================================================
    void Send_Server_Extunguish_Req()
    {
        // The packet id is passed twice, and the lambda builds the table on the shared
        // NFlatBufferBuilder.FBB and returns its offset for sending.
        NFlatBufferBuilder.SendBytes<GS_WORK_CASTLE_FIRE_EXTINGUISH_REQ>
        (PROTOCOL.GAME.ID.ePACKET_ID.GS_WORK_CASTLE_FIRE_EXTINGUISH_REQ, PROTOCOL.GAME.ID.ePACKET_ID.GS_WORK_CASTLE_FIRE_EXTINGUISH_REQ, () => {

            // The work index is read again at send time, so the request targets whatever fire work
            // Territory holds at that moment.
            var offset = GS_WORK_CASTLE_FIRE_EXTINGUISH_REQ.CreateGS_WORK_CASTLE_FIRE_EXTINGUISH_REQ(NFlatBufferBuilder.FBB,
                User.Instance.UID,
                Territory.Instance.GetWorkIDX_FireDurabilityType(),
                (sbyte)BIT_FLAG_BUILDING.FIGHT,
                1,
                ConstInfo.CastleExtinguishCost);

            return offset;
        });
    }


    //==============================================================
    // 복구 서버 전송
    //==============================================================
    public void Send_Server_Repair_Req()
    {
        NFlatBufferBuilder.SendBytes<GS_WORK_CASTLE_DURABILITY_REPAIR_REQ>
        (PROTOCOL.GAME.ID.ePACKET_ID.GS_WORK_CASTLE_DURABILITY_REPAIR_REQ, PROTOCOL.GAME.ID.ePACKET_ID.GS_WORK_CASTLE_DURABILITY_REPAIR_REQ, () => {

            // This request has the same layout as the extinguish request but carries
            // CastleRepairCost.
            var offset = GS_WORK_CASTLE_DURABILITY_REPAIR_REQ.CreateGS_WORK_CASTLE_DURABILITY_REPAIR_REQ(NFlatBufferBuilder.FBB,
                User.Instance.UID,
                Territory.Instance.GetWorkIDX_FireDurabilityType(),
                (sbyte)BIT_FLAG_BUILDING.FIGHT,
                1,
                ConstInfo.CastleRepairCost);

            return offset;
        });
    }

    //==============================================================
    // setter
    //==============================================================
    void SetWorkKind(int workKind)
    {
        // Keeps TickDamage consistent with the flags by recomputing it whenever the kind changes.
        _WorkKind = workKind;
        Calc_TickDamege();
    }

    //==============================================================
    // 새로고침
    //==============================================================
    public void refreshData()
    {
        // The cooldown start is reset before SetDataInfo so that its gray check uses the castle's
        // current accelerate_start.
        ResetRepairTime();
        if(!SetDataInfo())
        {
            // Close does not return, so UpdateData below still runs after the window closes.
            Close();
        }
        UpdateData();
    }

    //==============================================================
    // 쿨타임 초기화
    //==============================================================
    public void ResetRepairTime()
    {
        RepairRemainTime = 0;
        RepairLastTime = 0;

        // With no castle build info the start is 0, so the elapsed time equals the current
        // GetUTCDueDay value and the cooldown counts as already passed.
        if(Territory.Instance.GetBuildInfo((int)BUILDING_KIND.CASTLE) != null)
            RepairStartTime = Territory.Instance.GetBuildInfo((int)BUILDING_KIND.CASTLE).accelerate_start;
        else
            RepairStartTime = 0;
    }

}
