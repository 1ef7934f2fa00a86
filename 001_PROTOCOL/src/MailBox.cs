using System;
using System.Collections.Generic;
using System.Linq;
using DEFINE;
using FlatBuffers;
using PROTOCOL.COMMON;
using PROTOCOL.FLATBUFFERS;
using PROTOCOL.GAME.ID;
using ITEM_INFO = PROTOCOL.COMMON.ITEM_INFO;

/// <summary>
/// The user's mails: titles listed by category (a mail is listed under ALL and under its own
/// category), the contents read so far, unread and new counts, the mails picked in select mode,
/// and the report notes (hunting, picking, guild objects and guild cannons) kept apart.
/// </summary>
public class MailBox
{
    public enum MAILBOX_MODE
    {
        MODE_OPEN,
        MODE_SELECT,
        /// <summary>The list's own name for the open mode: a click opens the mail.</summary>
        MODE_VIEW = MODE_OPEN,
    }

    /// <summary>Titles asked for at once when the list is scrolled past its end.</summary>
    public const byte MAIL_PAGE_COUNT = 20;

    private Dictionary<GameDefine.eMAIL_CATEGORY, List<IMailTitle>> _titles = new Dictionary<GameDefine.eMAIL_CATEGORY, List<IMailTitle>>();
    private Dictionary<long, IMailContents> _contents = new Dictionary<long, IMailContents>();
    private Dictionary<GameDefine.eMAIL_CATEGORY, int> _unreadCounts = new Dictionary<GameDefine.eMAIL_CATEGORY, int>();
    private Dictionary<GameDefine.eMAIL_CATEGORY, int> _counts = new Dictionary<GameDefine.eMAIL_CATEGORY, int>();
    private List<IMailTitle> _selected = new List<IMailTitle>();
    private Dictionary<int, Assets.Scripts.Network.WAS.MailPackageInfoResponse> _packageInfos = new Dictionary<int, Assets.Scripts.Network.WAS.MailPackageInfoResponse>();

    private List<MAIL_HUNTING_INFO> _huntingMails = new List<MAIL_HUNTING_INFO>();
    private List<MAIL_PICKING_INFO> _pickingMails = new List<MAIL_PICKING_INFO>();
    private List<PROTOCOL.COMMON.MAIL_GUILD_OBJECT> _guildObjectMails = new List<PROTOCOL.COMMON.MAIL_GUILD_OBJECT>();
    private List<PROTOCOL.COMMON.MAILCONTENTS_GUILD_CANNON> _guildCannonMails = new List<PROTOCOL.COMMON.MAILCONTENTS_GUILD_CANNON>();

    /// <summary>Raised when the box is emptied.</summary>
    public event Action OnClear;
    /// <summary>Raised when mails come, go or change their counts.</summary>
    public event Action OnChangeMail;

    public GameDefine.eMAIL_CATEGORY Category { get; set; }
    public MAILBOX_MODE Mode { get; private set; }
    /// <summary>The new mail count the server sent last.</summary>
    public int NewCount { get; private set; }
    /// <summary>Play speed of the battle report being watched.</summary>
    public float Speed { get; set; } = 1f;
    /// <summary>The battle report being watched.</summary>
    public GS_MAIL_BATTLE_REPORT CurrentFlatBattleData { get; set; }

    public void Init()
    {
        _titles.Clear();
        _contents.Clear();
        _unreadCounts.Clear();
        _counts.Clear();
        _selected.Clear();
        Mode = MAILBOX_MODE.MODE_OPEN;
        NewCount = 0;
    }

    /// <summary>Everything goes, the report notes too.</summary>
    public void Clear()
    {
        Init();
        _packageInfos.Clear();
        _huntingMails.Clear();
        _pickingMails.Clear();
        _guildObjectMails.Clear();
        _guildCannonMails.Clear();
        CurrentFlatBattleData = null;
        if (OnClear != null) OnClear();
    }

    #region titles

