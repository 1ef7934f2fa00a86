/*
 * Runs a dialog that spends acceleration items or gold on one or more running work jobs in a
 * single request. CollectItems fills the item list, SetUnit_ByWorkID adds jobs,
 * SetUnit_CompleteTime fixes their combined absolute end time and SetButtonConfirm sets the unit
 * type; Open then builds both grids from that state. Centering an item in the item grid selects it
 * and works out how many may be used. The slider and the plus and minus buttons then go through
 * On_sliderAcceleration, which shows the time gained and spreads it over the job rows as gauges.
 * Confirm sends one GS_UNIT_REPAIR_ACC_REQ built from the visible open job rows and closes the
 * dialog.
 */
using UnityEngine;
using System.Collections.Generic;
using ScrollGrid;
using PROTOCOL;
using PROTOCOL.GAME;
using PROTOCOL.GAME.ID;
using PROTOCOL.FLATBUFFERS;
using FlatBuffers;
using DEFINE;
using Datas;

/// <summary>
/// 가속 보내기 필요 데이터 및 Grid 초기화
/// </summary>
public class BatchAccelerationDlg : UIForm
{
    #region Private Valiable
    /// <summary>
    /// Set only by Update_AccelOwnCount from the centered grid item. Confirm, the slider handler,
    /// Set_AccelOwnCount and the packet builder all read its item kind and count, and
    /// Set_AccelOwnCount and Click_Confirm dereference it without a null check.
    /// </summary>
    private AccelGridItemInfo _selectedInfo;                   // 선택된 가속 아이템 정보
    /// <summary>
    /// Horizontal grid of AccelGridItem rows, one per entry of itemArray and in the same order, so
    /// grid indexes and itemArray indexes match for GetFocusByKind.
    /// </summary>
    private ScrollGrid.InfinityGrid _customInfinityGrid;       // 커스텀 가속 아이템 리스트
    /// <summary>
    /// Built by CollectItems as an optional leading gold entry, then common items, then special
    /// items, then a trailing gold entry; kind 5 marks the gold entry.
    /// </summary>
    public List<Item> itemArray = new List<Item>();            // 가속 아이템 정보

    /// <summary>
    /// Cast to sbyte as the last field of the request packet; Acc_Repair_Ship selects the ship sort
    /// and ten rows in UpdataRepairData, and every other value takes the squadron path.
    /// </summary>
    public enum AccRepair
    {
        Acc_Repair_None = 0,
        Acc_Repair_Ship,
        Acc_Repair_Squadron,
    }

    /// <summary>
    /// Progress gauge for the summed remaining time of all jobs; IsValidInfo treats a null slider
    /// as a reason to close the dialog.
    /// </summary>
    private UISlider _sliderTimeLeft;
    private UISlider _sliderAcceleration;
    private UIInput _inputUseNum;
    /// <summary>
    /// Items whose use type matches the command passed to CollectItems, sorted so the largest
    /// GetAccelSecond comes first and the smallest last.
    /// </summary>
    private List<Item> specialAccels = new List<Item>();
    private List<Item> commonAccels = new List<Item>();
    /// <summary>
    /// Upper bound for the item count; recomputed on each selection by Update_AccelOwnCount and
    /// used as the slider step count and the plus-button cap.
    /// </summary>
    private int _MaxItemCount = 10;
    /// <summary>
    /// Count the user has chosen; always derived back from the slider value in
    /// On_sliderAcceleration, so it changes only through that handler.
    /// </summary>
    private int _CurItemCount = 1;
    /// <summary>
    /// Count before the last slider change, compared with _CurItemCount to tell whether the amount
    /// went down.
    /// </summary>
    private int _PreItemCount = 0;
    /// <summary>
    /// Absolute due time: the summed remaining time of all jobs added to the current UTC due-day
    /// value, set by SetUnit_CompleteTime and read by GetCalculationKind.
    /// </summary>
    private long _TotalCompleteTime;
    /// <summary>
    /// Jobs to accelerate, added by SetUnit_ByWorkID and removed one at a time by
    /// RefreshRepairList; when it becomes empty the dialog closes.
    /// </summary>
    private List<PROTOCOL.COMMON.WORK_INFO> _workInfos = new List<PROTOCOL.COMMON.WORK_INFO>();
    /// <summary>
    /// Sum of the remaining times of the added jobs at the moment each was added; within this class
    /// it only grows, and IsValidInfo closes the dialog while it is zero or less.
    /// </summary>
    private long _ProgressRemainTime = 0;
    private UILabel _timeLabel;

    // RepairUnitGrid
    public AccRepair _unitRepairType = AccRepair.Acc_Repair_None;
    /// <summary>
    /// Grid of job rows, created on Open by SetRepairUnitInfinityGrid; null before the first Open,
    /// which the clear and slider code check for.
    /// </summary>
    private ScrollGrid.InfinityGrid _repairUnitInfinityGrid;
    /// <summary>
    /// Row data for the job grid: sorted real rows followed by empty padding rows, rebuilt on each
    /// UpdataRepairData.
    /// </summary>
    protected List<object> _repair_lstGridItem = new List<object>();

    #endregion

    /// <summary>
    /// Member names used with GetControl and BindEvent to look up the child controls of the dialog.
    /// </summary>
    public enum Components
    {
        Back_Collider,
        Sprite_Titlebar,
        Label,
        Button_Close,
        Button_Confirm,
        Label_Confirm,
        ScrollView,                       // 가속 아이템 리스트 ScrollView
        Grid_Acceleration,                // 가속 아이템 리스트 Grid
        Unit_InfinityGrid,
        Slider_Timeleft,                  // 남은 가속시간 슬라이더
        Label_TitleLeft,
        Label_TimeLeft,
        Slider_Acceleration,              // 사용할 가속아이템 양 슬라이더
        Label_UseNum,                     // 사용할 가속 아이템 양 출력 레이블
        Label_TitleAccel,
        Label_TimeAccel,                  // 가속할 시간 출력 레이블
        Input_UseNum,
        Button_Sprite_Minus,              // 버튼 - 표시
        Button_Sprite_Plus,               // 버튼 + 표시
    }

    #region Init Function
    /// <summary>
    /// The slider, label and input references cached here are used by later code without further
    /// lookup, so BindControl must run before them.
    /// </summary>
    public override void BindUIControls()
    {
        base.BindUIControls();
        BindControl<Components>();

        _sliderTimeLeft = GetControl<UISlider>(Components.Slider_Timeleft);
        _sliderAcceleration = GetControl<UISlider>(Components.Slider_Acceleration);
        _timeLabel = GetControl<UILabel>(Components.Label_TimeLeft);
        _inputUseNum = GetControl<UIInput>(Components.Input_UseNum);
    }

    /// <summary>
    /// The confirm button is not bound here; SetButtonConfirm binds it together with the unit type
    /// it needs.
    /// </summary>
    public override void BindUIEvents()
    {
        BindEvent<UIButton>(Components.Button_Close, new EventDelegate.Callback(Click_Close));
        BindEvent<UIButton>(Components.Back_Collider, new EventDelegate.Callback(OnClick_EmptySpace));
        BindEvent<UISlider>(Components.Slider_Acceleration, new EventDelegate.Callback(On_sliderAcceleration));
        BindEvent<UIButton>(Components.Button_Sprite_Minus, new EventDelegate.Callback(Click_Sprite_Minus));
        BindEvent<UIButton>(Components.Button_Sprite_Plus, new EventDelegate.Callback(Click_Sprite_Plus));
    }

