/*
 * Lists, for one master kind, the buff rows of each level in a reusable scrolling grid.
 * OpenWithMasterKind stores the kind before Open builds the rows and the title from it, and Close
 * resets the kind to 0. Init prepares the grid's item template once.
 */
using UnityEngine;
using System.Collections.Generic;
using ScrollGrid;

public class MasterLvDetailDlg : UIForm
{
    public enum Components
    {
        Label_Title,
        Button_X,
        Grid_BuffLv,
        Back_Collider,
    }

    private InfinityGrid _detailGrid;

    private int _masterKind;

    #region Interface

    public override void BindUIControls()
    {
        base.BindUIControls();
        BindControl<Components>();
    }

    public override void BindUIEvents()
    {
        base.BindUIEvents();
        this.BindEvent<UIButton>(Components.Button_X, Click_X);
        this.BindEvent<UIButton>(Components.Back_Collider, Click_Empty);
    }

    public override void Init()
    {
        base.Init();
        InitGrid();
    }

    public override void Open()
    {
        base.Open();
        UpdateGrid();
        SetTitle();
    }

    public override void Close()
    {
        base.Close();
        _masterKind = 0;
    }
    #endregion

    #region Button Event

    public void OpenWithMasterKind(int masterKind)
    {
        _masterKind = masterKind;
        Open();
    }

    private void Click_X()
    {
        Close();
    }

    private void Click_Empty()
    {
        Close();
    }

    #endregion

    #region Grid

    /// <summary>
    /// 그리드 초기화
    /// </summary>
    private void InitGrid()
    {
        _detailGrid = GetControl<InfinityGrid>(Components.Grid_BuffLv);
        if (_detailGrid == null)
            return;

        // The template is renamed, given the row component and hidden before Init, so the grid
        // creates rows from it with an empty starting list.
        _detailGrid._serializeInfo.item.name = "Grid_MasterDetail";
        _detailGrid._serializeInfo.item.AddComponent<GridItem_MasterDetail>();
        _detailGrid._serializeInfo.item.SetActive(false);
        _detailGrid.Init(new List<object>(), _detailGrid._serializeInfo.item);
    }

    /// <summary>
    /// 그리드 갱신
    /// </summary>
    private void UpdateGrid()
    {
        // An unknown kind leaves the grid as it was.
        Dictionary<short, Datas.MasterLevelData> group = Datas.MasterLevel.Find(_masterKind);
        if (group == null)
            return;

        List<object> rows = new List<object>();

        short max = (short)Datas.MasterLevel.GetMaxLevel(_masterKind);

        var e = group.GetEnumerator();
        while (e.MoveNext())
        {
            // Keys are 0-based and the level is key + 1. With a max of 10, key 10 (level 11) is
            // skipped.
            if (e.Current.Key + 1 > max)
                continue;

            for (int i = 0; i < e.Current.Value.Buff1Length; ++i)
            {
                int buffKind = e.Current.Value.GetBuff1(i); // Buff1.Kind가 짝수면 마이너스
                int guildbuff = e.Current.Value.GetGuildBuffKind(i);

                double value = 0;
                var data = Datas.BuffInfo.Find(buffKind);
                if (data != null)
                {
                    var lv = data.GetLevelData(e.Current.Key + 1);
                    value = lv.quantity; // 여긴 마이너스 처리 안 함
                }

                // Buffs whose quantity at this level is 0, or whose buff data is missing, get no
                // row.
                if (value == 0)
                    continue;

                // The last argument flags the first buff of each level.
                rows.Add(new GridItem_MasterDetailInfo(_masterKind, e.Current.Key, buffKind, guildbuff, i == 0));
            }
        }

        _detailGrid.InsertRange(0, rows);
        // Scrolls back to the first row after inserting.
        _detailGrid.JumpOnTarget(0, true, true);
    }

    #endregion

    #region 타이틀 세팅
    private void SetTitle()
    {
        // The title comes from the entry at level key 0.
        Datas.MasterLevelData data = Datas.MasterLevel.Find(_masterKind, 0);
        if (data != null)
        {
            SetText(Components.Label_Title, ValtaNix.NTextManager.Instance.GetText(data.Name));
        }
    }
    #endregion
}
