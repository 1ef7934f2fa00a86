/*
 * Lists guild rampart entries returned by the guild's GetBuildFenseNoLocation in a scrolling grid.
 * Init sets up the GridItem_RampartList template after BindUIControls has fetched the grid. Open
 * fills the rows and jumps to the first one, Refresh rebuilds them, and Close empties the grid.
 * The X button closes through UIFormManager rather than calling Close directly.
 */
using ValtaNix;
using PROTOCOL;
using System;
using System.Collections.Generic;
using UnityEngine;
using ScrollGrid;

public class GuildrampartListDlg : UIForm
{

    private InfinityGrid _grid;
    private List<System.Object> listGridItem = new List<System.Object>();

    public GuildrampartListDlg() { }

    public enum Components
    {
        Label_Title = 0,
   
        Button_X = 1,
        Grid_Detail_List = 2,

        //// Etc
        GridItem_RampartList = 3,


    }

    public override void Init()
    {
        base.Init();
        InitGrid();
    }

    public override void BindUIControls()
    {
        base.BindUIControls();
        BindControl<Components>();
        _grid = GetControl<ScrollGrid.InfinityGrid>(Components.Grid_Detail_List);
        // The title is set once at bind time, not on each Open.
        GetControl<UILabel>(Components.Label_Title).text = NTextManager.Instance.GetText("UI_GUILD_TERRITORY_RETURN_RAMPART_LIST");
    }

    public override void BindUIEvents()
    {
        base.BindUIEvents();
        BindEvent<UIButton>(Components.Button_X, new EventDelegate.Callback(Click_X));
    }
    public override void Open()
    {
        base.Open();
        AddItem();
        // Scrolls back to the first row after every refill.
        _grid.JumpOnTarget(0,false,true);
    }
    public override void Close()
    {       
        base.Close();
        ClearGridItem();
    }
    public override void Refresh() { base.Refresh(); ClearGridItem(); AddItem();}

    public void ExtendGridItem()
    {
        
    }

    public void Set()
    {
  
    }

    public override void UIUpdate()
    {
        base.UIUpdate();
        if (!Visible) return;

    }

    private void Click_X()
    {
        AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "alarm_newnote", AudioManager.ePlayType.FORCE);
        UIFormManager.Instance.CloseUIForm<GuildrampartListDlg>("GuildrampartListDlg");
    }


    void InitGrid()
    {

        _grid._serializeInfo.item.name = "GridItem_RampartList";
        _grid._serializeInfo.item.AddComponent<GridItem_RampartList>();
        _grid._serializeInfo.item.SetActive(false);

        _grid.Init(listGridItem, _grid._serializeInfo.item);
    }

    void ClearGridItem()
    {
        _grid.RemoveRange(0, _grid._dataManager._TotalDataCount);
    }

    private void AddItem() // 그리드 아이템 추가
    {
        listGridItem.Clear();
        // Also empties the grid itself, so AddItem can be called without a prior ClearGridItem.
        _grid.RemoveRange(0, _grid._dataManager._TotalDataCount);


        GridItem_RampartInfo itemInfo = null;

        // The count and each entry are read again from the guild on every iteration.
        for (int i = 0; i < NrTSingleton<GuildManager>.Instance.GetGuild().GetFense_NoLocationCnt(); i++)
        {
            PROTOCOL.COMMON.FIELD_GUILD_INFO info = NrTSingleton<GuildManager>.Instance.GetGuild().GetBuildFenseNoLocation(i);
            // Null entries are skipped but i is still passed on, so row indices can have gaps; if
            // entry 1 is null, the rows carry 0 and 2.
            if (info != null)
            {
                itemInfo = new GridItem_RampartInfo(i, info.FieldObjectID);
                listGridItem.Add(itemInfo);
            }
        }

        _grid.InsertRange(0, listGridItem); // 그리드 아이템 추가
    }

}
