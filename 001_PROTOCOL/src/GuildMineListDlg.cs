/*
 * Lists the guild's mines that have no location in an infinity-scroll grid. Init prepares the row
 * template once and binds it to listGridItem. Open and Refresh rebuild the rows through AddItem,
 * and Close empties the grid. AddItem asks the guild for its count of unplaced mines and fetches
 * each one by index, skipping null entries, so there can be fewer rows than that count.
 */
using UnityEngine;

using System.Collections.Generic;

using DG.Tweening;

public class GuildMineListDlg : UIForm
{    
    public enum Components
    {
        Label_Title,
        Button_X,

        Grid_Detail_List,
        GridItem_RampartList,
    }
    ScrollGrid.InfinityGrid _grid;

    /// <summary>
    /// This backing list is handed to the grid in InitGrid, and AddItem clears and refills it on
    /// every rebuild.
    /// </summary>
    List<object> listGridItem = new List<object>();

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

        GetControl<UILabel>(Components.Label_Title).text = ValtaNix.NTextManager.Instance.GetText("UI_GUILD_TERRITORY_RETURN_NAVALMINE_LIST");
    }

    public override void BindUIEvents()
    {
        base.BindUIEvents();

        BindEvent<UIButton>(GuildMineListDlg.Components.Button_X, Click_X);
    }

    public override void Open()
    {
        base.Open();

        AddItem();
        // Every open scrolls back to the first row.
        _grid.JumpOnTarget(0, false, true);
    }

    public override void Close()
    {
        base.Close();

        ClearGridItem();
    }

    public override void Refresh()
    {
        base.Refresh();

        ClearGridItem();
        AddItem();
    }

    public void ExtendGridItem()
    {
        
    }

    public void Set()
    {
        
    }

    public override void UIUpdate()
    {
        base.UIUpdate();

        if(Visible == false)
        {
            return;
        }
    }

    private void Click_X()
    {
        AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "alarm_newnote", AudioManager.ePlayType.FORCE);
        PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);

        UIFormManager.Instance.CloseUIForm<GuildMineListDlg>("GuildrampartListDlg");
    }

    void InitGrid()
    {
        // The template is renamed, given its GridItem_MineList component and deactivated before
        // Init, which receives it as the row item.
        _grid._serializeInfo.item.name = "GridItem_RampartList";
        _grid._serializeInfo.item.AddComponent<GridItem_MineList>();
        _grid._serializeInfo.item.SetActive(false);
        _grid.Init(listGridItem, _grid._serializeInfo.item);
    }

    void ClearGridItem()
    {
        _grid.RemoveRange(0, _grid._dataManager._TotalDataCount);
    }

    void AddItem()
    {
        listGridItem.Clear();
        _grid.RemoveRange(0, _grid._dataManager._TotalDataCount);

        GridItem_MineInfo mineInfo = null;
        // The count of unplaced mines is queried again on each pass of the loop.
        for (int i = 0; i < NrTSingleton<GuildManager>.Instance.GetGuild().GetMine_NoLocationCnt(); i++ )
        {
            PROTOCOL.COMMON.FIELD_GUILD_INFO field = NrTSingleton<GuildManager>.Instance.GetGuild().GetBuildMineNoLocation(i);
            if (null != field)
            {
                // Each row keeps its index in the guild's unplaced list, not its row position.
                // With a null at index 1, the rows hold indices 0 and 2.
                mineInfo = new GridItem_MineInfo(i, field.FieldObjectID);
                listGridItem.Add(mineInfo);
            }
        }

        // All rows are inserted at the top in one call.
        _grid.InsertRange(0, listGridItem);
    }
}
