/*
 * Shows the player's mail as one scrolling grid of recycled cells, filtered by a category tab, and
 * keeps that grid in step with the mailbox held by the User singleton. Open resets Category to MAX
 * and then switches to ALL. ChangeCategory pushes the category into the mailbox, and RenewGrid
 * clears the grid and refills it from the mailbox's titles, newest row at index 0. Server answers
 * and notices (AckMailList, AckMailContents, AckMailDelete, NfyNewMail) then patch rows in place:
 * new mail goes on top, further pages are appended, deletions are removed by id. A select mode,
 * flipped through the mailbox, shows a bottom bar for bulk receive and delete. The _selectAll flag
 * is reapplied after refills, and a few methods let a tutorial pick a won battle mail and scroll
 * to it.
 */
using DEFINE;
using NDream;
using ScrollGrid;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using static MailBox;

public class MailMainDlg : UIForm
{
    /// <summary>
    /// TurnOnButton passes (int)Category as an offset from New_On, New_Off and Label_New_00. The
    /// four On entries, the four Off entries and the four tab labels must therefore keep the same
    /// relative order, four entries apart, with category values lining up with them.
    /// </summary>
    public enum Components
    {
        Button_Return,
        New,
        Report,
        Message,
        Notice,
        Button_CheckBar,                // 선택모드 활성화
        Button_writing,
        Button_GuildBoard,

        New_On,             // 버튼 on 이미지
        Report_On,
        Message_On,
        Notice_On,

        New_Off,            // 버튼 off 이미지
        Report_Off,
        Message_Off,
        Notice_Off,

        Sprite_New_Back_00,     // 새 메일 표시
        Label_Number_00,        // 새 메일 갯수 (99+)
        Label_News_00,          // 전체 메일 상황 문구 "보관함(100/100)"

        Label_New_00,           // 버튼 라벨
        Label_Report_00,
        Label_Message_00,
        Label_Notice_00,

        Notice_Number,

        Grid_MailboxDlg_New,
        ScrollView_MailboxDlg_New,

        Mail_Bottom,            // 선택모드 바닥 판넬
        Button_Present,         // 선택 수령
        Button_Wastebasket,     // 선택 삭제

        Sprite_Bar_Inert,       // 전체 선택 메일함 바
        Sprite_Bar_choice,      // 전체 선택 메일함 바 선택 후 이미지

        Sprite_Back_Bg_Selected,    // 길드 게시판 배경색
    }

    /// <summary>
    /// MAX is a "nothing shown" marker. Open and Close set it so that the next ChangeCategory call
    /// is never skipped by its equality check.
    /// </summary>
    public GameDefine.eMAIL_CATEGORY Category = GameDefine.eMAIL_CATEGORY.MAX;

    private InfinityGrid _mailGrid = null;

    /// <summary>
    /// Flipped only by ToggleSelectAll and reset only in Close_End. UpdateSelectAll, Click_Present
    /// and Click_Wastebasket read it to reapply a full selection.
    /// </summary>
    bool _selectAll = false;

    public bool SelectAll
    {
        get { return _selectAll; }
    }
    /// <summary>
    /// Holds the id chosen by SetTutorialMailID; Close sets it to -1. SpringToPanel and
    /// GetFindMailListObject compare rows against it.
    /// </summary>
    private long tutorialMailID = 0;
    /// <summary>
    /// Subscribes while enabled, so a mailbox clear closes the open dialog through OnClear.
    /// OnDisable removes the same handler, so a disabled dialog gets no further calls.
    /// </summary>
    public void OnEnable()
    {
        NrTSingleton<User>.Instance.mailBox.OnClear += OnClear;
    }

    public void OnDisable()
    {
        NrTSingleton<User>.Instance.mailBox.OnClear -= OnClear;
    }

    public override void BindUIControls()
    {
        base.BindUIControls();
        BindControl<Components>();
        // A missing grid is only logged. Binding continues, and InitGrid returns early when the
        // grid is null.
        _mailGrid = this.GetControl<InfinityGrid>(Components.Grid_MailboxDlg_New);
        if (_mailGrid == null)
        {
            WDebug.FLogErrorFormat("InfinityGrid does not exists : {0}", name);
        }

        // The dialog starts in open mode: the bottom bar is hidden and the scroll view is anchored
        // at 55.
        ShowManagementMenu(false);
    }

    public override void BindUIEvents()
    {
        base.BindUIEvents();
        BindEvent<UIButton>(Components.Button_Return, Click_Return);
        BindEvent<UIButton>(Components.New, Click_New);
        BindEvent<UIButton>(Components.Report, Click_Report);
        BindEvent<UIButton>(Components.Message, Click_Message);
        BindEvent<UIButton>(Components.Notice, Click_Notice);
        BindEvent<UIButton>(Components.Button_GuildBoard, Click_GuildBoard);
        BindEvent<UIButton>(Components.Button_CheckBar, Click_CheckBar);
        BindEvent<UIButton>(Components.Button_Present, Click_Present);
        BindEvent<UIButton>(Components.Button_Wastebasket, Click_Wastebasket);
        // The inert bar sprite acts as the select-all button. Its selected look is the separate
        // Sprite_Bar_choice object.
        BindEvent<UIButton>(Components.Sprite_Bar_Inert, Click_SelectAll);
        BindEvent<UIButton>(Components.Button_writing, Click_Writing);
    }

