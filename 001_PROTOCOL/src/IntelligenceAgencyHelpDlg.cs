/*
 * A help popup that fills an infinite grid with four localized description lines. BindUIControls
 * fetches the grid, Init prepares its template and an empty list, and each Open clears and refills
 * the rows.
 */
using UnityEngine;
using System.Collections.Generic;

public class IntelligenceAgencyHelpDlg : UIForm
{
    public enum Components
    {
		//FROM dlg designer
		Button_Close = 0,
		Label_Help = 1,
		Grid_Info = 2,
    }

    ScrollGrid.InfinityGrid		_grid = null;

    public IntelligenceAgencyHelpDlg()
    {
    }

    public override void Init()
    {
        base.Init();

        // Reads _grid, which only BindUIControls assigns, so binding must run before Init.
        _grid._serializeInfo.item.name = "GridItem_SimpleHelp";
        _grid._serializeInfo.item.AddComponent<GridItem_SimpleHelp>();
        _grid._serializeInfo.item.SetActive(false);         

        List<object> itemList = new List<object>();
        _grid.Init(itemList, _grid._serializeInfo.item);
    }

    public override void BindUIControls()
    {
        base.BindUIControls();

        BindControl<Components>();
        _grid		            = GetControl<ScrollGrid.InfinityGrid>(Components.Grid_Info);        
    }

    public override void BindUIEvents()
    {
        base.BindUIEvents();

        BindEvent<UIButton>(Components.Button_Close, new EventDelegate.Callback(this.Click_Exit));
    }

    public override void Open()
    {
        base.Open();

        AddItems();
    }

    public override void Close()
    {
        base.Close();
    }

    void Click_Exit()
    {
        AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "ui_common_click", AudioManager.ePlayType.FORCE);
        Close();
    }

    void AddItems()
    {
        // Clears every row first so reopening does not duplicate the lines.
        _grid.RemoveRange(0, _grid._dataManager._TotalDataCount);

        List<object> helpRows = new List<object>();
        helpRows.Clear();

        GridItem_SimpleHelpInfo itemInfo = null;

        List<string> strList = new List<string>();
        // string.Format without arguments returns each key unchanged; the loop below resolves the
        // keys through NTextManager in list order.
        strList.Add(string.Format("UI_TREASURE_HELP_POPUP_DESC1"));
        strList.Add(string.Format("UI_TREASURE_HELP_POPUP_DESC2"));
        strList.Add(string.Format("UI_TREASURE_HELP_POPUP_DESC3"));
        strList.Add(string.Format("UI_TREASURE_HELP_POPUP_DESC4"));

        for (int i = 0; i < strList.Count; i++)
        {
            itemInfo = new GridItem_SimpleHelpInfo();
            itemInfo._explanation = ValtaNix.NTextManager.Instance.GetText(strList[i]);
            helpRows.Add(itemInfo);
        }

        _grid.InsertRange(0, helpRows);
    }


}