    /// <summary>
    /// Prepares the item grid template before any data is inserted; at this point itemArray may
    /// still be empty, so Open fills the grid again.
    /// </summary>
    public override void Init()
    {
        base.Init();

        _customInfinityGrid = GetControl<InfinityGrid>(Components.Grid_Acceleration);
        InitItemGrid();

        // Fills the grid from whatever itemArray holds now; Open repeats this after the caller has
        // run CollectItems.
        InfinityGrid_AddItem();

        UIScrollView scrollView = GetControl<UIScrollViewEx>(Components.ScrollView);
        // Dragging clears every glow; OnCenterCallback sets the glow again on the row that settles
        // in the middle.
        scrollView.onDragStarted = () =>
        {
            SetGlow_AllGridItem(false);
        };

        // Does nothing until the job grid exists, which happens only in Open.
        Clear_repairUnitInfinityGrid();
    }
    #endregion

    #region Inifinity Grid
    /// <summary>
    /// 아이템 그리드 모든 정보 비우고 생성
    /// </summary>
    private void ClearUseItemGrid()
    {
        // Clear resets the grid view, and RemoveRange drops every data entry, using the data
        // manager's total count as the length.
        if (_customInfinityGrid != null)
        {
            _customInfinityGrid.Clear();
            _customInfinityGrid.RemoveRange(0, _customInfinityGrid._dataManager._TotalDataCount);
        }
    }

    /// <summary>
    /// Repair 리스트 Grid 정보 지움
    /// </summary>
    private void Clear_repairUnitInfinityGrid()
    {
        // Also empties the cached row list so the next UpdataRepairData does not append to old
        // rows.
        if (_repairUnitInfinityGrid != null)
        {
            _repairUnitInfinityGrid.Clear();
            _repairUnitInfinityGrid.RemoveRange(0, _repairUnitInfinityGrid._dataManager._TotalDataCount);
            _repair_lstGridItem.Clear();
        }
    }

    /// <summary>
    /// Grid에 가속 아이템 정보 추가
    /// </summary>
    private void InfinityGrid_AddItem()
    {
        // Guards calls from Open before Init has fetched the grid.
        if (_customInfinityGrid == null)
        {
            return;
        }
        // Rebuilds from scratch, so calling this more than once never duplicates rows.
        ClearUseItemGrid();

        List<object> lstObjs = new List<object>();
        lstObjs.Clear();

        AccelGridItemInfo data = null;
        // Each Item is wrapped in an AccelGridItemInfo, which the grid rows use as their data
        // object.
        for (int i = 0; i < itemArray.Count; i++)
        {
            data = new AccelGridItemInfo(itemArray[i]);
            lstObjs.Add(data);
        }
        // Inserting at index 0 keeps grid order equal to itemArray order.
        _customInfinityGrid.InsertRange(0, lstObjs);
    }

    /// <summary>
    /// 건조중인 유닛 Grid에 채우기
    /// </summary>
    private void SetRepairUnitInfinityGrid()
    {
        // 데이터 비우기
        _repairUnitInfinityGrid = GetControl<ScrollGrid.InfinityGrid>(Components.Unit_InfinityGrid);
        // Adds the row component to the grid's template and hides the template before Init uses it
        // to create rows.
        GameObject rowTemplate = _repairUnitInfinityGrid._serializeInfo.item;
        rowTemplate.AddComponent<GridItem_RepairUnitList>();
        rowTemplate.SetActive(false);

        // Starts the grid empty; UpdataRepairData inserts the real rows.
        _repairUnitInfinityGrid.Init(new List<object>(), rowTemplate);

        // Fills the rows from the current jobs right after the grid exists.
        UpdataRepairData();
    }

    /// <summary>
    /// 건조 또는 수리를 위한 데이터 갱신
    /// </summary>
    public void UpdataRepairData()
    {
        // With no jobs the grid keeps its old rows; RefreshRepairList clears and closes in that
        // case instead of calling here.
        if (_workInfos.Count <= 0)
        {
            return;
        }

        // Clears before rebuilding so rows from a removed job do not remain.
        Clear_repairUnitInfinityGrid();

        List<GridItem_RepairUnitInfo_Ship> lstRepairShip = new List<GridItem_RepairUnitInfo_Ship>();
        List<GridItem_RepairUnitInfo_Squadron> lstRepairSquadron = new List<GridItem_RepairUnitInfo_Squadron>();

        {
            // Row index given to each row's SetData; it goes up for every job with TARGET_IDX
            // above zero, even when the command type matches neither case or SetData returns
            // false, so indexes can skip values.
            int nIndex = 0;
            foreach (PROTOCOL.COMMON.WORK_INFO workInfo in _workInfos)
            {
                if (workInfo == null)
                    continue;

                // Jobs without a positive TARGET_IDX get no row and no index.
                if (workInfo.TARGET_IDX > 0)
                {
                    switch ((GameDefine.eCOMMAND_TYPE)workInfo.COMMANDTYPE)
                    {
                        case GameDefine.eCOMMAND_TYPE.COMMAND_BUY_SHIP:
                            {
                                GridItem_RepairUnitInfo_Ship ship = new GridItem_RepairUnitInfo_Ship();

                                if (ship.SetData(nIndex, false, workInfo))
                                {
                                    lstRepairShip.Add(ship);
                                }
                            }
                            break;
                        case GameDefine.eCOMMAND_TYPE.COMMAND_BUY_SQUADRON:
                            {
                                GridItem_RepairUnitInfo_Squadron squadron = new GridItem_RepairUnitInfo_Squadron();

                                if (squadron.SetData(nIndex, false, workInfo))
                                {
                                    lstRepairSquadron.Add(squadron);
                                }
                            }
                            break;
                    }

                    ++nIndex;
                }
            }
        }

        // Ship mode lists only the ship rows; every other mode, including Acc_Repair_None, lists
        // only the squadron rows.
        if (_unitRepairType == BatchAccelerationDlg.AccRepair.Acc_Repair_Ship)
        {
            int nCount = 0;
            nCount = lstRepairShip.Count;
            if (nCount > 0)
            {
                // Orders ships by ShipKind, then by the sum of the three gun powers, then by
                // GetCurMaxLodage, then by ShipUID, each from largest to smallest.
                lstRepairShip.Sort((a, b) =>
                {
                    int ret = 0;

                    if (a != null && b != null)
                    {
                        // Comparing b to a gives descending order: a ShipKind of 3 sorts before 2.
                        ret = b.m_Ship.ShipKind.CompareTo(a.m_Ship.ShipKind);
                        if (ret != 0)
                            return ret;

                        int power_aircraft = a.m_Ship.m_curGunPowerToAircraft + a.m_Ship.m_curGunPowerToShip + a.m_Ship.m_curGunPowerToTroop;
                        ret = (b.m_Ship.m_curGunPowerToAircraft + b.m_Ship.m_curGunPowerToShip + b.m_Ship.m_curGunPowerToTroop).CompareTo(power_aircraft);
                        if (ret != 0)
                            return ret;

                        ret = b.m_Ship.GetCurMaxLodage().CompareTo(a.m_Ship.GetCurMaxLodage());
                        if (ret != 0)
                            return ret;
                    }
                    // Last tie-break, so two ships with equal kind, power and lodging still get a
                    // stable descending-UID order.
                    ret = b.m_Ship.ShipUID.CompareTo(a.m_Ship.ShipUID);
                    if (ret != 0)
                        return ret;
                    return ret;
                });

                // Adds the sorted real rows before the padding rows.
                for (int k = 0; k < nCount; k++)
                {
                    _repair_lstGridItem.Add(lstRepairShip[k]);
                }
            }

            // Pads the list up to ten rows with empty-type rows; with 4 ships, rows 4 to 9 are
            // empty. With ten or more ships no padding is added.
            for (int k = nCount; k < 10; k++)
            {
                GridItem_RepairUnitInfo_Ship ship = new GridItem_RepairUnitInfo_Ship();
                ship.SetData(k, false, null, GridItem_RepairUnitInfo.GridItem_Type.eTypeEmpty);
                _repair_lstGridItem.Add(ship);
            }
        }
        else
        {
            // Squadron branch; its rows come only from COMMAND_BUY_SQUADRON jobs.
            int nCount = 0;
            nCount = lstRepairSquadron.Count;
            if (nCount > 0)
            {
                // Orders by AircraftPriority from the aircraft table, then by aircraft plus ship
                // gun power, then by squadron ID, each descending; the priority step is skipped
                // when either table lookup fails.
                lstRepairSquadron.Sort((a, b) =>
                {
                    int ret = 0;
                    if (a != null && b != null)
                    {
                        // Looks up table data by aircraft kind and squadron level for both rows
                        // being compared.
                        Datas.AircraftInfoData squadron_info = Datas.AircraftInfo.Find(a.m_Squadron.m_iAircraftKind, a.m_Squadron.m_sSquadronLevel);
                        Datas.AircraftInfoData squadron_info2 = Datas.AircraftInfo.Find(b.m_Squadron.m_iAircraftKind, b.m_Squadron.m_sSquadronLevel);

                        if (squadron_info != null && squadron_info2 != null)
                        {
                            ret = squadron_info2.AircraftPriority.CompareTo(squadron_info.AircraftPriority);
                            if (ret != 0)
                                return ret;
                        }

                        // Sum of the two gun powers, compared b to a so the stronger squadron
                        // comes first.
                        long calDfindex_a = a.m_Squadron.GetGunPowerToAircraft() + a.m_Squadron.GetGunPowerToShip();
                        ret = (b.m_Squadron.GetGunPowerToAircraft() + b.m_Squadron.GetGunPowerToShip()).CompareTo(calDfindex_a);
                        if (ret != 0)
                            return ret;
                    }
                    // Descending squadron ID as the final tie-break.
                    ret = b.m_Squadron.m_lSquadronID.CompareTo(a.m_Squadron.m_lSquadronID);
                    if (ret != 0)
                        return ret;

                    return ret;
                });

                for (int k = 0; k < nCount; k++)
                {
                    _repair_lstGridItem.Add(lstRepairSquadron[k]);
                }
            }

            // Pads to six rows here, not ten, and the padding rows use the ship row type set to
            // empty.
            for (int k = nCount; k < 6; k++)
            {
                GridItem_RepairUnitInfo_Ship ship = new GridItem_RepairUnitInfo_Ship();
                ship.SetData(k, false, null, GridItem_RepairUnitInfo.GridItem_Type.eTypeEmpty);
                _repair_lstGridItem.Add(ship);
            }
        }

        // The grid was emptied above, so inserting at 0 gives exactly the rebuilt list.
        _repairUnitInfinityGrid.InsertRange(0, _repair_lstGridItem);
        // Refreshes the grid's snapping after the new rows are in place.
        _repairUnitInfinityGrid.UpdateSnap(true);
    }
    #endregion

