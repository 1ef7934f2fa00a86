/*
 * Shows ranking rewards as a grid with one row per rank key. Each row holds that key, the next key
 * in the dictionary, a maximum value and the key's item list. Set stores the data, applies the
 * title and description text keys, and rebuilds the grid at once. AddItems only stores the data,
 * and the grid is built at the next Open. Rebuilding always clears the grid first, so repeated
 * calls replace rows instead of adding to them, and Close_End empties the grid after closing.
 */
using ScrollGrid;
using ValtaNix;
using System.Collections.Generic;
using UnityEngine;
using PROTOCOL.COMMON;
using PROTOCOL.GAME;

public class GetItemRankingPopupDlg : UIForm
{
    /// <summary>
    /// The binding and text helpers take these members to reach the popup's controls.
    /// </summary>
    public enum Components
    {
        Back_Collider,
        Button_x,

        Grid_ResourcesNote,

        Label_Title,
        Label_Explanation,
        Button_Storage,
        Label_Storage
    }

    private InfinityGrid _grid;
    /// <summary>
    /// Holds the caller's dictionary itself, not a copy, so later changes the caller makes show up
    /// on the next rebuild.
    /// </summary>
    private Dictionary<int, List<PROTOCOL.COMMON.ITEM_INFO>> rankingList = new Dictionary<int, List<PROTOCOL.COMMON.ITEM_INFO>>();
    /// <summary>
    /// Passed unchanged into every row.
    /// </summary>
    private int _max;

    public override void BindUIControls()
    {
        base.BindUIControls();

        this.BindControl<Components>();
    }

    /// <summary>
    /// The Storage button closes the popup exactly like the X button.
    /// </summary>
    public override void BindUIEvents()
    {
        base.BindUIEvents();

        this.BindEvent<UIButton>(Components.Button_x, Click_X);
        this.BindEvent<UIButton>(Components.Button_Storage, Click_X);
        this.BindEvent<UIButton>(Components.Back_Collider, OnClick_EmptySpace);
    }

    public override void Init()
    {
        base.Init();

        SetText(Components.Label_Title, NTextManager.Instance.GetText("UI_EVENTCENTER_RANKING_REWARD"));
        SetText(Components.Label_Explanation, NTextManager.Instance.GetText("UI_EVENTCENTER_RANKING_REWARD_DESC"));
        SetText(Components.Button_Storage, NTextManager.Instance.GetText("UI_COMMON_CONFIRM_CHECK"));

        _grid = GetControl<InfinityGrid>(Components.Grid_ResourcesNote);

        InitGrid();
    }

    /// <summary>
    /// title and desc are text keys resolved through NTextManager, and they replace the default
    /// texts set in Init.
    /// </summary>
    public void Set(Dictionary<int, List<PROTOCOL.COMMON.ITEM_INFO>> items, int max, string title, string desc)
    {
        rankingList = items;
        _max = max;

        SetText(Components.Label_Title, NTextManager.Instance.GetText(title));
        SetText(Components.Label_Explanation, NTextManager.Instance.GetText(desc));

        UpdateData();
    }

    /// <summary>
    /// The grid is not touched here, so the data appears only when Open calls UpdateData.
    /// </summary>
    public void AddItems(Dictionary<int, List<PROTOCOL.COMMON.ITEM_INFO>> items , int max)
    {
        rankingList = items;
        _max = max;
    }

    public override void Open()
    {
        base.Open();
        UpdateData();
    }

    public override void UIUpdate()
    {
        base.UIUpdate();
    }

    public override void Close()
    {
        base.Close();
    }

    public override void Close_End()
    {
        base.Close_End();
        ClearGrid();
    }

    void InitGrid()
    {
        _grid._serializeInfo.item.name = "GridItem_RankingPackage";
        _grid._serializeInfo.item.AddComponent<GridItem_RankingPackage>();
        _grid._serializeInfo.item.SetActive(false);

        _grid.Init(new List<object>(), _grid._serializeInfo.item);
    }

    private void ClearGrid()
    {
        _grid.RemoveRange(0, _grid._dataManager._TotalDataCount);
    }

    /// <summary>
    /// Clears first, inserts every row at once, then jumps back to the first row.
    /// </summary>
    private void UpdateGrid()
    {
        ClearGrid();
        var listEnumerator = rankingList.GetEnumerator();
        var datas = new List<object>();

        while (listEnumerator.MoveNext())
        {
            datas.Add(new GridItem_RankingPackageInfo(listEnumerator.Current.Key, GetNextRanking(listEnumerator.Current.Key), _max, listEnumerator.Current.Value));
        }

        _grid.InsertRange(0, datas);
        _grid.JumpOnTarget(0, true, true);
    }

    /// <summary>
    /// Returns the key that follows cur in the dictionary's enumeration order, or 0 if cur comes
    /// last or is absent. Example: with keys enumerated as 1, 4, 11, the result is 4 for 1, 11 for
    /// 4, and 0 for 11.
    /// </summary>
    int GetNextRanking(int cur)
    {
        bool find = false;
        foreach (var item in rankingList)
        {
            if (item.Key == cur)
            {
                find = true;
            }
            else if (find)
            {
                return item.Key;
            }
        }
        return 0;
    }

    /// <summary>
    /// A null dictionary leaves the grid as it is.
    /// </summary>
    public void UpdateData()
    {
        if (rankingList == null) return;
        UpdateGrid();
    }

    void Click_X()
    {
        PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);
        Close();
    }

    private void OnClick_EmptySpace()
    { 
        Close();
    } 
}
