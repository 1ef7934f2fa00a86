/*
 * Dialog for loading aircraft as freight onto a squadron. InitDlg looks up the squadron and runs
 * SetInfo, which shows an alarm and closes when the HP rate is below the maximum and otherwise
 * rebuilds the grid; InitDlg then resets each grid item through StartInfo. The per-row counts are
 * GridItem_CarrierSquadronOrganiztionInfo objects in the grid's data list.
 * GetTotalCurFrightAircraftCount, CalcSquadronFreightInfo, GetOrderFreightCount and FreightProcess
 * all scan that list. Save runs FreightProcess, which checks the HP rate, the number of loaded
 * kinds and whether any count changed before it closes the dialog.
 */
using System.Collections.Generic;
using UnityEngine;

public class CarrierSquadronOrganizationDlg : UIForm
{
    public enum Components
    {
        Label_fleet,
        Button_Return,
        Label_Notice,
        Grid_Aircraft,
        Slider_Powder,
        Label_PowderNum,
        Label_Powder,
        Button_Save,
        Button_Reset,
        Label_Total,
        Label_Boarding,
        Label_Title,
    }

    private ScrollGrid.InfinityGrid _GridAircraft;
    /// <summary>
    /// Set only by CalcSquadronFreightInfo, as 4 minus the loaded total. It goes negative when more
    /// than 4 are loaded.
    /// </summary>
    private int remainFreight = 0;
    private Squadron curSquadronInfo = null;

    /// <summary>
    /// Minimum HP rate a squadron needs before it can be organised. It comes from the const table
    /// here and is read again in Init.
    /// </summary>
    private int m_iMaxHPRate = Datas.ConstInfo.SquadronHpMaxRate;
    /// <summary>
    /// Maximum number of rows with a positive count, one per aircraft kind, that FreightProcess
    /// accepts.
    /// </summary>
    private int m_iMaxFreightAircraftKind = 5;
    private UILabel _LabelBoading;

