/*
 * Shows a two-page swipeable notice with a close button. Open adds two page records to the grid,
 * and centering a page lights its indicator and shows the close button only from the second page
 * onward. Closing runs the optional callback from SetCloseCallback and then closes the form.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using PROTOCOL;
using PROTOCOL.GAME;
using ScrollGrid;

public class RuntimePermissionDlg : UIForm
{
    public enum Components
    {
        Button_Close,

        Grid_Page,
        Sprite_On1,     //사진촬영기능
        Sprite_Off1,    //사진촬영기능
        Sprite_On2,     //통화관련기능
        Sprite_Off2,    //통화관련기능
        Sprite_On3,     //사진촬영기능
        Sprite_Off3,    //사진촬영기능
        Visible
    }

    // UI연동을위한 변수들
    private InfinityGrid _grid;
    /// <summary>
    /// Set by SetCloseCallback; when it is null, closing runs no callback.
    /// </summary>
    System.Action _onClose = null;

    List<System.Object> listGridItem = new List<object>();

    public override void BindUIControls()
    {
        base.BindUIControls();
        BindControl<Components>();

        _grid = GetControl<ScrollGrid.InfinityGrid>(Components.Grid_Page);
    }

    public override void Init()
    {
        // The flag is set before base.Init runs, so the base initialization already sees it.
        IsStatic = true;
        base.Init();

        _grid._serializeInfo.item.name = "GridItem_Page";
        _grid._serializeInfo.item.AddComponent<GridItem_Page>();
        _grid._serializeInfo.item.SetActive(false);
        _grid.AddOnCenterCallback(OnCenterCallback);
        _grid.Init(listGridItem, _grid._serializeInfo.item);
    }

    public override void BindUIEvents()
    {
        base.BindUIEvents();
        BindEvent<UIButton>(Components.Button_Close, OnClick_Exit);
    }

    public void SetCloseCallback(Action cb)
    {
        _onClose = cb;
    }

    public override void Open()
    {
        base.Open();
        InitGridItem();
    }
    
    public void InitGridItem()
    {
        // Builds pages with index 0 and 1 and appends them to the list, which is not cleared here,
        // before inserting them into the grid at once.
        SetActive(Components.Visible, true);
        GridItem_PageInfo page0 = new GridItem_PageInfo();
        page0.index = 0;
        GridItem_PageInfo page1 = new GridItem_PageInfo();
        page1.index = 1;

        listGridItem.Add(page0);
        listGridItem.Add(page1);

        _grid.InsertRangeImmediate(0, listGridItem);
    }

    public override void Close()
    {
        base.Close();
    }

    /// <summary>
    /// Resets every indicator to off, then lights pair 1 for index 0 or pair 2 for index 1. Pair 3
    /// stays fully hidden, and any other index leaves no on-sprite visible.
    /// </summary>
    void SetPage(int index)
    {
        SetActive(Components.Sprite_On1, false);
        SetActive(Components.Sprite_Off1, true);
        SetActive(Components.Sprite_On2, false);
        SetActive(Components.Sprite_Off2, true);
        SetActive(Components.Sprite_On3, false);
        SetActive(Components.Sprite_Off3, false);
        if (index == 0)
        {
            SetActive(Components.Sprite_On1, true);
            SetActive(Components.Sprite_Off1, false);            
        }
        else if (index == 1)
        {
            SetActive(Components.Sprite_On2, true);
            SetActive(Components.Sprite_Off2, false);
        }
    }

    void OnCenterCallback(UnityEngine.GameObject centeredObject)
    {
        if (null == centeredObject)
            return;

        GridItem_Page newPage = centeredObject.GetComponent<GridItem_Page>();

        GridItem_PageInfo gridInfo = newPage.GetInfo();
        if (gridInfo != null)
        {
            SetPage(gridInfo.index);
            // The close button appears only when the centered page index is 1 or more, so the
            // second page has to be reached before closing.
            SetActive(Components.Button_Close, (gridInfo.index >= 1));
        }
    }

    /// <summary>
    /// Runs the callback before Close, so it fires while the form is still open.
    /// </summary>
    void OnClick_Exit()
    {
        if(_onClose!=null)
            _onClose();
        Close();
    }
}
