/*
 * Shows a detail view of the carrier attached to the current field object, with four tabs: carrier
 * information, ships, squadrons and carried army units. Open finds the carrier, and UISetting
 * hides the head and main UI, shows the carrier tab and subscribes to durability changes;
 * Close_End restores that UI and unsubscribes. Each tab fills its own InfinityGrid. Ships and
 * squadrons are filtered from the user's main and bunker dictionaries and then sorted; army rows
 * come from the carrier's freight, with counts from the carrier hospital. Tab handlers share
 * ClearAllGrid and SelectTabActive before refilling, and the repair and supply buttons open other
 * dialogs.
 */
using UnityEngine;
using System.Collections.Generic;
using PROTOCOL.COMMON;
using ValtaNix;

public class FieldCarrierDetailDlg : UIForm
{
    /// <summary>
    /// Set in UISetting to the same carrier as _carrierInfo. Close_End uses it to remove the
    /// durability observer, so it must keep the instance the observer was added to.
    /// </summary>
    private Carrier mCarrier = null;

    /// <summary>
    /// Holds the tabs whose TabOnNum and TabOffNum values SelectTabActive casts to Components.
    /// SetTabCtrlList is called on it in every UISetting.
    /// </summary>
    private TabControl _TabCtrl = new TabControl();

    private ScrollGrid.InfinityGrid _GridCarrierDetail;	// CarrierDetail
    private ScrollGrid.InfinityGrid _GridShiDetail;		// CarrierUnit
    private ScrollGrid.InfinityGrid _GridAirDetail;		// CarrierUnit
    private ScrollGrid.InfinityGrid _GridArmyDetail;		// CarrierUnit

    private UI3DItemController ui3DItemController = null;
    /// <summary>
    /// Starts as None, so the first SelectTabActive call always applies the tab visuals.
    /// UpdataDetailInfo uses it to decide which grid to rebuild.
    /// </summary>
    private TabType _curTabType = TabType.None;

    /// <summary>
    /// SelectTabActive compares the integer value of these members with the numbers stored in
    /// _TabCtrl tabs. Reordering or inserting members changes those integers and would make the
    /// wrong on and off sprites switch.
    /// </summary>
    public enum Components
    {
        // Tab
        Tab,

        Btn_Carrier,
        Carrier_On,
        Carrier_Off,

        Btn_Squadron,
        Squadron_On,
        Squadron_Off,

        Btn_Ship,
        Ship_On,
        Ship_Off,

        Btn_Army,
        Army_On,
        Army_Off,

        // Top
        Top,
        Label_Title,
        Button_Return,
        F_Label_CarrierLevel,
        F_Label_DetailInfo,
        F_Label_Grade,
        Texture_Unit,

        // Contents
        Contents_Unit,
        Contents_Information,
        CarrierSkill,

        ScrollView_Info,
        Grid_Info,
        ScrollView_Carrier,

        Grid_Ship,
        Grid_Air,
        Grid_Army,

        Btn_Repair,
        Label_Repair,
        Btn_Supply,
        Label_Supply,

        Bg_Bottom,
    }

    /// <summary>
    /// ClearAllGrid loops over the integer range from CARRIER_SHIP up to CARRIER_TAB_MAX. The unit
    /// tabs must stay between those two members, and CARRIER must stay before them so that loop
    /// leaves the carrier grid alone.
    /// </summary>
    public enum TabType
    {
        None,
        CARRIER,
        CARRIER_SHIP,
        CARRIER_SQUADRON,
        CARRIER_ARMY,
        CARRIER_TAB_MAX,
    }

    UIPanel _scrollView_Info;
    UIPanel _scrollView_Carrier;

    public override void Init()
    {
        base.Init();

        // The four grids are looked up by component after base.Init, and InitGrid then relies on
        // all of them and on both panels being set.
        _GridCarrierDetail = GetControl<ScrollGrid.InfinityGrid>(Components.Grid_Info);
        _GridShiDetail = GetControl<ScrollGrid.InfinityGrid>(Components.Grid_Ship);
        _GridAirDetail = GetControl<ScrollGrid.InfinityGrid>(Components.Grid_Air);
        _GridArmyDetail = GetControl<ScrollGrid.InfinityGrid>(Components.Grid_Army);

        _scrollView_Info = GetControl<UIPanel>(Components.ScrollView_Info);
        _scrollView_Carrier = GetControl<UIPanel>(Components.ScrollView_Carrier);

        InitGrid();
    }