    public override void Init()
    {
        base.Init();
        // Prepares the grid template and its paging callback once. Rows are filled later by
        // RenewGrid.
        InitGrid();
    }

    public override void Show()
    {
        base.Show();
    }

    public override void Open()
    {
        // NfyNewMail and SetKeep ignore calls while Visible is false, so Visible is cleared before
        // base.Open runs.
        Visible = false;

        base.Open();

        // Setting MAX first makes ChangeCategory(ALL) pass its equality guard. The grid is then
        // rebuilt even if ALL was the last category shown.
        Category = GameDefine.eMAIL_CATEGORY.MAX;
        ChangeCategory(GameDefine.eMAIL_CATEGORY.ALL);
    }

    public override void Close()
    {
        base.Close();

        Category = GameDefine.eMAIL_CATEGORY.MAX;
        tutorialMailID = -1;
        // Returns before touching the mailbox when the User singleton is gone. The local reset
        // above has already happened at that point.
        if (null == NrTSingleton<User>.Instance)
            return;

        NrTSingleton<User>.Instance.mailBox.Category = GameDefine.eMAIL_CATEGORY.MAX;
        NrTSingleton<User>.Instance.mailBox.ClearSelectedMail();
    }

    public override void Close_End()
    {
        base.Close_End();

        // ToggleMode flips the mode, so it is called only when select mode is active. This leaves
        // the mailbox in open mode for the next Open.
        if (NrTSingleton<User>.Instance.mailBox.Mode == MAILBOX_MODE.MODE_SELECT)
            NrTSingleton<User>.Instance.mailBox.ToggleMode();

        _selectAll = false;
        SetActive(Components.Sprite_Bar_choice, false);

        ShowManagementMenu(false);

        // Empties the grid's rows so the next Open starts from a clean list. The bar sprite and
        // the bottom menu are reset above to match the cleared select-all flag.
        _mailGrid.Clear();

        PublicUIMethod.CheckShowMainUI(this);
    }

    public override void Refresh()
    {
        base.Refresh();
        // A refresh is a full rebuild: all rows are cleared, refilled from the mailbox, and the
        // count labels and select-all state are updated.
        RenewGrid();
    }

    public override void RefreshResources()
    {

    }

    /// <summary>
    /// Runs the stored callback once and then clears it, so each assignment fires at most one time.
    /// </summary>
    public void ExecuteFunctionAfterGetAppending()
    {
        if (null != onFunctionAfterGetAppending)
        {
            onFunctionAfterGetAppending();
        }
        onFunctionAfterGetAppending = null;
    }

    /// <summary>
    /// One-shot hook that callers assign. ExecuteFunctionAfterGetAppending consumes and clears it.
    /// </summary>
    public EventDelegate.Callback onFunctionAfterGetAppending = null;
    /// <summary>
    /// Only cells that have a data index and an active object are checked. If the mail's row is not
    /// currently shown by an active cell, nothing is updated.
    /// </summary>
    public void UpdateMailContents(IMailContents contents)
    {
        foreach (var item in _mailGrid._rollingObjManager.RollingObjList)
        {
            if (item._idx < 0)
                continue;

            if (item._obj == null || item._obj.activeInHierarchy == false)
                continue;

            var cell = item._obj.GetComponent<GridItem_Mail_New>();
            if (cell != null)
            {
                if (cell.MailID() == contents.MailID)
                {
                    cell.UpdateExtentionWindow(contents);
                    break;
                }
            }
        }
    }

    /// <summary>
    /// Finds the active cell for mailID, then reads that cell's data entry by its _idx. The entry
    /// decides between a full rebuild and a counts-only update.
    /// </summary>
    public void RefeshSelfBillingMail(long mailID, bool isBilling)
    {
        foreach (var item in _mailGrid._rollingObjManager.RollingObjList)
        {
            if (item._idx < 0)
                continue;

            if (item._obj == null || item._obj.activeInHierarchy == false)
                continue;

            var cell = item._obj.GetComponent<GridItem_Mail_New>();
            if (cell != null)
            {
                if (cell.MailID() == mailID)
                {
                    // The Count > _idx check keeps the list lookup in range when the cell's index
                    // points past the current data.
                    if (_mailGrid._dataManager != null && _mailGrid._dataManager._TotalDataList != null
                        && _mailGrid._dataManager._TotalDataList.Count > item._idx)
                    {
                        var gridItem_MailInfo = _mailGrid._dataManager._TotalDataList[item._idx] as GridItem_Mail_New_Info;
                        // A row whose IsExtension is false triggers Refresh, which rebuilds the
                        // grid and already updates both counts. That is why it returns instead of
                        // reaching the count updates below.
                        if (gridItem_MailInfo != null && !gridItem_MailInfo.IsExtension)
                        {
                            //자기결제 메일은 한 번더 체크
                            Refresh();
                            return;
                        }
                    }
                    // Expanded rows keep their cells as they are; only the storage label and the
                    // new-mail badge are refreshed.
                    UpdateMailCount();
                    UpdateNewMailCount();
                    break;
                }
            }
        }
    }

