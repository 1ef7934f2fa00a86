using System.Collections.Generic;
using UnityEngine;
using CHAT;
using PROTOCOL.COMMON;
using eCHAT_CATEGORY = DEFINE.GameDefine.eCHAT_CATEGORY;

/// <summary>
/// The chat window: four tabs (nation, guild, group rooms, personal talks), each an IChatPage,
/// over one chat list (a DynamicGrid of ChatItem rows showing the chats of the page shown), an
/// input with a send button, and the title, alarm, room inspector and X controls the pages drive.
/// While open it passes the chats ChatManager receives to the page shown.
/// </summary>
public class ChatSystemDlg : UIForm
{
    public enum Components
    {
        Button_Return,
        Tab_General,
        Tab_Guild,
        Tab_Group,
        Tab_Personal,
        Highlight_General,
        Highlight_Guild,
        Highlight_Group,
        Highlight_Personal,
        Grid_Chat,
        ScrollView_Chat,
        ChatItem,
        GuildAlram,
        RoomAttribute,
        Label_RoomTitle,
        RoomInspector,
        Input_Chat,
        Button_Send,
        Button_X,
    }

    private DynamicGrid _dynamicGrid = new DynamicGrid();
    private UIInput _input;

    private ChatPage_General _pageGeneral;
    private ChatPage_Guild _pageGuild;
    private ChatPage_Group _pageGroup;
    private ChatPage_Personal _pagePersonal;
    private IChatPage _curPage;

    private int _individualDepth = -1;

    public override void BindUIControls()
    {
        base.BindUIControls();
        BindControl<Components>();

        _input = GetControl<UIInput>(Components.Input_Chat);
    }

    public override void BindUIEvents()
    {
        base.BindUIEvents();

        BindEvent<UIButton>(Components.Button_Return, OnClick_Return);
        BindEvent<UIButton>(Components.Button_Send, OnClick_Send);
        BindEvent<UIButton>(Components.Tab_General, () => NrTSingleton<ChatManager>.Instance.ChangeCategory(eCHAT_CATEGORY.GENERAL, 0));
        BindEvent<UIButton>(Components.Tab_Guild, () => NrTSingleton<ChatManager>.Instance.ChangeCategory(eCHAT_CATEGORY.GUILD, 0));
        BindEvent<UIButton>(Components.Tab_Group, () => NrTSingleton<ChatManager>.Instance.ChangeCategory(eCHAT_CATEGORY.GROUP, 0));
        BindEvent<UIButton>(Components.Tab_Personal, () => NrTSingleton<ChatManager>.Instance.ChangeCategory(eCHAT_CATEGORY.PERSONAL, 0));
    }

    /// <summary>
    /// The list reads the chats of the page shown; the pages share the dialog's controls.
    /// </summary>
    public override void Init()
    {
        base.Init();

        _dynamicGrid._scrollViewObject = GetGameObject(Components.ScrollView_Chat);
        _dynamicGrid._itemObject = GetGameObject(Components.ChatItem);
        _dynamicGrid._getItemCount = () => GetCurChats().Count;
        _dynamicGrid._updateItem = UpdateChatItem;
        _dynamicGrid._startOfList = QueryMoreChats;
        _dynamicGrid.Init();

        ScrollGrid.InfinityGrid grid = GetControl<ScrollGrid.InfinityGrid>(Components.Grid_Chat);
        GameObject guildAlram = GetGameObject(Components.GuildAlram);
        GameObject roomAttribute = GetGameObject(Components.RoomAttribute);
        UILabel roomTitle = GetControl<UILabel>(Components.Label_RoomTitle);
        GameObject roomInspector = GetGameObject(Components.RoomInspector);
        GameObject input = GetGameObject(Components.Input_Chat);
        GameObject send = GetGameObject(Components.Button_Send);
        GameObject xButton = GetGameObject(Components.Button_X);

        _pageGeneral = new ChatPage_General(grid, guildAlram, roomAttribute, roomTitle, roomInspector, input, send, this, _dynamicGrid, GetGameObject(Components.Highlight_General), xButton);
        _pageGuild = new ChatPage_Guild(grid, guildAlram, roomAttribute, roomTitle, roomInspector, input, send, this, _dynamicGrid, GetGameObject(Components.Highlight_Guild), xButton);
        _pageGroup = new ChatPage_Group(grid, guildAlram, roomAttribute, roomTitle, roomInspector, input, send, this, _dynamicGrid, GetGameObject(Components.Highlight_Group), xButton);
        _pagePersonal = new ChatPage_Personal(grid, guildAlram, roomAttribute, roomTitle, roomInspector, input, send, this, _dynamicGrid, GetGameObject(Components.Highlight_Personal), xButton);

        ChatIndividualDlg individual = UIFormManager.Instance.FindUIForm<ChatIndividualDlg>("ChatIndividualDlg");
        if (individual != null)
            _individualDepth = individual.GetPanelDepth();
    }

