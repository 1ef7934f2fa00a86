/*
 * Lists level-1 fighter aircraft from AircraftInfo in a recycling InfinityGrid, three per row,
 * under a header with the owned and maximum squadron counts. SetHangarList rebuilds the rows on
 * each refresh. It keeps the previous selection when that slot is still selectable and otherwise
 * falls back to the first slot of row 0. Other code looks up rows through GetGridItem, asks for
 * refreshes through UpdateGridItemInfo, finds a kind's row and slot for highlighting, and reads
 * repair data from m_RepairWorkList. OpenAirFactoryDlg is the static entry point that forces a
 * full grid reinit.
 */
using UnityEngine;
using System.Collections.Generic;
using Datas;
using ScrollGrid;
using ValtaNix;

public class Hangar_Dlg : UIForm
{

    #region Editor delegation

    public enum Components
    {
        Info,
        Label_Title,
        Label_OwnNum,
        Label_Own,
        Grid_Info,
        GridItem_NoHaving,
        Button_x,
        Back_Collider,
    }
    #endregion

    /// <summary>
    /// Rows hold GridItem_HangarInfo data; their rolling objects carry a GridItem_HangarList
    /// component.
    /// </summary>
    private InfinityGrid _GridSquadron;

    /// <summary>
    /// Slots per row, which is also why UpdateGridItemInfo checks m_Squadron indexes 0 to 2.
    /// </summary>
    private const int m_iGridLine = 3;

    private GameObject m_GridItemNoHaveObject;

    /// <summary>
    /// Static so OpenAirFactoryDlg can clear it; when false, the next SetHangarList reruns
    /// InitGridInfo with ForceInit, which sets it back to true.
    /// </summary>
    private static bool m_bInitialized = false;

    /// <summary>
    /// Row (Y) and slot (X) of the current selection, set to -1 by SetHangarList; Y is matched
    /// against a row's ItemIndex.
    /// </summary>
    public int m_iSelectedIndexY;
    public int m_iSelectedIndexX;
    /// <summary>
    /// Squadron id (first WORK_INFO value) and aircraft kind of the running CREATE_AIRCRAFT work,
    /// both 0 when no such work runs.
    /// </summary>
    public long m_lMakingSquadronID;
    public int m_iMakingAircraftKind;
    public Squadron m_launchingSquadron;

    public PROTOCOL.COMMON.WORK_INFO m_WorkInfo = null;
    /// <summary>
    /// Repair work keyed by id; GetRepairCompleteTime and GetRepairWorkID search it by TARGET_IDX.
    /// </summary>
    private Dictionary<long, PROTOCOL.COMMON.WORK_INFO> m_RepairWorkList = new Dictionary<long, PROTOCOL.COMMON.WORK_INFO>();

    WaitForSeconds updateTime = new WaitForSeconds(3.0f);

    public override void Init()
    {
        base.Init();

        // Aircraft data is loaded only when the map is still empty.
        if (AircraftInfo.datasMap.Count == 0)
        {
            AircraftInfo.Load();
        }

        _GridSquadron = GetControl<InfinityGrid>(Components.Grid_Info);

        m_GridItemNoHaveObject = GetGameObject(Components.GridItem_NoHaving);
        // The NoHaving object becomes the row template and is hidden, so only the grid's copies
        // are shown.
        m_GridItemNoHaveObject.AddComponent<GridItem_HangarList>();
        m_GridItemNoHaveObject.SetActive(false);
        InitGridInfo(true);
        
    }

    public override void Refresh()
    {
        base.Refresh();
        SetHangarList(false);
    }

