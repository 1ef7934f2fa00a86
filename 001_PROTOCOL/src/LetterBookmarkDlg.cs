/*
 * Lists the player's saved bookmarks in a scrolling grid and collects the ones picked for a
 * letter. Init turns the grid's template object into a bookmark row, and Open refills the grid
 * from the user's bookmark data. AddBookmark and RemoveBookmark maintain a list of selected IDs,
 * which Click_Add hands to an open LetterWriteDlg before the dialog closes.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using ScrollGrid;
using PROTOCOL;
using PROTOCOL.GAME;
using PROTOCOL.GAME.ID;
using ValtaNix;

public class LetterBookmarkDlg : UIForm
{
    public enum Components
    {
        Back_Collider_ForClosing,

        Button_Close,
        Label_Title,

        Button_Add,
        Label_Add,

        Infinity_Grid_Script,
    };

    private InfinityGrid _gridBookmarkInfo;

    /// <summary>
    /// Backing list handed to the grid in Init.
    /// </summary>
    private List<object> _listBookmarkInfo = new List<object>();
    /// <summary>
    /// IDs of the bookmarks chosen for the letter; AddBookmark keeps it free of duplicates.
    /// </summary>
    private List<short> _listAddBookmark = new List<short>();

    public override void BindUIControls()
    {
        base.BindUIControls();
        BindControl<Components>();

        _gridBookmarkInfo = GetControl<InfinityGrid>(Components.Infinity_Grid_Script);
    }

    public override void BindUIEvents()
    {
        base.BindUIEvents();
        BindEvent<UIButton>(Components.Back_Collider_ForClosing, new EventDelegate.Callback(Click_Close));
        BindEvent<UIButton>(Components.Button_Close, new EventDelegate.Callback(Click_Close));
        BindEvent<UIButton>(Components.Button_Add, new EventDelegate.Callback(Click_Add));
    }

    /// <summary>
    /// Names the grid's template after GridItem_LetterBookMark, adds that component and hides the
    /// template itself, then binds the grid to _listBookmarkInfo. It does nothing if the grid
    /// control was not found.
    /// </summary>
    public override void Init()
    {
        base.Init();

        if (null == _gridBookmarkInfo)
            return;

        _gridBookmarkInfo._serializeInfo.item.name = typeof(GridItem_LetterBookMark).Name;
        _gridBookmarkInfo._serializeInfo.item.AddComponent<GridItem_LetterBookMark>();
        _gridBookmarkInfo._serializeInfo.item.SetActive(false);

        _gridBookmarkInfo.Init(_listBookmarkInfo, _gridBookmarkInfo._serializeInfo.item);
    }

    public override void Close()
    {
        base.Close();
    }

    public override void Close_End()
    {
        base.Close_End();
    }

    public override void Open()
    {
        base.Open();

        AddBookmarkItems();
    }

    public override void Refresh()
    {
        base.Refresh();
    }

    /// <summary>
    /// Clears every grid row, then rebuilds one row per non-null bookmark, each starting
    /// unselected. If the bookmark data has not arrived or is empty, it shows a failure message and
    /// closes instead.
    /// </summary>
    public void AddBookmarkItems()
    {
        _gridBookmarkInfo.RemoveRange(0, _gridBookmarkInfo._dataManager._TotalDataCount);

        if (false == NrTSingleton<User>.Instance.IsGetBookmarkInfos || null == NrTSingleton<User>.Instance.BookmarkInfos || NrTSingleton<User>.Instance.BookmarkInfos.Count < 1)
        {
            PublicUIMethod.SetPopUpAlarmMsg(NTextManager.Instance.GetText("UI_BOOKMARK_ADD_FAIL"));
            Close();
            return;
        }

        List<object> bookmarkItems = new List<object>();

        for (int i = 0; i < NrTSingleton<User>.Instance.BookmarkInfos.Count; i++)
        {
            BookmarkInfo info = NrTSingleton<User>.Instance.BookmarkInfos[i];
            if (null == info)
                continue;

            bookmarkItems.Add(new GridItem_LetterBookmarkInfo(info._ID, info._Name, info._iPosX, info._iPosY, info._eBookmarkType, false));
        }

        _gridBookmarkInfo.InsertRange(0, bookmarkItems);
    }

    private void Click_Close()
    {
        PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);
        Close();
    }

    /// <summary>
    /// Passes the selected IDs to the letter writer when one is open, announcing success only if at
    /// least one ID was picked. With no letter writer open it reports failure. It closes in every
    /// case.
    /// </summary>
    private void Click_Add()
    {
        PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);

        LetterWriteDlg letterWriteDlg = UIFormManager.Instance.FindUIForm<LetterWriteDlg>("LetterWriteDlg");
        if (null != letterWriteDlg)
        {
            letterWriteDlg.SetBookmarkInfos(_listAddBookmark);

            if (0 < _listAddBookmark.Count)
                PublicUIMethod.SetPopUpAlarmMsg(NTextManager.Instance.GetText("UI_BOOKMARK_SUCCESS"));
        }
        else
        {
            PublicUIMethod.SetPopUpAlarmMsg(NTextManager.Instance.GetText("UI_BOOKMARK_FAIL"));
        }

        Close();
    }

    public void ClearBookmarkList()
    {
        _listAddBookmark.Clear();
    }

    public void AddBookmark(short id)
    {
        // An ID that is already selected is ignored, so each one appears only once.
        if (false == _listAddBookmark.Contains(id))
            _listAddBookmark.Add(id);
    }

    public void RemoveBookmark(short id)
    {
        // Removing an ID that is not in the list has no effect.
        _listAddBookmark.Remove(id);
    }

    public int GetBookmarkCount()
    {
        return _listAddBookmark.Count;
    }
}