    /// <summary>
    /// Same steps as the two-argument overload: a full Refresh for a matched non-expanded row,
    /// otherwise only the count labels.
    /// </summary>
    public void RefeshSelfBillingMail(long mailID)
    {
        foreach (var item in _mailGrid._rollingObjManager.RollingObjList)
        {
            if (item._idx < 0)
                continue;

            if (item._obj == null || item._obj.activeInHierarchy == false)
                continue;

            var cell = item._obj.GetComponent<GridItem_Mail_New>();
            if (cell != null)
            {
                if (cell.MailID() == mailID)
                {
                    if (_mailGrid._dataManager != null && _mailGrid._dataManager._TotalDataList != null
                        && _mailGrid._dataManager._TotalDataList.Count > item._idx)
                    {
                        var gridItem_MailInfo = _mailGrid._dataManager._TotalDataList[item._idx] as GridItem_Mail_New_Info;
                        if (gridItem_MailInfo != null && !gridItem_MailInfo.IsExtension)
                        {
                            //자기결제 메일은 한 번더 체크
                            Refresh();
                            return;
                        }
                    }

                    UpdateMailCount();
                    UpdateNewMailCount();
                    break;
                }
            }
        }
    }

    public void RefreshMail(GameDefine.eMAIL_CATEGORY category, long mailID, bool checkDelete = false)
    {
        // Both the title and the contents must exist in the mailbox. If either lookup returns
        // null, no cell is touched.
        var title = NrTSingleton<User>.Instance.mailBox.GetMailTitle(category, mailID);
        if (title == null)
            return;

        var contents = NrTSingleton<User>.Instance.mailBox.GetMailContents(category, mailID);
        if (contents == null)
            return;

        // Unlike UpdateMailContents, this loop does not require the cell's object to be active.
        foreach (var item in _mailGrid._rollingObjManager.RollingObjList)
        {
            if (item == null || item._idx == -1)
                continue;

            if (item._obj == null)
                continue;

            var cell = item._obj.GetComponent<GridItem_Mail_New>();
            if (cell == null)
                continue;


            if (cell.MailID() == mailID)
            {
                // The cell is cleared before it receives the new title and contents, so nothing
                // from its previous state is mixed in.
                cell.OnClear();
                cell._title = title;
                cell._contents = contents;

                // With checkDelete set and a cell flagged DeleteMailAfterAppending, the new data
                // is stored but the title and extension window are not redrawn.
                if (checkDelete && cell.DeleteMailAfterAppending)
                    break;

                cell.RefreshTitle();
                cell.UpdateExtentionWindow(contents);
                break;
            }
        }
    }

    public void CloseMail()
    {
        if (null == _mailGrid || null == _mailGrid._rollingObjManager || null == _mailGrid._rollingObjManager.RollingObjList)
            return;

        for (int i = 0; i < _mailGrid._rollingObjManager.RollingObjList.Count; i++)
        {
            if (_mailGrid._rollingObjManager.RollingObjList[i] == null)
                continue;

            if (null == _mailGrid._rollingObjManager.RollingObjList[i]._obj)
                continue;

            var cell = _mailGrid._rollingObjManager.RollingObjList[i]._obj.GetComponent<GridItem_Mail_New>();
            if (null == cell)
                continue;
        }
    }

    /// <summary>
    /// Handles only the category on screen. It either rebuilds the grid (newer mail exists) or
    /// appends the next page at the bottom. Example: the top row has id 500 and the mailbox's
    /// newest id for the category is 520, so RenewGrid runs. If the newest id is still 500, the
    /// bottom row's id is used to fetch and append the following titles.
    /// </summary>
    public void AckMailList(GameDefine.eMAIL_CATEGORY category, List<IMailTitle> titles)
    {
        if (Category == category)
        {
            long firstID = 0;
            long lastID = 0;

            // Row 0 is the newest mail, because InsertGridItem puts new mail at index 0 and
            // AddGridItem appends at the end.
            if (_mailGrid._dataManager._TotalDataCount > 0)
            {
                var newestRow = _mailGrid._dataManager._TotalDataList[0] as GridItem_Mail_New_Info;
                if (newestRow != null && newestRow.Title != null)
                    lastID = newestRow.Title.mailID;

                if (NrTSingleton<User>.Instance.mailBox.GetNewestID(category) > lastID)
                {
                    RenewGrid();
                    return;
                }
            }

            // The last row's id marks where the grid ends. It stays 0 when the grid is empty or
            // the last entry has no mail title.
            if (_mailGrid._dataManager._TotalDataCount > 0)
            {
                var oldestRow = _mailGrid._dataManager._TotalDataList[_mailGrid._dataManager._TotalDataList.Count - 1];
                if (oldestRow != null)
                {
                    var gridMail = oldestRow as GridItem_Mail_New_Info;
                    if (gridMail != null && gridMail.Title != null)
                        firstID = gridMail.Title.mailID;
                }
            }

            List<IMailTitle> olderTitles;
            // With no bottom id, the titles passed in are appended as they are. Otherwise the
            // mailbox supplies the titles after firstID, and nothing is appended when
            // GetRecentMail returns false.
            if (firstID == 0)
            {
                AddGridItem(titles);
            }
            else if (NrTSingleton<User>.Instance.mailBox.GetRecentMail(category, firstID, out olderTitles))
            {
                AddGridItem(olderTitles);
            }

            // Newly appended rows get the full selection too when select-all is on.
            UpdateSelectAll();
        }
    }