    void InitGrid()
    {
        // Both scroll panels are updated before any grid is initialised, and that order is kept
        // here.
        _scrollView_Info.Update();
        _scrollView_Carrier.Update();

        // One empty list is shared by all four Init calls, so every grid starts with no data. Rows
        // are only added later through InsertRange.
        List<object> _objectList = new List<object>();
        GameObject template;

        // Carrier Detail
        template = _GridCarrierDetail._serializeInfo.item;
        // The serialized item object serves as the row template: it gets the row script and is
        // deactivated before Init receives it. The unit grids use GridItem_FieldCarrierUnitDetail,
        // while the carrier grid uses GridItem_CarrierDetail, which UpdateData looks for.
        template.AddComponent<GridItem_CarrierDetail>();
        template.SetActive(false);
        _GridCarrierDetail.Init(_objectList, template);

        // Ship Detail
        template = _GridShiDetail._serializeInfo.item;
        template.AddComponent<GridItem_FieldCarrierUnitDetail>();
        template.SetActive(false);
        _GridShiDetail.Init(_objectList, template);

        // Air Detail
        template = _GridAirDetail._serializeInfo.item;
        template.AddComponent<GridItem_FieldCarrierUnitDetail>();
        template.SetActive(false);
        _GridAirDetail.Init(_objectList, template);

        // Army Detail
        template = _GridArmyDetail._serializeInfo.item;
        template.AddComponent<GridItem_FieldCarrierUnitDetail>();
        template.SetActive(false);
        _GridArmyDetail.Init(_objectList, template);

        // These match the carrier tab's button layout: repair and bottom background shown, supply
        // hidden.
        SetActive(Components.Btn_Repair, true);
        SetActive(Components.Bg_Bottom, true);
        SetActive(Components.Btn_Supply, false);
    }

    /// <summary>
    /// The loop runs over CARRIER_SHIP, CARRIER_SQUADRON and CARRIER_ARMY only, so the carrier grid
    /// is kept. Then all three unit grid objects are hidden and only the one passed in is shown
    /// again. Example: OnClick_Army passes Grid_Army, so the ship and air grids end up hidden and
    /// empty.
    /// </summary>
    void ClearAllGrid( Components Compo )
    {
        for (int i=(int)TabType.CARRIER_SHIP;i<(int)TabType.CARRIER_TAB_MAX;i++)
        {
            ClearGrid((TabType)i);
        }

        SetActive(Components.Grid_Ship, false);
        SetActive(Components.Grid_Air, false);
        SetActive(Components.Grid_Army, false);
        SetActive(Compo, true);
    }

    /// <summary>
    /// Each case calls Clear and then RemoveRange from index 0 over the grid's _TotalDataCount.
    /// None and CARRIER_TAB_MAX match no case and do nothing.
    /// </summary>
    void ClearGrid(TabType tabType)
    {
        switch (tabType)
        {
            case TabType.CARRIER:
                _GridCarrierDetail.Clear();
                _GridCarrierDetail.RemoveRange(0, _GridCarrierDetail._dataManager._TotalDataCount);
                break;
            case TabType.CARRIER_SHIP:
                _GridShiDetail.Clear();
                _GridShiDetail.RemoveRange(0, _GridShiDetail._dataManager._TotalDataCount);
                break;
            case TabType.CARRIER_SQUADRON:
                _GridAirDetail.Clear();
                _GridAirDetail.RemoveRange(0, _GridAirDetail._dataManager._TotalDataCount);
                break;
            case TabType.CARRIER_ARMY:
                _GridArmyDetail.Clear();
                _GridArmyDetail.RemoveRange(0, _GridArmyDetail._dataManager._TotalDataCount);
                break;
        }
    }

    public override void BindUIControls()
    {
        base.BindUIControls();
        BindControl<Components>();
    }

