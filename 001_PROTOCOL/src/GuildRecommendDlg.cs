/*
 * Lists the current guild's member recommendations in a scrolling grid. BindUIControls fetches the
 * grid, and Init then sets up its item template with GuildRecommendGridItem. Open rebuilds the
 * rows from the guild's recommendation list, and Close removes them all. AddItem reports through
 * eADDITEM_RESULT why nothing was added, but Open stores that code without acting on it.
 */
using UnityEngine;
using System;
using ScrollGrid;
using System.Collections.Generic;
using PROTOCOL;
using ValtaNix;
using PROTOCOL.GAME;

using FlatBuffers;
using PROTOCOL.FLATBUFFERS;
public class GuildRecommendDlg : UIForm
{

    InfinityGrid _grid;
    /// <summary>
    /// Backing list handed to the grid in InitGrid and refilled by AddItem on every opening.
    /// </summary>
    List<System.Object> listGridItem = new List<System.Object>();

    public GuildRecommendDlg() { } // Constructor

    public enum Components
    {
        Label_Title = 0,
        Label_Description = 1,
        Button_Return = 2,
        Grid_UserList = 3,
    }

    public enum eADDITEM_RESULT
    {
        G_ADDITEM_NONE = 0,
        G_ADDITEM_GUILD_NULL,
        G_ADDITEM_RECOMMENDINFO_NULL,
        G_ADDITEM_RECOMMENDINFO_SIZE_ZERO,
    }

    public override void Init()
    {
        base.Init();

        // Relies on _grid already having been set by BindUIControls.
        InitGrid();
    }

    public override void BindUIControls()
    {
        base.BindUIControls();// UGUI Path Setting
        BindControl<Components>();// Controller Setting

        // GetControl
        _grid = GetControl<ScrollGrid.InfinityGrid>(Components.Grid_UserList);
    }

    public override void BindUIEvents()
    {
        base.BindUIEvents();// Event Delegate Setting

        BindEvent<UIButton>(Components.Button_Return, new EventDelegate.Callback(OnClick_Return));
    }

    public override void Open()
    {
        base.Open();
        eADDITEM_RESULT addItemResult = AddItem();
        GetControl<UILabel>(Components.Label_Description).text = NTextManager.Instance.GetText("UI_GUILD_RECOMMAND_PEOPLE_DESC");
    }

    public override void Close()
    {
        base.Close();
        ClearGridItem();
    }

    void InitGrid()
    {
        // Adds the row component to the template and deactivates it before handing it to the grid.
        _grid._serializeInfo.item.name = "Grid_UserList";
        _grid._serializeInfo.item.AddComponent<GuildRecommendGridItem>();
        _grid._serializeInfo.item.SetActive(false);

        _grid.Init(listGridItem, _grid._serializeInfo.item);
    }

    eADDITEM_RESULT AddItem()
    {
        // Cleared first, so an early return below leaves nothing to insert.
        listGridItem.Clear();
        
        GuildRecommendGridItemInfo itemInfo = null;

        Guild guild = NrTSingleton<GuildManager>.Instance.GetGuild();
        if (guild == null)
        {
            return eADDITEM_RESULT.G_ADDITEM_GUILD_NULL;
        }

        List<PROTOCOL.COMMON.MEMBER_RECOMMEND_INFO> recommendInfoList = guild.GetMemberRecommemdList();
        if (recommendInfoList == null)
        {
            return eADDITEM_RESULT.G_ADDITEM_RECOMMENDINFO_NULL;
        }
        if (recommendInfoList.Count == 0)
        {
            return eADDITEM_RESULT.G_ADDITEM_RECOMMENDINFO_SIZE_ZERO;
        }

        for (int i = 0; i < recommendInfoList.Count; i++)
        {
            // GuildRecommendGridItemInfo
            PROTOCOL.COMMON.MEMBER_RECOMMEND_INFO recommendInfo = recommendInfoList[i];

            // One row entry per recommendation, in list order.
            itemInfo = new GuildRecommendGridItemInfo(recommendInfoList[i]);

            listGridItem.Add(itemInfo);            
        }
        // Inserted at index 0 in one batch after the loop.
        _grid.InsertRange(0, listGridItem);

        return eADDITEM_RESULT.G_ADDITEM_NONE;
    }

    void ClearGridItem()
    {
        // Removes every row the grid holds, using the grid's own count rather than
        // listGridItem.Count.
        _grid.RemoveRange(0, _grid._dataManager._TotalDataCount);
    }

    #region Check/Send

    void OnClick_Return()
    {   
        // Return 버튼 누르면 현재 UI 닫힘.
        PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);
        Close();
    }
    #endregion

}
