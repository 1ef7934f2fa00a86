/*
 * Shows the watchtower list in a scroll grid and closes itself when that list is empty. On Open it
 * rebuilds the grid's rows from _objs. If _objs is empty, it opens a peace alarm popup and closes.
 * When this form closes, it also closes the detail form registered under the name
 * "WatchtowerDetail1Dlg".
 */
using System;
using System.Collections.Generic;
using ValtaNix;

public class WatchtowerDlg : UIForm
{
    public enum Components : int
    {
        Button_Return = 0,
        Grid_Watchlist = 1,
    }

    private ScrollGrid.InfinityGrid _grid;

    private List<object> _objs = new List<object>();

    public WatchtowerDlg()
    {

    }

    public override void BindUIControls()
    {
        base.BindUIControls();
        this.BindControl<WatchtowerDlg.Components>();
        _grid = GetControl<ScrollGrid.InfinityGrid>(Components.Grid_Watchlist);
    }

    public override void BindUIEvents()
    {
        base.BindUIEvents();
        this.BindEvent<UIButton>((Enum)WatchtowerDlg.Components.Button_Return, new EventDelegate.Callback(this.Click_Exit));

    }

    public override void Init()
    {
        base.Init();
        AlwaysUpdate = true;

        _grid._serializeInfo.item.name = "GridItem_Watchlist";
        _grid._serializeInfo.item.AddComponent<GridItem_Watchlist>();
        _grid._serializeInfo.item.SetActive(false);
        _grid.Init(_objs, _grid._serializeInfo.item);
    }

    public override void Open()
    {
        base.Open();
        RefreshGrid();
        IsShowDlg();
    }

    public override void CloseProcess()
    {
        base.CloseProcess();
        // Looks up the detail form first and closes it only when it exists.
        if (null == UIFormManager.Instance.FindUIForm<WatchtowerDetail3Dlg>("WatchtowerDetail1Dlg"))
        {
            return;
        }
        UIFormManager.Instance.CloseUIForm<WatchtowerDetail3Dlg>("WatchtowerDetail1Dlg");
    }
    public override void Close()
    {
        base.Close();
        AlwaysUpdate = true;
    }
    public override void UIUpdate()
    {

    }

    void Click_Exit()
    {
        PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);
        UIFormManager.Instance.CloseUIForm<WatchtowerDlg>("WatchtowerDlg");
    }

    /// <summary>
    /// The rebuild runs only while the form is visible: all rows are removed, then _objs is
    /// inserted if it has entries.
    /// </summary>
    void RefreshGrid()
    {
        if(true == Visible)
        {
            _grid.RemoveRange(0, _grid._dataManager._TotalDataCount);
            if (_objs.Count > 0)
                _grid.InsertRangeImmediate(0, _objs);
            IsShowDlg();
        }
    }

    /// <summary>
    /// An empty list replaces this dialog with an alarm popup showing the localized peace text.
    /// </summary>
    void IsShowDlg()
    {
        if(_objs.Count<1)
        {
            PopUpAlarmDlg dlg = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>("PopUpAlarmDlg", "UI Root", true);
            dlg.Set(NTextManager.Instance.GetText("UI_WATCHTOWER_SITUATION_PEACE"), "Round_Alarm", UICom_AlarmInfo.ALARM_TYPE.NONE, "Atlas_Common", string.Empty);
            UIFormManager.Instance.CloseUIForm<WatchtowerDlg>("WatchtowerDlg");
        }
    }
}