    public List<IMailTitle> GetTitles(GameDefine.eMAIL_CATEGORY category)
    {
        List<IMailTitle> list;
        if (!_titles.TryGetValue(category, out list))
            _titles[category] = list = new List<IMailTitle>();
        return list;
    }

    /// <summary>Lists the title under its own category; a mail already there is replaced.</summary>
    public void AddMailTitle(IMailTitle title)
    {
        AddMailTitle(title.category, title);
    }

    public void AddMailTitle(GameDefine.eMAIL_CATEGORY category, IMailTitle title)
    {
        if (title == null) return;
        List<IMailTitle> list = GetTitles(category);
        int index = list.FindIndex(t => t.mailID == title.mailID);
        if (index >= 0) list[index] = title;
        else list.Add(title);
    }

    /// <summary>A mail that just came: listed under ALL and its own category.</summary>
    public void AddNewMailTitle(IMailTitle title)
    {
        if (title == null) return;
        AddMailTitle(GameDefine.eMAIL_CATEGORY.ALL, title);
        AddMailTitle(title);
        SortMailTitleLists(GameDefine.eMAIL_CATEGORY.ALL);
        SortMailTitleLists(title.category);
        RaiseChange();
    }

    /// <summary>Newest first: by send time, then by mail id.</summary>
    public void SortMailTitleLists(GameDefine.eMAIL_CATEGORY category)
    {
        GetTitles(category).Sort((a, b) => b.sendTime != a.sendTime ? b.sendTime.CompareTo(a.sendTime) : b.mailID.CompareTo(a.mailID));
    }

    public void SortMailTitleLists()
    {
        foreach (GameDefine.eMAIL_CATEGORY category in _titles.Keys.ToList())
            SortMailTitleLists(category);
    }

    public IMailTitle GetMailTitle(GameDefine.eMAIL_CATEGORY category, long mailID)
    {
        return GetTitles(category).Find(t => t.mailID == mailID);
    }

    /// <summary>The title with this id, whatever category lists it.</summary>
    public IMailTitle GetTitle(long mailID)
    {
        foreach (List<IMailTitle> list in _titles.Values)
        {
            IMailTitle title = list.Find(t => t.mailID == mailID);
            if (title != null) return title;
        }
        return null;
    }

    public int GetMailTitleCount(GameDefine.eMAIL_CATEGORY category)
    {
        return GetTitles(category).Count;
    }

    /// <summary>The mails the server counts in the category, or those listed when it sent none.</summary>
    public int MailCount(GameDefine.eMAIL_CATEGORY category = GameDefine.eMAIL_CATEGORY.ALL)
    {
        int count;
        return _counts.TryGetValue(category, out count) ? count : GetMailTitleCount(category);
    }

    /// <summary>The id of the newest mail listed, 0 for an empty category.</summary>
    public long GetNewestID(GameDefine.eMAIL_CATEGORY category)
    {
        List<IMailTitle> list = GetTitles(category);
        return list.Count == 0 ? 0 : list.Max(t => t.mailID);
    }

    /// <summary>The mails listed after mailID (older), newest first; false when there is none.</summary>
    public bool GetRecentMail(GameDefine.eMAIL_CATEGORY category, long mailID, out List<IMailTitle> list)
    {
        list = GetTitles(category).Where(t => t.mailID < mailID).OrderByDescending(t => t.mailID).ToList();
        return list.Count > 0;
    }

    /// <summary>
    /// The recon mail of this type about the user, sent less than time seconds ago.
    /// </summary>
    public IMailTitle GetReconMail(long userID, long time, GameDefine.eMAIL_TYPE mailType)
    {
        return FindRecon(mailType, time, t => t.titleInfo.UserID == userID);
    }

    /// <summary>
    /// The recon mail of this type about the cell, sent less than time seconds ago.
    /// </summary>
    public IMailTitle GetReconMail(int cellX, int cellY, long time, GameDefine.eMAIL_TYPE mailType)
    {
        return FindRecon(mailType, time, t => t.titleInfo.CellX == cellX && t.titleInfo.CellY == cellY);
    }

