/*
 * Lists the members of one group chat room in a scroll grid with a member count. SetMode must
 * supply the ChatMode_Group before Open, since Open and every member action go through _groupMode.
 * The grid prototype is set up once in Init, refilled from ChatRoomManager on each Open and
 * emptied on Close. Kick, invite and leave are forwarded to the group mode, after which the dialog
 * closes.
 */
using ValtaNix;
using PROTOCOL;
using ScrollGrid;
using System.Collections.Generic;
using UnityEngine;
using CHAT;

public class ChatgroupInformationDlg : UIForm
{
    public enum Components
    {
        Button_Invitation = 0,
        Button_Exit = 1,
        Button_GuildLog = 2,
        Button_X = 3,
        Grid_GuildLogExtension = 4,
        Label_Number_People = 5,
    }

    /// <summary>
    /// Assigned only by SetMode, and used without a null check by Open and the action methods.
    /// </summary>
    private ChatMode_Group _groupMode;
    private ScrollGrid.InfinityGrid _grid;
    public override void BindUIControls()
    {
        base.BindUIControls();
        BindControl<Components>();
    }

    public override void BindUIEvents()
    {
        base.BindUIEvents();
        BindEvent<UIButton>(Components.Button_Invitation, Click_Invitation);
        BindEvent<UIButton>(Components.Button_Exit, Click_Exit);
        BindEvent<UIButton>(Components.Button_GuildLog, Click_Fold);
        BindEvent<UIButton>(Components.Button_X, Click_Fold);
    }

    public override void Init()
    {
        base.Init();
        InitGrid();
    }

    public override void Open()
    {
        base.Open();
        SetRoomData();
    }

    public override void Close()
    {
        ClearGrid();
        base.Close();
    }

    /// <summary>
    /// The dialog closes after forwarding, so the member list is shown fresh on the next Open.
    /// </summary>
    public void KickMember(long targetUserID)
    {
        _groupMode.KickMember(targetUserID);
        Close();
    }

    public void InviteMember(long userID, string guildname, string lordname, int lordImgID)
    {
        _groupMode.InviteMember(userID, guildname, lordname, lordImgID);
        Close();
    }

    public void SetMode(ChatMode_Group mode)
    {
        _groupMode = mode;
    }

    private void Click_Invitation()
    {
        UIFormManager.Instance.OpenUIForm<ChatUserSearchDlg>("ChatUserSearchDlg");
    }

    private void Click_Exit()
    {
        _groupMode.Leave();
        Close();
    }

    private void Click_Fold()
    {
        Close();
    }

    /// <summary>
    /// Registers GridItem_ChatGroupMember on the hidden row prototype. The grid starts empty.
    /// </summary>
    private void InitGrid()
    {
        _grid = GetControl<ScrollGrid.InfinityGrid>(Components.Grid_GuildLogExtension);
        if (_grid == null)
        {
            return;
        }
        _grid._serializeInfo.item.name = "GridItem_ChatGroupMember";
        _grid._serializeInfo.item.AddComponent<GridItem_ChatGroupMember>();
        _grid._serializeInfo.item.SetActive(false);
        _grid.Init(new List<object>(), _grid._serializeInfo.item);
    }

    /// <summary>
    /// Clearing before filling keeps a reopened dialog from showing duplicate rows.
    /// </summary>
    private void SetRoomData()
    {
        ClearGrid();
        UpdateGrid();

        SetMemberCount();
    }

    /// <summary>
    /// Removes every row from index 0 up to the grid's total data count. With 0 rows, nothing is
    /// removed.
    /// </summary>
    private void ClearGrid()
    {
        _grid.RemoveRange(0, _grid._dataManager._TotalDataCount);
    }

    private void UpdateGrid()
    {
        // If the room is not found, the grid is left empty.
        ChatRoom room = NrTSingleton<ChatRoomManager>.Instance.FindChatRoom(_groupMode.UniqueKey);
        if (room != null)
        {
            List<object> memberItems = new List<object>();
            foreach (var item in room.ChatRoomMembers)
            {
                memberItems.Add(new GridItem_ChatGroupMemberInfo(item.UserID, item.LordName, item.GuildName));
            }
            _grid.InsertRange(0, memberItems);
        }
    }

    private void SetMemberCount()
    {
        ChatRoom room = NrTSingleton<ChatRoomManager>.Instance.FindChatRoom(_groupMode.UniqueKey);
        if (room != null)
        {
            // With three members this shows the label text followed by " (3)". If the room is
            // missing, the label keeps its earlier text.
            SetText(Components.Label_Number_People, string.Format("{0} ({1})", NTextManager.Instance.GetText("UI_CHAT_JOINED_MEMBER_COUNT"), room.ChatRoomMembers.Count));
        }
    }
}
