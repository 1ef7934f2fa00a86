/*
 * Sets up a dialog with a return button and a battle-detail grid, bound through the Components
 * enum. The lifecycle overrides only forward to the base form. InitGrid fetches the scroll grid,
 * turns its template item into a hidden GridItem_BattleDetail, and starts the grid with no rows.
 */
using System.Collections.Generic;
using UnityEngine;

public class BattleDetailInfoDlg : UIForm
{
    public enum Components
    {
        #region UISprite

        #endregion

        #region UILabel

        #endregion

        #region UIButton       
        Button_Return,
        #endregion

        #region UIImageButton      
        #endregion

        #region UIToggle      
        #endregion

        #region UIInput      
        #endregion

        #region Texture
        #endregion

        #region Grid
        Grid_BattleDetail,
        #endregion
    }

    private ScrollGrid.InfinityGrid _grid;

    public BattleDetailInfoDlg()
    {
    }

    public override void BindUIControls()
    {
        base.BindUIControls();
        // Runs after the base binding; the Components entries are the keys later handed to
        // GetControl, such as Grid_BattleDetail in InitGrid.
        BindControl<Components>();
    }

    public override void BindUIEvents()
    {
        base.BindUIEvents();
    }

    public override void Init()
    {
        base.Init();
    }

    public override void Open()
    {
        base.Open();
    }

    public override void Close()
    {
        base.Close();
    }

    private void InitGrid()
    {
        _grid = GetControl<ScrollGrid.InfinityGrid>(Components.Grid_BattleDetail);
        // If the grid control is absent, _grid stays null and no template setup happens.
        if (_grid == null) return;

        // The template is renamed, given its item component and deactivated before Init, so the
        // grid receives a finished template that is itself never shown.
        _grid._serializeInfo.item.name = "GridItem_BattleDetail";
        _grid._serializeInfo.item.AddComponent<GridItem_BattleDetail>();
        _grid._serializeInfo.item.SetActive(false);
        // The data list is empty, so the grid starts with zero rows.
        _grid.Init(new List<object>(), _grid._serializeInfo.item, new System.Type[0]);
    }

    private void UpdateGridItem()
    {
    }

    private void ClearGrid()
    {
    }

    private void Click_Return()
    {
    }
}
