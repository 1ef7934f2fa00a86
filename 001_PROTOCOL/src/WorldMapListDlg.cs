/*
 * Server list dialog that fills an infinity grid with one row per game server from the WorldMap
 * singleton. BindUIEvents fetches _grid, Init sets up the row template, and Open rebuilds every
 * row each time. For each row it builds the empire name, ruling guild, first governor, age in days
 * and national flag, and it notes which row matches the most recently connected server. After the
 * rows are inserted it updates the panel and resets the scroll view position; Close_End empties
 * the grid again.
 */
using UnityEngine;
using System.Collections.Generic;
using ScrollGrid;
using ValtaNix;
public class WorldMapListDlg : UIForm
{
    public enum Components
    {
        Button_Return,
        Grid_ServerList,
        ScrollView_ServerList,
    }

    InfinityGrid _grid;

    List<object> _list = new List<object>();

	public WorldMapListDlg()
	{
	}

    public override void BindUIControls()
	{
		base.BindUIControls();
		this.BindControl<Components>();
    }

    public override void BindUIEvents()
	{
		base.BindUIEvents();
        this.BindEvent<UIButton>(Components.Button_Return, this.OnClick_Return);

        // _grid is fetched here rather than in BindUIControls, and Init dereferences it, so this
        // binding must run before Init.
        _grid = this.GetControl<InfinityGrid>(Components.Grid_ServerList);
	}

    public override void Init()
	{
		base.Init();

        // Hides the renamed template after attaching the row component, so only the copies made
        // for data rows are shown.
        _grid._serializeInfo.item.name = "GridItem_ServerList";
        _grid._serializeInfo.item.AddComponent<GridItem_ServerList>();
        _grid._serializeInfo.item.SetActive(false);
        _grid.Init(new List<object>(), _grid._serializeInfo.item);
    }

    public override void Open()
    {
        base.Open();

        // Old rows and the backing list are cleared before rebuilding, so reopening never
        // duplicates servers.
        _grid.RemoveRange(0, _grid._dataManager._TotalDataCount);

        _list.Clear();

        int gameServerID = NrTSingleton<LoginStageWorker>.Instance.GetRecentConnectGameServerID();

        int server_index = 0;
        GAMESERVER_INFO[] gameserver = NrTSingleton<WorldMap>.Instance.Get();
        for (int i = 0; i < gameserver.Length; ++i)
        {
            GAMESERVER_INFO info = gameserver[i];
            
            GridItem_ServerListInfo item_data = new GridItem_ServerListInfo();
            item_data._serverid = info.m_iServID;

            item_data._servername = string.Format(NTextManager.Instance.GetText("UI_WORLDMAP_EMPIRE"), info.m_iServID);
            // An empty guild name gives an empty string instead of a formatted line; otherwise the
            // guild nickname and name both fill the format.
            item_data._guildname = info.m_strGuildName == string.Empty ? string.Empty :
                 string.Format(NTextManager.Instance.GetText("UI_WORLDMAP_RULE_GUILD_FORMAT"), info.m_strGuildNickName, info.m_strGuildName);
            item_data._guildlordname = info.m_strGuildLordName == string.Empty ? string.Empty :
                string.Format(NTextManager.Instance.GetText("UI_WORLDMAP_FIRST_GOVERNOR_FORMAT"), info.m_strGuildLordName);
            // The creation time and the day-unit text are joined with no separator into one
            // argument before formatting, so a value of 12 is passed as "12" followed directly by
            // the unit text.
            item_data._createday = string.Format(NTextManager.Instance.GetText("MEASURE_TIME_AGO_FORMAT"), info.m_iCreateTime + NTextManager.Instance.GetText("MEASURE_DAY_COUNT"));
            // When no flag entry matches the server's flag id, a fixed default icon from a
            // different atlas is used instead.
            Datas.GuildNationalFlagInfoData nationalFlag = Datas.GuildNationalFlagInfo.Find(info.m_iNationalFlag);
            if (nationalFlag != null)
            {
                item_data._national = nationalFlag.Icon;
                item_data._atlasName = "Atlas_National_Flag";
            }
            else
            {
                item_data._national = "Flag_EastIndiaCompany";
                item_data._atlasName = "Atlas_Portraits_New";
            }

            _list.Add(item_data);

            // If several servers share the recent ID, the last one wins; if none matches,
            // server_index stays 0.
            if (info.m_iServID == gameServerID)
            {
                server_index = i;
            }
        }

        int scroll_index = Mathf.Max(0, server_index - 4);

        _grid.InsertRange(0, _list);

        // The panel and the scroll view are both read from the same ScrollView_ServerList entry;
        // the panel is updated after the rows are inserted and before the scroll position is
        // reset.
        UIPanel panel_scrollView = this.GetControl<UIPanel>(Components.ScrollView_ServerList);
        panel_scrollView.Update();

        UIScrollViewEx scrollView_ScrollView = this.GetControl<UIScrollViewEx>(Components.ScrollView_ServerList);
        scrollView_ScrollView.ResetPosition();
    }

    public override void Close()
    {
        base.Close();
    }

    public override void Close_End()
    {
        base.Close_End();

        // Empties the grid on close; Open clears it again anyway before rebuilding.
        _grid.RemoveRange(0, _grid._dataManager._TotalDataCount);
    }

	#region UIEvent
	private void OnClick_Return()
	{
        PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);
        this.Close();
	}
	#endregion

}