    /// <summary>
    /// Opens on the nation tab unless a page is already chosen (ChangePage before Open).
    /// </summary>
    public override void Open()
    {
        base.Open();

        NrTSingleton<ChatManager>.Instance.NewChatAdded -= OnNewChatAdded;
        NrTSingleton<ChatManager>.Instance.OldChatsAdded -= OnOldChatsAdded;
        NrTSingleton<ChatManager>.Instance.OnCategoryChanged -= OnCategoryChanged;
        NrTSingleton<ChatManager>.Instance.NewChatAdded += OnNewChatAdded;
        NrTSingleton<ChatManager>.Instance.OldChatsAdded += OnOldChatsAdded;
        NrTSingleton<ChatManager>.Instance.OnCategoryChanged += OnCategoryChanged;

        if (_curPage == null)
            ChangePage(eCHAT_CATEGORY.GENERAL, 0);
    }

    public override void Close_End()
    {
        base.Close_End();

        NrTSingleton<ChatManager>.Instance.NewChatAdded -= OnNewChatAdded;
        NrTSingleton<ChatManager>.Instance.OldChatsAdded -= OnOldChatsAdded;
        NrTSingleton<ChatManager>.Instance.OnCategoryChanged -= OnCategoryChanged;

        if (_curPage != null)
            _curPage.Close();
        _curPage = null;
    }

    #region Pages

    /// <summary>
    /// Shows the tab of category (nation, guild, group rooms or personal talks) for uniqueKey:
    /// a room or a talk partner, 0 for the tab's list.
    /// </summary>
    public void ChangePage(eCHAT_CATEGORY category, long uniqueKey)
    {
        IChatPage page = GetPage(category);
        if (page == null)
            return;

        if (_curPage != null)
            _curPage.Close();

        _curPage = page;
        _curPage.Renew(uniqueKey);
    }

    /// <summary>
    /// A tab, or a room or a talk picked in the whisper window's lists, changes the chat category
    /// (which the bottom chat line follows too): the window shows it.
    /// </summary>
    private void OnCategoryChanged(object sender, CategoryChangeEventArg e)
    {
        ChangePage(e.category, e.uniqueKey);
    }

    private IChatPage GetPage(eCHAT_CATEGORY category)
    {
        switch (category)
        {
            case eCHAT_CATEGORY.GENERAL: return _pageGeneral;
            case eCHAT_CATEGORY.GUILD: return _pageGuild;
            case eCHAT_CATEGORY.GROUP: return _pageGroup;
            case eCHAT_CATEGORY.PERSONAL: return _pagePersonal;
        }
        return null;
    }

    /// <summary>
    /// Opens the talk with userID on the personal tab.
    /// </summary>
    public void SetPersonalChat(long userID, string guildname, string lordname)
    {
        if (_curPage != _pagePersonal)
            ChangePage(eCHAT_CATEGORY.PERSONAL, 0);

        if (_pagePersonal != null)
            _pagePersonal.SetPersonalChat(userID, guildname, lordname);
    }

