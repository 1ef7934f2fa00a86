using System.Collections.Generic;
using PROTOCOL.COMMON;
using UnityEngine;
using eCHAT_CATEGORY = DEFINE.GameDefine.eCHAT_CATEGORY;

/// <summary>
/// One tab of ChatSystemDlg (nation, guild, group rooms, personal talks). The page owns which
/// chats the shared chat list shows (_category and _uniqueKey) and the shared controls of the
/// dialog: the guild alarm, the chat title with its label, the room inspector, the input with
/// its send button, the tab highlight and the X button. The list itself is the dialog's
/// DynamicGrid, which reads the chats of the page shown.
/// </summary>
public abstract class IChatPage
{
    protected ScrollGrid.InfinityGrid _chatGrid;
    protected GameObject _guildAlram;
    protected GameObject _roomAttribute;
    protected UILabel _roomTitleLabel;
    protected GameObject _roomInspector;
    protected GameObject _input;
    protected GameObject _sendButton;
    protected ChatSystemDlg _parent;
    protected DynamicGrid _dynamicGrid;
    protected GameObject _tabHighlight;
    protected GameObject _xButton;

    protected eCHAT_CATEGORY _category;
    protected long _uniqueKey;

    /// <summary>
    /// True once the list has been scrolled to the newest chat for the chats shown.
    /// </summary>
    protected bool _hasInit = false;

    public IChatPage(ScrollGrid.InfinityGrid chatgrid, GameObject guildAlram, GameObject roomAttribute, UILabel roomTitleLabel, GameObject roomInspector, GameObject input, GameObject sendButton, ChatSystemDlg parent, DynamicGrid dynamicgrid, GameObject tabHighlight, GameObject xbutton)
    {
        _chatGrid = chatgrid;
        _guildAlram = guildAlram;
        _roomAttribute = roomAttribute;
        _roomTitleLabel = roomTitleLabel;
        _roomInspector = roomInspector;
        _input = input;
        _sendButton = sendButton;
        _parent = parent;
        _dynamicGrid = dynamicgrid;
        _tabHighlight = tabHighlight;
        _xButton = xbutton;
    }

    public eCHAT_CATEGORY Category { get { return _category; } }

    public long UniqueKey { get { return _uniqueKey; } }

    public abstract void SendChat(byte type, string message);

    public abstract void SendChat(CHAT_INFO chat);

    public abstract void AddNewChat(eCHAT_CATEGORY category, long uniqueKey, CHAT_INFO chat);

    public abstract void AddOldChats(eCHAT_CATEGORY category, long uniqueKey, List<CHAT_INFO> chats);

    /// <summary>
    /// Shows this page for uniqueID; pages return 1 when that opened a room or a talk, else 0.
    /// </summary>
    public virtual int Renew(long uniqueID)
    {
        _uniqueKey = uniqueID;
        _hasInit = false;

        if (_tabHighlight != null)
            _tabHighlight.SetActive(true);

        return 0;
    }

    public virtual void Close()
    {
        if (_tabHighlight != null)
            _tabHighlight.SetActive(false);
    }

    protected void EnableGuildAlram(bool enable)
    {
        if (_guildAlram != null)
            _guildAlram.SetActive(enable);
    }

    protected void EnableChatTitle(bool enable)
    {
        if (_roomAttribute != null)
            _roomAttribute.SetActive(enable);
    }

    /// <summary>
    /// Shows or hides the input together with its send button.
    /// </summary>
    protected void EnableSendButton(bool enable)
    {
        if (_input != null)
            _input.SetActive(enable);
        if (_sendButton != null)
            _sendButton.SetActive(enable);
    }

    protected void EnableXButton(bool enable)
    {
        if (_xButton != null)
            _xButton.SetActive(enable);
    }

    protected void SetTitleText(string title)
    {
        if (_roomTitleLabel != null)
            _roomTitleLabel.text = title;
    }

    /// <summary>
    /// Lays the list out again from the first chat of what the page now shows.
    /// </summary>
    protected void ClearChatGrid()
    {
        if (_dynamicGrid == null || _dynamicGrid._scrollView == null)
            return;

        _dynamicGrid.ResetPosition();
        _dynamicGrid._scrollView.ResetPosition();
    }

    /// <summary>
    /// A newer chat came in: the list shows it, and follows it when the newest was on screen.
    /// </summary>
    protected void PushBack(CHAT_INFO chat)
    {
        if (_dynamicGrid == null || _dynamicGrid._scrollView == null)
            return;

        bool atEnd = _dynamicGrid.IsEndOfList;
        _dynamicGrid.Refresh();

        if (atEnd)
            _dynamicGrid.MoveTo(_dynamicGrid._getItemCount() - 1);
    }

    /// <summary>
    /// Older chats came in ahead of those shown: the shown ones keep their place. On the first
    /// load the list goes to the newest chat.
    /// </summary>
    protected void PushFront(List<CHAT_INFO> chats)
    {
        if (_dynamicGrid == null || _dynamicGrid._scrollView == null || chats == null)
            return;

        if (_hasInit == false)
        {
            _dynamicGrid.MoveTo(_dynamicGrid._getItemCount() - 1);
            _hasInit = true;
            return;
        }

        _dynamicGrid.DelayIndex(chats.Count);
        _dynamicGrid.Refresh();
    }
}