    /// <summary>
    /// Cleared by CalcSquadronFreightInfo when no room is left. Set back to true by that method and
    /// by InitFreightInfoGridItem.
    /// </summary>
    bool loadable = true;
    public CarrierSquadronOrganizationDlg()
    {

    }
    public void SetLoadable(bool bValue) { loadable = bValue; }
    public bool IsLodable() { return loadable; }
    public int GetRemainFreightNum() { return remainFreight;  }
    public override void Init()
    {
        base.Init();
        // Init also runs from SetInfo, so it must stay repeatable. The component check keeps the
        // template from getting a second script, and the grid restarts with no rows each time.
        _GridAircraft = GetControl<ScrollGrid.InfinityGrid>(Components.Grid_Aircraft);
        GameObject gridItem = _GridAircraft._serializeInfo.item;
        _LabelBoading = GetControl<UILabel>(Components.Label_Boarding);
        if (gridItem.GetComponent<GridItem_CarrierSquadronOrganiztion>() == null)
            gridItem.AddComponent<GridItem_CarrierSquadronOrganiztion>();
        gridItem.SetActive(false);

        List<object> aircraftItems = new List<object>();
        _GridAircraft.Init(aircraftItems, gridItem);

        m_iMaxHPRate = Datas.ConstInfo.SquadronHpMaxRate;
    }
    public override void BindUIControls()
    {
        base.BindUIControls();
        BindControl<Components>();
    }
    public override void BindUIEvents()
    {
        base.BindUIEvents();
        BindEvent<UIButton>(Components.Button_Return, () => OnClick_Return());
        BindEvent<UIButton>(Components.Button_Save, FreightProcess);
        BindEvent<UIButton>(Components.Button_Reset, InitFreightInfoGridItem);
    }
    public override void Open()
    {
        base.Open();
    }
    /// <summary>
    /// Order matters: the squadron is set and the grid rebuilt before StartInfo resets the items.
    /// If the lookup fails, curSquadronInfo keeps its old value, but the items are still reset.
    /// </summary>
    public void InitDlg(long squadronID)
    {
        SetCurSquadronFreightAllInfo(squadronID);
        InitFreightInfoGridItem();
    }
    public void InitGridItem()
    {
        _GridAircraft.RemoveRange(0, _GridAircraft._dataManager._TotalDataCount);
    }
    public override void Close()
    {
        base.Close();
    }
    public override void Close_End()
    {
        base.Close_End();
        // Hides the form and empties the grid so the next open starts with no rows. CloseProcess
        // empties the grid the same way.
        Visible = false;
        _GridAircraft.RemoveRange(0, _GridAircraft._dataManager._TotalDataCount);
    }
    public override void CloseProcess()
    {
        base.CloseProcess();
        _GridAircraft.RemoveRange(0, _GridAircraft._dataManager._TotalDataCount);
    }
    public void OnClick_Return()
    {
        PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);
        Close();
    }
    /// <summary>
    /// GetFirstItem, GetFirstItemSlider and AlreadyMax all use the first pooled rolling object that
    /// carries the organisation script and is active in the hierarchy. Inactive pooled objects are
    /// skipped. When none is found, they return null, null and false.
    /// </summary>
    public GameObject GetFirstItem()
    {
        foreach (var i in _GridAircraft._rollingObjManager.RollingObjList)
        {
            if (i == null || i._obj == null)
                continue;

            GridItem_CarrierSquadronOrganiztion data = i._obj.GetComponent<GridItem_CarrierSquadronOrganiztion>();
            if (data != null && data.gameObject.activeInHierarchy) {
                return data.gameObject;
            }
        }
        return null;
    }

    public GameObject GetFirstItemSlider()
    {
        foreach (var i in _GridAircraft._rollingObjManager.RollingObjList)
        {
            if (i == null || i._obj == null)
                continue;

            GridItem_CarrierSquadronOrganiztion data = i._obj.GetComponent<GridItem_CarrierSquadronOrganiztion>();
            if (data != null && data.gameObject.activeInHierarchy)
            {
                return data.GetSlider();
            }
        }

        return null;
    }

    public bool AlreadyMax()
    {
        foreach (var i in _GridAircraft._rollingObjManager.RollingObjList)
        {
            if (i == null || i._obj == null)
                continue;

            GridItem_CarrierSquadronOrganiztion data = i._obj.GetComponent<GridItem_CarrierSquadronOrganiztion>();
            if (data != null && data.gameObject.activeInHierarchy)
            {
                return data.AlreadyMax();
            }
        }

        return false;
    }

    /// <summary>
    /// Bound to Reset and called by InitDlg. It plays the click sound, allows loading again and
    /// calls StartInfo on every organisation item under the grid object. GetComponentsInChildren
    /// without includeInactive skips inactive items.
    /// </summary>
    public void InitFreightInfoGridItem()
    {
        PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);
        loadable = true;

        GridItem_CarrierSquadronOrganiztion[] gridList = _GridAircraft.gameObject.GetComponentsInChildren<GridItem_CarrierSquadronOrganiztion>();
        for (int i = 0; i < gridList.Length; i++ )
        {
            if (gridList[i] == null)
                continue;

            gridList[i].StartInfo();
        }
    }
    /// <summary>
    /// Counts rows, not aircraft: each row with a positive squadron ID, a positive kind and a count
    /// above zero adds 1. For example, rows with counts 3, 0 and 1 give 2.
    /// </summary>
    private int GetOrderFreightCount()
    {
        int orderCount = 0;
        for (int i = 0; i < _GridAircraft._dataManager._TotalDataList.Count; i++)
        {
            var data = _GridAircraft._dataManager._TotalDataList[i] as GridItem_CarrierSquadronOrganiztionInfo;
            if (data == null)
                continue;

            if (data.m_SquadronInfo == null)
                continue;
            if (data.m_SquadronInfo.m_lSquadronID <= 0)
                continue;

            int aircraftKind = data.m_iAircraftKind;
            if (aircraftKind <= 0)
                continue;

            int curCount = data.m_iCurFreightAircraftCount;
            if (curCount > 0)
            {
                orderCount += 1;
            }
        }
        return orderCount;
    }
    /// <summary>
    /// The sound and the tutorial click notice come before any check, so both happen even when the
    /// save is rejected.
    /// </summary>
    public void FreightProcess(GameObject sender)
    {
        AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "TWork_Complete_ArmyHire",AudioManager.ePlayType.FORCE);
        NrTSingleton<TutorialManager>.Instance.OnClear(TutorialStep.TutorialStep_Type.DLGCLICK, this.name, sender.name); 

        if (curSquadronInfo == null)
            return;

        // Below the max HP rate the save is dropped with no alarm, unlike SetInfo, which shows
        // one.
        if (curSquadronInfo.m_iHPRate < m_iMaxHPRate)
            return;

        int orderCount = GetOrderFreightCount();
        // With the limit at 5, a sixth row with a positive count raises the alarm and stops the
        // save.
        if (orderCount > this.m_iMaxFreightAircraftKind)
        {
            PopUpAlarmDlg arlam = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>("PopUpAlarmDlg", "UI Root", true);
            arlam.Set(ValtaNix.NTextManager.Instance.GetText("ERROR_SHIP_ORGANIZATION_CLASS"),
                "Round_Alarm", 
                UICom_AlarmInfo.ALARM_TYPE.NONE,
                "Atlas_Common"
                );
        return;
        }

        List<KeyValuePair<int, int>> curFcList = new List<KeyValuePair<int, int>>();
        List<KeyValuePair<int, int>> orderFcList = new List<KeyValuePair<int, int>>();
        List<int> aircraftList = new List<int>();
        for (int i = 0; i < _GridAircraft._dataManager._TotalDataList.Count; i++)
        {
            var data = _GridAircraft._dataManager._TotalDataList[i] as GridItem_CarrierSquadronOrganiztionInfo;
            if (data == null)
                continue;

            if (data.m_SquadronInfo == null)
                continue;
            if (data.m_SquadronInfo.m_lSquadronID <= 0)
                continue;

            int aircraftKind = data.m_iAircraftKind;
            if (aircraftKind <= 0)
                continue;

            int curCount = data.m_iCurFreightAircraftCount;
            if (curCount < 0)
                continue;

            // diffCount is the original count minus the current count, so unloading gives a
            // positive value and loading a negative one. For example, original 2 and current 3
            // give -1. Only rows whose count changed are added to orderFcList.
            int diffCount = data.m_iOriFreightAircraftCount - data.m_iCurFreightAircraftCount;
            curFcList.Add(new KeyValuePair<int,int>(aircraftKind, curCount));
            if (diffCount != 0)
            {
                orderFcList.Add(new KeyValuePair<int, int>(aircraftKind, diffCount));
            }

            // Adds the kind once per loaded aircraft; for example, 3 aircraft of kind 7 add 7, 7,
            // 7.
            for (int j = 0; j < curCount; j++)
            {
                aircraftList.Add(aircraftKind);
            }
            
        }

        // If no row changed, the same alarm text is shown and the dialog stays open. Otherwise it
        // closes.
        if (orderFcList.Count <= 0)
        {
            PopUpAlarmDlg arlam = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>("PopUpAlarmDlg", "UI Root", true);
            arlam.Set(ValtaNix.NTextManager.Instance.GetText("ERROR_SHIP_ORGANIZATION_CLASS"),
                "Round_Alarm", 
                UICom_AlarmInfo.ALARM_TYPE.NONE,
                "Atlas_Common"
                );
            return;
        }

        Close();
    }
    /// <summary>
    /// Only when a squadron is set and the form is active in the hierarchy is the boarding label
    /// rewritten. The format gets the loaded total and 4 as its two arguments.
    /// </summary>
    public override void UIUpdate()
    {
        base.UIUpdate();

        if (curSquadronInfo == null)
            return;

        if (this.gameObject.activeInHierarchy)
        {
            _LabelBoading.text = string.Format(ValtaNix.NTextManager.Instance.GetText("UI_SQUADRON_ORGANIZATION_FIGHTER_COUNT_FORMAT"), GetTotalCurFrightAircraftCount(),
                4);
        }
    }

    /// <summary>
    /// Sums only positive counts, so a row with a zero or negative count adds nothing. Entries of
    /// other types are skipped.
    /// </summary>
    public int GetTotalCurFrightAircraftCount()
    {
        int curCount = 0;
        for (int i = 0; i < _GridAircraft._dataManager._TotalDataList.Count; i++)
        {
            var data = _GridAircraft._dataManager._TotalDataList[i] as GridItem_CarrierSquadronOrganiztionInfo;
            if (data == null)
                continue;

            if (data.m_iCurFreightAircraftCount > 0)
            {
                curCount += data.m_iCurFreightAircraftCount;
            }
        }

        return curCount;
    }

    /// <summary>
    /// For example, 3 loaded aircraft give remainFreight 1 and loadable true. 4 or more give 0 or
    /// less and loadable false.
    /// </summary>
    public void CalcSquadronFreightInfo()
    {
        if( curSquadronInfo == null )
            return;

        remainFreight = 4 - GetTotalCurFrightAircraftCount();
        if(remainFreight <= 0)
        {
            loadable = false;
        }
        else
        {
            loadable = true;
        }
    }

    /// <summary>
    /// Returns with nothing changed when there is no User instance or no squadron with that ID.
    /// Otherwise it stores the squadron, writes its position into the notice label and rebuilds the
    /// grid.
    /// </summary>
    public void SetCurSquadronFreightAllInfo(long squadronID)
    {
        if (NrTSingleton<User>.Instance == null)
            return;

        Squadron squadronInfo = NrTSingleton<User>.Instance.GetSquadron(squadronID);
        if (squadronInfo == null)
            return;
        
        curSquadronInfo = squadronInfo;
        SetText(Components.Label_Notice, string.Format(ValtaNix.NTextManager.Instance.GetText("UI_SQUADRON_NAME"), curSquadronInfo.m_sSquadronPosition));

        SetInfo();
    }

    void SetInfo()
    {
        // A squadron below the max HP rate gets an alarm and the dialog closes before the grid is
        // touched.
        if(curSquadronInfo.m_iHPRate < m_iMaxHPRate)
        {
            PopUpAlarmDlg arlam = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>("PopUpAlarmDlg", "UI Root", true);
            arlam.Set(ValtaNix.NTextManager.Instance.GetText("ERROR_SHIP_NOT_ORGANIZE_EMPTY_ENDURANCE"), 
                "Round_Alarm", 
                UICom_AlarmInfo.ALARM_TYPE.NONE,
                "Atlas_Common"
                );
            Close();
            return;
        }

         List<object> _ListInfoTable = new List<object>();
        _ListInfoTable.Clear();

        // The grid is emptied, Init is re-run and an empty list is inserted, so the grid holds no
        // rows afterwards. JumpOnTarget(0, true, true) then moves the view to index 0.
        _GridAircraft.RemoveRange(0, _GridAircraft._dataManager._TotalDataCount);

        Init();
        _GridAircraft.InsertRange(0, _ListInfoTable);
        _GridAircraft.JumpOnTarget(0, true, true);
    }
}
