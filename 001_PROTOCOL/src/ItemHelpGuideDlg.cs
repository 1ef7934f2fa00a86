/*
 * Dialog that explains an item from the guide data. It shows the guide's title, name, description
 * and icon, and lists its guide elements in an InfinityGrid. The guide is chosen by _kind: SetInfo
 * followed by Open uses a guide kind directly, while OpenWithItemKind maps an item kind to a guide
 * kind first. UpdateInfo fills the labels and then calls UpdateGrid, which replaces every row.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using DG.Tweening;
using ValtaNix;
using ScrollGrid;

public class ItemHelpGuideDlg : UIForm
{
    // 아이템 사용법 다이얼로그의 구성 요소.
    public enum Components
    {	// 창의 닫기버튼.
        Back_Collider = 0, Button_x, Label_Title, Label_ItemName,
        Label_Explanation, Sprite_Item,
        Grid_GuideList,
    }
    //-------------------------------------------------------------------
    // 그리드.
    ScrollGrid.InfinityGrid _grid;

    //-------------------------------------------------------------------
    int _kind;

    //-------------------------------------------------------------------
    public ItemHelpGuideDlg() { }
    //-------------------------------------------------------------------
    public override void BindUIControls()
    {
        base.BindUIControls();
        BindControl<Components>();
        _grid = GetControl<InfinityGrid>(Components.Grid_GuideList);
    }

    //-------------------------------------------------------------------
    public override void BindUIEvents()
    {
        base.BindUIEvents();
        BindEvent<UIButton>(Components.Button_x, Click_Exit);
        BindEvent<UIButton>(Components.Back_Collider, OnClick_EmptySpace);
    }

    public override void Init()
    {
        base.Init();

        List<object> dataList = new List<object>();
        // The template is renamed, given the row script and hidden, and the grid starts empty.
        _grid._serializeInfo.item.name = "GridItem_GuideList";
        _grid._serializeInfo.item.AddComponent<GridItem_GuideList>();
        _grid._serializeInfo.item.SetActive(false);
        _grid.Init(dataList, _grid._serializeInfo.item, new Type[0]);
    }

    //---------------------------------------------------------------------------------
    public void SetInfo(int kind)
    {
        _kind = kind;
    }

    //---------------------------------------------------------------------------------
    // 창을 연다.
    public override void Open()
    {
        base.Open();

        //창을 열 때 해야 할 처리
        UpdateInfo();
    }

    //-------------------------------------------------------------------
    public void OpenWithItemKind(int kind)
    {
        // 창을 연다.
        base.Open();

        // Calls base.Open rather than this class's Open, so UpdateInfo runs once, with the mapped
        // kind.
        _kind = Datas.GuideInfo.FindKindByItemKind(kind);

        // 창을 갱신한다.
        UpdateInfo();
    }


    //-------------------------------------------------------------------
    // 정보를 갱신한다.
    public void UpdateInfo()
    {
        // If the kind is 0 or not found, the labels, icon and grid keep their previous content.
        if (_kind == 0)
            return;

        Datas.GuideInfoData guide = Datas.GuideInfo.Find(_kind);

        if (guide == null)
            return;

        SetText(Components.Label_Title, NTextManager.Instance.GetText(guide.Title));
        SetText(Components.Label_ItemName, NTextManager.Instance.GetText(guide.Name));
        SetText(Components.Label_Explanation, NTextManager.Instance.GetText(guide.Desc));

        SetSprite(Components.Sprite_Item, guide.IconAtlas, guide.Icon);

        UpdateGrid();
    }

    //-------------------------------------------------------------------
    // 리스트를 갱신한다.
    public void UpdateGrid()
    {
        if(_grid == null)
            return;

        // Looks the guide up again, so UpdateGrid also works when called on its own.
        Datas.GuideInfoData guideInfo = Datas.GuideInfo.Find(_kind);

        if (guideInfo == null)
            return;

        List<object> dataList = new List<object>();

        dataList.Clear();

        for (int i = 0; i < guideInfo.ElemKindLength; ++i)
        {
            // Element kinds missing from GuideElem are skipped; for example, three kinds with one
            // unknown give two rows.
            if (Datas.GuideElem.Find(guideInfo.GetElemKind(i)) == null)
            {
                continue;
            }

            dataList.Add(new GridItem_GuideListInfo(guideInfo.GetElemKind(i)));
        }

        // Every existing row is removed before the new ones are inserted at index 0.
        _grid.RemoveRange(0, _grid._dataManager._TotalDataCount);
        _grid.InsertRange(0, dataList);
    }

    //-------------------------------------------------------------------
    void Click_Exit()
    {
        AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, @"ui_common_click",
            AudioManager.ePlayType.FORCE);

        UIFormManager.Instance.CloseUIForm<ItemHelpGuideDlg>("ItemHelpGuideDlg");
    }

    //-------------------------------------------------------------------
    void OnClick_EmptySpace()
    {
        // 창을 닫는다.
        Close();
    }
}
