/*
 * Work status dialog that shows one grid row for each work category (fleet, construction,
 * research, production, cure, ship upgrade). Init sets up the grid template once, using the _grid
 * that BindUIControls fetched earlier. Each Open discards the old rows, rebuilds the six rows from
 * localized labels and scrolls back to the first one. Close_End empties the grid, so no rows stay
 * behind between openings.
 */
using UnityEngine;
using System.Collections.Generic;
using ScrollGrid;
using ValtaNix;

/// <summary>
/// 작업현황
/// </summary>
public class WorkStatusDlg : UIForm
{
    public enum Components
    {
        Button_Return,
        Grid_WorkStatusList,
        GridItem_WorkStatusList,
    }

    /// <summary>
    /// Fetched in BindUIControls; InitGrid and every row operation dereference it, so binding has
    /// to come first.
    /// </summary>
    private InfinityGrid _grid = null;

    /// <summary>
    /// Backing list for the rows; AddItem refills it on every open before inserting it into the
    /// grid.
    /// </summary>
    private List<object> listGridItem = new List<object>();

    public WorkStatusDlg()
    {
    }

    public override void BindUIControls()
    {
        base.BindUIControls();
        this.BindControl<Components>();

        _grid = this.GetControl<InfinityGrid>(Components.Grid_WorkStatusList);
    }

    public override void BindUIEvents()
    {
        base.BindUIEvents();
        this.BindEvent<UIButton>(Components.Button_Return, this.Click_Return);
    }

    public override void Init()
    {
        base.Init();
        InitGrid();
    }

    public override void Open()
    {
        base.Open();
        AddItem();
        _grid.JumpOnTarget(0, false, true);
    }

    public override void Close()
    {
        base.Close();
    }

    public override void Close_End()
    {
        base.Close_End();

        ClearGridItem();
    }

    /// <summary>
    /// Refreshing performs a full reopen, so the rows are rebuilt and the view jumps back to the
    /// top.
    /// </summary>
    public override void Refresh()
    {
        Open();
    }

    /// <summary>
    /// Rebuilds the rows like Open, but without calling base.Open or jumping to the first row.
    /// </summary>
    public void UpdateGridItem()
    {
        ClearGridItem();
        AddItem();
    }

    public void ExtendGridItem()
    {

    }

    #region UIEvent
    private void Click_Return()
    {
        // The click sound is played with the FORCE play type before the dialog closes.
        PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);
        Close();
    }
    #endregion

    #region Grid
    /// <summary>
    /// Renames the grid's template object, attaches the row component and hides the template, so
    /// the template itself is never shown as a row before Init uses it.
    /// </summary>
    private void InitGrid()
    {
        _grid._serializeInfo.item.name = "GridItem_WorkStatusList";
        _grid._serializeInfo.item.AddComponent<GridItem_WorkStatusList>();
        _grid._serializeInfo.item.SetActive(false);

        _grid.Init(listGridItem, _grid._serializeInfo.item);
    }

    private void ClearGridItem()
    {
        // Removes every row, from index 0 up to the grid's current total data count; on an empty
        // grid this is a zero-length range.
        _grid.RemoveRange(0, _grid._dataManager._TotalDataCount);
    }
    #endregion

    #region method
    private void AddItem()
    {
        // The list and the grid are both cleared first, so repeated opens never stack duplicate
        // rows.
        listGridItem.Clear();

        _grid.RemoveRange(0, _grid._dataManager._TotalDataCount);

        GridItem_WorkStatusInfo itemInfo = null;

        // The array position of each label becomes its row index (0 to 5), so reordering these
        // entries changes the index handed to each row.
        string[] strTap = new string[] {
            NTextManager.Instance.GetText("UI_WORK_CONDITION_SITUATION_FLEET"),
            NTextManager.Instance.GetText("UI_COMMON_CONSTRUCT"),
            NTextManager.Instance.GetText("UI_ROYALSOCIETY_RESEARCH_BUTTON"),
            NTextManager.Instance.GetText("UI_WORKSHOP_BUTTON_PRODUCT"),
            NTextManager.Instance.GetText("UI_WORK_CONDITION_CUER"),
            NTextManager.Instance.GetText("UI_SHIP_UPGRADE_TITLE"),
        };

        for (byte z = 0; z < strTap.Length; z++)
        {
            itemInfo = new GridItem_WorkStatusInfo(z, strTap[z]);
            listGridItem.Add(itemInfo);
        }

        _grid.InsertRange(0, listGridItem);

    }
    #endregion
}