    public void AckMailContents(IMailContents contents)
    {
        // Shop mail needs its package info before the row can be drawn. The info is cached in the
        // mailbox by CashPackKind.
        if (contents is MailContents_Shop)
        {
            MailContents_Shop shopContents = contents as MailContents_Shop;
            var info = NrTSingleton<User>.Instance.mailBox.GetMailPackageInfo(shopContents.CashPackKind);
            if (null == info)
            {
                // A spinner covers the request. The error callback only hides the spinner, so on
                // failure the row and badge are not updated.
                PublicUIMethod.ShowLoadingSpin(true);
                HttpRequest.Instance.RequestMailPackageInfo(shopContents.CashPackKind.ToString(), (string responseText, Assets.Scripts.Network.WAS.WebRequestError error) =>
                    {
                        PublicUIMethod.ShowLoadingSpin(false);
                    },
                (string responseText) =>
                    {
                        PublicUIMethod.ShowLoadingSpin(false);
                        // On success the response is parsed, cached in the mailbox for later
                        // lookups, attached to the contents, and then pushed to the matching cell.
                        var mailPackageInfo = Assets.Scripts.Network.WAS.MiniJsonHelper.Deserialize<Assets.Scripts.Network.WAS.MailPackageInfoResponse>(responseText);
                        NrTSingleton<User>.Instance.mailBox.AddMailPackageInfo(shopContents.CashPackKind, mailPackageInfo);
                        shopContents.mailPackageInfo = mailPackageInfo;

                        UpdateMailContents(contents);
                        UpdateNewMailCount();
                    });
            }
            else
            {
                shopContents.mailPackageInfo = info;
                UpdateMailContents(contents);
                UpdateNewMailCount();
            }
        }
        else
        {
            UpdateMailContents(contents);
            UpdateNewMailCount();
        }
    }

    /// <summary>
    /// The row is removed when ALL is shown or the deleted mail belongs to the shown category. Only
    /// the storage label is refreshed here; the new-mail badge is not.
    /// </summary>
    public void AckMailDelete(GameDefine.eMAIL_CATEGORY category, long mailID)
    {
        if (GameDefine.eMAIL_CATEGORY.ALL == Category || Category == category)
        {
            RemoveGridItem(mailID);
            UpdateMailCount();
        }
    }

    public void NfyNewMail(IMailTitle title)
    {
        // Open rebuilds the grid from the mailbox's titles, so a hidden dialog skips the insert.
        if (Visible == false)
            return;

        // The mail is inserted when ALL is shown or its category equals the one shown.
        if (Category != GameDefine.eMAIL_CATEGORY.ALL && Category != title.category)
            return;

        // New mail goes to index 0, the top of the list. The count labels are not changed here.
        InsertGridItem(title);
    }

    /// <summary>
    /// Every cell with a matching id gets the keep flag, because the loop does not stop at the
    /// first match.
    /// </summary>
    public void SetKeep(GameDefine.eMAIL_CATEGORY category, long mailID, bool keep)
    {
        if (!Visible)
            return;

        if (Category == category || Category == GameDefine.eMAIL_CATEGORY.ALL)
        {
            foreach (var item in _mailGrid._rollingObjManager.RollingObjList)
            {
                var cell = item._obj.GetComponent<GridItem_Mail_New>();
                if (cell != null)
                {
                    if (cell.MailID() == mailID)
                    {
                        cell.SetKeep(keep);
                    }
                }
            }
        }

    }

    /// <summary>
    /// Open already shows ALL, so ChangeCategory returns at once when category is ALL. The userID
    /// argument is handed to OpenMail, which matches it against mail ids.
    /// </summary>
    public void Open(GameDefine.eMAIL_CATEGORY category, long userID)
    {
        Open();

        ChangeCategory(category);

        OpenMail(userID);
    }

    public void AutoReplay(GameDefine.eMAIL_CATEGORY category, long userID)
    {
    }

    public bool ToggleSelectAll()
    {
        // Flips the flag and shows or hides the selected bar sprite to match it. The new value is
        // returned.
        _selectAll = !_selectAll;
        SetActive(Components.Sprite_Bar_choice, _selectAll);
        return _selectAll;
    }

    #region UI Event