    private void InitGridInfo(bool isFirstInit)
    {
        m_bInitialized = true;

        // The template is set before Init or ForceInit so the grid builds its rows from the
        // NoHaving object.
        _GridSquadron._serializeInfo.item = m_GridItemNoHaveObject;

        SetText(Components.Label_Title, NTextManager.Instance.GetText("UI_AIRFACTORY_LISTBOOK_TITLE"));
        int iOwnNum = NrTSingleton<User>.Instance.GetValidSquadronCount();
        int iMaxNum = NrTSingleton<User>.Instance.MaxSquadronSlotCountByHangarLv();
        // The owned valid squadron count and the hangar level's slot maximum fill the first two
        // placeholders of the localized count text.
        string strCount = string.Format(NTextManager.Instance.GetText("UI_HANGAR_LISTBOOK_OWN_COUNT"), iOwnNum, iMaxNum);
        SetText(Components.Label_Own, strCount);

        List<object> grid_list = new List<object>();

        // The first setup uses Init; later rebuilds call ForceInit so an already initialised grid
        // is set up again.
        if(isFirstInit)
        {
            _GridSquadron.Init(grid_list, m_GridItemNoHaveObject);
        }
        else
        {
            _GridSquadron.ForceInit(grid_list, m_GridItemNoHaveObject);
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

        BindEvent<UIButton>(Components.Button_x, OnClick_Return);
        BindEvent<UIButton>(Components.Back_Collider, OnClick_EmptySpace);
    }

    /// <summary>
    /// A tap outside the panel closes the form.
    /// </summary>
    private void OnClick_EmptySpace()
    {
        Close();
    }

    //--------------------------------------------------------------------------------------
    // 상태 변환
    //--------------------------------------------------------------------------------------
    public override void Open()
    {
        base.Open();

        if (TerritoryObjectController.CurTerritoryObjectController != null)
        {
            // Opening the hangar list drops any current territory object selection.
            TerritoryObjectController.CurTerritoryObjectController = null;
        }
    }

    public override void Show()
    {
        base.Show();
        // Each show scrolls the grid back to its first row.
        _GridSquadron.CenterOnTarget(0);
    }

    public void CloseUI()
    {
        // Closes through UIFormManager by form name rather than calling Close directly.
        UIFormManager.Instance.CloseUIForm<Hangar_Dlg>("Hangar_Dlg");
    }

    public override void Close()
    {
        base.Close();
    }

    public override void Close_End()
    {
        base.Close_End();
    }

    public override void CloseProcess()
    {
        base.CloseProcess();
        // All row data is removed on close, so the next open starts from an empty grid.
        _GridSquadron.RemoveRange(0, _GridSquadron._dataManager._TotalDataCount);
    }

    //--------------------------------------------------------------------------------------
    // 상태 처리
    //--------------------------------------------------------------------------------------
    public override void UIUpdate()
    {
        base.UIUpdate();
    }

    //--------------------------------------------------------------------------------------
    // UI표시
    //--------------------------------------------------------------------------------------
    public void SetHangarList(bool isInit = false)
    {
        // The old row's visual selection is cleared before its data is replaced; the old indices
        // are kept to restore the selection afterwards.
        GridItem_HangarList oldSelectedGridItem = GetGridItem(m_iSelectedIndexY);
        if (oldSelectedGridItem != null)
        {
            oldSelectedGridItem.DeselectedGridItem(m_iSelectedIndexX);
        }

        int oldIndexX = m_iSelectedIndexX;
        int oldIndexY = m_iSelectedIndexY;
        m_iSelectedIndexY = -1;
        m_iSelectedIndexX = -1;

        if (gameObject.activeInHierarchy == false)
        {
            gameObject.SetActive(true);
        }

        _GridSquadron.Clear();
        // Clear and RemoveRange empty the grid before new rows go in, so rows do not pile up
        // across refreshes.
        _GridSquadron.RemoveRange(0, _GridSquadron._dataManager._TotalDataCount);

        if(!m_bInitialized)
        {
            InitGridInfo(false);
        }

        GridItem_HangarInfo Info = null;

        List<object> grid_list = new List<object>();
        grid_list.Clear();

        m_lMakingSquadronID = 0;
        m_iMakingAircraftKind = 0;
        m_launchingSquadron = null;
        // A running CREATE_AIRCRAFT work gives the squadron id in Value[0] and the aircraft kind
        // in KIND.
        m_WorkInfo = NrTSingleton<Territory>.Instance.GetWorkInfoFromCommandType((int)PROTOCOL.WORK_CMD.CREATE_AIRCRAFT);

        if (m_WorkInfo != null)
        {
            m_lMakingSquadronID = m_WorkInfo.Value[0];
            m_iMakingAircraftKind = m_WorkInfo.KIND;
        }

        int iAircraftIndex = 0;
        int iEachIndex = 0;

        m_launchingSquadron = NrTSingleton<User>.Instance.GetLaunchingCeremonySquadron();

        Dictionary<int, Dictionary<short, AircraftInfoData>>.Enumerator enumerator = AircraftInfo.datasMap.GetEnumerator();

        while (enumerator.MoveNext())
        {
            var kv = enumerator.Current;
            Dictionary<short, AircraftInfoData> subMap = kv.Value;

            // Each kind's sub-map is read at key 1, and the entry is kept only if it is a level-1
            // fighter.
            AircraftInfoData newData = subMap[1];

            if (newData == null)
                continue;

            if (newData.Level != 1)
                continue;

            if (newData.AircraftType != (byte)ENUM_SQUADRON_TYPE.ST_FIGHTER)
                continue;


            // Three aircraft are packed per row: running indexes 0, 1 and 2 fill slots 0 to 2 of
            // row 0, and index 3 starts row 1 at slot 0. Info is created for the first accepted
            // aircraft because its index is 0.
            int iSubIndex = iEachIndex % m_iGridLine;

            if (iSubIndex == 0)
            {
                Info = new GridItem_HangarInfo();

                Info.ItemIndex = iAircraftIndex;
                Info.CurShowPage = 0;

                grid_list.Add(Info);
                iAircraftIndex++;
            }

            // Launching and in-production kinds are tested before the rest; each branch stores the
            // data, marks the slot eTypeNoHaveAircraft, records the running index and clears the
            // max-level flag.
            if (m_launchingSquadron != null && m_launchingSquadron.m_iAircraftKind == newData.Kind)
            {
                Info.m_AircraftInfoData[iSubIndex] = newData;
                Info.type[iSubIndex] = GridItem_HangarInfo.GridItem_ListType.eTypeNoHaveAircraft;
                Info.m_iEachItemIndex[iSubIndex] = iEachIndex;
                Info.m_bMaxLevel[iSubIndex] = false;
            }
            else if (m_lMakingSquadronID > 0 && m_iMakingAircraftKind == newData.Kind)
            {
                Info.m_AircraftInfoData[iSubIndex] = newData;
                Info.type[iSubIndex] = GridItem_HangarInfo.GridItem_ListType.eTypeNoHaveAircraft;
                Info.m_iEachItemIndex[iSubIndex] = iEachIndex;
                Info.m_bMaxLevel[iSubIndex] = false;
            }
            else
            {
                Info.m_AircraftInfoData[iSubIndex] = newData;
                Info.type[iSubIndex] = GridItem_HangarInfo.GridItem_ListType.eTypeNoHaveAircraft;
                Info.m_iEachItemIndex[iSubIndex] = iEachIndex;
                Info.m_bMaxLevel[iSubIndex] = false;
            }

            iEachIndex++;
        }

        // All rows are inserted at the front in one call, then the grid snaps into place.
        _GridSquadron.InsertRange(0, grid_list);
        _GridSquadron.UpdateSnap(true);

        // With isInit, row 0 slot 0 is selected. Otherwise the old slot is reselected unless it is
        // empty or in production, in which case row 0 slot 0 is used. If the old row has no
        // rolling object, including the -1 case, nothing is selected.
        if (isInit)
        {
            GridItem_HangarList newSelectedGridItem = GetGridItem(0);
            if (newSelectedGridItem != null)
            {
                newSelectedGridItem.SelectedGridItem(0);
            }
        }
        else
        {
            GridItem_HangarList selectedGridItem = GetGridItem(oldIndexY);

            if (selectedGridItem != null)
            {
                if (selectedGridItem.Info.type[oldIndexX] != GridItem_HangarInfo.GridItem_ListType.eTypeEmptyAircraft
                    && selectedGridItem.Info.type[oldIndexX] != GridItem_HangarInfo.GridItem_ListType.eTypeMakingAircraft)
                {
                    selectedGridItem.SelectedGridItem(oldIndexX);
                }
                else
                {
                    GridItem_HangarList newSelectedGridItem = GetGridItem(0);
                    if (newSelectedGridItem != null)
                    {
                        newSelectedGridItem.SelectedGridItem(0);
                    }
                }
            }
        }
    }

    public GridItem_HangarList GetGridItem(int iIndex)
    {
        // Only rows that currently own a rolling object can be found; entries with _idx -1 or no
        // object are skipped, and null means the row has no object now.
        foreach (RollingObject rollingObj in _GridSquadron._rollingObjManager.RollingObjList)
        {
            if (rollingObj == null || rollingObj._idx == -1 || rollingObj._obj == null)
                continue;

            GridItem_HangarList item = rollingObj._obj.GetComponent<GridItem_HangarList>();

            if (item != null)
            {
                if (item.Info.ItemIndex == iIndex)
                {
                    return item;
                }
            }
        }

        return null;
    }

    void ClearGrid()
    {
        _GridSquadron.RemoveRange(0, _GridSquadron._dataManager._TotalDataCount);
    }

    public void OnClick_Return(GameObject sender)
    {
        // The click sound plays before the form closes.
        PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);
        Close();
    }