    private IMailTitle FindRecon(GameDefine.eMAIL_TYPE mailType, long time, Func<MailTitle_Recon, bool> about)
    {
        long now = PublicMethod.GetDueDay();
        foreach (IMailTitle title in GetTitles(GameDefine.eMAIL_CATEGORY.ALL))
        {
            MailTitle_Recon recon = title as MailTitle_Recon;
            if (recon != null && recon.mailType == mailType && now < time + recon.sendTime && about(recon))
                return recon;
        }
        return null;
    }

    /// <summary>Takes the mail out of one category list, and its contents once no list has it.</summary>
    public void RemoveMail(GameDefine.eMAIL_CATEGORY category, long mailID)
    {
        GetTitles(category).RemoveAll(t => t.mailID == mailID);
        if (GetTitle(mailID) == null)
            _contents.Remove(mailID);
        RaiseChange();
    }

    /// <summary>Empties the category; the mails go from the ALL list too.</summary>
    public void RemoveMailAll(GameDefine.eMAIL_CATEGORY category)
    {
        List<long> ids = GetTitles(category).Select(t => t.mailID).ToList();
        foreach (long id in ids)
        {
            foreach (List<IMailTitle> list in _titles.Values)
                list.RemoveAll(t => t.mailID == id);
            _contents.Remove(id);
            DeselectMail(id);
        }
        _counts[category] = 0;
        RaiseChange();
    }

    public void KeepSet(long mailID, bool isKeep)
    {
        foreach (List<IMailTitle> list in _titles.Values)
            foreach (IMailTitle title in list)
                if (title.mailID == mailID) title.IsKeep = isKeep;
        RaiseChange();
    }

    #endregion

    #region contents

    public void AddMailContents(GameDefine.eMAIL_CATEGORY category, IMailContents contents)
    {
        if (contents == null) return;
        _contents[contents.MailID] = contents;
        IMailTitle title = GetMailTitle(category, contents.MailID) ?? GetTitle(contents.MailID);
        // A mail whose contents were read counts as read.
        if (title != null && title.Read())
            ChangeUnreadCount(title.category, -1);
        RaiseChange();
    }

    public IMailContents GetMailContents(GameDefine.eMAIL_CATEGORY category, long mailID)
    {
        IMailContents contents;
        if (!_contents.TryGetValue(mailID, out contents)) return null;
        // The contents belong to the category only while it lists the mail.
        return GetMailTitle(category, mailID) != null || GetTitle(mailID) == null ? contents : null;
    }

    public Assets.Scripts.Network.WAS.MailPackageInfoResponse GetMailPackageInfo(int cashPackKind)
    {
        Assets.Scripts.Network.WAS.MailPackageInfoResponse info;
        return _packageInfos.TryGetValue(cashPackKind, out info) ? info : null;
    }

    public void AddMailPackageInfo(int cashPackKind, Assets.Scripts.Network.WAS.MailPackageInfoResponse info)
    {
        _packageInfos[cashPackKind] = info;
    }

    #endregion

    #region counts

    public void RefreshNewCount(int newCount)
    {
        NewCount = newCount;
        RaiseChange();
    }

    /// <summary>How many mails the server holds in the category.</summary>
    public void NfyCount(GameDefine.eMAIL_CATEGORY category, int count)
    {
        _counts[category] = count;
        RaiseChange();
    }

    public void SetUnreadCount(GameDefine.eMAIL_CATEGORY category, int count)
    {
        _unreadCounts[category] = Math.Max(0, count);
        RaiseChange();
    }

    public int GetUnreadCount(GameDefine.eMAIL_CATEGORY category)
    {
        int count;
        return _unreadCounts.TryGetValue(category, out count) ? count : GetTitles(category).Count(t => !t.IsRead);
    }

    private void ChangeUnreadCount(GameDefine.eMAIL_CATEGORY category, int change)
    {
        int count;
        if (_unreadCounts.TryGetValue(category, out count))
            _unreadCounts[category] = Math.Max(0, count + change);
    }

