/*
 * Shows one row of a scrollable server list and lets the player ask to move to that row's server.
 * SetGridData stores the row's info in _info and fills the labels and flag sprite from it. Both
 * click handlers read _info later, so a row bound with something other than
 * GridItem_ServerListInfo ignores clicks, apart from the move button's sound. OnClick_Move runs a
 * chain of checks, any of which can end the click with a popup or notice, before it asks for
 * confirmation and sends the server change request.
 */
using System;
using UnityEngine;
using ValtaNix;

public class GridItem_ServerList : InfinityGridItem
{
    /// <summary>
    /// Row data from the last SetGridData call; it stays null when the second argument was not a
    /// GridItem_ServerListInfo, and both click handlers check it.
    /// </summary>
    private GridItem_ServerListInfo _info;
    /// <summary>
    /// Atlas looked up by name on each bind and assigned to the flag sprite.
    /// </summary>
    private UIAtlas _atlas;
    /// <summary>
    /// Each value names a child control that BindControl&lt;Components&gt;() attaches and that
    /// GetControl and BindEvent look up again.
    /// </summary>
    public enum Components
    {
        Button_Rank,
        Button_Move,
        Label_Server,
        Label_Guild,
        Label_GuildLord,
        Label_CreateDay,
        Sprite_NationalFlag,
    }

    public override void BindControls()
    {
        base.BindControls();
        BindControl<Components>();
    }

    protected override void BindEvents()
    {
        base.BindEvents();
        BindEvent<UIButton>(Components.Button_Rank, OnClick_Rank);
        BindEvent<UIButton>(Components.Button_Move, OnClick_Move);
    }

    public override void SetGridData(params object[] obj)
    {
        base.SetGridData(obj);
        // The info is read from the second argument, so obj needs at least two elements; a wrong
        // type leaves _info null and the controls keep whatever the previous bind set.
        _info = obj[1] as GridItem_ServerListInfo;
        if (_info == null)
            return;

        GetControl<UILabel>(Components.Label_Server).text = _info._servername;

        // The server the player last connected to is shown in yellow, and every other row in light
        // grey (200, 200, 200), which also resets a recycled row that was yellow before.
        if (NrTSingleton<LoginStageWorker>.Instance.GetRecentConnectGameServerID() == _info._serverid)
        {
            GetControl<UILabel>(Components.Label_Server).color = Color.yellow;
        }
        else
        {
            GetControl<UILabel>(Components.Label_Server).color = new Color32(200, 200, 200, 255);
        }
        GetControl<UILabel>(Components.Label_Guild).text = _info._guildname;
        GetControl<UILabel>(Components.Label_GuildLord).text = _info._guildlordname;
        GetControl<UILabel>(Components.Label_CreateDay).text = _info._createday;     
        GetControl<UISprite>(Components.Sprite_NationalFlag).spriteName = _info._national;     
        // The flag needs both the sprite name from _info._national and the atlas named by
        // _info._atlasName; the atlas reference is kept in _atlas.
        _atlas = AtlasManager.Instance.Get(_info._atlasName);
        GetControl<UISprite>(Components.Sprite_NationalFlag).atlas = _atlas;

    }

    #region Events
    private void OnClick_Rank()
    {
        if (_info == null)
            return;
    }
    private void OnClick_Move()
    {
        // The sound plays before the null check, so even an unbound row gives click feedback.
        AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "alarm_newnote", AudioManager.ePlayType.FORCE);
        if (_info == null)
            return;

        var msgBox = UIFormManager.Instance.GetUIForm<MessageBoxDlg>("MessageBoxDlg", "UI Root");
        // Without a MessageBoxDlg the confirmation cannot be shown, so an alarm popup appears
        // instead and nothing is sent.
        if (msgBox == null)
        {
            PopUpAlarmDlg pdlg = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>("PopUpAlarmDlg", "UI Root", true);
            if (null != pdlg)
            {
                pdlg.Set(NTextManager.Instance.GetText("UI_WORLDMAP_CONFIRM_ENTER_SERVER"), "Round_Alarm", UICom_AlarmInfo.ALARM_TYPE.NONE, "Atlas_Common", string.Empty);
            }
            return;
        }