    public void UpdateGridItemInfo(long lSquadronID)
    {
        // A row is refreshed through SetGridData when any of its three slots holds the squadron
        // id; each continue stops further slot checks for that row, so it is refreshed only once.
        if (_GridSquadron._rollingObjManager.RollingObjList.Count == 0)
            return;

        for (int i = 0; i < _GridSquadron._rollingObjManager.RollingObjList.Count; ++i)
        {
            RollingObject rollingObj = _GridSquadron._rollingObjManager.RollingObjList[i];
            if (rollingObj == null)
                continue;

            GridItem_HangarList item = rollingObj._obj.GetComponent<GridItem_HangarList>();
            if (item != null && item.Info != null)
            {
                if (item.Info.m_Squadron[0] != null && item.Info.m_Squadron[0].m_lSquadronID == lSquadronID)
                {
                    item.SetGridData();
                    continue;
                }

                if (item.Info.m_Squadron[1] != null && item.Info.m_Squadron[1].m_lSquadronID == lSquadronID)
                {
                    item.SetGridData();
                    continue;
                }

                if (item.Info.m_Squadron[2] != null && item.Info.m_Squadron[2].m_lSquadronID == lSquadronID)
                {
                    item.SetGridData();
                    continue;
                }
            }
        }
    }

    public static void OpenAirFactoryDlg()
    {
        // Cleared before opening, so this call's SetHangarList rebuilds the header and the grid
        // template.
        m_bInitialized = false;

        Hangar_Dlg dlg = UIFormManager.Instance.OpenUIForm<Hangar_Dlg>("Hangar_Dlg");
        if (dlg != null)
        {
            dlg.SetHangarList(false);
        }
    }

