/*
 * Runs the hospital dialog, where the player picks wounded units to heal and sends a heal request
 * to the server, either normally for resources or at once for gold. Opening or refreshing rebuilds
 * the grid from the user's hospital units. CheckTreatment then fills each row with the most units
 * the player can afford. Calc_ChangeResource turns the chosen counts into resource, time and gold
 * costs, updates the labels and greys the buttons. m_requiredResource and costGold are shared by
 * the cost methods, the two senders and the shortage handlers, so costs must be worked out before
 * a request is built.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

using PROTOCOL;
using PROTOCOL.GAME;
using PROTOCOL.GAME.ID;
using PROTOCOL.BASE;
using PROTOCOL.FLATBUFFERS;

using DEFINE;
using Datas;
using FlatBuffers;

public class HospitalDlg : UIForm
{
    /// <summary>
    /// Keys for the dialog's widgets. BindControl&lt;Components&gt;() must bind them before
    /// GetControl, GetGameObject, SetActive or SetText can look them up by these values.
    /// </summary>
    public enum Components
    {
        Grid_Watchlist = 0,
        Label_All,
        Button_ImmCare,
        Button_Care,
        Button_Return,

        Label_Wounded,
        Label_Food,
        Label_Iron,
        Label_Silver,
        Label_Oil,
        Label_Alarm,

        Label_Time,

        Label_Food_1,
        Label_Iron_1,
        Label_Silver_1,
        Label_Oil_1,

        Label_ImmCare,
        Sprite_Gold,
        Label_GoldNum,
        Label_Care,
        Need_Resources,

        Button_ResourceFood,
        Button_ResourceIron,
        Button_ResourceOil,
        Button_ResourceSilver,
        Button_Gold,

        Info,
        Tab,
        Btn_Ship,
        Notice_Ship,
        Btn_Squadron,
        Notice_Squadron,
        Army_On,
        Army_Off,

        Notice_Army,

        Label_buildingTime,

        ScrollView_Watchlist,
    }
    #region DEBUG
    public static string strHospitalOpen = null;
    #endregion
    /// <summary>
    /// Scrolling grid with one row per wounded unit kind. Its data list holds every row, while its
    /// rolling objects are only the cell instances being shown.
    /// </summary>
    ScrollGrid.InfinityGrid _GridCrew = null;

    /// <summary>
    /// Gold the instant-heal button costs for the current selection. Calc_ChangeResource and
    /// CalcAll_CureUnitResource set it, and OnClick_Imm compares it with the user's gold.
    /// </summary>
    long costGold;
    TerritoryBuildingController buildingController = null;
    Hospital hospital = null;

    /// <summary>
    /// Hospital work entry looked up by command type 23 in UpdateGridItem. When it is present,
    /// AddItem shows one "repairing" row and both heal buttons are greyed.
    /// </summary>
    public PROTOCOL.COMMON.WORK_INFO _work_info = null;
    private bool bSelectAll = false;

    /// <summary>
    /// Chooses whether the ship and squadron counts come from DepartureRepairData or from the
    /// user's own repair counts. It also decides whether Close_End closes the departure data.
    /// Outside code sets it, since nothing here writes it.
    /// </summary>
    public BaseGridDlg.RepairSide _curRepairSide;
    /// <summary>
    /// Resource and time cost of the current selection. It is rebuilt by the cost methods and read
    /// by the request senders, CheckUserResource and OnClick_Lack.
    /// </summary>
    private BuffAssistant.RequireToProduce m_requiredResource = default(BuffAssistant.RequireToProduce);

    /// <summary>
    /// Reused buffer of row data. AddItem clears it on every rebuild before it is inserted into the
    /// grid.
    /// </summary>
    List<object> listGridItem = new List<object>();
    public override void Init()
    {
        base.Init();
        _GridCrew = GetControl<ScrollGrid.InfinityGrid>(Components.Grid_Watchlist);
        // 셀 프리팹 이벤트 바인딩 
        GameObject cell = _GridCrew._serializeInfo.item;
        cell.AddComponent<GridItem_HospitalUnit>();
        cell.SetActive(false);

        List<object> DataList = new List<object>();
        // Starts with an empty list. Rows are added later by AddItem when the dialog opens.
        _GridCrew.Init(DataList, cell);

        // Reuses a TopResourceBar that is already on the object, or adds one. This keeps
        // reinitialisation from stacking several bars.
        _topResourceBar = base.gameObject.GetComponent<TopResourceBar>();
        if (null == _topResourceBar)
            _topResourceBar = base.gameObject.AddComponent<TopResourceBar>();
        _topResourceBar.Init(base.gameObject);

        SetActive(Components.Tab, true);
        SetActive(Components.Info, false);
    }

    public override void BindUIControls()
    {
        base.BindUIControls();
        BindControl<Components>();

        // The normal label colours are cached here so SetGray_Care and SetGray_ImmeCare can
        // restore them after greying. If those run before this binding, the colours are still the
        // default all-zero Color.
        _generalColor = GetControl<UILabel>(Components.Label_Care).color;
        _goldColor = GetControl<UILabel>(Components.Label_GoldNum).color;
        _timeColor = GetControl<UILabel>(Components.Label_Time).color;

        _NoticeShip = GetGameObject(Components.Notice_Ship);
        _NoticeSquadron = GetGameObject(Components.Notice_Squadron);
        _NoticeArmy = GetGameObject(Components.Notice_Army);
    }

    public override void BindUIEvents()
    {
        base.BindUIEvents();
        BindEvent<UIButton>(Components.Button_Care, HospitalCureProcess);
        BindEvent<UIButton>(Components.Button_Return, OnClick_Return);
        BindEvent<UIButton>(Components.Button_ImmCare, OnClick_Imm);
        BindEvent<UIButton>(Components.Button_ResourceFood, OnClick_ResourceFood);
        BindEvent<UIButton>(Components.Button_ResourceIron, OnClick_ResourceIron);
        BindEvent<UIButton>(Components.Button_ResourceOil, OnClick_ResourceOil);
        BindEvent<UIButton>(Components.Button_ResourceSilver, OnClick_ResourceSilver);
        BindEvent<UIButton>(Components.Button_Gold, OnClick_GoldBox);
        BindEvent<UIButton>(Components.Btn_Ship, OnClick_Ship);
        BindEvent<UIButton>(Components.Btn_Squadron, OnClick_Squadron);

        // The cost labels work as buttons. Clicking one opens the purchase dialog for that
        // resource with the full required amounts.
        BindEvent<UIButton>(Components.Label_Food_1, OnClick_Lack1);
        BindEvent<UIButton>(Components.Label_Iron_1, OnClick_Lack2);
        BindEvent<UIButton>(Components.Label_Oil_1, OnClick_Lack3);
        BindEvent<UIButton>(Components.Label_Silver_1, OnClick_Lack4);
    }

    public override void Open()
    {
        base.Open();

        // 건물 컨트롤러를 구한다
        buildingController = TerritoryBuildingController.CurBuildingController;
        if (null == buildingController)
            buildingController = TerritoryController.Instance.GetBuildingController_ByKind((int)BUILDING_KIND.HOSPITAL);

        if (null == buildingController)
            return;

        if (null == buildingController.BuildingData)
            return;

        // The user's hospital object is cached on the first open and kept for later opens. It
        // supplies the total wounded count in the labels.
        if (null == hospital)
        {
            hospital = NrTSingleton<User>.Instance._Hospital;
        }

        // Resets the select-all state and hides the alarm before UpdateGridItem decides again
        // whether to show the no-wounded or busy message.
        bSelectAll = false;
        GetControl<UILabel>(Components.Label_Alarm).gameObject.SetActive(false);

        _topResourceBar.UpdateResource();

        // 유닛 리스트
        UpdateGridItem();

        NrTSingleton<TutorialManager>.Instance.CompleteTutorialForce((int)TUTORIAL_PART_INDEX.PART_18); //튜토리얼 병원 닫기 체크

        SelectTabActive();
    }

    public void OnClick_Return()
    {
        PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);
        CloseUI();
    }

    public void CloseUI()
    {
        Close();
    }

    public override void Close()
    {
        // Reads the active state before base.Close runs, because after it the dialog may already
        // be inactive. The shop popup then appears only when a visible dialog is really being
        // closed.
        bool _isOpened = isActiveAndEnabled;
        base.Close();

        // Only when no other form sits above the default depth, and units on the current repair
        // side still need repair, is the popup shop shown.
        if (_isOpened && UIFormManager.Instance.IsDefaultDepth())
        {
            if (NrTSingleton<User>.Instance.IsNeedRepairOrRepairing(_curRepairSide))
                NrTSingleton<User>.Instance.PopupShop.ShowPopupShop(PopupShop.POPUP_SHOP_TYPE.REVENGE_POPUP);
        }
    }

    public override void Close_End()
    {
        base.Close_End();
        // Empties the grid so the next open rebuilds every row from fresh hospital data.
        _GridCrew.RemoveRange(0, _GridCrew._dataManager._TotalDataCount);

        switch (_curRepairSide)
        {
            case BaseGridDlg.RepairSide.DEPARTURE_REPAIR:
                NrTSingleton<DepartureRepairData>.Instance.Close();
                break;
            default:
                break;
        }
    }

    // 모두 등록 설정
    void CheckTreatment()
    {
        // 필요한 자원
        CalcAll_CureUnitResource();
        if (0 < m_requiredResource.Food
            || 0 < m_requiredResource.Oil
            || 0 < m_requiredResource.Iron
            || 0 < m_requiredResource.Silver)
            bSelectAll = true;
    }

    /// <summary>
    /// Toggles between all rows set to zero and the affordable maximum per kind. Neither branch
    /// recomputes labels through Calc_ChangeResource.
    /// </summary>
    void OnClick_AllSelect()
    {
        AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "ui_common_click", AudioManager.ePlayType.FORCE);

        if (bSelectAll)
        {
            CalcAll_InitCureUnitResource();
            bSelectAll = false;
        }
        else
        {
            CalcAll_CureUnitResource();
            bSelectAll = true;
        }
    }

    /// <summary>
    /// Instant-heal handler. It builds the same request as HospitalCureProcess but sets the instant
    /// flag to true, and it checks the gold cost instead of resources. The click sound plays on
    /// every early exit through postOp.
    /// </summary>
    void OnClick_Imm()
    {
        Action postOp = () =>
        {
            PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);
        };

        TerritoryBuildingController buildingController = TerritoryController.Instance.GetBuildingController_ByKind((int)BUILDING_KIND.HOSPITAL);
        if (null == buildingController || null == buildingController.BuildingData)
        {
            postOp();
            return;
        }

        // 현재 그리드 밖의 항목
        List<int> tempUnitKindList = new List<int>();
        List<int> tempUnitCountList = new List<int>();

        // Collects kinds and counts from the grid's whole data list, not just the cells on screen,
        // so rows scrolled out of view are sent too. Rows with no kind or a zero action count are
        // skipped.
        for (int i = 0; i < _GridCrew._dataManager._TotalDataList.Count; ++i)
        {
            GridItem_HospitalUnitInfo hospital_info = _GridCrew._dataManager._TotalDataList[i] as GridItem_HospitalUnitInfo;
            if (null == hospital_info)
                continue;

            if (0 >= hospital_info.crewKind || 0 >= hospital_info.actionCount)
                continue;

            tempUnitKindList.Add(hospital_info.crewKind);
            tempUnitCountList.Add(hospital_info.actionCount);
        }

        // No row with a positive count means there is nothing to heal. The player sees an alarm
        // and no packet is sent.
        if (tempUnitKindList.Count == 0)
        {
            PublicUIMethod.SetPopUpAlarmMsg(ValtaNix.NTextManager.Instance.GetText("ERROR_CARRIER_NO_MORE_REPAIR"));
            postOp();
            return;
        }

        if (costGold > NrTSingleton<User>.Instance.Gold)
        {
            PublicUIMethod.WarningEnoughGold();
            postOp();
            return;
        }

        // The request is sent only when this territory check returns true for the hospital
        // building index. When it returns false, nothing is sent.
        if (NrTSingleton<Territory>.Instance.CheckAreadyRegistWorkAndErrorMessage(buildingController.BuildingData.idx))
        {
            // Builds the packet body when the send is made, reading m_requiredResource and the
            // user's current assets at that moment. The kind and count vectors are built in
            // matching order, so index i in one pairs with index i in the other.
            Func<object> Send = () =>
            {
                FlatBufferBuilder fbb = NFlatBufferBuilder.FBB;
                var fb_UnitKind = GS_WORK_HOSPITAL_SET_REQ.CreateUnitKindVector(fbb, tempUnitKindList.ToArray());
                var fb_UnitCount = GS_WORK_HOSPITAL_SET_REQ.CreateUnitCountVector(fbb, tempUnitCountList.ToArray());
                var fb_body = GS_WORK_HOSPITAL_SET_REQ.CreateGS_WORK_HOSPITAL_SET_REQ(fbb, buildingController.BuildingData.idx,
                        m_requiredResource.Food, m_requiredResource.Iron, m_requiredResource.Oil, m_requiredResource.Silver, 0,
                        (sbyte)Convert.ToByte(true), fb_UnitKind, fb_UnitCount,
                        ASSET.CreateASSET(fbb, NrTSingleton<User>.Instance.Food, NrTSingleton<User>.Instance.Iron, NrTSingleton<User>.Instance.Oil, NrTSingleton<User>.Instance.Silver, NrTSingleton<User>.Instance.Gold));
                return fb_body;
            };

            NFlatBufferBuilder.SendBytes<GS_WORK_HOSPITAL_SET_REQ>(
                ePACKET_ID.GS_WORK_HOSPITAL_SET_REQ,
                ePACKET_ID.GS_WORK_HOSPITAL_SET_REQ,
                Send);
        }
    }

    /// <summary>
    /// Sets every row's fraction to zero, then has each visible cell redraw through StartInfo. Rows
    /// that are off screen pick up the zero when they are next shown.
    /// </summary>
    private void CalcAll_InitCureUnitResource()
    {
        for (int i = 0; i < _GridCrew._dataManager._TotalDataList.Count; ++i)
        {
            GridItem_HospitalUnitInfo hospital_info = _GridCrew._dataManager._TotalDataList[i] as GridItem_HospitalUnitInfo;
            if (null != hospital_info)
                hospital_info.value = 0;
        }

        for (int i = 0; i < _GridCrew._rollingObjManager.RollingObjList.Count; ++i)
        {
            if (null == _GridCrew._rollingObjManager.RollingObjList[i])
                continue;

            GridItem_HospitalUnit item = _GridCrew._rollingObjManager.RollingObjList[i]._obj.GetComponent<GridItem_HospitalUnit>();

            if (null == item)
                continue;

            item.StartInfo();
        }
    }

    /// <summary>
    /// Returns true only if the user holds at least each amount. Equal amounts pass, and a
    /// shortfall in any one of the four resources fails.
    /// </summary>
    private bool CheckMyResource(long food, long iron, long oil, long silver)
    {
        if (NrTSingleton<User>.Instance.Food < food
         || NrTSingleton<User>.Instance.Oil < oil
         || NrTSingleton<User>.Instance.Iron < iron
         || NrTSingleton<User>.Instance.Silver < silver)
            return false;

        return true;
    }

    /// <summary>
    /// Works out, for each wounded kind, the largest count the user can afford, writes it into the
    /// grid and totals the cost. If the user holds zero of all four resources it returns at once,
    /// leaving m_requiredResource and costGold as they were.
    /// </summary>
    private void CalcAll_CureUnitResource()
    {
        // 예외처리
        if (0 == NrTSingleton<User>.Instance.Food && 0 == NrTSingleton<User>.Instance.Oil && 0 == NrTSingleton<User>.Instance.Iron && 0 == NrTSingleton<User>.Instance.Silver)
            return;

        long CalcBattery = 0;

        m_requiredResource.Clear();

        BuffAssistant.RequireToProduce CalcTemp = new BuffAssistant.RequireToProduce();

        //(현재 보유한 유닛타입, 유닛숫자)
        List<UnitHospital> cureHospitalUnitList = new List<UnitHospital>();

        //보유량
        List<UnitHospital> HospitalUnit = new List<UnitHospital>();

        for (int i = 0; i < NrTSingleton<User>.Instance._Hospital.m_vHospitalUnit.Count; ++i)
        {
            if (null == NrTSingleton<User>.Instance._Hospital.m_vHospitalUnit[i])
                continue;
            HospitalUnit.Add(NrTSingleton<User>.Instance._Hospital.m_vHospitalUnit[i]);
        }

        // Sorts by unit kind from highest to lowest, in the same order AddItem uses for the rows.
        HospitalUnit.Sort(delegate (UnitHospital a, UnitHospital b)
        {
            return b.GetUnitKind().CompareTo(a.GetUnitKind());
        });

        m_requiredResource.Clear();
        costGold = 0;

        //치료하기 전 단위당 가격.
        double ratio = Datas.ConstInfo.HospitalResourceRatePerCure * 0.0001;

        for (int iHospital = 0; iHospital < HospitalUnit.Count; ++iHospital)
        {
            if (null == HospitalUnit[iHospital])
                continue;

            int unitKind = HospitalUnit[iHospital].GetUnitKind();
            int wholeCureCount = HospitalUnit[iHospital].GetUnitCount();

            Datas.ArmyInfoData infoData = Datas.ArmyInfo.Find(unitKind);
            if (null == infoData)
                continue;

            double unitFood = infoData.BuildFood * ratio;
            double unitOil = infoData.BuildOil * ratio;
            double unitIron = infoData.BuildIron * ratio;
            double unitSilver = infoData.BuildSilver * ratio;

            // Raises the count one unit at a time, applying the trade-city adjustment to each
            // trial total. The first count the user cannot afford is stepped back by one. With 10
            // wounded and room for 6, the loop breaks at 7 and keeps 6. With 0 affordable it keeps
            // 0.
            int iCure = 1;
            for (; iCure <= wholeCureCount; ++iCure)
            {
                CalcTemp.Clear();

                CalcTemp.food = unitFood * iCure;
                CalcTemp.oil = unitOil * iCure;
                CalcTemp.iron = unitIron * iCure;
                CalcTemp.silver = unitSilver * iCure;

                NrTSingleton<User>.Instance.CalcHospitalCureByTradeCityOccupation(ref CalcTemp);

                if (false == CheckMyResource(CalcTemp.Food, CalcTemp.Iron, CalcTemp.Oil, CalcTemp.Silver))
                {
                    --iCure;
                    break;
                }
            }

            // If the loop finished without breaking, iCure sits one past the end and is clamped
            // back. With 10 wounded all affordable it leaves at 11 and becomes 10.
            if (wholeCureCount < iCure)
                iCure = wholeCureCount;

            // The raw per-unit cost is added up here without the adjustment. The adjustment is
            // applied once to the summed total after the loop.
            m_requiredResource.food += unitFood * iCure;
            m_requiredResource.iron += unitIron * iCure;
            m_requiredResource.oil += unitOil * iCure;
            m_requiredResource.silver += unitSilver * iCure;

            m_requiredResource.timeSec += infoData.CureTime * iCure;

            // Only kinds with at least one affordable unit go into the list that sets grid
            // fractions. UpdateGridHospitalUnit has already reset every other row to zero.
            if (0 < iCure)
            {
                UnitHospital tempUnit = new UnitHospital();
                tempUnit.SetUnitHospital(unitKind, wholeCureCount, iCure);
                cureHospitalUnitList.Add(tempUnit);

                long CalcTempTime = BuffCalculator.GetTimeWithSpeedBuff(NrTSingleton<User>.Instance.GetBuffStatManager(), (int)GameDefine.eBUFF_STAT_KIND.SPEED_ARMY_REPAIR, infoData.CureTime);
                CalcBattery += (CalcTempTime * wholeCureCount);
            }
        }

        //마을 또는 무역도시에 따른 자원소모 증감
        NrTSingleton<User>.Instance.CalcHospitalCureByTradeCityOccupation(ref m_requiredResource);

        //보유량으로 소진시키는 부분
        costGold = NrTSingleton<User>.Instance.CalcNeedGoldFromMyAssets(m_requiredResource.Food, m_requiredResource.Iron, m_requiredResource.Oil, m_requiredResource.Silver, m_requiredResource.TimeSec);

        // If nothing is affordable the grid is left untouched, so the rows keep their previous
        // fractions.
        if (0 < cureHospitalUnitList.Count)
            UpdateGridHospitalUnit(cureHospitalUnitList);

        // Shows "held/required" for each resource. When this runs from CheckTreatment, the
        // Calc_ChangeResource call that follows in UpdateGridItem replaces these texts.
        SetText(Components.Label_Food_1, string.Format("{0}/{1}", PublicUIMethod.GetUnitizedString(NrTSingleton<User>.Instance.Food), PublicUIMethod.GetUnitizedString(m_requiredResource.Food)));
        SetText(Components.Label_Iron_1, string.Format("{0}/{1}", PublicUIMethod.GetUnitizedString(NrTSingleton<User>.Instance.Iron), PublicUIMethod.GetUnitizedString(m_requiredResource.Iron)));
        SetText(Components.Label_Oil_1, string.Format("{0}/{1}", PublicUIMethod.GetUnitizedString(NrTSingleton<User>.Instance.Oil), PublicUIMethod.GetUnitizedString(m_requiredResource.Oil)));
        SetText(Components.Label_Silver_1, string.Format("{0}/{1}", PublicUIMethod.GetUnitizedString(NrTSingleton<User>.Instance.Silver), PublicUIMethod.GetUnitizedString(m_requiredResource.Silver)));
    }

    /// <summary>
    /// Moves the computed cure counts into the grid as fractions, from 0 to 1, of each kind's
    /// wounded count. It then redraws the visible cells and writes the wounded label.
    /// </summary>
    private void UpdateGridHospitalUnit(List<UnitHospital> cureHospitalUnit)
    {
        for (int i = 0; i < _GridCrew._dataManager._TotalDataList.Count; ++i)
        {
            GridItem_HospitalUnitInfo hospital_info = _GridCrew._dataManager._TotalDataList[i] as GridItem_HospitalUnitInfo;
            if (null != hospital_info)
                hospital_info.value = 0;
        }

        for (int cureIndex = 0; cureIndex < cureHospitalUnit.Count; ++cureIndex)
        {
            if (null == cureHospitalUnit[cureIndex])
                continue;

            for (int i = 0; i < _GridCrew._dataManager._TotalDataList.Count; ++i)
            {
                GridItem_HospitalUnitInfo hospital_info = _GridCrew._dataManager._TotalDataList[i] as GridItem_HospitalUnitInfo;
                if (hospital_info.crewKind == cureHospitalUnit[cureIndex].GetUnitKind())
                {
                    // The fraction is the cure count over the wounded count, so 6 of 10 gives 0.6.
                    // The loop stops at the first row whose kind matches.
                    hospital_info.value = (float)cureHospitalUnit[cureIndex].GetUnitCureCount() / cureHospitalUnit[cureIndex].GetUnitCount();
                    break;
                }
            }
        }

        int totalWoundeds = 0;
        for (int i = 0; i < _GridCrew._rollingObjManager.RollingObjList.Count; ++i)
        {
            if (null == _GridCrew._rollingObjManager.RollingObjList[i])
                continue;

            GridItem_HospitalUnit item = _GridCrew._rollingObjManager.RollingObjList[i]._obj.GetComponent<GridItem_HospitalUnit>();

            if (null == item)
                continue;

            item.StartInfo();

            // Sums only the cells on screen, each reporting the count its fraction stands for,
            // against the hospital's total wounded count.
            totalWoundeds += item.GetCurUnitCount();
        }

        SetText(Components.Label_Wounded, string.Format(ValtaNix.NTextManager.Instance.GetText("UI_GARAGE_CURRENT_BROKEN_ARMY_COUNT_FORMAT"), PublicUIMethod.ThousandSeparateString(totalWoundeds), PublicUIMethod.ThousandSeparateString(hospital.GetUnitTotalCount())));
    }

    /// <summary>
    /// Recomputes cost, time and gold from the counts each row currently holds, then updates every
    /// cost label and greys the heal buttons. The grid rows and the user's current assets are its
    /// only inputs, so it can run after any slider change or resource change.
    /// </summary>
    public void Calc_ChangeResource()
    {
        costGold = 0;
        m_requiredResource.Clear();

        int userWoundeds = 0;

        for (int index = 0; index < _GridCrew._dataManager._TotalDataList.Count; ++index)
        {
            GridItem_HospitalUnitInfo hospital_info = _GridCrew._dataManager._TotalDataList[index] as GridItem_HospitalUnitInfo;
            if (null == hospital_info)
                continue;


            Datas.ArmyInfoData infoData = Datas.ArmyInfo.Find(hospital_info.crewKind);
            if (null == infoData)
                continue;

            int curUnitCount = hospital_info.GetCurUnitCount();

            if (0 >= curUnitCount)
                continue;

            userWoundeds += curUnitCount;

            // Build costs are summed first and scaled by the per-cure rate once below. This gives
            // the same total as scaling each unit, with fewer floating-point steps.
            m_requiredResource.food += infoData.BuildFood * curUnitCount;
            m_requiredResource.iron += infoData.BuildIron * curUnitCount;
            m_requiredResource.oil += infoData.BuildOil * curUnitCount;
            m_requiredResource.silver += infoData.BuildSilver * curUnitCount;

            m_requiredResource.timeSec += infoData.CureTime * curUnitCount;
        }

        double ratio = Datas.ConstInfo.HospitalResourceRatePerCure * 0.0001;
        m_requiredResource.food *= ratio;
        m_requiredResource.iron *= ratio;
        m_requiredResource.oil *= ratio;
        m_requiredResource.silver *= ratio;

        //마을 또는 무역도시에 따른 자원소모 증감
        NrTSingleton<User>.Instance.CalcHospitalCureByTradeCityOccupation(ref m_requiredResource);

        //보유량으로 소진시키는 부분
        costGold = NrTSingleton<User>.Instance.CalcNeedGoldFromMyAssets(m_requiredResource.Food, m_requiredResource.Iron, m_requiredResource.Oil, m_requiredResource.Silver, m_requiredResource.TimeSec);


        SetText(Components.Label_Wounded, string.Format(ValtaNix.NTextManager.Instance.GetText("UI_GARAGE_CURRENT_BROKEN_ARMY_COUNT_FORMAT"), PublicUIMethod.ThousandSeparateString(userWoundeds), PublicUIMethod.ThousandSeparateString(hospital.GetUnitTotalCount())));

        //	즉시완료 버튼 재화 갱신
        if (0 >= costGold || costGold > NrTSingleton<User>.Instance.Gold)
            SetGray_ImmeCare(true);
        else
            SetGray_ImmeCare(false);

        string speedBuffText = PublicUIMethod.GetSpeedBuffString((int)GameDefine.eBUFF_STAT_KIND.SPEED_ARMY_REPAIR, default(GameLogic.BuffEx.BuffCondition));
        GetControl<UILabel>(Components.Label_GoldNum).text = string.Format("{0}", costGold);
        SetText(Components.Label_Time, string.Format("{0}{1}", TimeSpan.FromSeconds(m_requiredResource.TimeSec), speedBuffText));

        //	치료 버튼 재화 갱신

        eRESULT treatmentResult = 0;

        // Each resource that is short is wrapped in NGUI colour markup and sets the result to that
        // shortage. When several are short, the last one checked is the one kept. Any shortage
        // greys the Care button.
        if (m_requiredResource.Food > NrTSingleton<User>.Instance.Food)
        {
            SetText(Components.Label_Food_1, string.Format("[FF6A4C]{0}[-]", PublicUIMethod.GetUnitizedString(m_requiredResource.Food)));
            treatmentResult = eRESULT.LACK_OF_FOOD;
        }
        else
        {
            SetText(Components.Label_Food_1, string.Format("{0}", PublicUIMethod.GetUnitizedString(m_requiredResource.Food)));
        }

        if (m_requiredResource.Iron > NrTSingleton<User>.Instance.Iron)
        {
            SetText(Components.Label_Iron_1, string.Format("[FF6A4C]{0}[-]", PublicUIMethod.GetUnitizedString(m_requiredResource.Iron)));
            treatmentResult = eRESULT.LACK_OF_IRON;
        }
        else
        {
            SetText(Components.Label_Iron_1, string.Format("{0}", PublicUIMethod.GetUnitizedString(m_requiredResource.Iron)));
        }

        if (m_requiredResource.Oil > NrTSingleton<User>.Instance.Oil)
        {
            SetText(Components.Label_Oil_1, string.Format("[FF6A4C]{0}[-]", PublicUIMethod.GetUnitizedString(m_requiredResource.Oil)));
            treatmentResult = eRESULT.LACK_OF_OIL;
        }
        else
        {
            SetText(Components.Label_Oil_1, string.Format("{0}", PublicUIMethod.GetUnitizedString(m_requiredResource.Oil)));
        }

        if (m_requiredResource.Silver > NrTSingleton<User>.Instance.Silver)
        {
            SetText(Components.Label_Silver_1, string.Format("[FF6A4C]{0}[-]", PublicUIMethod.GetUnitizedString(m_requiredResource.Silver)));
            treatmentResult = eRESULT.LACK_OF_SILVER;
        }
        else
        {
            SetText(Components.Label_Silver_1, string.Format("{0}", PublicUIMethod.GetUnitizedString(m_requiredResource.Silver)));
        }

        // A zero gold cost also greys Care. This happens when nothing is selected, and
        // Calc_ChangeResource leaves it at zero until gold is recomputed.
        if (0 >= costGold)
        {
            // 비용 부족
            treatmentResult = eRESULT.NOT_ENOUGH_GOLD;
        }

        if (eRESULT.SUCCESS != treatmentResult)
        {
            SetGray_Care(true);
        }
        else
        {
            SetGray_Care(false);
        }
    }


    /// <summary>
    /// Normal heal handler. It checks resources first, shows a popup when they are short, then
    /// sends the same request as OnClick_Imm with the instant flag set to false.
    /// </summary>
    public void HospitalCureProcess()
    {
        Action postOp = () =>
        {
            PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);
        };

        TerritoryBuildingController buildingController = TerritoryController.Instance.GetBuildingController_ByKind((int)BUILDING_KIND.HOSPITAL);
        if (null == buildingController || null == buildingController.BuildingData)
        {
            postOp();
            return;
        }

        if (false == CheckUserResource())
        {
            postOp();
            return;
        }

        // 현재 그리드 밖의 항목
        List<int> tempUnitKindList = new List<int>();
        List<int> tempUnitCountList = new List<int>();

        for (int i = 0; i < _GridCrew._dataManager._TotalDataList.Count; ++i)
        {
            GridItem_HospitalUnitInfo hospital_info = _GridCrew._dataManager._TotalDataList[i] as GridItem_HospitalUnitInfo;
            if (null == hospital_info)
                continue;

            if (0 >= hospital_info.crewKind || 0 >= hospital_info.actionCount)
                continue;

            tempUnitKindList.Add(hospital_info.crewKind);
            tempUnitCountList.Add(hospital_info.actionCount);
        }

        if (tempUnitKindList.Count == 0)
        {
            PublicUIMethod.SetPopUpAlarmMsg(ValtaNix.NTextManager.Instance.GetText("ERROR_CARRIER_NO_MORE_REPAIR"));
            postOp();
            return;
        }

        // The build sound plays before the registration check, so it is heard even when the
        // request is then not sent.
        AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "select_T_build_19", AudioManager.ePlayType.FORCE);

        if (NrTSingleton<Territory>.Instance.CheckAreadyRegistWorkAndErrorMessage(buildingController.BuildingData.idx))
        {
            Func<object> Send = () =>
            {
                FlatBufferBuilder fbb = NFlatBufferBuilder.FBB;
                var fb_UnitKind = GS_WORK_HOSPITAL_SET_REQ.CreateUnitKindVector(fbb, tempUnitKindList.ToArray());
                var fb_UnitCount = GS_WORK_HOSPITAL_SET_REQ.CreateUnitCountVector(fbb, tempUnitCountList.ToArray());
                var fb_body = GS_WORK_HOSPITAL_SET_REQ.CreateGS_WORK_HOSPITAL_SET_REQ(fbb, buildingController.BuildingData.idx,
                        m_requiredResource.Food, m_requiredResource.Iron, m_requiredResource.Oil, m_requiredResource.Silver, 0,
                        (sbyte)Convert.ToByte(false), fb_UnitKind, fb_UnitCount,
                        ASSET.CreateASSET(fbb, NrTSingleton<User>.Instance.Food, NrTSingleton<User>.Instance.Iron, NrTSingleton<User>.Instance.Oil, NrTSingleton<User>.Instance.Silver, NrTSingleton<User>.Instance.Gold));
                return fb_body;
            };

            NFlatBufferBuilder.SendBytes<GS_WORK_HOSPITAL_SET_REQ>(
                ePACKET_ID.GS_WORK_HOSPITAL_SET_REQ,
                ePACKET_ID.GS_WORK_HOSPITAL_SET_REQ,
                Send);

        }
    }

    public override void UIUpdate()
    {
        base.UIUpdate();
    }

    /// <summary>
    /// UTC completion time of the hospital's current work, set by IsWorkingHosptal. Zero stops the
    /// countdown in Update.
    /// </summary>
    long _buildingWorkingCompleteTime = 0;
    /// <summary>
    /// Each frame while the hospital is busy, this refreshes the remaining-time label. Once the
    /// time has passed it clears the timer and rebuilds the grid, which brings back the heal
    /// controls.
    /// </summary>
    public void Update()
    {
        if (_buildingWorkingCompleteTime <= 0)
            return;
        long completeLeftTime = PublicMethod.leftUTCDueDay(_buildingWorkingCompleteTime);
        if (completeLeftTime > 0)
        {
            string resText = string.Format(ValtaNix.NTextManager.Instance.GetText("UI_FIELD_RESOURCE_INFO_REMAIN_TIME"),
             PublicMethod.TimeToString(completeLeftTime));
            SetText(Components.Label_buildingTime, resText);
        }
        else
        {
            _buildingWorkingCompleteTime = 0;
            UpdateGridItem();
        }
    }
    // 현재 병원이 생산 중인 지 검사
    bool IsWorkingHosptal()
    {
        TerritoryBuildingController buildingController = TerritoryController.Instance.GetBuildingController_ByKind((int)BUILDING_KIND.HOSPITAL);
        if (null != buildingController)
        {
            TerritoryBuilding building = buildingController.BuildingData;
            if (null != building && null != building.workInfo)
            {
                // Command types 1 and 2 count as busy. Finding one also starts the countdown by
                // storing the completion time.
                if (2 == building.workInfo.COMMANDTYPE
                    || 1 == building.workInfo.COMMANDTYPE)
                {
                    _buildingWorkingCompleteTime = building.workInfo.COMPLETETIME;
                    return true;
                }
            }
        }

        return false;
    }

    /// <summary>
    /// Rebuilds the grid and button states from scratch. It does nothing while the dialog is
    /// hidden, so callers need not check visibility. The timer is cleared before IsWorkingHosptal,
    /// so the countdown only runs while the hospital is busy.
    /// </summary>
    private void UpdateGridItem()
    {
        if (!Visible)
            return;
        _GridCrew.RemoveRange(0, _GridCrew._dataManager._TotalDataCount);

        SetRepairNotice();
        _buildingWorkingCompleteTime = 0;
        if (IsWorkingHosptal())
        {
            // While busy, the grid stays empty and Calc_ChangeResource runs on no rows, which
            // zeroes every cost label.
            SetCnatWorkMsg(true);
            SetGray_Care(true);
            SetGray_ImmeCare(true);
            Calc_ChangeResource();
            return;
        }

        _work_info = NrTSingleton<Territory>.Instance.GetWorkInfoFromCommandType(23);
        // AddItem ends with CheckTreatment, which fills the rows. This Calc_ChangeResource call
        // then turns those counts into the labels shown.
        AddItem();
        Calc_ChangeResource();

        SetCnatWorkMsg(false);

        // With no rows, the no-wounded alarm replaces the busy message and both heal buttons are
        // greyed.
        if (_GridCrew._dataManager._TotalDataCount <= 0)
        {
            SetAlarm(true);
            SetGray_Care(true);
            SetGray_ImmeCare(true);
        }

        if (null != _work_info)
        {
            SetGray_Care(true);
            SetGray_ImmeCare(true);
        }
    }

    /// <summary>
    /// Rebuilds the grid, then closes the dialog when it is empty and the current repair side has
    /// no ships or squadrons waiting either.
    /// </summary>
    public void RefreshGridItem()
    {
        UpdateGridItem();
        if (_GridCrew._dataManager._TotalDataCount <= 0)
        {
            if (_curRepairSide == BaseGridDlg.RepairSide.DEPARTURE_REPAIR)
            {
                if ((NrTSingleton<DepartureRepairData>.Instance.GetShipDepartureRepairCnt() <= 0) &&
                    (NrTSingleton<DepartureRepairData>.Instance.GetSquadronDepartureRepairCnt() <= 0))
                {
                    CloseUI();
                }
            }
            else
            {
                if ((NrTSingleton<User>.Instance.GetShipRepairCount() <= 0) &&
                    (NrTSingleton<User>.Instance.GetSquadronRepairCount(Squadron.eSquadronRepairType.eTypeTerritory) <= 0))
                {
                    CloseUI();
                }
            }
        }
    }

    public override void Show()
    {
        base.Show();
    }

    private void SetButtonActive(bool bShow = true)
    {
        SetActive(Components.Need_Resources, bShow);

        SetActive(Components.Label_Wounded, bShow);
        SetActive(Components.Button_Care, bShow);
        SetActive(Components.Button_ImmCare, bShow);
    }


    /// <summary>
    /// Fills the grid. An existing work entry becomes one "repairing" placeholder row with no army
    /// data, holding its count. Otherwise there is one row per hospital kind that has wounded units
    /// and army data, sorted from highest kind to lowest.
    /// </summary>
    private void AddItem()
    {
        SetButtonActive(true);
        SetAlarm(false);

        int tempHospitalIndex = 0;
        List<UnitHospital> HospitalUnit = new List<UnitHospital>();
        GridItem_HospitalUnitInfo _item = null;
        {
            listGridItem.Clear();
            if (null != _work_info)
            {
                int count = _work_info.COUNT;
                if (0 < count)
                {
                    _item = new GridItem_HospitalUnitInfo(null);
                    _item.crewCount = count;
                    _item.crewIndex = tempHospitalIndex;
                    _item.repairing = true;
                    listGridItem.Add(_item);
                }
            }
            //아닐 때
            else
            {
                for (int i = 0; i < NrTSingleton<User>.Instance._Hospital.m_vHospitalUnit.Count; ++i)
                {
                    HospitalUnit.Add(NrTSingleton<User>.Instance._Hospital.m_vHospitalUnit[i]);
                }
                HospitalUnit.Sort(delegate (UnitHospital a, UnitHospital b)
                {
                    return b.GetUnitKind().CompareTo(a.GetUnitKind());
                });

                for (int i = 0; i < HospitalUnit.Count; ++i)
                {
                    int unitKind = HospitalUnit[i].GetUnitKind();
                    int unitCount = HospitalUnit[i].GetUnitCount();

                    if (0 >= unitCount)
                        continue;

                    Datas.ArmyInfoData infoData = Datas.ArmyInfo.Find(unitKind);
                    if (null == infoData)
                        continue;

                    _item = new GridItem_HospitalUnitInfo(infoData);
                    _item.crewCount = unitCount;
                    _item.crewIndex = tempHospitalIndex;
                    _item.repairing = false;
                    listGridItem.Add(_item);

                    // The row index advances only for rows that are added, so skipped kinds leave
                    // no gaps.
                    ++tempHospitalIndex;
                }
            }
        }

        _GridCrew.InsertRange(0, listGridItem);
        // The panel is updated and the scroll view reset after the insert, so the new rows are
        // laid out from the top.
        _GridCrew.GetUIPanel().Update();
        _GridCrew.GetUIScrollViewEx().ResetPosition();

        CheckTreatment();
    }

    /// <summary>
    /// Compares the stored requirement with the user's current holdings. It opens the
    /// not-enough-resource popup and returns false on any shortfall.
    /// </summary>
    public bool CheckUserResource()
    {
        if (m_requiredResource.Food > NrTSingleton<User>.Instance.Food
            || m_requiredResource.Oil > NrTSingleton<User>.Instance.Oil
            || m_requiredResource.Iron > NrTSingleton<User>.Instance.Iron
            || m_requiredResource.Silver > NrTSingleton<User>.Instance.Silver)
        {
            PopUpAlarmDlg popup = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>("PopUpAlarmDlg", "UI Root", true);
            popup.Set(ValtaNix.NTextManager.Instance.GetText("ERROR_NOT_ENOUGH_RESOURCE"), "Round_Alarm", UICom_AlarmInfo.ALARM_TYPE.NONE, "Atlas_Common");
            return false;
        }
        return true;
    }


    /// <summary>
    /// Shows or hides the alarm label with the no-wounded text. The label is shared with
    /// SetCnatWorkMsg, so whichever runs last sets its text.
    /// </summary>
    private void SetAlarm(bool enable)
    {
        if (null != GetControl<UILabel>(Components.Label_Alarm))
        {
            GetControl<UILabel>(Components.Label_Alarm).gameObject.SetActive(enable);
            SetText(Components.Label_Alarm, ValtaNix.NTextManager.Instance.GetText("UI_HOSPITAL_MESSAGE_NO_INJURED_TROOP"));
        }
    }

    /// <summary>
    /// Toggles the busy message together with the remaining-time label that Update refreshes.
    /// </summary>
    private void SetCnatWorkMsg(bool enable)
    {
        if (null != GetControl<UILabel>(Components.Label_Alarm))
        {
            GetControl<UILabel>(Components.Label_Alarm).gameObject.SetActive(enable);
            SetText(Components.Label_Alarm, ValtaNix.NTextManager.Instance.GetText("ERROR_TROOP_REPAIR_FAIL"));
            GetControl<UILabel>(Components.Label_buildingTime).gameObject.SetActive(enable);
        }
    }

    private Color _goldColor;
    private Color _timeColor;
    private Color _generalColor;

    /// <summary>
    /// Greys or restores the instant-heal button, gold icon and their labels, restoring the colours
    /// cached in BindUIControls.
    /// </summary>
    void SetGray_ImmeCare(bool enable)
    {
        GetControl<UISprite>(Components.Button_ImmCare).gray = enable;
        GetControl<UISprite>(Components.Sprite_Gold).gray = enable;

        GetControl<UILabel>(Components.Label_ImmCare).color = enable ? Color.gray : _generalColor;
        GetControl<UILabel>(Components.Label_GoldNum).color = enable ? Color.gray : _goldColor;
    }

    /// <summary>
    /// Greys or restores the normal heal button, its label and the time label.
    /// </summary>
    void SetGray_Care(bool enable)
    {
        GetControl<UISprite>(Components.Button_Care).gray = enable;

        GetControl<UILabel>(Components.Label_Care).color = enable ? Color.gray : _generalColor;
        GetControl<UILabel>(Components.Label_Time).color = enable ? Color.gray : _timeColor;
    }

    //////////////////////////////////////////////////////////////////////////
    //  자원창
    private void OnClick_ResourceFood()
    {
        PurchaseResourceDlg.OpenFood();
    }

    private void OnClick_ResourceOil()
    {
        PurchaseResourceDlg.OpenOil();
    }

    private void OnClick_ResourceIron()
    {
        PurchaseResourceDlg.OpenIron();
    }

    private void OnClick_ResourceSilver()
    {
        PurchaseResourceDlg.OpenSilver();
    }

    private void OnClick_GoldBox()
    {
        // Asks the server for the gold shop list and tags the request as coming from the gold
        // button.
        NrTSingleton<User>.Instance.SendGS_SHOP_GOLD_LIST_GET_REQ(PackageShop.PAYMENT_LOG_ENTRY_ROUTE.GOLD_BUTTON);
    }

    //////////////////////////////////////////////////////////////////////////
    // 함선

    public void OnClick_Ship()
    {
        PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);
        // Opens the repair dialog on the ship list for the current repair side. SelectTabActive
        // closes that dialog when this one opens, so the two swap as tabs.
        RepairDlg dlg = UIFormManager.Instance.GetUIForm<RepairDlg>();
        if (dlg != null)
        {
            dlg.Open();
            if (_curRepairSide == BaseGridDlg.RepairSide.DEPARTURE_REPAIR)
                dlg.OpenRepairList(BaseGridDlg.ShowState.DEPARTURE_SHIP);
            else
                dlg.OpenRepairList(BaseGridDlg.ShowState.SHIP);
        }
    }

    //////////////////////////////////////////////////////////////////////////
    // 편대

    public void OnClick_Squadron()
    {
        PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);
        RepairDlg dlg = UIFormManager.Instance.GetUIForm<RepairDlg>();
        if (dlg != null)
        {
            dlg.Open();
            if (_curRepairSide == BaseGridDlg.RepairSide.DEPARTURE_REPAIR)
                dlg.OpenRepairList(BaseGridDlg.ShowState.DEPARTURE_SQUADRON);
            else
                dlg.OpenRepairList(BaseGridDlg.ShowState.SQUADRON);
        }
    }

    //////////////////////////////////////////////////////////////////////////
    // 자원 부족 처리

    public void OnClick_Lack1()
    {
        OnClick_Lack(GameDefine.eRESOURCE_TYPE.FOOD);
    }

    public void OnClick_Lack2()
    {
        OnClick_Lack(GameDefine.eRESOURCE_TYPE.IRON);
    }

    public void OnClick_Lack3()
    {
        OnClick_Lack(GameDefine.eRESOURCE_TYPE.OIL);
    }
    public void OnClick_Lack4()
    {
        OnClick_Lack(GameDefine.eRESOURCE_TYPE.SILVER);
    }

    /// <summary>
    /// Opens the purchase dialog for the resource clicked and passes all four required amounts from
    /// the last cost calculation.
    /// </summary>
    public void OnClick_Lack(GameDefine.eRESOURCE_TYPE resourceType)
    {
        PurchaseResourceDlg.OpenPurchaseResourceDlg(resourceType, m_requiredResource.Food, m_requiredResource.Iron, m_requiredResource.Oil, m_requiredResource.Silver);
    }

    private TopResourceBar _topResourceBar;
    GameObject _NoticeShip;
    GameObject _NoticeSquadron;
    GameObject _NoticeArmy;

    #region 유저 정보 변경 시
    /// <summary>
    /// On any change to the user's resources, the top bar is updated and costs and button states
    /// are recomputed. Both steps are skipped if the bar is missing.
    /// </summary>
    private void OnChangeUserResource(GameDefine.eRESOURCE_TYPE resourceType, long changedValue, long totalValue)
    {
        if (null != _topResourceBar)
        {
            _topResourceBar.OnChangeResources(resourceType, changedValue, totalValue);
            Calc_ChangeResource();
        }
    }
    #endregion
    /// <summary>
    /// Subscribes while enabled and unsubscribes in OnDisable, so a disabled dialog never receives
    /// resource changes and the handler is not added twice.
    /// </summary>
    public void OnEnable()
    {
        NrTSingleton<User>.Instance.onChangeResource.Add(OnChangeUserResource);
    }

    public void OnDisable()
    {
        NrTSingleton<User>.Instance.onChangeResource.Remove(OnChangeUserResource);
    }

    //////////////////////////////////////////////////////////////////////////
    // 부대정보
    void SelectTabActive()
    {
        SetActive(Components.Army_On, true);
        SetActive(Components.Army_Off, false);
        RepairDlg repairDlg = UIFormManager.Instance.FindUIForm<RepairDlg>();

        if (null != repairDlg && repairDlg.Visible)
        {
            repairDlg.Close();
        }
    }

    /// <summary>
    /// Sets the ship and squadron badges from the current repair side's counts. The army badge
    /// shows only when the hospital exists, has no running work and still holds patients.
    /// </summary>
    public void SetRepairNotice()
    {
        if (_curRepairSide == BaseGridDlg.RepairSide.DEPARTURE_REPAIR)
        {
            _NoticeShip.SetActive(NrTSingleton<DepartureRepairData>.Instance.GetShipDepartureRepairCnt() > 0);
            _NoticeSquadron.SetActive(NrTSingleton<DepartureRepairData>.Instance.GetSquadronDepartureRepairCnt() > 0);
        }
        else
        {
            _NoticeShip.SetActive(NrTSingleton<User>.Instance.GetShipRepairCount() > 0);
            _NoticeSquadron.SetActive(NrTSingleton<User>.Instance.GetSquadronRepairCount(Squadron.eSquadronRepairType.eTypeTerritory) > 0);
        }

        _NoticeArmy.SetActive(false);
        if (NrTSingleton<User>.Instance._Hospital != null)
            if (NrTSingleton<Territory>.Instance.GetHospitalWorkCount() <= 0)
                _NoticeArmy.SetActive(NrTSingleton<User>.Instance._Hospital.HasPatient());
    }
}