    public override void BindUIEvents()
    {
        base.BindUIEvents();

        BindEvent<UIButton>(Components.Button_Return, OnClick_Exit);
        BindEvent<UIButton>(Components.Btn_Repair, OnClick_Carrier_Repair);
        BindEvent<UIButton>(Components.Btn_Supply, OnClick_Supply);
        BindEvent<UIButton>(Components.Btn_Carrier, OnClick_CarrierMoreInfo);
        BindEvent<UIButton>(Components.Btn_Squadron, OnClick_Squadron);
        BindEvent<UIButton>(Components.Btn_Ship, OnClick_Ship);
        BindEvent<UIButton>(Components.Btn_Army, OnClick_Army);
    }

    /// <summary>
    /// Set in every Open from the current field object. The army tab and OnClick_Supply read it
    /// directly.
    /// </summary>
    Carrier _carrierInfo = null;
    public override void Open()
    {
        base.Open();

        // If no carrier is found the form is closed, but UISetting still runs. Its null check then
        // limits it to setting up the tab list.
        _carrierInfo = GetCarrier();
        if (null == _carrierInfo)
        {
            Close();
        }

        UISetting();
    }

    public void UISetting()
    {
        _TabCtrl.SetTabCtrlList();

        if (_carrierInfo != null)
        {
            // The upgrade buff is reset with 0 before the carrier is stored and its tab is drawn.
            _carrierInfo.SetCarrierUpgradeBuff(0);
            mCarrier = _carrierInfo;

            // The head UI and main UI hidden here are shown again in Close_End.
            PublicUIMethod.CloseAllHeadUI();
            PublicUIMethod.MainUI(false, true, PublicUIMethod.MAIN_UI_STATE.FREE);
                       
            // The carrier tab is drawn first, so SelectTabActive moves _curTabType from None to
            // CARRIER.
            SetTabCarrierFieldDetail();
            // Each UISetting call adds OnCarrierDurabilityChanged again. It is removed once, in
            // Close_End.
            _carrierInfo.m_iCarrierDuability.AddObserver(OnCarrierDurabilityChanged);
        }
    }

    public override void CloseProcess()
    {
        base.CloseProcess();
    }

    /// <summary>
    /// Rebuilds only the carrier tab content. The buttons and unit grids are left as they are,
    /// whatever tab is open.
    /// </summary>
    public void OnCarrierDurabilityChanged(int value)
    {
        // SetCarrierInfo clears this grid again before refilling it, so the carrier grid is empty
        // on every path that leads to the refill.
        ClearGrid(TabType.CARRIER);

        SetCarrierInfo();
    }

    public override void Close()
    {
        base.Close();
    }

    public override void Close_End()
    {
        base.Close_End();

        // Undoes the head UI and main UI changes made in UISetting.
        PublicUIMethod.OpenAllHeadUI();
        PublicUIMethod.MainUI(true, true, PublicUIMethod.MAIN_UI_STATE.FREE);

        // Runs only when a 3D item controller has been assigned to the field.
        if (ui3DItemController)
        {
            ui3DItemController.InitSet3DItemInfos();
        }

        if (null != mCarrier)
        {
            // Uses mCarrier, which UISetting set to the carrier the observer was added to.
            mCarrier.m_iCarrierDuability.RemoveObserver(OnCarrierDurabilityChanged);
        }
    }

    /// <summary>
    /// Does nothing if no carrier is stored or the carrier kind has no CarrierInfo entry. In either
    /// case the labels, texture and grid keep their previous content.
    /// </summary>
    public void SetCarrierInfo()
    {
        if (null == mCarrier)
            return;

        Datas.CarrierInfoData findInfo = Datas.CarrierInfo.Find(mCarrier.m_iCarrierKind);
        if (null == findInfo)
            return;

        SetText(Components.Label_Title, NTextManager.Instance.GetText("UI_CARRIER_INFO"));
        SetText(Components.F_Label_CarrierLevel, PublicUIMethod.GetLevelString(findInfo.Level));
        SetText(Components.F_Label_DetailInfo, NTextManager.Instance.GetText(findInfo.Name));
        SetText(Components.F_Label_Grade, PublicUIMethod.GetSquadronGradeStringKey(findInfo.Grade));

        SetText(Components.Label_Repair, NTextManager.Instance.GetText("UI_REPAIR_CARRIER"));
        SetText(Components.Label_Supply, NTextManager.Instance.GetText("UI_CARRIER_ARMY_REINFORCEMENT"));

        // The unit picture's material is chosen from the same CarrierInfo entry as the labels.
        GetControl<UITexture>(Components.Texture_Unit).material = PublicUIMethod.GetCarrierMaterialPath(findInfo);
                
        ClearGrid(TabType.CARRIER);
        SetDetailFieldCarrier();
    }

