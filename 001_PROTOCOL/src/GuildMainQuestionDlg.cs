/*
 * A help dialog that lists help entries in an infinity-scroll grid, either from the help table or
 * from a list the caller supplies. BindUIControls finds the grid, and Init then sets up its row
 * template and starts it with no rows. Open sets the title and rebuilds the rows from the help
 * table, keeping only entries whose group matches the stored group type. SetHelpNdtGroupType must
 * therefore run before Open. SetHelpPopup replaces the rows with caller data, so it must run after
 * Open, or AddItems will overwrite it.
 */
using ValtaNix;
using UnityEngine;


public class GuildMainQuestionDlg : UIForm
{
    public enum Components
    {
        Button_Close,
        Label_Help,
        Grid_Info,
    }

    /// <summary>
    /// Found in BindUIControls, which has to run before Init, because Init already uses this field.
    /// </summary>
    private ScrollGrid.InfinityGrid _grid;

	/// <summary>
	/// Filter for AddItems. If SetHelpNdtGroupType is never called, it keeps the enum's default
	/// value, and only entries whose GroupType is 0 are shown.
	/// </summary>
	private DEFINE.GameDefine.eHELPNDT_GROUP_TYPE _ndt_group_type;
    public GuildMainQuestionDlg() { }

    public override void Init()
    {
        base.Init();

        // The serialized item is the row template: it is renamed, given a GridItem_Info component
        // and hidden, so only the copies the grid makes appear on screen.
        _grid._serializeInfo.item.name = "GridItem_Info";
        _grid._serializeInfo.item.AddComponent<GridItem_Info>();
        _grid._serializeInfo.item.SetActive(false);

        System.Collections.Generic.List<object> data = new System.Collections.Generic.List<object>();
        // The grid starts with an empty data list; rows are added later through InsertRange.
        _grid.Init(data, _grid._serializeInfo.item);
    }

    public override void BindUIControls()
    {
        base.BindUIControls();

        BindControl<GuildMainQuestionDlg.Components>();

        _grid = GetControl<ScrollGrid.InfinityGrid>(GuildMainQuestionDlg.Components.Grid_Info);
    }

    public override void BindUIEvents()
    {
        base.BindUIEvents();

        BindEvent<UIButton>(GuildMainQuestionDlg.Components.Button_Close, Click_Exit);
    }

    public override void Open()
    {
        base.Open();

        SetText(Components.Label_Help, NTextManager.Instance.GetText("UI_GUILD_HELP_TITLE"));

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

    public void SetHelpPopup(System.Collections.Generic.List<Datas.HelpTooltipInfoData> list)
    {
        // Removes every current row, from index 0 through the total the grid's data manager
        // reports, so the new list fully replaces the old one.
        _grid.RemoveRange(0, _grid._dataManager._TotalDataCount);

        var recvdata = new System.Collections.Generic.List<object>();
        recvdata.Clear();

        foreach (Datas.HelpTooltipInfoData data in list)
        {
            GridItem_HelpInfo new_data = new GridItem_HelpInfo();
            new_data._title = NTextManager.Instance.GetText(data.Title);
            new_data._explanation = NTextManager.Instance.GetText(data.Desc);
            new_data._iconname = string.Format("{0}", data.Icon);
			recvdata.Add(new_data);
        }

        // All rows go in with one call at index 0, so they keep the order of the input list.
        _grid.InsertRange(0, recvdata);
    }

	/// <summary>
	/// Only stores the value; nothing updates until the next Open calls AddItems.
	/// </summary>
	public void SetHelpNdtGroupType(DEFINE.GameDefine.eHELPNDT_GROUP_TYPE group_type)
	{
		_ndt_group_type = group_type;
	}

    void AddItems()
    {
        _grid.RemoveRange(0, _grid._dataManager._TotalDataCount);

        System.Collections.Generic.List<object> recvdata = new System.Collections.Generic.List<object>();
        recvdata.Clear();

        GridItem_HelpInfo new_data = null;

        // Walks every row index of the help table; null rows and rows from other groups are
        // skipped.
        for (int i = 0; i < Datas.HelpInfo.Length; ++i)
        {
            Datas.HelpInfoData _info = Datas.HelpInfo.Get(i);
            if (_info == null)
                continue;

            if (_info.GroupType != (int)_ndt_group_type)
            {
                continue;
            }

            // This single entry is shown only when the comradeship content flag is non-zero.
            if (_info.Name.Equals("UI_GUILD_MYPAGE_GUILD_COMRADESHIP"))
            {
                if (Datas.ConstInfo.ContentActiveComradeship == 0)
                    continue;
            }

            new_data = new GridItem_HelpInfo();
            new_data._title = NTextManager.Instance.GetText(_info.Name);
            new_data._explanation = NTextManager.Instance.GetText(_info.Desc);
            new_data._iconname = string.Format("{0}", _info.IconName);
            recvdata.Add(new_data);
        }
        _grid.InsertRange(0, recvdata);
    }
}