    #region public Function
    /// <summary>
    /// Open rebuilds all view state from the data set before it: item rows from itemArray, the
    /// focus from the item lists and _TotalCompleteTime, and job rows from _workInfos.
    /// </summary>
    public override void Open()
    {
        base.Open();

        // Runs again here because CollectItems usually fills itemArray after Init.
        InfinityGrid_AddItem();
        // Centers the grid on the best-fitting item; the center callback that follows selects it.
        IndexCalculationbyTime();

        // Creates the job grid on each Open and fills it from _workInfos.
        SetRepairUnitInfinityGrid();
    }

    /// <summary>
    /// Empties both grids so the next Open starts from fresh rows.
    /// </summary>
    public override void Close()
    {
        base.Close();

        ClearUseItemGrid();
        Clear_repairUnitInfinityGrid();
    }

    /// <summary>
    /// Called each update; closes the dialog once the time information is invalid while it is
    /// shown.
    /// </summary>
    public override void UIUpdate()
    {
        base.UIUpdate();

        // Invalid means the slider is missing or no remaining time was recorded when the jobs were
        // added.
        if (IsValidInfo() == false
            && Visible)
        {
            Close();
            return;
        }

        // Reached only when the info is valid, so the gauge refresh runs after this check.
        Update_TimeProgress();
    }
    #endregion

    #region Private Function
    /// <summary>
    /// Names the item template, adds its row component and hides it, then registers the center
    /// callback before the grid is started.
    /// </summary>
    private void InitItemGrid()
    {
        _customInfinityGrid._serializeInfo.item.name = "AccelGridItem";

        _customInfinityGrid._serializeInfo.item.AddComponent<AccelGridItem>();
        _customInfinityGrid._serializeInfo.item.SetActive(false);
        // This callback is the only path that sets _selectedInfo, so selection follows grid
        // centering.
        _customInfinityGrid.AddOnCenterCallback(OnCenterCallback);

        List<object> lstObjs = new List<object>();
        // Starts the grid empty; InfinityGrid_AddItem adds the rows.
        _customInfinityGrid.Init(lstObjs, _customInfinityGrid._serializeInfo.item);


    }

    /// <summary>
    /// 가속 아이템 목록 Reload
    /// </summary>
    private void ReLoadAcc_Info()
    {
        // Repeats the drag handler setup from Init, then refills the grid and recomputes the
        // focused item.
        UIScrollView scrollView = GetControl<UIScrollViewEx>(Components.ScrollView);
        scrollView.onDragStarted = () =>
        {
            SetGlow_AllGridItem(false);
        };
        // Rebuilds the rows from the current itemArray before moving the focus.
        InfinityGrid_AddItem();
        IndexCalculationbyTime();
    }