        // Moving to the server the player is already connected to is refused with a notice.
        if (NrTSingleton<LoginStageWorker>.Instance.GetRecentConnectGameServerID() == _info._serverid)
        {
            msgBox.Set(NTextManager.Instance.GetText("UI_COMMON_NOTICE"), NTextManager.Instance.GetText("ERROR_WORLDMAP_DONT_MOVE_SERVER"), NTextManager.Instance.GetText("UI_COMMON_CONFIRM_CHECK"), null, null, null);
            msgBox.Open();
            return;
        }

        // Any positive guild ID blocks the move, so only a player outside a guild gets past this
        // point.
        if (0 < NrTSingleton<GuildManager>.Instance.GetGuildID())
        {
            PopUpAlarmDlg pdlg = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>("PopUpAlarmDlg", "UI Root", true);
            if (null != pdlg)
            {
                pdlg.Set(NTextManager.Instance.GetText("ERROR_SERVERMOVE_JOIN_GUILD"), "Round_Alarm", UICom_AlarmInfo.ALARM_TYPE.NONE, "Atlas_Common", string.Empty);
            }
            return;
        }

        // Item kind 32014 must be in the inventory to move; its display name is fetched once for
        // both the missing-item alarm and the confirmation text.
        string strItemName = NTextManager.Instance.GetText(Datas.ItemInfo.Find(32014).Name);

        if (NrTSingleton<Inventory>.Instance.GetItem(32014)==null)
        {
            PopUpAlarmDlg pdlg = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>("PopUpAlarmDlg", "UI Root", true);
            if (null != pdlg)
            {
                pdlg.Set(string.Format(NTextManager.Instance.GetText("ERROR_NO_HAVE_ENTER_SERVER_ITME"), strItemName), "Round_Alarm", UICom_AlarmInfo.ALARM_TYPE.NONE, "Atlas_Common", string.Empty);
            }
            return;
        }

        var info = NrTSingleton<Territory>.Instance.GetBuildInfo( 1 );
        // When the building info returned for 1 reports level 7 or higher, the click ends with no
        // message and no request.
        if (info.i32Level >= 7)
			return;

		// The server id is taken when the box opens, so the request goes to the server the
		// player confirmed even if the row is rebound before Yes is pressed.
		var targetServerId = _info._serverid;
		// The warning passes the item name three times to the same format text; Yes builds and
		// sends GS_SERVER_CHANGE_REQ with targetServerId, and No has no action.
		msgBox.Set(NTextManager.Instance.GetText("UI_COMMON_WARNING"), string.Format(NTextManager.Instance.GetText("UI_SERVERMOVE_CONFIRM_USE_ITEM"), strItemName, strItemName, strItemName ), NTextManager.Instance.GetText("UI_COMMON_CONFIRM_YES"), () =>
        { 
            // 해당 국가서버로 이동 요청
            Func<object> createProtocol = () =>
                PROTOCOL.FLATBUFFERS.GS_SERVER_CHANGE_REQ.CreateGS_SERVER_CHANGE_REQ(FlatBuffers.NFlatBufferBuilder.FBB, targetServerId);

            // The packet ID is passed twice, and the message body is built through createProtocol
            // only when the send runs.
            FlatBuffers.NFlatBufferBuilder.SendBytes<PROTOCOL.FLATBUFFERS.GS_SERVER_CHANGE_REQ>(
                PROTOCOL.GAME.ID.ePACKET_ID.GS_SERVER_CHANGE_REQ,
                PROTOCOL.GAME.ID.ePACKET_ID.GS_SERVER_CHANGE_REQ,
                createProtocol);
        }, NTextManager.Instance.GetText("UI_COMMON_CONFIRM_NO"), null);
        msgBox.Open();
    }
    #endregion Events
}
