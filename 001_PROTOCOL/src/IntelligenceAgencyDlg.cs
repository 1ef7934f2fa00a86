/*
 * Lists every treasure collection set in an infinite scroll grid, sorted by each set's Sequence,
 * and flags the sets the player holds a treasure from. Init prepares the grid template once. Open
 * rebuilds the rows from the cached treasure inventory and then asks the inventory to send all
 * user treasure items. Close_End empties the grid and shows the treasure inventory building's
 * headup dialog. OnChange and GetTreasureListControl walk the grid's rolling objects. The grid
 * overrides let other code find a row by skill kind.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
// 첩보부 

public class IntelligenceAgencyDlg : UIForm
{
    public enum Components
    {
		//FROM dlg designer
		Button_Return = 0,
		Button_Help = 1,
		Scroll_TreasureBookList = 2,
		Grid_TreasureBookList = 3,
    }

	
    ScrollGrid.InfinityGrid		_gridTreasureBookList = null;
    UIPanel				_panel = null;

    public IntelligenceAgencyDlg()
    {
    }

    public override void BindUIControls()
    {
        base.BindUIControls();

        BindControl<Components>();
    }

    public override void BindUIEvents()
    {
        base.BindUIEvents();

        BindEvent<UIButton>(Components.Button_Return, new UIEventListener.VoidDelegate(this.Click_Return));
        BindEvent<UIButton>(Components.Button_Help, new EventDelegate.Callback(this.Click_Help));
    }

    public override void Init()
    {
        base.Init();
        _panel = GetControl<UIPanel>(Components.Scroll_TreasureBookList);
        _panel.Update(); 

        _gridTreasureBookList = GetControl<ScrollGrid.InfinityGrid>(Components.Grid_TreasureBookList);
        // The template is named, given the GridItem_TreasureBookList component that OnChange and
        // GetTreasureListControl look up, and deactivated before it is passed to the grid's Init.
        _gridTreasureBookList._serializeInfo.item.name = "Grid_TreasureBookList";
        _gridTreasureBookList._serializeInfo.item.AddComponent<GridItem_TreasureBookList>();
        _gridTreasureBookList._serializeInfo.item.SetActive(false);
        _gridTreasureBookList.AddOnCenterCallback(OnCneterCallback);

        // First Call Init Always!
        _gridTreasureBookList.Init(new List<object>(), _gridTreasureBookList._serializeInfo.item);

        
    }

    public override void Open()
    {
        // A repeat Open on a visible dialog neither rebuilds the rows nor resends the request.
        if (Visible) return;
        base.Open();

        InitGridItem();

        _gridTreasureBookList.JumpOnTarget(0);

        // The rows come from the inventory as it stands now; the request only refreshes the
        // inventory afterwards.
        NrTSingleton<Inventory>.Instance.TreasureInven.Send_TreasureItemUserAll();
    }

    public override void Close()
    {
        base.Close();
    }


    public override void Close_End()
    {
        base.Close_End();
        // Removes every data row, counted through _TotalDataCount, so nothing stale remains
        // between openings.
        _gridTreasureBookList.RemoveRange(0, _gridTreasureBookList._dataManager._TotalDataCount);

        TerritoryBuildingController.ShowHeadupDlg(TerritoryBuildingController.BuildingCode.TREASURE_INVENTORY);
    }

    //////////////////////////////////////////////////////////////
    public void OnChange()
    {
        // Null slots, objects without the component and items with no info are skipped; every
        // other item gets OnChangeSkillState.
        for (int i = 0; i < _gridTreasureBookList._rollingObjManager.RollingObjList.Count; i++)
        {
            if (_gridTreasureBookList._rollingObjManager.RollingObjList[i] == null)
                continue;

            GridItem_TreasureBookList item = _gridTreasureBookList._rollingObjManager.RollingObjList[i]._obj.GetComponent<GridItem_TreasureBookList>();
            if (item == null)
                continue;

            if (item.GetInfo() == null)
                continue;

            item.OnChangeSkillState();
        }
    }

    //////////////////////////////////////////////////////////////
    void InitGridItem()
    {
        _gridTreasureBookList.Clear();

        // Used as a set of owned set kinds; the stored bool is always true.
        Dictionary<int, bool> mapHas = new Dictionary<int, bool>();
        
        List<TreasureInventory.Treasure> treasures = NrTSingleton<Inventory>.Instance.TreasureInven.GetTreasures();
        if (treasures == null)
            return;

        for (int i = 0; i < treasures.Count; i++)
        {
            // Treasures with a zero count are not counted as owned.
            if (treasures[i].Count == 0)
                continue;

            int Kind = treasures[i].Kind;
            // Integer division keeps only kinds from 100000 to 199999: 100523 / 100000 = 1 is
            // kept, and 200523 gives 2, which is skipped.
            int Code = Kind / 100000;
            if (Code != 1)
                continue;

            Datas.ItemInfoData item = Datas.ItemInfo.Find(Kind);
            if (item == null)
                continue;

            int setKind = item.GetTreasureSetKind();
            // Items whose set kind is 0 do not mark any set.
            if (setKind == 0)
                continue;

            if (!mapHas.ContainsKey(setKind))
                mapHas.Add(setKind, true);
        }
        
        List<object> insertList = new List<object>();
        insertList.Clear();
        // Each TreasureCollectionInfo row becomes one entry, owned or not; only the flag comes
        // from mapHas.
        for (int i = 0; i < Datas.TreasureCollectionInfo.Length; i++)
        {
            Datas.TreasureCollectionInfoData info = Datas.TreasureCollectionInfo.Get(i);
            if(info == null)
                continue;

            insertList.Add(new GridItem_TreasureBookListInfo(info.SetKind, info.SetName, mapHas.ContainsKey(info.SetKind), info.IllustName, info.IllustAtlas, info.SkillKind));
        }

        // Orders rows by the Sequence of their set. A failed cast or lookup returns 0, so those
        // rows count as equal, and List.Sort does not keep the order of equal elements.
        insertList.Sort((first, second) =>
        {
            GridItem_TreasureBookListInfo a = first as GridItem_TreasureBookListInfo;
            GridItem_TreasureBookListInfo b = second as GridItem_TreasureBookListInfo;
            if (a == null || b == null)
                return 0;

            Datas.TreasureCollectionInfoData cinfoA = Datas.TreasureCollectionInfo.FindBySetKind(a.setKind);
            Datas.TreasureCollectionInfoData cinfoB = Datas.TreasureCollectionInfo.FindBySetKind(b.setKind);
            if (cinfoA == null || cinfoB == null)
                return 0;
            return cinfoA.Sequence.CompareTo(cinfoB.Sequence);
        });
        _gridTreasureBookList.InsertRange(0, insertList);
    }

    //////////////////////////////////////////////////////////////
    void Click_Return(GameObject sender)
    {
        PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);
        // The tutorial is told this dialog's and button's object names before the form closes.
        NrTSingleton<TutorialManager>.Instance.OnClear(TutorialStep.TutorialStep_Type.DLGCLICK, base.gameObject.name, sender.name);

        Close();
    }
    void Click_Help()
    {
        PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);

        IntelligenceAgencyHelpDlg dlg = UIFormManager.Instance.GetUIForm<IntelligenceAgencyHelpDlg>("IntelligenceAgencyHelpDlg");
        dlg.Open();
    }
    private void OnCneterCallback(GameObject centerObj)
    {
    }
    void ButtonCallback(int index)
    {
    }

    /// <summary>
    /// Returns the select control of the first rolling item whose info isNew, or null if no such
    /// item is among the rolling objects.
    /// </summary>
    public GameObject GetTreasureListControl()
    {
        for (int i = 0; i < _gridTreasureBookList._rollingObjManager.RollingObjList.Count; i++)
        {
            if (_gridTreasureBookList._rollingObjManager.RollingObjList[i] == null)
                continue;

            GridItem_TreasureBookList item = _gridTreasureBookList._rollingObjManager.RollingObjList[i]._obj.GetComponent<GridItem_TreasureBookList>();
            if (item == null)
                continue;

            if (item.GetInfo() == null)
                continue;

            if (item.GetInfo().isNew)
                return item.GetSelectControl();
        }

        return null;
    }

    public override ScrollGrid.InfinityGrid GetInfinityGrid()
    {
        return _gridTreasureBookList;
    }

    /// <summary>
    /// Matches on skillKind rather than set kind. It returns the data index with -1 as the second
    /// value for the first hit, for example (3, -1) for the fourth row. It returns (-1, -1) when
    /// the grid is null or nothing matches.
    /// </summary>
    public override KeyValuePair<int, int> GetInfinityGridItemIndexByKind(ScrollGrid.InfinityGrid infinityGrid, int itemKind)
    {
        if (infinityGrid == null)
            return new KeyValuePair<int, int>(-1, -1);

        for (int i = 0; i < infinityGrid._dataManager._TotalDataList.Count; i++)
        {
            GridItem_TreasureBookListInfo o = infinityGrid._dataManager._TotalDataList[i] as GridItem_TreasureBookListInfo;
            if (o == null)
                continue;
            
            if (o.skillKind == itemKind)
                return new KeyValuePair<int, int>(i, -1);
        }
        
        return new KeyValuePair<int, int>(-1, -1);
    }

}