    /// <summary>
    /// Needs mCarrier to be set, because it is read without a null check. SetCarrierInfo checks it
    /// before calling.
    /// </summary>
    public void SetDetailFieldCarrier()
    {
        Datas.CarrierInfoData findInfo = Datas.CarrierInfo.Find(mCarrier.m_iCarrierKind);
        if (null == findInfo)
            return;

        _GridCarrierDetail.Clear();
        _GridCarrierDetail.RemoveRange(0, _GridCarrierDetail._dataManager._TotalDataCount);

        List<object> tmpList = new List<object>();

        tmpList.Clear();
        // The out argument replaces the list created above. Buff entries come first and detail
        // entries are appended after them, so one InsertRange at index 0 keeps buffs at the top.
        mCarrier.GetCarrierBuffInfo(true, out tmpList);
        List<object> detailList;
        mCarrier.GetCarrierDetailInfo(true, out detailList);
        tmpList.AddRange(detailList);

        _GridCarrierDetail.InsertRange(0, tmpList);

        // The grid's parent object holds the scroll view. Updating its panel and calling
        // ResetPosition after the rows are inserted moves the view back to its start for the new
        // content.
        GameObject scrollViewObject = (_GridCarrierDetail.transform.parent).gameObject;
        if (scrollViewObject != null)
        {
            scrollViewObject.GetComponent<UIPanel>().Update();
            scrollViewObject.GetComponent<UIScrollView>().ResetPosition();
        }
    }

    /// <summary>
    /// Returns null when no field object is current. Otherwise it asks the user data for the
    /// carrier whose ID is stored on the current object's builder.
    /// </summary>
    private static Carrier GetCarrier()
    {
		if (null == FieldObject.CurFieldObject)
			return null;

        GameLogic.Field.FieldObjBuilder focObject = FieldObject.CurFieldObject.foBuild;

        return NrTSingleton<User>.Instance.GetCarrierInfo(focObject.carrierID);
    }

    /// <summary>
    /// Refreshes the carrier rows that are on screen in place, without rebuilding the grid data,
    /// and only while the form is both active and visible. Null rolling objects, objects without
    /// GridItem_CarrierDetail, and rows with no Info are skipped.
    /// </summary>
    public void UpdateData()
    {
        if (gameObject.activeInHierarchy == true && Visible == true)
        {
            GridItem_CarrierDetail script = null;

            for (int i = 0; i < _GridCarrierDetail._rollingObjManager.RollingObjList.Count; i++)
            {
                if (_GridCarrierDetail._rollingObjManager.RollingObjList[i] == null)
                {
                    continue;
                }

                script = _GridCarrierDetail._rollingObjManager.RollingObjList[i]._obj.GetComponent<GridItem_CarrierDetail>();
                if (script == null)
                {
                    continue;
                }

                if (script.Info == null)
                    continue;

                script.SetGridData();
            }
        }
    }

    /// <summary>
    /// Rebuilds whichever tab is current: its grid is cleared first, then the matching fill method
    /// runs. With _curTabType None nothing is cleared or filled.
    /// </summary>
    public void UpdataDetailInfo()
    {
        ClearGrid(_curTabType);

        switch (_curTabType)
        {
            case TabType.CARRIER:
                SetCarrierInfo();
                break;
            case TabType.CARRIER_SHIP:
                SetCarrierUnit_Ship();
                break;
            case TabType.CARRIER_SQUADRON:
                SetCarrierUnit_Squadron();
                break;
            case TabType.CARRIER_ARMY:
                SetCarrierUnit_Army(_carrierInfo);
                break;
        }
    }