    void Click_Return()
    {
        PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);
        Close();
    }

    void Click_New()
    {
        PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);
        // Tab mapping: New shows ALL, Report shows BATTLE, Message shows SHOP, Notice shows
        // EXCHANGE, and the guild board button shows GUILD.
        ChangeCategory(GameDefine.eMAIL_CATEGORY.ALL);
    }

    void Click_Report(GameObject pSender)
    {
        PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);
        // The click is reported to the tutorial manager with this dialog's name and the sender's
        // name before the category switches.
        NrTSingleton<TutorialManager>.Instance.OnClear(TutorialStep.TutorialStep_Type.DLGCLICK, this.gameObject.name, pSender.name);
        ChangeCategory(GameDefine.eMAIL_CATEGORY.BATTLE);
    }

    void Click_Message()
    {
        PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);
        ChangeCategory(GameDefine.eMAIL_CATEGORY.SHOP);
    }

    void Click_Notice()
    {
        PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);
        ChangeCategory(GameDefine.eMAIL_CATEGORY.EXCHANGE);
    }

    void Click_GuildBoard()
    {
        PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);
        ChangeCategory(GameDefine.eMAIL_CATEGORY.GUILD);
    }

    private void OnFrontOver()
    {
        // More mail is requested only when the panel's clip offset y is above zero.
        UIPanel panel = _mailGrid.GetUIScrollViewEx().GetComponent<UIPanel>();

        if (panel.clipOffset.y > 0)
        {
            NrTSingleton<User>.Instance.mailBox.QueryGetMoreMail(this.Category);
        }
    }

    /// <summary>
    /// Registered in InitGrid as the rear-limit callback. Scrolling past the last row asks the
    /// mailbox for more mail of the shown category, and AckMailList is where a further page is
    /// appended.
    /// </summary>
    private void OnRearOver()
    {
        NrTSingleton<User>.Instance.mailBox.QueryGetMoreMail(this.Category);
    }

    void Click_CheckBar()
    {
        // ToggleMode returns the mode it switched to. That mode decides whether the bottom bar is
        // shown, and the bar sprite is then synced to _selectAll.
        ToggleBoxMenu(NrTSingleton<User>.Instance.mailBox.ToggleMode());
        SetActive(Components.Sprite_Bar_choice, _selectAll);
    }

    void Click_Present()
    {
        PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);
        // With select-all on, the full selection is reapplied to the mailbox and the visible cells
        // just before the receive request. This covers rows loaded since the toggle.
        if (_selectAll)
        {
            SetMailSelect_All(_selectAll);
        }
        NrTSingleton<User>.Instance.mailBox.Send_MailAppendingGet(Category);
    }

    void Click_Wastebasket()
    {
        PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);
        // Same reapplying of select-all as Click_Present, done before the mailbox deletes its
        // selected mail.
        if (_selectAll)
        {
            SetMailSelect_All(_selectAll);
        }
        NrTSingleton<User>.Instance.mailBox.DeleteSelectedMail();
    }

    void Click_SelectAll()
    {
        // The flag is flipped first, and its new value is then written to the mailbox and the
        // cells.
        _selectAll = ToggleSelectAll();

        SetMailSelect_All(_selectAll);
    }

    void SetMailSelect_All(bool bSelect)
    {
        // The mailbox is updated first for the whole category. Cells are updated only if they are
        // laid out and their title reports itself as checkable.
        NrTSingleton<User>.Instance.mailBox.SelectAll(Category, bSelect);

        foreach (var item in _mailGrid._rollingObjManager.RollingObjList)
        {
            if (item == null || item._idx == -1 || item._obj == null)
                continue;

            var cell = item._obj.GetComponent<GridItem_Mail_New>();
            if (cell == null)
                continue;
            if (cell._title.CheckableItem() == false)
            {
                continue;
            }

            cell.SelectMail(bSelect);
        }
    }

    /// <summary>
    /// The mailbox selection is first set to match the current select-all flag. Then every laid-out
    /// cell whose title is shop mail has its check cleared; other cells are left as they are.
    /// </summary>
    public void UnSelectShopMail()
    {
        NrTSingleton<User>.Instance.mailBox.SelectAll(Category, SelectAll);

        foreach (var item in _mailGrid._rollingObjManager.RollingObjList)
        {
            if (item == null || item._idx == -1 || item._obj == null)
                continue;

            var cell = item._obj.GetComponent<GridItem_Mail_New>();
            if (cell == null)
                continue;
            if (cell._title is MailTitle_Shop)
            {
                cell.SelectMail(false);
            }
        }
    }

    void Click_Writing()
    {
        PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);

        // Opens the letter writing dialog under "UI Root".
        UIFormManager.Instance.OpenUIForm<LetterWriteDlg>("LetterWriteDlg", "UI Root", true);
    }

    #endregion

    #region Function

    /// <summary>
    /// Called through the mailbox's OnClear event while enabled; it closes the dialog only if it is
    /// visible.
    /// </summary>
    void OnClear()
    {
        if (Visible)
            Close();
    }

    /// <summary>
    /// The order matters. The mailbox's selected mail is dropped, both category fields are set, the
    /// mailbox is told about the change, and only then are the tabs redrawn and the grid rebuilt
    /// from GetTitles for the new category.
    /// </summary>
    void ChangeCategory(GameDefine.eMAIL_CATEGORY nextCategory)
    {
        if (Category == nextCategory)
            return;

        NrTSingleton<User>.Instance.mailBox.ClearSelectedMail();

        NrTSingleton<User>.Instance.mailBox.Category = nextCategory;

        Category = nextCategory;

        NrTSingleton<User>.Instance.mailBox.OnChangeCategory(nextCategory);
        TurnOnButton((int)Category);
        RenewGrid();
    }

    void OpenMail(long mailid)
    {
        StartCoroutine(CoOpenMail(mailid));
    }

    IEnumerator CoOpenMail(long mailid)
    {
        // Jumps the grid to the row first so a cell is laid out for it. The cell search below then
        // runs in the same frame, before the single yield.
        var mailindex = FindIndexFromGrid(mailid);
        _mailGrid.JumpOnTarget(mailindex, true, true);

        foreach (var item in _mailGrid._rollingObjManager.RollingObjList)
        {
            var cell = item._obj.GetComponent<GridItem_Mail_New>();
            if (cell != null)
            {
                // The first cell whose id matches is opened. If the id is not in the grid, the
                // jump goes to row 0 and no cell is opened.
                if (cell.MailID() == mailid)
                {
                    cell.OpenMail();
                    break;
                }
            }
        }
        yield return null;
    }

    /// <summary>
    /// Linear scan over the data list for the first row with this id. The result is 0 when nothing
    /// matches, which cannot be told apart from a match on the first row.
    /// </summary>
    int FindIndexFromGrid(long mailid)
    {
        int index = 0;

        for (int i = 0; i < _mailGrid._dataManager._TotalDataList.Count; i++)
        {
            var info = _mailGrid._dataManager._TotalDataList[i] as GridItem_Mail_New_Info;
            if (info == null || info.Title == null)
                continue;

            if (info.Title.mailID == mailid)
            {
                index = i;
                break;
            }
        }

        return index;
    }

    void ToggleCheckBar()
    {

    }

    #endregion

    #region Grid
    void InitGrid()
    {
        if (_mailGrid == null)
        {
            return;
        }

        // The template is renamed, given the cell component and deactivated before Init, so the
        // cells built from it carry GridItem_Mail_New.
        _mailGrid._serializeInfo.item.name = "GridItem_Mail_New";
        _mailGrid._serializeInfo.item.AddComponent<GridItem_Mail_New>();
        _mailGrid._serializeInfo.item.SetActive(false);

        _mailGrid.Init(new List<object>(), _mailGrid._serializeInfo.item, new Type[0]);
        // Only a rear-limit callback is set; the front callback is null.
        _mailGrid.SetLimitOverCallback(null, OnRearOver);
    }

    /// <summary>
    /// The refill depends on the clear that comes first, because UpdateGrid inserts at index 0.
    /// </summary>
    void RenewGrid()
    {
        // 그리드에 있는 모든 요소들을 지우고
        ClearGrid();
        // 그리드에 필요한 정보를 넣는다
        UpdateGrid();

        UpdateMailCount();
        UpdateNewMailCount();
        UpdateSelectAll();
    }

    public override InfinityGrid GetInfinityGrid()
    {
        return _mailGrid;
    }

    void ClearGrid()
    {
        // Removes every row, from index 0 through the current total count.
        _mailGrid.RemoveRange(0, _mailGrid._dataManager._TotalDataCount);
    }

    void UpdateGrid()
    {
        var mailtitles = NrTSingleton<User>.Instance.mailBox.GetTitles(Category);
        // With no titles the grid stays empty and no jump or scroll reset is done.
        if (mailtitles.Count == 0)
            return;

        var result = new List<object>();
        foreach (var item in mailtitles)
        {
            // Each title is wrapped with an extension window index taken from its mail type and
            // subtype.
            var extwndex = MatchExtWndIndex(item.mailType, item.subtype);
            result.Add(new GridItem_Mail_New_Info(item, extwndex));
        }
        // Rows are inserted in the order GetTitles returns them. The view then jumps to row 0 and
        // the scroll position is reset.
        _mailGrid.InsertRange(0, result);
        _mailGrid.JumpOnTarget(0, true, true);
        _mailGrid.GetUIScrollViewEx().ResetPosition();
    }

    void UpdateMailCount()
    {
        // The storage label uses the localized UI_MAIL_INFO_STORAGE format, filled with the mail
        // count for the shown category.
        SetText(Components.Label_News_00, string.Format(ValtaNix.NTextManager.Instance.GetText("UI_MAIL_INFO_STORAGE"), NrTSingleton<User>.Instance.mailBox.MailCount(Category)));
    }

    void UpdateNewMailCount()
    {
        // The badge always counts ALL, whichever tab is shown.
        SetNewMailCount(NrTSingleton<User>.Instance.mailBox.MailCount(GameDefine.eMAIL_CATEGORY.ALL));
    }

    void UpdateSelectAll()
    {
        // Does nothing while select-all is off. When it is on, the mailbox selection and every
        // laid-out checkable cell are set to selected.
        if (_selectAll)
        {
            NrTSingleton<User>.Instance.mailBox.SelectAll(Category, true);

            for (int i = 0; i < _mailGrid._rollingObjManager.RollingObjList.Count; i++)
            {
                if (_mailGrid._rollingObjManager.RollingObjList[i] == null || null == _mailGrid._rollingObjManager.RollingObjList[i]._obj)
                    continue;

                var cell = _mailGrid._rollingObjManager.RollingObjList[i]._obj.GetComponent<GridItem_Mail_New>();
                if (null == cell)
                    continue;

                if (cell._title != null && !cell._title.CheckableItem())
                {
                    continue;
                }

                cell.SelectMail(true);
            }
        }
    }

    /// <summary>
    /// Chooses the extension window index for a row. Battle-result types give 1, and auction types
    /// and unknown types give 0. For ITEM and SYSTEM_ITEM, the subtype is read as a battle type: if
    /// IsReconTypeTarget is true the result is 0, otherwise 2.
    /// </summary>
    int MatchExtWndIndex(GameDefine.eMAIL_TYPE type, int subtype)
    {
        switch (type)
        {
            case GameDefine.eMAIL_TYPE.BATTLE:
            case GameDefine.eMAIL_TYPE.BATTLE_HONOR_WINNER:
            case GameDefine.eMAIL_TYPE.BATTLE_HONOR_LOSER:
            case GameDefine.eMAIL_TYPE.WORLDRAID_DAMAGE_REWARD_1:
                return 1;      // 결과 전투는 1
            case GameDefine.eMAIL_TYPE.ITEM:
            case GameDefine.eMAIL_TYPE.SYSTEM_ITEM:
                if (((GameDefine.eBATTLE_TYPE)subtype).IsReconTypeTarget() == true)
                    return 0;   // 디펜드 배틀 타입 및 추격 받기는 0
                else
                    return 2;   // 외부 열림은 2
            case GameDefine.eMAIL_TYPE.AUCTION_EXPIRED:
            case GameDefine.eMAIL_TYPE.AUCTION_RESULT:
                return 0;       // 경매는 0
            default:
                return 0;
        }
    }

    #endregion

    #region UI Setting

    /// <summary>
    /// The guild board has no On/Off tab pair. It turns all four tabs off, shows the guild
    /// background and grays every label. Other categories light their own tab and whiten its label.
    /// </summary>
    void TurnOnButton(int index)
    {
        if (index == (int)GameDefine.eMAIL_CATEGORY.GUILD) // 길드 게시판
        {
            EnableAllButton(false);

            SetActive(Components.Sprite_Back_Bg_Selected, true);
            GrayAllText();
        }
        else
        {
            EnableAllButton(false);        // 우선 Off상태로 만들어준다.

            EnableButton(index, true);      // index에 해당하는 버튼만 On상태로 만들어준다.

            GrayAllText();
            WhiteText(index);
            SetActive(Components.Sprite_Back_Bg_Selected, false);
        }
    }

    void EnableButton(int index, bool enable)
    {
        GetGameObject(Components.New_On + index).SetActive(enable);
        GetGameObject(Components.New_Off + index).SetActive(!enable);
    }

    void EnableAllButton(bool enable)
    {
        // Four iterations cover the New, Report, Message and Notice pairs.
        for (int i = 0; i < 4; i++)
        {
            GetGameObject(Components.New_On + i).SetActive(enable);
            GetGameObject(Components.New_Off + i).SetActive(!enable);
        }
    }

    void GrayAllText()
    {
        for (int i = 0; i < 4; i++)
        {
            var tabLabel = this.GetControl<UILabel>(Components.Label_New_00 + i);
            var color = tabLabel.color;
            color.r = 155;
            color.g = 155;
            color.b = 155;
            tabLabel.color = color;
        }
    }

    void WhiteText(int index)
    {
        var tabLabel = this.GetControl<UILabel>(Components.Label_New_00 + index);
        var color = tabLabel.color;
        color.r = 232;
        color.g = 232;
        color.b = 232;
        tabLabel.color = color;
    }

    void SetNewMailCount(int count)
    {
        // Example: a count of 150 shows "99+", 7 shows "7", and 0 or less hides both the badge
        // sprite and the label.
        if (count > 0)
        {
            GetGameObject(Components.Sprite_New_Back_00).SetActive(true);
            GetGameObject(Components.Label_Number_00).SetActive(true);
            if (count > 99)
                SetText(Components.Label_Number_00, string.Format("{0}+", 99));
            else
                SetText(Components.Label_Number_00, count.ToString());
        }
        else
        {
            GetGameObject(Components.Sprite_New_Back_00).SetActive(false);
            GetGameObject(Components.Label_Number_00).SetActive(false);
        }
    }

    void RemoveGridItem(long mailID)
    {
        int index = 0;
        // index tracks the position of each entry. The first row with a matching id is removed;
        // with no match nothing changes.
        foreach (var item in _mailGrid._dataManager._TotalDataList)
        {
            var gridInfo = item as GridItem_Mail_New_Info;
            if (gridInfo.Title.mailID == mailID)
            {
                _mailGrid.RemoveRange(index, 1);
                return;
            }

            index++;
        }
    }

    void InsertGridItem(IMailTitle title)
    {
        var result = new List<object>();
        // A single new row goes to index 0, above all existing rows.
        result.Add(new GridItem_Mail_New_Info(title, MatchExtWndIndex(title.mailType, title.subtype)));
        _mailGrid.InsertRange(0, result);
    }

    void AddGridItem(List<IMailTitle> titles)
    {
        var items = new List<object>();
        foreach (var item in titles)
        {
            items.Add(new GridItem_Mail_New_Info(item, MatchExtWndIndex(item.mailType, item.subtype)));
        }
        // Appends after the last row, keeping the order of titles.
        _mailGrid.InsertRange(_mailGrid._dataManager._TotalDataCount, items);
    }

    void ToggleBoxMenu(MAILBOX_MODE mode)
    {
        // MODE_OPEN hides the bottom bar. Any other mode is treated as select mode and shows it.
        if (mode == MAILBOX_MODE.MODE_OPEN)
        {
            OnOpenMode();
        }
        else
        {
            OnSelectMode();
        }
    }

    void OnOpenMode()
    {
        ShowManagementMenu(false);
        ChangeSelectMode(false);
    }

    void OnSelectMode()
    {
        ShowManagementMenu(true);
        ChangeSelectMode(true);
    }

    void ShowManagementMenu(bool enable)
    {
        SetActive(Components.Mail_Bottom, enable);

        if (enable)
        {
            // With the bar shown, the scroll view's bottom anchor moves from 55 to 125. This
            // raises the list by 70 so its last rows are not hidden under the bar.
            GetControl<UIPanel>(Components.ScrollView_MailboxDlg_New).bottomAnchor.absolute = 125;
        }
        else
        {
            GetControl<UIPanel>(Components.ScrollView_MailboxDlg_New).bottomAnchor.absolute = 55;
        }
    }

    void ChangeSelectMode(bool enable)
    {
        foreach (var item in _mailGrid._rollingObjManager.RollingObjList)
        {
            if (item == null || item._idx == -1 || item._obj == null)
                continue;

            var cell = item._obj.GetComponent<GridItem_Mail_New>();
            if (cell == null)
                continue;
        }
    }

    /// <summary>
    /// Scans the data list for tutorialMailID and springs the grid to the first match, passing the
    /// callback along. When no row matches, the callback is invoked directly.
    /// </summary>
    public void SpringToPanel(TutorialStep.TutorialStep_Type replayType, SpringPanel.OnFinished callback = null)
    {
        var isExist = false;

        for (int i = 0; i < _mailGrid._dataManager._TotalDataList.Count; i++)
        {
            var info = _mailGrid._dataManager._TotalDataList[i] as GridItem_Mail_New_Info;
            if (info == null)
                continue;

            if (info.Title.mailID == tutorialMailID)
            {
                _mailGrid.SpringTarget(i, callback);
                isExist = true;
                break;
            }
        }

        if (!isExist && callback != null)
            callback();
    }

    /// <summary>
    /// Picks the first BATTLE mail whose title info shows a win with BattleType 0 and stores its
    /// id. It returns false and keeps the old id when none is found.
    /// </summary>
    public bool SetTutorialMailID()
    {
        var ret = false;

        for (int i = 0; i < _mailGrid._dataManager._TotalDataList.Count; i++)
        {
            var info = _mailGrid._dataManager._TotalDataList[i] as GridItem_Mail_New_Info;
            if (info == null || info.Title == null)
                continue;

            if (info.Title.mailType == GameDefine.eMAIL_TYPE.BATTLE)
            {
                MailTitle_Battle titleBattle = info.Title as MailTitle_Battle;
                if (titleBattle == null)
                {
                    continue;
                }

                if (titleBattle.titleInfo.IsWin && titleBattle.titleInfo.BattleType == 0)
                {
                    tutorialMailID = titleBattle.mailID;
                    ret = true;
                    break;
                }
            }
        }

        return ret;
    }

    /// <summary>
    /// Looks only among cells that have a data index. It returns the list object of the cell whose
    /// title id equals tutorialMailID, or null.
    /// </summary>
    public GameObject GetFindMailListObject(TutorialStep.TutorialStep_Type replayType)
    {
        GameObject mailListObject = null;
        for (int i = 0; i < _mailGrid._rollingObjManager.RollingObjList.Count; i++)
        {
            if (_mailGrid._rollingObjManager.RollingObjList[i]._idx == -1)
            {
                continue;
            }

            if (_mailGrid._rollingObjManager.RollingObjList[i] == null)
                continue;

            var cell = _mailGrid._rollingObjManager.RollingObjList[i]._obj.GetComponent<GridItem_Mail_New>();
            if (cell == null)
                continue;

            if (cell._title == null)
                continue;

            if (tutorialMailID == cell._title.mailID)
            {
                mailListObject = cell.GetMailListGameObj();
                break;
            }
        }
        return mailListObject;
    }

    public GameObject GetFindReplayObject(TutorialStep.TutorialStep_Type replayType)
    {
        return null;
    }

    public void MovePanel_Tutorial()
    {
        GameObject scroll = GetGameObject(Components.ScrollView_MailboxDlg_New);
        GameObject grid = GetGameObject(Components.Grid_MailboxDlg_New);
        if (scroll != null && grid != null)
        {
            SpringPanel sorcePanel = scroll.GetComponent<SpringPanel>();
            InfinityGrid infinityGrid = grid.GetComponent<InfinityGrid>();
            if (sorcePanel != null && infinityGrid != null)
            {
                Vector3 pos = sorcePanel.target;
                // Example: with a cellHeight of 100, the spring target moves up by 200 and the
                // spring restarts with its current strength.
                pos.y += infinityGrid._serializeInfo.cellHeight * 2f;
                SpringPanel.Begin(sorcePanel.gameObject, pos, sorcePanel.strength);

            }
        }
    }

    public void TutorialModeSet()
    {
        // Turns off automatic extension window height in the grid settings; nothing in this class
        // turns it back on.
        _mailGrid._serializeInfo.autoExtWndHeight = false;
    }

    #endregion
}