    private void RaiseChange()
    {
        if (OnChangeMail != null) OnChangeMail();
    }

    #endregion

    #region selection

    /// <summary>Switches between opening and selecting mails; leaving select mode drops the selection.</summary>
    public MAILBOX_MODE ToggleMode()
    {
        Mode = Mode == MAILBOX_MODE.MODE_SELECT ? MAILBOX_MODE.MODE_OPEN : MAILBOX_MODE.MODE_SELECT;
        if (Mode != MAILBOX_MODE.MODE_SELECT)
            ClearSelectedMail();
        return Mode;
    }

    /// <summary>The tab opened: the server is asked for the category's newest page.</summary>
    public void OnChangeCategory(GameDefine.eMAIL_CATEGORY category)
    {
        Category = category;
        ClearSelectedMail();
        if (Mode == MAILBOX_MODE.MODE_SELECT)
            Mode = MAILBOX_MODE.MODE_OPEN;
        SendMailListGet(category, 0, true);
    }

    public bool IsSelected(long mailID)
    {
        return _selected.Exists(t => t.mailID == mailID);
    }

    /// <summary>Only a mail that can be checked is selected (see IMailTitle.CheckableItem).</summary>
    public void SelectMail(IMailTitle title)
    {
        if (title == null || IsSelected(title.mailID) || !title.CheckableItem()) return;
        title.IsSelected = true;
        _selected.Add(title);
    }

    public void DeselectMail(IMailTitle title)
    {
        if (title == null) return;
        DeselectMail(title.mailID);
    }

    public void DeselectMail(long mailID)
    {
        foreach (IMailTitle title in _selected.Where(t => t.mailID == mailID))
            title.IsSelected = false;
        _selected.RemoveAll(t => t.mailID == mailID);
    }

    public void SelectAll(GameDefine.eMAIL_CATEGORY category, bool select)
    {
        foreach (IMailTitle title in GetTitles(category))
        {
            if (select) SelectMail(title);
            else DeselectMail(title);
        }
    }

    public void ClearSelectedMail()
    {
        foreach (IMailTitle title in _selected)
            title.IsSelected = false;
        _selected.Clear();
    }

    /// <summary>Asks the server to delete the selected mails that are not kept.</summary>
    public void DeleteSelectedMail()
    {
        List<long> ids = _selected.Where(t => !t.IsKeep).Select(t => t.mailID).ToList();
        if (ids.Count == 0) return;
        HttpMail.Instance.RequestMailDeleteGet((byte)Category, ids);
    }

    #endregion

    #region requests

    /// <summary>Asks for the page of titles older than the oldest one listed.</summary>
    public void QueryGetMoreMail(GameDefine.eMAIL_CATEGORY category)
    {
        List<IMailTitle> list = GetTitles(category);
        long pivot = list.Count == 0 ? 0 : list.Min(t => t.mailID);
        SendMailListGet(category, pivot, list.Count == 0);
    }

    /// <summary>After a delete: asks again for the titles that now fit the emptied place.</summary>
    public void RecoveryMail(GameDefine.eMAIL_CATEGORY category)
    {
        if (GetMailTitleCount(category) < MailCount(category))
            QueryGetMoreMail(category);
    }

    private void SendMailListGet(GameDefine.eMAIL_CATEGORY category, long pivotMailID, bool isFirst)
    {
        NFlatBufferBuilder.SendBytes<GS_MAIL_LIST_GET_REQ>(ePACKET_ID.GS_MAIL_LIST_GET_REQ, ePACKET_ID.GS_MAIL_LIST_GET_ACK,
            () => GS_MAIL_LIST_GET_REQ.CreateGS_MAIL_LIST_GET_REQ(NFlatBufferBuilder.FBB, (byte)category, pivotMailID, MAIL_PAGE_COUNT, isFirst));
    }

