/*
 * Lists the user's bookmarks in a scrolling grid, filtered by one of three categories. Init
 * prepares the grid's item template and binds the grid to _listBookmarkObjs. Each tab button
 * stores its type and calls SetBookmark_Tab, which highlights that tab, filters the user's
 * BookmarkInfos by type and replaces the grid rows. RefreshBookmarks reruns that path for the
 * stored type. The close button, the add button and both background colliders all close the form.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using ScrollGrid;
using ValtaNix;


public class BookmarkDlg : UIForm
{
    public enum Components
    {
        Button_Close,
        Tap_Alliance,
        Alliance_Button_Visibility,
        Alliance_Button_Insert,
        Tap_Enemy,
        Enemy_Button_Visibility,
        Enemy_Button_Insert,
        Tap_Mark,
        Mark_Button_Visibility,
        Mark_Button_Insert,
        Infinity_Grid_Script,
        Button_Add,
        Back_Collider_Center,
        Back_Collider_ForClosing,
    }

    /// <summary>
    /// Tab highlight sprites; SetBookmark_Tab shows one for the selected type, and each may be
    /// missing, so every use is null-checked.
    /// </summary>
    private UISprite _sprAllianceVisible;
    private UISprite _sprEnemyVisible;
    private UISprite _sprMarkVisible;

    private ScrollGrid.InfinityGrid _gridBookmarksList;


    private int _iPosX;
    private int _iPosY;
    private BookmarkInfo.BookmarkType _eBookmarkType;

    /// <summary>
    /// Handed to the grid in Init; later rows reach the grid through RemoveRange/InsertRange, not
    /// by editing this list.
    /// </summary>
    List<object> _listBookmarkObjs = new List<object>();


    public BookmarkInfo.BookmarkType eBookMarkType { get { return _eBookmarkType; } set { _eBookmarkType = value; } }

    #region Base CallBack Func ( Controll Event )
    public override void BindUIControls()
    {
        base.BindUIControls();
        BindControl<Components>();

        _sprAllianceVisible = GetControl<UISprite>(Components.Alliance_Button_Visibility);
        _sprEnemyVisible = GetControl<UISprite>(Components.Enemy_Button_Visibility);
        _sprMarkVisible = GetControl<UISprite>(Components.Mark_Button_Visibility);

        _gridBookmarksList = GetControl<InfinityGrid>(Components.Infinity_Grid_Script);
    }

    public override void BindUIEvents()
    {
        base.BindUIEvents();
        BindEvent<UIButton>(Components.Button_Close, OnClickClose);
        BindEvent<UIButton>(Components.Tap_Alliance, OnClickTab_Alliance);
        BindEvent<UIButton>(Components.Tap_Enemy, OnClickTab_Enemy);
        BindEvent<UIButton>(Components.Tap_Mark, OnClickTab_Mark);
        BindEvent<UIButton>(Components.Button_Add, OnClickAdd);
        BindEvent<UIButton>(Components.Back_Collider_Center, OnClick_Back);
        BindEvent<UIButton>(Components.Back_Collider_ForClosing, OnClick_EmptySpace);
    }

    private void OnClick_EmptySpace()
    {
        Close();
    }
    #endregion

    #region Base UI Event
    public override void Init()
    {
        base.Init();

        // Without a grid the template setup is skipped, and SetBookmark_Tab later returns before
        // touching rows.
        if (null == _gridBookmarksList)
        {
            return;
        }

        // The template is named, given the GridItem_Bookmark component and hidden before the grid
        // receives it.
        _gridBookmarksList._serializeInfo.item.name = "GridItem_Bookmark";
        _gridBookmarksList._serializeInfo.item.AddComponent<GridItem_Bookmark>();
        _gridBookmarksList._serializeInfo.item.SetActive(false);
        _gridBookmarksList.Init(_listBookmarkObjs, _gridBookmarksList._serializeInfo.item);        
    }

    public override void Open()
    {
        base.Open();
    }

    public override void Close()
    {
        base.Close();
    }

    public override void Close_End()
    {
        base.Close_End();
    }
    #endregion

    #region Callback Function
    void OnClickClose()
    {
         PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);    
        Close();
    }

    void OnClick_Back()
    {
        // Background taps close without the click sound that OnClickClose plays.
        Close();
    }

    void OnClickAdd()
    {
        // Plays the click by name through AudioManager and then only closes the form.
        AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "ui_common_click", AudioManager.ePlayType.FORCE);
        Close();
    }

    void OnClickTab_Alliance()
    {
         PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);    
        _eBookmarkType = BookmarkInfo.BookmarkType.Alliance;
        SetBookmark_Tab(_eBookmarkType);
    }

    void OnClickTab_Enemy()
    {
         PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);    
        _eBookmarkType = BookmarkInfo.BookmarkType.Enemy;
        SetBookmark_Tab(_eBookmarkType);
    }

    void OnClickTab_Mark()
    {
         PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);    
        _eBookmarkType = BookmarkInfo.BookmarkType.Mark;
        SetBookmark_Tab(_eBookmarkType);
    }

    #endregion Callback Function

    #region Bookmark
    public void SetCoord(int iPosX, int iPosY)
    {
        _iPosX = iPosX;
        _iPosY = iPosY;
    }

    public void RefreshBookmarks()
    {
        SetBookmark_Tab(eBookMarkType);
    }

    public void SetBookmark_Tab( BookmarkInfo.BookmarkType eType )
    {
        // A fresh list on each call, so rows from the previous tab never carry over.
        List<object> listObjs = new List<object>();
        List<BookmarkInfo> bookmarks = NrTSingleton<User>.Instance.BookmarkInfos;
        _eBookmarkType = eType;

        // A type outside these three cases leaves the highlights as they were but is still used
        // for filtering.
        switch (eType)
        {
            case BookmarkInfo.BookmarkType.Alliance:
                {
                    if (null != _sprAllianceVisible)
                    {
                        _sprAllianceVisible.gameObject.SetActive(true);
                    }

                    if (null != _sprEnemyVisible)
                    {
                        _sprEnemyVisible.gameObject.SetActive(false);
                    }

                    if (null != _sprMarkVisible)
                    {
                        _sprMarkVisible.gameObject.SetActive(false);
                    }
                }
                break;
            case BookmarkInfo.BookmarkType.Enemy:
                {
                    if (null != _sprAllianceVisible)
                    {
                        _sprAllianceVisible.gameObject.SetActive(false);
                    }

                    if (null != _sprEnemyVisible)
                    {
                        _sprEnemyVisible.gameObject.SetActive(true);
                    }
                    if (null != _sprMarkVisible)
                    {
                        _sprMarkVisible.gameObject.SetActive(false);
                    }
                }
                break;
            case BookmarkInfo.BookmarkType.Mark:
                {
                    if (null != _sprAllianceVisible)
                    {
                        _sprAllianceVisible.gameObject.SetActive(false);
                    }

                    if (null != _sprEnemyVisible)
                    {
                        _sprEnemyVisible.gameObject.SetActive(false);
                    }
                    if (null != _sprMarkVisible)
                    {
                        _sprMarkVisible.gameObject.SetActive(true);
                    }
                }
                break;
        }

        // With no bookmark list the highlight has already changed while the grid keeps its
        // previous rows.
        if (null == bookmarks)
        {
            return;
        }


        // Example: five bookmarks with two of type Enemy; the Enemy tab collects those two, in the
        // user's list order.
        for (int i = 0; i < bookmarks.Count; ++i)
        {
            if (bookmarks[i]._eBookmarkType == _eBookmarkType)
            {
                listObjs.Add(bookmarks[i]);
            }
        }

        if (null == _gridBookmarksList)
        {
            return;
        }

        // Removes every existing row, with the count taken from the grid's data manager, then
        // inserts the filtered list at index 0, so the grid shows only the current tab.
        _gridBookmarksList.RemoveRange(0, _gridBookmarksList._dataManager._TotalDataCount);
        _gridBookmarksList.InsertRange(0, listObjs);
    }
    #endregion Bookmark
}