    public long GetRepairCompleteTime(Squadron Info)
    {
        // Returns the COMPLETETIME of the first repair work that targets the squadron, or 0 when
        // the list is empty or has no match.
        if (0 >= m_RepairWorkList.Count)
            return 0;

        Dictionary<long, PROTOCOL.COMMON.WORK_INFO>.Enumerator Enumerator = m_RepairWorkList.GetEnumerator();
        while (Enumerator.MoveNext())
        {
            if (Enumerator.Current.Value.TARGET_IDX != Info.m_lSquadronID)
                continue;

            return Enumerator.Current.Value.COMPLETETIME;
        }

        return 0;
    }

    public long GetRepairWorkID(Squadron Info)
    {
        // Runs the same search as GetRepairCompleteTime but returns the work's IDX, or 0 when
        // nothing matches.
        if (0 >= m_RepairWorkList.Count)
            return 0;

        Dictionary<long, PROTOCOL.COMMON.WORK_INFO>.Enumerator Enumerator = m_RepairWorkList.GetEnumerator();
        while (Enumerator.MoveNext())
        {
            if (Enumerator.Current.Value.TARGET_IDX != Info.m_lSquadronID)
                continue;

            return Enumerator.Current.Value.IDX;
        }

        return 0;
    }

    #region Highlight
    public override InfinityGrid GetInfinityGrid()
    {
        return _GridSquadron;
    }

    /// <summary>
    /// Returns (row, slot) of the first slot whose aircraft kind matches; for example, a kind in
    /// row 2 slot 1 gives (2, 1). Entries that are not GridItem_HangarInfo and empty slots are
    /// skipped, and (-1, -1) means a null grid or no match.
    /// </summary>
    public override KeyValuePair<int, int> GetInfinityGridItemIndexByKind(InfinityGrid infinityGrid, int itemKind)
    {
        if (infinityGrid == null)
        {
            return new KeyValuePair<int, int>(-1, -1);
        }

        for (int i = 0; i < infinityGrid._dataManager._TotalDataList.Count; i++)
        {
            GridItem_HangarInfo gridItem = infinityGrid._dataManager._TotalDataList[i] as GridItem_HangarInfo;
            if (gridItem == null)
                    continue;

            for (int j = 0; j < gridItem.m_AircraftInfoData.Length; j++)
            {
                if (null == gridItem.m_AircraftInfoData[j])
                    continue;

                if (gridItem.m_AircraftInfoData[j].Kind == itemKind)
                    return new KeyValuePair<int, int>(i, j);
            }
        }


        return new KeyValuePair<int, int>(-1, -1);
    }
    #endregion
}