    private void Click_Close()
    {
        PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);
        Close();
    }

    /// <summary>
    /// 확인 버튼 누를 시
    /// 1. 골드 가속일 때 골드가 부족하면 함수 리턴
    /// 2. 가속 패킷을 보낸다.
    /// </summary>
    private void Click_Confirm(GameObject sender)
    {
        // Reports the click to the tutorial manager before any gold check, so the tutorial step
        // clears even when the send stops.
        NrTSingleton<TutorialManager>.Instance.OnClear(TutorialStep.TutorialStep_Type.DLGCLICK, gameObject.name, sender.name);

        // Kind 5 is the gold entry added by CollectItems; here the chosen count is an amount of
        // gold, so it is checked against the user's gold.
        if (_selectedInfo.item.kind == 5)
        {
            if (NrTSingleton<User>.Instance.Gold < _CurItemCount)
            {
                // 골드를 확인하세요 팝업
                PublicUIMethod.WarningEnoughGold();
                return;
            }
        }

        // Reached for items, or for gold when the user has at least _CurItemCount gold.
        Send_Server_Acc_Req();
    }

    /// <summary>
    /// 중앙 그리드 아이템이 변경되면
    /// 선택 정보를 갱신하고 해당 아이템 이름을 표시한다.
    /// </summary>
    private void OnCenterCallback(GameObject centeredObject)
    {
        PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.NONE);

        // The center event can come before the grid or its rolling objects exist, so any missing
        // piece ends the handler.
        if (centeredObject == null ||
            _customInfinityGrid == null ||
            _customInfinityGrid._rollingObjManager == null ||
            _customInfinityGrid._rollingObjManager.RollingObjList == null)
        {
            return;
        }
        // Selects the centered item and recomputes the maximum count, which also moves the slider.
        Update_AccelOwnCount(centeredObject.GetComponent<AccelGridItem>());

        SetGlow_AllGridItem(false);
        centeredObject.GetComponent<AccelGridItem>().SetGlow(true);

        // Shows the item name only on the centered row and hides it on every other visible row.
        for (int i = 0; i < _customInfinityGrid._rollingObjManager.RollingObjList.Count; i++)
        {
            if (_customInfinityGrid._rollingObjManager.RollingObjList[i] == null)
                continue;
            if (_customInfinityGrid._rollingObjManager.RollingObjList[i]._obj == null)
                continue;

            if (centeredObject == _customInfinityGrid._rollingObjManager.RollingObjList[i]._obj)
            {
                _customInfinityGrid._rollingObjManager.RollingObjList[i]._obj.GetComponent<AccelGridItem>().SetActiveItemName(true);
            }
            else
            {
                _customInfinityGrid._rollingObjManager.RollingObjList[i]._obj.GetComponent<AccelGridItem>().SetActiveItemName(false);
            }
        }
    }

    /// <summary>
    /// 모든 Grid 아이템의 Glow 상태를 변경한다.
    /// </summary>
    /// <param name="pState">Glow 활성화 상태값</param>
    private void SetGlow_AllGridItem(bool pState)
    {
        // The loop stops at the first visible row without an AccelGridItem component, so rows
        // after it keep their glow.
        if (_customInfinityGrid._rollingObjManager.RollingObjList.Count == 0)
        {
            return;
        }

        AccelGridItem accelItem = null;
        for (int i = 0; i < _customInfinityGrid._rollingObjManager.RollingObjList.Count; i++)
        {
            if (_customInfinityGrid._rollingObjManager.RollingObjList[i] == null)
            {
                continue;
            }

            // Reads the component from the pooled rolling object of each visible row.
            accelItem = _customInfinityGrid._rollingObjManager.RollingObjList[i]._obj.GetComponent<AccelGridItem>();
            if (accelItem == null)
            {
                return;
            }
            accelItem.SetGlow(pState);
        }
    }

    /// <summary>
    /// Chooses which item to center: the largest item whose single use still fits in the remaining
    /// time, looking at special items first and common items second.
    /// </summary>
    public void IndexCalculationbyTime()
    {
        List<Item> tempList = null;
        // Special items take priority; common items are used only when there are no special items.
        if (specialAccels.Count > 0)
            tempList = specialAccels;
        else if (commonAccels.Count > 0)
            tempList = commonAccels;

        // With no items at all the grid jumps to index 0, which is a gold entry in itemArray.
        if (tempList == null)
        {
            _customInfinityGrid.JumpOnTarget(0, true, true);
            return;
        }

        // Zero means no item in that list fits even once within the remaining time.
        int MaxIndex = GetCalculationKind(tempList);
        // When no special item fits, the common list is tried; if there are no common items the
        // same list is checked again and gives zero again.
        if (MaxIndex == 0)
        {
            if (commonAccels.Count > 0)
                tempList = commonAccels;

            MaxIndex = GetCalculationKind(tempList);
        }

        // When nothing fits, the last entry of a list, which has the smallest GetAccelSecond after
        // sorting, is focused.
        if (MaxIndex == 0)
        {
            // Focus on kind 0 jumps to index 0.
            if (commonAccels.Count < 1 && specialAccels.Count < 1)
            {
                GetFocusByKind(0);
            }
            else if (commonAccels.Count == 0)
            {
                GetFocusByKind(specialAccels[specialAccels.Count - 1].kind);
            }
            else if (specialAccels.Count == 0)
            {
                GetFocusByKind(commonAccels[commonAccels.Count - 1].kind);
            }
            else
            {
                // Compares the smallest special and smallest common item by the size of Value1
                // from the item table.
                Datas.ItemInfoData specialAccel = Datas.ItemInfo.Find(specialAccels[specialAccels.Count - 1].kind);
                Datas.ItemInfoData commonAccel = Datas.ItemInfo.Find(commonAccels[commonAccels.Count - 1].kind);
                if (specialAccel == null || commonAccel == null)
                    return;

                // On a tie the special item wins; if either lookup fails, the focus is not moved
                // at all.
                if (System.Math.Abs(specialAccel.Value1) <= System.Math.Abs(commonAccel.Value1))
                {
                    GetFocusByKind(specialAccels[specialAccels.Count - 1].kind);
                }
                else
                {
                    GetFocusByKind(commonAccels[commonAccels.Count - 1].kind);
                }
            }

        }
        else
        {
            // A fitting item was found, so focus goes to its first row in itemArray.
            GetFocusByKind(MaxIndex);
        }
    }

    /// <summary>
    /// Repair List의 목적 유닛의 종류 리스트에 따른 최적 카드
    /// </summary>
    /// <param name="tempList"></param>
    public int GetCalculationKind(List<Item> tempList)
    {

        // Time left until the absolute due time set by SetUnit_CompleteTime.
        long tempTime = PublicMethod.leftUTCDueDay(_TotalCompleteTime);
        int FindKind = 0;

        // Goes through the list in sorted order, largest GetAccelSecond first, and stops at the
        // first item that fits at least once; it returns 0 when none fits.
        for (int i = 0; i < tempList.Count; i++)
        {
            Datas.ItemInfoData result = Datas.ItemInfo.Find(tempList[i].kind);
            if (result == null)
                continue;

            int CalCountCeiling = 0;

            // Counts how many units fit within the time, up to the number owned. With 3600 left
            // and a Value1 size of 3600, the first unit fits (3600 is not below 3600) and the
            // second does not (7200), so the count is 1.
            for (int j = 0; j < tempList[i].num; j++)
            {
                // One unit too many ends counting for this item; with a count still at zero the
                // next, smaller item is tried.
                if (tempTime < System.Math.Abs((j + 1) * result.Value1))
                {
                    break;
                }
                else
                {
                    FindKind = result.Kind;
                    CalCountCeiling++;
                    continue;
                }
            }
            // The first item with any fitting unit decides the result, so larger items win over
            // smaller ones.
            if (CalCountCeiling > 0)
                break;
            else
                continue;
        }
        return FindKind;
    }

    /// <summary>
    /// 가속 아이템 목록 Focus
    /// </summary>
    /// <param name="Kind">아이템 kind</param>
    public void GetFocusByKind(int Kind)
    {
        // Kind 0 means no match and goes straight to the first grid index.
        if (Kind == 0)
        {
            _customInfinityGrid.JumpOnTarget(0, true, true);

            return;
        }
        else
        {
            int CalIndex = 0;
            // Finds the first row with that kind; if none matches, CalIndex stays 0.
            for (int i = 0; i < itemArray.Count; i++)
            {
                if (itemArray[i].kind == Kind)
                {
                    CalIndex = i;
                    break;
                }
            }

            // Both true flags are passed to the grid's jump for the chosen row.
            _customInfinityGrid.JumpOnTarget(CalIndex, true, true);
        }
    }

    /// <summary>
    /// 남은 시간 정보가 유효한지 확인
    /// </summary>
    private bool IsValidInfo()
    {
        // Depends only on the slider reference and the time summed when the jobs were added, not
        // on the live remaining time.
        if (_sliderTimeLeft == null || _ProgressRemainTime <= 0)
        {
            return false;
        }
        return true;
    }

    /// <summary>
    /// 남은 시간 게이지 및 레이블 갱신
    /// </summary>
    private void Update_TimeProgress()
    {
        // Also guarded by UIUpdate, but this method checks again on its own.
        if (IsValidInfo() == false)
        {
            return;
        }

        if (_selectedInfo == null)
        {
            return;
        }

        Datas.ItemInfoData item = Datas.ItemInfo.Find(_selectedInfo.item.kind);
        if (item == null)
        {
            return;
        }

        long accelerationTime = 0;
        long totalLeftTime = 0;

        // Non-gold items: the time gained is Value1 times the count, negated. The gauge fill is
        // gained over total; with 1000 seconds left and 250 gained, the gauge is set to 0.25.
        if (item.Kind != 5)
        {
            // Negating Value1 here, and using its absolute value in other methods, is what turns
            // the table value into a gained time.
            accelerationTime = -(item.Value1 * _CurItemCount);

            foreach (PROTOCOL.COMMON.WORK_INFO workInfo in _workInfos)
            {
                if (workInfo == null)
                    continue;

                totalLeftTime += PublicMethod.leftUTCDueDay(workInfo.COMPLETETIME);
            }

            // Remaining time after the acceleration; the gauge shows the share removed, 1 minus
            // remain over total.
            float remainTime = totalLeftTime - accelerationTime;
            // With a total of zero the division gives a non-finite value; IsValidInfo does not
            // look at the live total.
            _sliderTimeLeft.Set(1f - remainTime / totalLeftTime, true);
        }
        else
        {
            foreach (PROTOCOL.COMMON.WORK_INFO workInfo in _workInfos)
            {
                if (workInfo == null)
                    continue;

                totalLeftTime += PublicMethod.leftUTCDueDay(workInfo.COMPLETETIME);
            }

            // Gold: the count is an amount of gold, converted to time through BP_RATE of
            // TimeValuePerGold and then REVISE_WAITINGTIME.
            accelerationTime = PublicMethod.REVISE_WAITINGTIME(_CurItemCount * PublicMethod.BP_RATE(Datas.ConstInfo.TimeValuePerGold));

            float remainTime = totalLeftTime - accelerationTime;
            _sliderTimeLeft.Set(1f - remainTime / totalLeftTime, true);
        }

        // The label shows the live total remaining time, not the time left after the acceleration.
        _timeLabel.text = PublicMethod.TimeToString(totalLeftTime);
    }
    #endregion

    #region Event Function

    /// <summary>
    /// 가속 아이템 갯수 줄이기
    /// </summary>
    private void Click_Sprite_Minus()
    {
        PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);

        // Never goes below 1: at a count of 1 it stays 1.
        int count = System.Math.Max(1, _CurItemCount - 1);

        Set_AccelOwnCount(count);
    }

    /// <summary>
    /// 가속 아이템 갯수 늘리기
    /// </summary>
    private void Click_Sprite_Plus()
    {
        PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);

        // Never goes above _MaxItemCount: at 10 of 10 it stays 10.
        int count = System.Math.Min(_MaxItemCount, _CurItemCount + 1);

        Set_AccelOwnCount(count);
    }

    /// <summary>
    /// 가속 스킬 슬라이더 갯수 변경시
    /// </summary>
    private void On_sliderAcceleration()
    {
        PublicSoundMethod.PlaySliderMoveing(AudioManager.ePlayType.NONE);

        if (_selectedInfo == null)
        {
            return;
        }
        Datas.ItemInfoData item = Datas.ItemInfo.Find(_selectedInfo.item.kind);
        if (item == null)
        {
            return;
        }

        // A non-gold item with no acceleration seconds cannot change anything, so the slider value
        // is ignored.
        if (item.Kind != 5 && item.GetAccelSecond() <= 0)
        {
            return;
        }
        long calAccelerationtime = 0;

        // The old count is saved before the new one is read, so the comparison below can see the
        // direction of the change.
        _PreItemCount = _CurItemCount;

        // Turns the slider position into a count from 1 up to _MaxItemCount.
        _CurItemCount = PublicUIMethod.SliderCountFrom1(_sliderAcceleration.value, _MaxItemCount);

        if (item.Kind != 5)
        {
            // Items: count times seconds per item, so 3 items of 300 seconds give 900.
            calAccelerationtime = (long)(_CurItemCount * item.GetAccelSecond());
        }
        else
        {
            // Gold uses the same conversion as Update_TimeProgress, so the label and the gauge
            // agree.
            calAccelerationtime = PublicMethod.REVISE_WAITINGTIME(_CurItemCount * PublicMethod.BP_RATE(Datas.ConstInfo.TimeValuePerGold));
        }

        SetText(Components.Label_TimeAccel, PublicMethod.TimeToString(calAccelerationtime));

        GetControl<UILabel>(Components.Label_UseNum).text = string.Format("{0}", _CurItemCount);

        #region Calculate Time To Repair GridItem
        if (null != _repairUnitInfinityGrid)
        {
            if (calAccelerationtime > 0)
            {
                // True when the count went down; it is passed to the row gauge update.
                bool isInvert = (_CurItemCount - _PreItemCount) < 0 ? true : false;
                Update_AccRepairGridItem(calAccelerationtime, isInvert);
            }
        }
        #endregion
    }
    #endregion

    #region Accelerate Calculate on Repair List
    /// <summary>
    /// 각 슬라이더 값 변경시 전체 건조목록 시간 게이지 바
    /// </summary>
    /// <param name="calAccelerationTime"> 슬라이더 Value Time</param>
    private void Update_AccRepairGridItem(long calAccelerationTime, bool isInvert = false)
    {
        // Spreads the gained time over the visible open job rows in order: each row fully covered
        // uses up its remaining time, and the first row only partly covered gets what is left,
        // then the loop stops.
        if (_repairUnitInfinityGrid._dataManager._TotalDataCount <= 0)
            return;

        // Resets every gauge first, so rows past the stopping point show nothing once the amount
        // shrinks.
        RepairGridListClear();

        int workIdx = -1;
        long tempAccelerationTime = calAccelerationTime;

        // Only the rolling objects on screen are walked; rows scrolled out of view get no gauge.
        foreach (RollingObject info in _repairUnitInfinityGrid._rollingObjManager.RollingObjList)
        {
            if (info == null || info._idx == -1 || info._obj == null)
                continue;

            GridItem_RepairUnitList item = info._obj.GetComponent<GridItem_RepairUnitList>();
            if (item == null)
                continue;
            if (item.GetInfo.m_Type != GridItem_RepairUnitInfo.GridItem_Type.eTypeOpen)
                continue;

            GridItem_RepairUnitInfo data = item.GetInfo;
            if (data == null)
                continue;

            // Skips a row whose item index is the same as the one just handled, so a job is not
            // counted twice.
            if (workIdx == data.m_ItemIndex)
                continue;

            workIdx = data.m_ItemIndex;

            // With 500 seconds gained and rows of 200 and 400 left, the first row is shown full
            // and 300 remain, and the second row is shown at 300 of 400.
            long leftTime = PublicMethod.leftUTCDueDay(data.m_WorkInfo.COMPLETETIME);
            // A row fully covered takes its whole remaining time from the pool and the loop goes
            // on.
            if (tempAccelerationTime >= leftTime)
            {
                tempAccelerationTime -= leftTime;
                item.RepairTimeGageUpdate(leftTime, leftTime);
                continue;
            }
            else
            {
                // The partly covered row is the last one to get a gauge.
                item.RepairTimeGageUpdate(tempAccelerationTime, leftTime);
                break;
            }
        }
    }
    #endregion

    #region Packet Function
    /// <summary>
    /// 가속 처리 요청 패킷을 보낸다.
    /// </summary>
    private void Send_Server_Acc_Req()
    {
        // Without jobs no request is sent and the dialog stays open.
        if (0 >= _workInfos.Count)
        {
            return;
        }

        sbyte cCommandType = 0;
        if (_selectedInfo.item.kind == 5)
        {
            // 건조 시 골드로 사용하는 가속 패킷 타입
            cCommandType = 26;
        }
        else
        {
            // 가속타입으로 인한 건조,수리,건설 구분으로 패킷 나눔
            cCommandType = 9;
            AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "ui_common_click", AudioManager.ePlayType.FORCE);
        }

        // The request body is built inside this function, which is handed to SendBytes with the
        // request and reply packet IDs.
        System.Func<object> OnSend =
            () =>
            {
                FlatBufferBuilder fbb = FlatBuffers.NFlatBufferBuilder.FBB;

                List<Offset<PROTOCOL.FLATBUFFERS.UNIT_REPAIR_ACC_INFO>> lstRepairAccInfo = new List<Offset<PROTOCOL.FLATBUFFERS.UNIT_REPAIR_ACC_INFO>>();
                // Same visible-row walk and duplicate skip as the gauge update, so the request
                // lists the open jobs shown on screen, one entry for each item index.
                int fltIndex = -1;

                {
                    foreach (RollingObject info in _repairUnitInfinityGrid._rollingObjManager.RollingObjList)
                    {
                        if (info == null || info._idx == -1 || info._obj == null)
                            continue;

                        GridItem_RepairUnitList item = info._obj.GetComponent<GridItem_RepairUnitList>();
                        if (item == null)
                            continue;
                        if (item.GetInfo.m_Type != GridItem_RepairUnitInfo.GridItem_Type.eTypeOpen)
                            continue;

                        GridItem_RepairUnitInfo data = item.GetInfo;
                        if (data == null)
                            continue;

                        // Adjacent rows with the same item index add only one entry.
                        if (fltIndex == data.m_ItemIndex)
                            continue;

                        fltIndex = data.m_ItemIndex;
                        Offset<PROTOCOL.FLATBUFFERS.UNIT_REPAIR_ACC_INFO> tempUnitRepairAccInfo = PROTOCOL.FLATBUFFERS.UNIT_REPAIR_ACC_INFO.CreateUNIT_REPAIR_ACC_INFO(
                        FlatBuffers.NFlatBufferBuilder.FBB,
                        data.m_WorkInfo.TARGET_IDX,
                        data.m_WorkInfo.IDX,
                        data.m_WorkInfo.COMMANDTYPE,
                        data.m_WorkInfo.STARTTIME,
                        data.m_WorkInfo.COMPLETETIME
                        );

                        lstRepairAccInfo.Add(tempUnitRepairAccInfo);
                    }
                }

                // Every entry offset is made before the vector that holds them, in the order the
                // rows were walked.
                VectorOffset voffsetRepairAccInfo = PROTOCOL.FLATBUFFERS.GS_UNIT_REPAIR_ACC_REQ.CreateRepairAccListVector(fbb, lstRepairAccInfo.ToArray());
                // Sends the user's current food, iron, oil, silver and gold with the request.
                Offset<PROTOCOL.FLATBUFFERS.ASSET> roffsetUserInfo = PROTOCOL.FLATBUFFERS.ASSET.CreateASSET(
                    fbb,
                    NrTSingleton<User>.Instance.Food,
                    NrTSingleton<User>.Instance.Iron,
                    NrTSingleton<User>.Instance.Oil,
                    NrTSingleton<User>.Instance.Silver,
                    NrTSingleton<User>.Instance.Gold
                    );

                // Field order: command type, selected item kind, owned amount, used count, assets,
                // job list and unit type.
                return PROTOCOL.FLATBUFFERS.GS_UNIT_REPAIR_ACC_REQ.CreateGS_UNIT_REPAIR_ACC_REQ(
                    fbb,
                    cCommandType,                    // 가속 패킷 서버 타입 체크
                    _selectedInfo.item.kind,
                    _selectedInfo.item.num,
                    _CurItemCount,
                    roffsetUserInfo,
                    voffsetRepairAccInfo,
                    (sbyte)_unitRepairType            // 건조, 수리, 건설
                );
            };

        // The true flag is passed through to SendBytes together with the builder function.
        FlatBuffers.NFlatBufferBuilder.SendBytes<PROTOCOL.FLATBUFFERS.GS_UNIT_REPAIR_ACC_REQ>(
            ePACKET_ID.GS_UNIT_REPAIR_ACC_REQ,
            ePACKET_ID.GS_UNIT_REPAIR_ACC_ACK, OnSend, true);

        // Closes the dialog right after handing over the request, without waiting for the reply.
        OnClick_EmptySpace();
    }
    #endregion

    #region private Batch Function

    /// <summary>
    /// 빈공간 클릭시 창 닫기
    /// </summary>
    private void OnClick_EmptySpace()
    {
        Close();
    }

    /// <summary>
    /// Grid 아이템에 선택된 정보를 전달
    /// </summary>
    /// <param name="pItem">Center된 Grid 아이템</param>
    private void Update_AccelOwnCount(AccelGridItem pItem)
    {
        if (pItem == null)
        {
            return;
        }

        // Every later step reads the selection, so it is stored before the table lookup that may
        // end the method.
        _selectedInfo = pItem.GetInfo();
        if (_selectedInfo == null)
        {
            return;
        }

        Datas.ItemInfoData item = Datas.ItemInfo.Find(_selectedInfo.item.kind);
        if (item == null)
        {
            return;
        }

        // Item branch: the maximum is the number of items needed to cover the summed remaining
        // time, rounded up or down, and limited to the number owned.
        if (item.Kind != 5)
        {
            if (item.GetAccelSecond() <= 0)
            {
                return;
            }

            double exactCount = 0;

            int SpecialCount = 0;
            // Picks the last entry of each sorted list, the item with the smallest GetAccelSecond;
            // the rounding helper only allows rounding up when the selected item is that entry.
            if (specialAccels.Count - 1 >= 0)
                SpecialCount = specialAccels.Count - 1;
            int commonCount = 0;
            if (commonAccels.Count - 1 >= 0)
                commonCount = commonAccels.Count - 1;

            // Null when the list is empty; the helper accepts nulls.
            Item specialAccel = null;
            if (specialAccels.Count > 0)
                specialAccel = specialAccels[SpecialCount];

            Item commonAccel = null;
            if (commonAccels.Count > 0)
                commonAccel = commonAccels[commonCount];

            // Summed live remaining time of all jobs.
            long totalCompleteTime = 0;

            foreach (PROTOCOL.COMMON.WORK_INFO workInfo in _workInfos)
            {
                if (workInfo == null)
                    continue;

                totalCompleteTime += PublicMethod.leftUTCDueDay(workInfo.COMPLETETIME);
            }

            // Items needed without rounding: 1000 seconds at 300 per item gives 3.33.
            double exactValue = totalCompleteTime / (double)item.GetAccelSecond();
            // At least one item can always be chosen, even when the time left is below one item's
            // worth.
            exactValue = System.Math.Max(exactValue, 1);
            // Time covered when rounding up: 300 times 4 gives 1200 in the example.
            double calCeilingValue = System.Math.Abs(item.Value1) * System.Math.Ceiling(exactValue);

            // Both branches round the same way: up when CountCeilingCalculationByTime returns
            // true, otherwise down, so 3.33 becomes 4 or 3.
            if (totalCompleteTime < calCeilingValue)
            {
                bool tempState = CountCeilingCalculationByTime(specialAccel, commonAccel, item, totalCompleteTime);
                if (tempState == true)
                {
                    exactCount = System.Math.Ceiling(exactValue);
                }
                else
                {
                    exactCount = System.Math.Floor(exactValue);
                }
            }
            else
            {
                if (CountCeilingCalculationByTime(specialAccel, commonAccel, item, totalCompleteTime) == true)
                    exactCount = System.Math.Ceiling(exactValue);
                else
                    exactCount = System.Math.Floor(exactValue);
            }


            // Owning 2 items with 3.33 needed gives a maximum of 2.
            _MaxItemCount = System.Math.Min(
                _selectedInfo.item.num,
                (int)exactCount
                );
            // One slider step for each possible count.
            _sliderAcceleration.numberOfSteps = _MaxItemCount;

            // Starts the selection at the maximum count, which also updates the labels and gauges.
            Set_AccelOwnCount(_MaxItemCount);
        }
        else
        {
            long TotalGold = 0;

            long totalCompleteTime = 0;
            foreach (PROTOCOL.COMMON.WORK_INFO workInfo in _workInfos)
            {
                if (workInfo == null)
                    continue;

                totalCompleteTime += PublicMethod.leftUTCDueDay(workInfo.COMPLETETIME);
            }

            // With no time left TotalGold stays 0, so the maximum becomes 0.
            if (totalCompleteTime > 0)
            {
                // Turns the remaining time into gold by dividing by BP_RATE of TimeValuePerGold.
                double time = totalCompleteTime / PublicMethod.BP_RATE(ConstInfo.TimeValuePerGold);
                // Rounds through REVISE_REQUIRED, cast to int, and sets negative results to 0.
                TotalGold = (int)PublicMethod.REVISE_REQUIRED(time) > 0 ? (int)PublicMethod.REVISE_REQUIRED(time) : 0;
            }

            // The user cannot pick more gold than they hold or more than finishing the jobs needs.
            _MaxItemCount = (int)System.Math.Min(NrTSingleton<User>.Instance.Gold, TotalGold);
            _sliderAcceleration.numberOfSteps = _MaxItemCount;

            // Starts at the maximum, as in the item branch.
            Set_AccelOwnCount(_MaxItemCount);
        }
    }

    /// <summary>
    /// 건조 리스트 시간게이지 초기화
    /// </summary>
    private void RepairGridListClear()
    {
        // Sets every visible open row's gauge to 0 of 1 before Update_AccRepairGridItem fills them
        // again.
        if (_repairUnitInfinityGrid._dataManager._TotalDataCount <= 0)
            return;

        foreach (RollingObject info in _repairUnitInfinityGrid._rollingObjManager.RollingObjList)
        {
            if (info == null || info._idx == -1 || info._obj == null)
                continue;

            GridItem_RepairUnitList item = info._obj.GetComponent<GridItem_RepairUnitList>();
            if (item == null)
                continue;
            if (item.GetInfo.m_Type != GridItem_RepairUnitInfo.GridItem_Type.eTypeOpen)
                continue;

            GridItem_RepairUnitInfo data = item.GetInfo;
            if (data == null)
                continue;

            // A total of 1 avoids a zero divisor for a gauge that shows nothing.
            item.RepairTimeGageUpdate(0, 1);
        }
    }

    /// <summary>
    /// 선택한 가속 아이템이 300초 가속이고 남은 시간이 그보다 길면
    /// 가속 개수를 올림으로 계산할지 판단
    /// </summary>
    /// <param name="tempSpecialAccel"> 전용 가속 아이템</param>
    /// <param name="tempCommonAccel"> 공용 가속 아이템 </param>
    /// <param name="TotalCompleteTime"> 남은 가속시간 </param>
    private bool CountCeilingCalculationByTime(Item tempSpecialAccel,Item tempCommonAccel, Datas.ItemInfoData SelectItemInfo, long TotalCompleteTime)
    {
        // Returns true only when the selected item is the last entry of the special list, or of
        // the common list when the special check did not apply, the remaining time is above the
        // item's Value1 size, and that size is exactly 300.
        bool ChangeCalculation = false;

        // Stays true unless the selected item is the last special item and the time is above its
        // size; only then is the common check skipped.
        bool SpecialSkip = true;
        if (tempSpecialAccel != null)
        {
            // Compares with the current selection, not with SelectItemInfo, so _selectedInfo must
            // be set first.
            if (tempSpecialAccel.kind == _selectedInfo.item.kind)
            {
                // With 1000 left and a size of 300 this passes; with 200 left it does not, and the
                // result stays false.
                if (TotalCompleteTime > System.Math.Abs(SelectItemInfo.Value1))
                {
                    // Only a size of exactly 300 allows rounding up.
                    if (System.Math.Abs(SelectItemInfo.Value1) == 300)
                        ChangeCalculation = true;

                    SpecialSkip = false;
                }

            }
        }

        // Runs the same test against the last common item.
        if (tempCommonAccel != null)
        {
            // Skipped when the selected item already passed the special check.
            if (SpecialSkip == true)
            {
                if (tempCommonAccel.kind == _selectedInfo.item.kind)
                {
                    if (TotalCompleteTime > System.Math.Abs(SelectItemInfo.Value1))
                    {

                        if (System.Math.Abs(SelectItemInfo.Value1) == 300)
                            ChangeCalculation = true;
                    }
                }
            }

        }

        // False in every other case, which rounds the count down.
        return ChangeCalculation;
    }

    /// <summary>
    /// Moves the slider to the position for count without firing its event, then calls the slider
    /// handler directly so the count, labels and gauges follow.
    /// </summary>
    private void Set_AccelOwnCount(int count)
    {
        // Reads _selectedInfo without a null check, so a selection must have been made first.
        Datas.ItemInfoData item = Datas.ItemInfo.Find(_selectedInfo.item.kind);
        if (item == null)
        {
            return;
        }

        if (item.Kind != 5)
        {
            if (item.GetAccelSecond() <= 0)
            {
                return;
            }
        }

        // Maps a count from 1 to _MaxItemCount onto the slider range, the inverse of
        // SliderCountFrom1 in the handler.
        float tempValue = PublicUIMethod.SliderValueFrom1(count, _MaxItemCount);
        _sliderAcceleration.Set(tempValue,false);
        // Calls the handler once, since setting the slider with false did not.
        On_sliderAcceleration();
    }
    #endregion

    #region public Batch Function

    /// <summary>
    /// 확인 버튼을 설정한다.
    /// </summary>
    public void SetButtonConfirm(AccRepair unitRepairType)
    {
        // Binds confirm here and not in BindUIEvents, and stores the unit type that selects the
        // row layout and is sent with the request.
        BindEvent<UIButton>(Components.Button_Confirm, new UIEventListener.VoidDelegate(Click_Confirm));
        // Must be set before Open, since UpdataRepairData picks ship or squadron rows from it.
        _unitRepairType = unitRepairType;
    }

    /// <summary>
    /// 가속 건조 완료 시간 지정
    /// </summary>
    public void SetUnit_CompleteTime()
    {
        // Call after all SetUnit_ByWorkID calls, since it uses the remaining time summed there.
        _TotalCompleteTime = _ProgressRemainTime + PublicMethod.GetDueDay_UTC(0);
    }

    /// <summary>
    /// WorkID 값으로 WorkInfo 정보 불러옴
    /// </summary>
    public void SetUnit_ByWorkID(long WorkID)
    {
        // An unknown WorkID adds nothing, leaving the remaining time and the job list unchanged.
        PROTOCOL.COMMON.WORK_INFO workList = NrTSingleton<Territory>.Instance.GetWorkInfo(WorkID);

        if (workList != null)
        {
            long startTime = workList.STARTTIME;
            long completeTime = workList.COMPLETETIME;

            // Adds this job's remaining time at the moment it is added to the running total.
            _ProgressRemainTime += PublicMethod.leftUTCDueDay(completeTime);

            _workInfos.Add(workList);
        }

    }

    /// <summary>
    /// Grid 그리드 목록 갱신
    /// </summary>
    public void RefreshRepairList(long WorkID)
    {
        // 건조 이벤트에 의한 workInfo 혼란 제어
        foreach (PROTOCOL.COMMON.WORK_INFO workInfo in _workInfos)
        {
            if (workInfo == null)
                continue;

            // Removes the first job with the matching IDX and breaks right away, so the list is
            // not iterated again after the change.
            if (workInfo.IDX == WorkID)
            {
                _workInfos.Remove(workInfo);
                break;
            }
        }

        // With no jobs left, the grid is emptied and the dialog closes.
        if (_workInfos.Count <= 0)
        {
            Clear_repairUnitInfinityGrid();
            Close();
        }
        else
        {
            // Rebuilds the job rows from the smaller list.
            UpdataRepairData();
            // Recomputes the maximum for the smaller job list from the selected grid item through
            // Update_AccelOwnCount.
            foreach (RollingObject info in _customInfinityGrid._rollingObjManager.RollingObjList)
            {
                if (info == null || info._idx == -1 || info._obj == null)
                    continue;

                AccelGridItem accelItem = info._obj.GetComponent<AccelGridItem>();
                // Matches the selected info by reference among the visible item rows.
                if (accelItem != null && _selectedInfo != null && accelItem.GetInfo() == _selectedInfo)
                {
                    Update_AccelOwnCount(accelItem);
                    return;
                }
            }
            // When the selected row is not visible, the slider is only set again at the current
            // maximum, without recomputing it.
            Set_AccelOwnCount(_MaxItemCount);
        }
    }

    /// <summary>
    /// 가속 아이템 정보 호출
    /// </summary>
    public bool CollectItems(int cmd)
    {
        // Clears before the early return, so a false result leaves itemArray empty.
        itemArray.Clear();

        List<Item> items = NrTSingleton<Inventory>.Instance.GetItems(GameDefine.eITEM_TYPE.ITEM_TYPE_ACCELERATE, false);

        // Returns false, meaning nothing can be used, only when there are no acceleration items
        // and less than 1 gold.
        if (items.Count == 0 && NrTSingleton<User>.Instance.Gold < 1)
        {
            return false;
        }
        // The two lists are cleared only after that check, so a false result keeps their old
        // contents.
        specialAccels.Clear();
        commonAccels.Clear();

        // 확인하여 Item List 분류 시작
        for (int i = 0; i < items.Count; i++)
        {
            Item item = items[i];

            Datas.ItemInfoData info = Datas.ItemInfo.Find(item.kind);
            if (info == null)
            {
                continue;
            }

            if (info.Type != (int)eSHOP_ITEM_TYPE.SHOP_ITEM_TYPE_ACCELERATE)
            {
                continue;
            }

            // Non-common items count as special only if their use type matches the one the command
            // maps to; commands not listed map to NONE, so no special items are taken for them.
            if (info.UseType != (int)GameDefine.eITEM_USE_TYPE.ITEM_USE_TYPE_COMMON_ACCELERATE)
            {
                GameDefine.eITEM_USE_TYPE targetUseType = GameDefine.eITEM_USE_TYPE.ITEM_USE_TYPE_NONE;
                // Several commands share one use type: both ship fix commands map to ship repair,
                // and construction upgrade and ship upgrade share the same shortening type.
                switch ((GameDefine.eCOMMAND_TYPE)cmd)
                {
                    case GameDefine.eCOMMAND_TYPE.COMMAND_SHIP_FIX:
                        {
                            targetUseType = GameDefine.eITEM_USE_TYPE.ITEM_USE_TYPE_REPAIR_SHIP;
                        }
                        break;
                    case GameDefine.eCOMMAND_TYPE.COMMAND_COMBAT_SHIP_FIX:
                        {
                            targetUseType = GameDefine.eITEM_USE_TYPE.ITEM_USE_TYPE_REPAIR_SHIP;
                        }
                        break;
                    case GameDefine.eCOMMAND_TYPE.COMMAND_SQUADRON_FIX:
                        {
                            targetUseType = GameDefine.eITEM_USE_TYPE.ITEM_USE_TYPE_REPAIR_AIRCRAFT;
                        }
                        break;
                    case GameDefine.eCOMMAND_TYPE.COMMAND_GROUND_FIX:
                        {
                            targetUseType = GameDefine.eITEM_USE_TYPE.ITEM_USE_TYPE_REPAIR_GROUNDARMY;
                        }
                        break;
                    case GameDefine.eCOMMAND_TYPE.COMMAND_CONSTRUCTION:
                        {
                            targetUseType = GameDefine.eITEM_USE_TYPE.ITEM_USE_TYPE_BUILD_PERIOD_SHORT;
                        }
                        break;
                    case GameDefine.eCOMMAND_TYPE.COMMAND_TRAIN_GROUNDARMY:
                        {
                            targetUseType = GameDefine.eITEM_USE_TYPE.ITEM_USE_TYPE_TRAIN_GROUNDARMY;
                        }
                        break;
                    case GameDefine.eCOMMAND_TYPE.COMMAND_UPGRADE_CONTSTRUCTION:
                        {
                            targetUseType = GameDefine.eITEM_USE_TYPE.ITEM_USE_TYPE_BUILD_UP_PERIOD_SHORT;
                        }
                        break;
                    case GameDefine.eCOMMAND_TYPE.COMMAND_SHIP_UPGRADE:
                        {
                            targetUseType = GameDefine.eITEM_USE_TYPE.ITEM_USE_TYPE_BUILD_UP_PERIOD_SHORT;
                        }
                        break;
                    case GameDefine.eCOMMAND_TYPE.COMMAND_CURE_GENERAL:
                        {
                            targetUseType = GameDefine.eITEM_USE_TYPE.ITEM_USE_TYPE_REDUCE_CURE_GENERAL;
                        }
                        break;
                    case GameDefine.eCOMMAND_TYPE.COMMAND_DEVELOPMENT:
                        {
                            targetUseType = GameDefine.eITEM_USE_TYPE.ITEM_USE_TYPE_DEVELOPMENT;
                        }
                        break;
                    case GameDefine.eCOMMAND_TYPE.COMMAND_BUILD:
                        {
                            targetUseType = GameDefine.eITEM_USE_TYPE.ITEM_USE_TYPE_BUILD_END_RIGHT_NOW;
                        }
                        break;
                    case GameDefine.eCOMMAND_TYPE.COMMAND_BUY_SHIP:
                        {
                            targetUseType = GameDefine.eITEM_USE_TYPE.ITEM_USE_TYPE_BUILD_SHIP;
                        }
                        break;
                    case GameDefine.eCOMMAND_TYPE.COMMAND_BUY_SQUADRON:
                        {
                            targetUseType = GameDefine.eITEM_USE_TYPE.ITEM_USE_TYPE_BUILD_AIRCRAFT;
                        }
                        break;
                    case GameDefine.eCOMMAND_TYPE.COMMAND_BUY_DEVICE:
                        {
                            targetUseType = GameDefine.eITEM_USE_TYPE.ITEM_USE_TYPE_MAKE_ARMAMENT;
                        }
                        break;
                }

                // Only an item matching the command's use type is added, each as a new Item built
                // from the inventory item.
                if (targetUseType != GameDefine.eITEM_USE_TYPE.ITEM_USE_TYPE_NONE &&
                    info.UseType == (int)targetUseType)
                {
                    specialAccels.Add(new Item(item));
                }
            }
        }

        // Largest GetAccelSecond first; a pair with a missing table entry compares as equal.
        specialAccels.Sort((a, b) =>
        {
            Datas.ItemInfoData itemInfo_a = Datas.ItemInfo.Find(a.kind);
            Datas.ItemInfoData itemInfo_b = Datas.ItemInfo.Find(b.kind);
            if (itemInfo_a == null || itemInfo_b == null)
                return 0;

            int ret = itemInfo_b.GetAccelSecond().CompareTo(itemInfo_a.GetAccelSecond());
            return ret;
        });


        // A second pass over the same inventory collects the common acceleration items.
        for (int i = 0; i < items.Count; i++)
        {
            Item item = items[i];

            Datas.ItemInfoData info = Datas.ItemInfo.Find(item.kind);
            if (info == null)
            {
                continue;
            }

            if (info.Type != (int)eSHOP_ITEM_TYPE.SHOP_ITEM_TYPE_ACCELERATE)
            {
                continue;
            }

            // Common items are added for every command.
            if (info.UseType == (int)GameDefine.eITEM_USE_TYPE.ITEM_USE_TYPE_COMMON_ACCELERATE)
            {
                commonAccels.Add(new Item(item));
            }
        }

        // Same descending order as the special list, so the last entry of each list has the fewest
        // seconds.
        commonAccels.Sort((a, b) =>
        {
            Datas.ItemInfoData itemInfo_a = Datas.ItemInfo.Find(a.kind);
            Datas.ItemInfoData itemInfo_b = Datas.ItemInfo.Find(b.kind);

            int ret = itemInfo_b.GetAccelSecond().CompareTo(itemInfo_a.GetAccelSecond());
            return ret;
        });
        // Item List 분류 종료


        //////////////////////////////////////////////////////////////////////////
        // Item 골드 사용하는 가속
        Item accItemGold = new Item();
        // Kind 5 marks the gold entry, the value the item and gold checks elsewhere in this class
        // compare against.
        accItemGold.kind = 5;
        accItemGold.num = (int)NrTSingleton<User>.Instance.Gold;

        // With more than four items a gold entry is also placed first, so index 0, the fallback
        // focus, is gold.
        if (specialAccels.Count + commonAccels.Count > 4)
            itemArray.Add(accItemGold);

        // Common items come before special items in the grid order.
        itemArray.AddRange(commonAccels);
        itemArray.AddRange(specialAccels);
        // Gold is always the last entry, so the list holds at least one row even with no items.
        itemArray.Add(accItemGold);

        // True whenever there is at least one acceleration item or at least 1 gold.
        return true;
    }

    #endregion
}