    void OnClick_Exit()
    {
        Close();
        PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);
    }

    /// <summary>
    /// Selecting the tab that is already current returns early, so only the visuals of a real
    /// change are applied. Every tab is then set: the one whose TabOnNum equals comp shows its on
    /// object and hides its off object, and all others do the opposite.
    /// </summary>
    void SelectTabActive( Components comp, TabType type )
    {
        if (_curTabType == type)
        {
            return;
        }

        _curTabType = type;

        for (int i=0;i<_TabCtrl.TabList.Count;i++)
        {
            TabControl.Tab tab = _TabCtrl.TabList[i];

            if ((int)comp == tab.TabOnNum)
            {
                SetActive((Components)tab.TabOnNum, true);
                SetActive((Components)tab.TabOffNum, false);
            }
            else
            {
                SetActive((Components)tab.TabOffNum, true);
                SetActive((Components)tab.TabOnNum, false);
            }
        }
    }

    public void SetTabCarrierFieldDetail()
    {
        // Called from UISetting and from the carrier button. The unit grids are not cleared here,
        // only hidden together with Contents_Unit.
        SelectTabActive(Components.Carrier_On, TabType.CARRIER);

        SetActive(Components.Contents_Information, true);
        SetActive(Components.Contents_Unit, false);

        SetActive(Components.Btn_Supply, false);
        SetActive(Components.Btn_Repair, true);
        SetActive(Components.Bg_Bottom, true);

        SetCarrierInfo();
    }

    public void OnClick_CarrierMoreInfo()
    {
        SetTabCarrierFieldDetail();
    }

    public void OnClick_Ship()
    {
        // The unit grids are emptied and the ship grid is shown before the tab state changes. The
        // refill below therefore starts from an empty grid even when the ship tab was already
        // selected.
        ClearAllGrid(Components.Grid_Ship);
        SelectTabActive(Components.Ship_On, TabType.CARRIER_SHIP);

        SetActive(Components.Contents_Unit, true);
        SetActive(Components.Contents_Information, false);

        SetActive(Components.Btn_Supply, false);
        SetActive(Components.Btn_Repair, false);
        SetActive(Components.Bg_Bottom, false);

        SetCarrierUnit_Ship();
    }

    /// <summary>
    /// Accepts a ship only if it is not null, its ShipUID is zero or more, its CarrierID is above
    /// zero and its ShipGroupID is exactly zero.
    /// </summary>
    bool CheckAbleShip(Ship ship)
    {
        if (null == ship)
            return false;

        // 정비중인 전함
        if (ship.ShipUID < 0) return false;

        // 항모에 탑승되지 않은 전함
        if (ship.CarrierID <= 0) return false;

        // 함대에 소속된 전함
        if (ship.ShipGroupID != 0) return false;

        return true;
    }

    /// <summary>
    /// Collects ships accepted by checkFunc from the user's main ship dictionary and then from the
    /// bunker dictionary. It returns an empty list when neither has a match.
    /// </summary>
    List<Ship> GetShiplist(System.Func<Ship, bool> checkFunc)
    {
        List<Ship> _shipList = new List<Ship>();

        Dictionary<long, Ship>.Enumerator e = NrTSingleton<User>.Instance._dicShipInfo.GetEnumerator();

        while (e.MoveNext())
        {
            Ship sInfo = e.Current.Value;
            if (false == checkFunc(sInfo))
                continue;

            _shipList.Add(sInfo);
        }

        Dictionary<long, Ship>.Enumerator dic = NrTSingleton<User>.Instance._dicShipBunkerInfo.GetEnumerator();

        while (dic.MoveNext())
        {
            Ship bInfo = dic.Current.Value;
            if (false == checkFunc(bInfo))
                continue;

            _shipList.Add(bInfo);
        }

        return _shipList;
    }

    public void SetCarrierUnit_Ship()
    {
        // The ship and squadron tabs hide the bottom bar and set the scroll view's bottom anchor
        // offset to 0. The army tab sets it to 85 while the bar is shown.
        _scrollView_Carrier.bottomAnchor.relative = 0;

        List<Ship> shipList = GetShiplist(CheckAbleShip);
        // With no matching ships the grid is left empty, and the scroll view is not reset.
        if (shipList.Count <= 0)
        {
            return;
        }
        // Sort
        shipList.Sort(delegate (Ship a, Ship b) {
            int iCompare = 0;

            if (null != a && null != b)
            {
                // 함선 종류
                iCompare = (b.ShipKind.CompareTo(a.ShipKind));
                if (iCompare != 0)
                    return iCompare;

                // 함선별 전투력
                int iUnitPower_A = a.m_curGunPowerToAircraft + a.m_curGunPowerToShip + a.m_curGunPowerToTroop;
                iCompare = (b.m_curGunPowerToAircraft + b.m_curGunPowerToShip + b.m_curGunPowerToTroop).CompareTo(iUnitPower_A);
                if (iCompare != 0)
                    return iCompare;

                // 수송량 큰 순서
                iCompare = b.GetCurMaxLodage().CompareTo(a.GetCurMaxLodage());
                if (iCompare != 0)
                    return iCompare;
            }

            iCompare = b.ShipUID.CompareTo(a.ShipUID);
            if (iCompare != 0)
                return iCompare;

            return iCompare;
        });
        
        List<object> objList = new List<object>();

        for (int i = 0; i < shipList.Count; ++i)
        {
            // A ship whose kind has no ShipInfo entry is left out of the grid, even though it
            // passed the filter.
            Datas.ShipInfoData sData = Datas.ShipInfo.Find(shipList[i].ShipKind);
            if (null == sData)
                continue;

            Ship target_Ship = shipList[i];
            if (null == target_Ship)
                continue;

            FieldCarrierUnit_Ship data = new FieldCarrierUnit_Ship();
            data.SetNrData(target_Ship, sData);
            objList.Add(data);
        }

        _GridShiDetail.InsertRange(0, objList);

        GameObject scrollViewObject = (_GridShiDetail.transform.parent).gameObject;
        if (scrollViewObject != null)
        {
            scrollViewObject.GetComponent<UIPanel>().Update();
            scrollViewObject.GetComponent<UIScrollView>().ResetPosition();
        }
    }

    public void OnClick_Squadron()
    {
        ClearAllGrid(Components.Grid_Air);
        SelectTabActive(Components.Squadron_On, TabType.CARRIER_SQUADRON);

        SetActive(Components.Contents_Unit, true);
        SetActive(Components.Contents_Information, false);

        SetActive(Components.Btn_Supply, false);
        SetActive(Components.Btn_Repair, false);
        SetActive(Components.Bg_Bottom, false);

        SetCarrierUnit_Squadron();
    }

    /// <summary>
    /// Rejects a squadron that is null, has a non-positive ID, has neither a position nor an
    /// aircraft kind, has level or aircraft kind at zero or below, has no carrier ID above zero, or
    /// has a ship group ID above zero.
    /// </summary>
    bool CheckAbleSquadron(Squadron squadron)
    {
        if (null == squadron)
            return false;

        if (squadron.m_lSquadronID <= 0 || (squadron.m_sSquadronPosition <= 0 && squadron.m_iAircraftKind <= 0))
        {
            return false;
        }

        // 배우지 않은 비행대
        if (squadron.m_sSquadronLevel <= 0 || squadron.m_iAircraftKind <= 0)
        {
            return false;
        }

        // 항공모함에 탑승되지 않은 비행대
        if (squadron.m_lCarrierID <= 0)
        {
            return false;
        }

        // 함대에 소속된 비행대
        if (squadron.m_lShipGroupID > 0)
        {
            return false;
        }
        return true;
    }

    /// <summary>
    /// Same walk as GetShiplist, over the squadron dictionary and then the squadron bunker
    /// dictionary.
    /// </summary>
    List<Squadron> GetSquadronlist(System.Func<Squadron, bool> checkFunc)
    {
        List<Squadron> _squadList = new List<Squadron>();

        Dictionary<long, Squadron>.Enumerator e = NrTSingleton<User>.Instance.m_DicSquadron.GetEnumerator();

        while (e.MoveNext())
        {
            Squadron sInfo = e.Current.Value;
            if (false == checkFunc(sInfo))
                continue;

            _squadList.Add(sInfo);
        }

        Dictionary<long, Squadron>.Enumerator dic = NrTSingleton<User>.Instance.m_DicSquadronBunkerInfo.GetEnumerator();

        while (dic.MoveNext())
        {
            Squadron sInfo = dic.Current.Value;
            if (false == checkFunc(sInfo))
                continue;

            _squadList.Add(sInfo);
        }

        return _squadList;
    }

    public void SetCarrierUnit_Squadron()
    {
        _scrollView_Carrier.bottomAnchor.relative = 0;

        List<Squadron> squadronList = GetSquadronlist(CheckAbleSquadron);

        if (squadronList.Count <= 0)
        {
            return;
        }
            
        // Sort
        squadronList.Sort(delegate (Squadron a, Squadron b) {
            int iCompare = 0;
            if (null != a && null != b)
            {
                Datas.AircraftInfoData AInfo = Datas.AircraftInfo.Find(a.m_iAircraftKind, a.m_sSquadronLevel);
                Datas.AircraftInfoData BInfo = Datas.AircraftInfo.Find(b.m_iAircraftKind, b.m_sSquadronLevel);

                if (null != AInfo && null != BInfo)
                {
                    iCompare = BInfo.AircraftPriority.CompareTo(AInfo.AircraftPriority);
                    if (iCompare != 0)
                        return iCompare;
                }

                // 비행대 전투력
                long lSquadronPower_A = a.GetGunPowerToAircraft() + a.GetGunPowerToShip();
                iCompare = (b.GetGunPowerToAircraft() + b.GetGunPowerToShip()).CompareTo(lSquadronPower_A);
                if (iCompare != 0)
                    return iCompare;
            }

            // 비행대 고유번호 큰 순서
            iCompare = b.m_lSquadronID.CompareTo(a.m_lSquadronID);
            if (iCompare != 0)
                return iCompare;

            return iCompare;
        });

        List<object> objList = new List<object>();
        for (int i = 0; i < squadronList.Count; ++i)
        {
            Squadron target_Squadron = squadronList[i];
            if (null == target_Squadron)
                continue;

            // Unlike the ship tab, a missing aircraft entry does not skip the row. SetNrData
            // receives whatever Find returned.
            Datas.AircraftInfoData aircraftData = Datas.AircraftInfo.Find(target_Squadron.m_iAircraftKind, target_Squadron.m_sSquadronLevel);
            
            FieldCarrierUnit_Squadron data = new FieldCarrierUnit_Squadron();
            data.SetNrData(target_Squadron, aircraftData);
            objList.Add(data);
        }

        _GridAirDetail.InsertRange(0, objList);
        GameObject scrollViewObject = (_GridAirDetail.transform.parent).gameObject;
        if (scrollViewObject != null)
        {
            scrollViewObject.GetComponent<UIPanel>().Update();
            scrollViewObject.GetComponent<UIScrollView>().ResetPosition();
        }
    }

    public void OnClick_Army()
    {
        ClearAllGrid(Components.Grid_Army);
        SelectTabActive(Components.Army_On, TabType.CARRIER_ARMY);

        SetActive(Components.Contents_Unit, true);
        SetActive(Components.Contents_Information, false);

        // The army tab is the only tab with the supply button; it shows supply and the bottom bar
        // and hides repair.
        SetActive(Components.Btn_Supply, true);
        SetActive(Components.Bg_Bottom, true);

        SetActive(Components.Btn_Repair, false);
    
        // Takes the carrier found in Open rather than reading mCarrier.
        SetCarrierUnit_Army(_carrierInfo);
    }

    public void SetCarrierUnit_Army(Carrier carrierInfo)
    {
        // The anchor offset is set before the null check, so it changes even when there is no
        // carrier to list.
        _scrollView_Carrier.bottomAnchor.relative = 85f;

        if (null == carrierInfo)
            return;
                
        List<object> objList = new List<object>();

        Dictionary<long, PROTOCOL.COMMON.CARRIER_FREIGHT_INFO>.Enumerator e = carrierInfo.FreightUnitDic.GetEnumerator();

        while (e.MoveNext())
        {
            PROTOCOL.COMMON.CARRIER_FREIGHT_INFO tUnit = e.Current.Value;
            if (null == tUnit)
                continue;

            // Freight entries with no current lodage or no unit kind are not shown. Entries whose
            // kind has no ArmyInfo entry are dropped below.
            if (tUnit.curLodage <= 0 || tUnit.freightKind <= 0)
                continue;

            Datas.ArmyInfoData armyInfoData = Datas.ArmyInfo.Find(tUnit.freightKind);
            if (null != armyInfoData)
            {
                FieldCarrierUnit_Army data = new FieldCarrierUnit_Army();
                
                // The count stays 0 when the carrier has no hospital or no hospital unit matches.
                // Otherwise the first matching hospital unit's count is used and the search stops.
                int hospitalCount = 0;

                Hospital hospital = carrierInfo.carrierHospital;
                if (hospital != null)
                {
                    for (int j = 0; j < hospital.m_vHospitalUnit.Count; ++j)
                    {
                        UnitHospital unitHospital = hospital.m_vHospitalUnit[j];
                        if (unitHospital == null)
                        {
                            continue;
                        }

                        if (tUnit.freightKind == unitHospital.GetUnitKind())
                        {
                            hospitalCount = hospital.m_vHospitalUnit[j].GetUnitCount();
                            break;
                        }
                    }
                }

                data.SetNrData(armyInfoData, tUnit.curLodage, hospitalCount);
                objList.Add(data);
            }
        }

        _GridArmyDetail.InsertRange(0, objList);

        GameObject scrollViewObject = (_GridArmyDetail.transform.parent).gameObject;
        if (scrollViewObject != null)
        {
            scrollViewObject.GetComponent<UIPanel>().Update();
            scrollViewObject.GetComponent<UIScrollView>().ResetPosition();
        }
    }

    void OnClick_Carrier_Repair()
    {
        PublicSoundMethod.Play_CommonN3DIcon(AudioManager.ePlayType.FORCE);

        // The repair dialog takes the carrier ID from the current field object's builder, as
        // GetCarrier does, and not from the stored carrier.
        CarrierRepairDlg dlg = UIFormManager.Instance.GetUIForm<CarrierRepairDlg>("CarrierRepairDlg", "UI Root");
        if (dlg != null)  
        {
            GameLogic.Field.FieldObjBuilder focObject = FieldObject.CurFieldObject.foBuild;

            dlg.selectCarrierID = focObject.carrierID;
            dlg.Open();
        }
    }

    void OnClick_Supply()
    {
        // While a carrier supply unit is already working, an error popup is shown and no dialog
        // opens.
        if(NrTSingleton<Territory>.Instance.IsWorkingCarrierSupplyUnit())
        {
            PublicUIMethod.SetPopUpAlarmMsg(NTextManager.Instance.GetText("ERROR_ARMY_REINFORCEMENT_FAIL"));
            return;
        }

        // The casts keep only the low 16 bits, so positions outside -32768 to 32767 wrap around.
        short sPosX = (short)_carrierInfo.m_iPosX;
        short sPosY = (short)_carrierInfo.m_iPosY;

        AttackOrganizationData orgDlgBattleData = new AttackOrganizationData(sPosX, sPosY, Datas.eATTACK_MODE.CARRIER_SUPPLY);

        // The organisation data is built from the carrier's position in CARRIER_SUPPLY mode. SetUI
        // receives it before CarrierOwnArmy is called on the opened dialog.
        CarrierSupplyOrganizationDlg dlg = UIFormManager.Instance.OpenUIForm<CarrierSupplyOrganizationDlg>("CarrierSupplyOrganizationDlg", "UI Root", true);
        if (null != dlg)
        {
            dlg.SetUI(orgDlgBattleData);
            dlg.CarrierOwnArmy();
        }
    }
}