    public void NfyNewmemberJoin(long chatroomID, PROTOCOL.FLATBUFFERS.CHATROOMMEMBER member)
    {
        if (_pageGroup != null && _curPage == _pageGroup)
            _pageGroup.NfyNewMemberJoin(chatroomID, member);
    }

    #endregion

    #region Chat list

    private List<CHAT_INFO> GetCurChats()
    {
        if (_curPage == null)
            return new List<CHAT_INFO>();

        return NrTSingleton<ChatManager>.Instance.GetChats(_curPage.Category, _curPage.UniqueKey);
    }

    private void UpdateChatItem(int index, DynamicGridItem item)
    {
        ChatItem chatItem = item as ChatItem;
        List<CHAT_INFO> chats = GetCurChats();
        if (chatItem == null || index < 0 || index >= chats.Count)
            return;

        chatItem.SetChatInfo(chats[index]);
        chatItem.UpdateItem(index);
    }

    /// <summary>
    /// Scrolling past the oldest chat asks for older ones.
    /// </summary>
    private void QueryMoreChats()
    {
        if (_curPage != null)
            NrTSingleton<ChatManager>.Instance.QueryGetMoreChat(_curPage.Category, _curPage.UniqueKey);
    }

    private void OnNewChatAdded(object sender, NewChatAddedEventArgs e)
    {
        if (_curPage != null)
            _curPage.AddNewChat(e.category, e.uniqueKey, e.chat);
    }

    private void OnOldChatsAdded(object sender, OldChatsAddedEventArg e)
    {
        if (_curPage != null)
            _curPage.AddOldChats(e.category, e.uniqueKey, e.chats);
    }

    public UIScrollView GetScrollView()
    {
        return _dynamicGrid._scrollView;
    }

    /// <summary>
    /// A chat got its translation; the list shows it.
    /// </summary>
    public void OnTranslate(CHAT_INFO chat, string targetLanguage)
    {
        if (_dynamicGrid._scrollView != null)
            _dynamicGrid.Refresh();
    }

    /// <summary>
    /// Keeps chat for sharing and puts its equipment name in the input; sending that name sends
    /// the kept chat.
    /// </summary>
    public void Copy(CHAT_INFO chat, string equipName)
    {
        ChatClipboard.Copy(chat);
        ChatClipboard.Name = equipName;

        if (_input != null)
            _input.value = equipName;
    }

    #endregion

    #region Send

    private void OnClick_Send()
    {
        if (_curPage == null || _input == null)
            return;

        string message = _input.value;
        if (string.IsNullOrEmpty(message))
            return;

        PublicSoundMethod.PlayClickCommon();

        if (ChatClipboard.HasCopied && message == ChatClipboard.Name)
            _curPage.SendChat(ChatClipboard.Chat);
        else
            _curPage.SendChat((byte)DEFINE.GameDefine.eCHAT_TYPE.NORMAL, message);

        ChatClipboard.HasCopied = false;
        _input.value = string.Empty;
    }

    private void OnClick_Return()
    {
        PublicSoundMethod.PlayClickCommon();
        Close();
    }

    #endregion

    #region Layout

    /// <summary>
    /// Shown beside the game on a wide screen: static, unanchored, without its close button.
    /// </summary>
    public void SetBlueStackDlg()
    {
        IsStatic = true;

        UIAnchor[] anchors = this.gameObject.GetComponentsInChildren<UIAnchor>(true);
        foreach (UIAnchor anchor in anchors)
            anchor.enabled = false;

        SetActive(Components.Button_Return, false);
    }

    /// <summary>
    /// Puts the personal talk window back at the depth it had before the personal tab raised it
    /// above this window.
    /// </summary>
    public void ClearPersonalChatdepth()
    {
        ChatIndividualDlg individual = UIFormManager.Instance.FindUIForm<ChatIndividualDlg>("ChatIndividualDlg");
        if (individual != null && _individualDepth >= 0)
            individual.SetPanelDepth(_individualDepth);
    }

    #endregion
}