    /// <summary>Claims the attached items of every listed mail of the category that still has some.</summary>
    public void Send_MailAppendingGet(GameDefine.eMAIL_CATEGORY category)
    {
        long[] ids = GetTitles(category).Where(t => t.hasAppendings).Select(t => t.mailID).ToArray();
        if (ids.Length == 0) return;
        NFlatBufferBuilder.SendBytes<GS_MAIL_APPENDING_GET_REQ>(ePACKET_ID.GS_MAIL_APPENDING_GET_REQ, ePACKET_ID.GS_MAIL_APPENDING_GET_ACK, () =>
        {
            VectorOffset mailIDOffset = GS_MAIL_APPENDING_GET_REQ.CreateMailIDVector(NFlatBufferBuilder.FBB, ids);
            return GS_MAIL_APPENDING_GET_REQ.CreateGS_MAIL_APPENDING_GET_REQ(NFlatBufferBuilder.FBB, mailIDOffset);
        });
    }

    #endregion

    #region report notes

    public List<MAIL_HUNTING_INFO> GetHuntingMails() { return _huntingMails; }
    public List<MAIL_PICKING_INFO> GetPickingMails() { return _pickingMails; }
    public List<PROTOCOL.COMMON.MAIL_GUILD_OBJECT> GetGuildObjectMails() { return _guildObjectMails; }
    public List<PROTOCOL.COMMON.MAILCONTENTS_GUILD_CANNON> GetGuildOCannonMails() { return _guildCannonMails; }

    public bool HasHuntingMails() { return _huntingMails.Count > 0; }
    public bool HasPickingMails() { return _pickingMails.Count > 0; }
    public bool HasGuildObjectMail() { return _guildObjectMails.Count > 0; }
    public bool HasGuildCannonMail() { return _guildCannonMails.Count > 0; }

    /// <summary>Whether an unread hunting note brings a strike license item.</summary>
    public bool HasStrikeLicense()
    {
        foreach (MAIL_HUNTING_INFO mail in _huntingMails)
        {
            if (mail.IsRead) continue;
            foreach (PROTOCOL.COMMON.ITEM_INFO item in mail.Appendings)
            {
                Datas.ItemInfoData info = Datas.ItemInfo.Find(item.ItemKind);
                if (info != null && info.IsStrikeLicense()) return true;
            }
        }
        return false;
    }

    /// <summary>The whole list from the server, newest first.</summary>
    public void AckHuntingList(List<MAIL_HUNTING_INFO> list)
    {
        _huntingMails = SortNotes(list);
        RaiseChange();
    }

    public void AckHuntingNew(MAIL_HUNTING_INFO mail)
    {
        _huntingMails.RemoveAll(m => m.MailID == mail.MailID);
        _huntingMails.Insert(0, mail);
        RaiseChange();
    }

    public void AckPickingList(List<MAIL_PICKING_INFO> list)
    {
        _pickingMails = SortNotes(list);
        RaiseChange();
    }

    public void AckPickingNew(MAIL_PICKING_INFO mail)
    {
        _pickingMails.RemoveAll(m => m.MailID == mail.MailID);
        _pickingMails.Insert(0, mail);
        RaiseChange();
    }

    public void AckGuildObjectNew(PROTOCOL.COMMON.MAIL_GUILD_OBJECT mail)
    {
        _guildObjectMails.Insert(0, mail);
        RaiseChange();
    }

    public void AckGuildCannonNew(PROTOCOL.COMMON.MAILCONTENTS_GUILD_CANNON mail)
    {
        _guildCannonMails.Insert(0, mail);
        RaiseChange();
    }

    public void ClearHuntingMails() { _huntingMails.Clear(); RaiseChange(); }
    public void ClearPickingMails() { _pickingMails.Clear(); RaiseChange(); }
    public void ClearGuildObjectMail() { _guildObjectMails.Clear(); RaiseChange(); }
    public void ClearGuildCannonMail() { _guildCannonMails.Clear(); RaiseChange(); }

    private static List<T> SortNotes<T>(List<T> list) where T : MAIL_BASE_INFO
    {
        return list.OrderByDescending(m => m.SendTime).ThenByDescending(m => m.MailID).ToList();
    }

    #endregion
}
