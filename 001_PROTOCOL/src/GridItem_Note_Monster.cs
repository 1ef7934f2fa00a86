/*
 * Fills one recycled grid row with a monster hunting report: win or defeat title, send time, field
 * coordinates, monster name and picture, reward rows and battle losses. SetGridData measures the
 * Function_00 block, clears earlier clones and stores the hunting info; SetInfo then runs each Set
 * step. SetAppendings clones the Item_00 template once per reward row, SetItemInfo fills and
 * places the clones, and the summed height sizes the extension window. Clicking the coordinate
 * moves the field stage to the stored cell and closes the note dialog. DownloadReplay uses
 * _isDownloadingReplay to keep a second download from starting while one runs.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using DEFINE;
using UnityEngine;
using NDream;
using ValtaNix;
using PROTOCOL;
using PROTOCOL.COMMON;

#region [ InfinityGridItem interface ]


public class GridItem_Note_Monster : InfinityGridItem
{
    public enum Components
    {
        Label_Title_00,
        Label_Time_00,
        Label_Coordinate_00,
        Label_Monter_Title_00,
        Label_Power_Price_00,
        Label_Injury_Price_00,
        Sprite_Monter_00,
        Sprite_Tittle_Back_00,
        Sprite_Tittle_Back_01,
        Sprite_Monter_Tittle_Back_00,
        Sprite_Monter_Tittle_Back_01,
        Window_Box_01,
        Sprite_Item_Back_00,
        Coordinate_00,
        Battle_Report,
        ExtensionWindow0,
        Item_00,
        Lose,
        Win,
        Function_00,
    }

    /// <summary>
    /// Reward rows copied from _original. They are destroyed and rebuilt on each SetGridData, so a
    /// reused row never keeps rows from an earlier report.
    /// </summary>
    private List<GameObject> _clones = new List<GameObject>();

    private MAIL_HUNTING_INFO _info;
    /// <summary>
    /// Template reward row. It is shown only while clones are made and measured, then hidden, so
    /// only the clones are seen.
    /// </summary>
    private GameObject _original;
    /// <summary>
    /// Field position used by Click_Coord, set from the report's cell in SetCoordinate.
    /// </summary>
    private Vector3 _targetPos = Vector3.zero;
    private bool _isDownloadingReplay;

    /// <summary>
    /// Height of the Function_00 block with 20% margin, added under the reward rows when the window
    /// is sized.
    /// </summary>
    private float _functionHeight;


    public GridItem_Note_Monster()
    {

    }

    public override void BindControls()
    {
        base.BindControls();
        this.BindControl<Components>();
        // The template is cached here because SetAppendings clones and measures it on every fill.
        _original = GetGameObject(Components.Item_00);
    }

    protected override void BindEvents()
    {
        base.BindEvents();
        BindEvent<UIButton>(Components.Coordinate_00, new EventDelegate.Callback(Click_Coord));
        BindEvent<UIButton>(Components.Battle_Report, new EventDelegate.Callback(Click_Replay));
    }

    public override void SetGridData(object[] obj)
    {
        base.SetGridData(obj);

        // The extension window is opened before Function_00 is measured, so its bounds are read
        // while it is laid out.
        SetExtensionWindow(true, 0);
        GameObject function = GetGameObject(Components.Function_00);
        function.SetActive(true);
        if (function != null)
        {
            Bounds bound = NGUIMath.CalculateRelativeWidgetBounds(function.transform);
            _functionHeight = bound.size.y;
            // Example: a block 50 units tall gives 60.
            _functionHeight *= 1.2f;
        }

        // Earlier clones must go before SetInfo adds new ones; SetAppendings counts _clones to
        // size the window.
        ReleaseClones();

        // obj[1] must be a GridItem_Note_MonsterInfo; with any other value u is null and reading
        // HuntingInfo throws.
        var u = obj[1] as GridItem_Note_MonsterInfo;
        _info = u.HuntingInfo;

        SetActive(Components.Battle_Report, WDebug.isDebugBuild); // Always Replay Debug Mode

        SetInfo();
    }

    #region [ SetMethod ]

    /// <summary>
    /// Sets every part of the row from _info. SetAppendings needs _functionHeight, which
    /// SetGridData measures first.
    /// </summary>
    private void SetInfo()
    {
        SetTitle();
        SetTime();
        SetCoordinate();
        SetMonsterInfo();
        SetAppendings();
        SetBattleReport();
    }

    /// <summary>
    /// The win flag picks both the title text and which of each pair of title backgrounds is shown,
    /// so exactly one of each pair is active.
    /// </summary>
    private void SetTitle()
    {
        if (_info.IsWin)
        {
            SetText(Components.Label_Title_00, NTextManager.Instance.GetText("UI_NOTE_MONSTER_VICTORY"));
        }
        else
        {
            SetText(Components.Label_Title_00, NTextManager.Instance.GetText("UI_NOTE_MONSTER_DEFEAT"));
        }

        GetGameObject(Components.Sprite_Tittle_Back_00).SetActive(_info.IsWin);
        GetGameObject(Components.Sprite_Tittle_Back_01).SetActive(!_info.IsWin);

        // New Setting
        SetActive(Components.Sprite_Monter_Tittle_Back_00, _info.IsWin);
        SetActive(Components.Sprite_Monter_Tittle_Back_01, !_info.IsWin);
    }

    private void SetCoordinate()
    {
        // The cell's X becomes world x and its Y becomes world z with y at 0; cell 12,34 gives
        // (12, 0, 34) and the label "12:34".
        _targetPos = new Vector3(_info.Cell_X, 0, _info.Cell_Y);

        SetText(Components.Label_Coordinate_00, string.Format("{0}:{1}", _info.Cell_X, _info.Cell_Y));
    }

    private void SetTime()
    {
        // The localized pattern receives the elapsed amount and its unit, both worked out from
        // SendTime.
        SetText(Components.Label_Time_00, string.Format(NTextManager.Instance.GetText("UI_CHAT_MEASURE_TIME_COUNT"), PublicUIMethod.GetRelativePressedTime(_info.SendTime), PublicUIMethod.GetRelativeTimeUnit(_info.SendTime)));
    }

    private void SetMonsterInfo()
    {
        // The monster table entry for MonsterKind supplies level, name key and picture number.
        Datas.MonsterInfoData monterInfoData = Datas.MonsterInfo.Find(_info.MonsterKind);

        SetText(Components.Label_Monter_Title_00, string.Format("{0}{1} {2}", PublicUIMethod.GetLevelString(), monterInfoData.Level, NTextManager.Instance.GetText(monterInfoData.Name)));
        // The picture number is padded to two digits: RecyclerKind 3 gives "Monster_pic_03".
        SetSprite(Components.Sprite_Monter_00, string.Format("Monster_pic_{0:D2}", monterInfoData.RecyclerKind), false);
    }

    /// <summary>
    /// Builds one row per appending, plus a first row for experience when the hunt was won with
    /// AcquiredExp above zero, then sizes the window to fit them.
    /// </summary>
    private void SetAppendings()
    {
        // The template is turned on before cloning so the clones start active and so its bounds
        // can be measured.
        _original.SetActive(true);

        if (_info.IsWin && _info.AcquiredExp > 0)
        {
            CopyItem(_info.Appendings.Count + 1);
        }
        else
        {
            CopyItem(_info.Appendings.Count);
        }

        SetItemInfo();

        Bounds bound = NGUIMath.CalculateRelativeWidgetBounds(_original.transform);
        _original.SetActive(false);

        // Each row gets 10% extra spacing. Example: template 80 tall gives 88 per row; three rows
        // give 264, plus _functionHeight for the window height.
        float iconHeight = bound.size.y * 1.1f;
        float objHeight = _clones.Count * iconHeight;
        float extensionWindowHeight = objHeight + _functionHeight;

        UISprite sp = GetControl<UISprite>(Components.Window_Box_01);
        // The same height goes to the background sprite and to the extension window, cast to int
        // and uint.
        sp.height = (int)extensionWindowHeight;
        SetExtWndHeight((uint)extensionWindowHeight);
    }

    /// <summary>
    /// Clones share the template's parent, local position and scale, so each starts where the
    /// template is; SetItemInfo then moves them apart.
    /// </summary>
    private void CopyItem(int count)
    {
        for (int i = 0; i < count; ++i)
        {
            GameObject clone = GameObject.Instantiate(_original) as GameObject;
            clone.transform.parent = _original.transform.parent;
            clone.transform.localPosition = _original.transform.localPosition;
            clone.transform.localScale = _original.transform.localScale;

            _clones.Add(clone);
        }
    }

    /// <summary>
    /// Fills the clones in the order SetAppendings made them: the experience row first when there
    /// is one, then each appending.
    /// </summary>
    private void SetItemInfo()
    {
        // With no clones there is nothing to fill.
        if (0 == _clones.Count)
        {
            return;
        }

        // Same test as in SetAppendings, so clone 0 is only used here when it was made for
        // experience.
        if (_info.IsWin && _info.AcquiredExp > 0)
        {
            UILabel nameLabel = _clones[0].transform.Find("Label_Item_Name_00").GetComponent<UILabel>();
            UILabel acquiredCountLabel = _clones[0].transform.Find("Label_Item_Number_00").GetComponent<UILabel>();
            UISprite iconSprite = _clones[0].transform.Find("Sprite_Item").GetComponent<UISprite>();

            UISprite iconBackSprite = _clones[0].transform.FindChildRecursive("Sprite_Item_Back_00").GetComponent<UISprite>();
            UILabel iconBackLabel = _clones[0].transform.FindChildRecursive("Label_ItemVol_01").GetComponent<UILabel>();
            UISprite iconBackDarkSprite = _clones[0].transform.FindChildRecursive("Sprite_Dark01").GetComponent<UISprite>();

            // The experience row's name and icon come from item info kind 9; its count is
            // AcquiredExp.
            Datas.ItemInfoData itemInfoData = Datas.ItemInfo.Find(9);
            nameLabel.text = NTextManager.Instance.GetText(itemInfoData.Name);
            acquiredCountLabel.text = _info.AcquiredExp.ToString();
            iconSprite.atlas = AtlasManager.Instance.Get(itemInfoData.IconAtlas);
            iconSprite.spriteName = itemInfoData.Icon;

            // The volume label and dark overlay are hidden on the experience row only.
            iconBackLabel.gameObject.SetActive(false);
            iconBackDarkSprite.gameObject.SetActive(false);

            SetSpriteTooltip(iconSprite, 9);
        }

        int index = 0;
        for (int i = 0; i < _info.Appendings.Count; ++i)
        {
            // When the experience row holds clone 0, appendings move down one slot; with two
            // appendings they use clones 1 and 2.
            if (_info.IsWin && _info.AcquiredExp > 0)
            {
                index = (i + 1);
            }
            else
            {
                index = i;
            }

            UILabel nameLabel = _clones[index].transform.Find("Label_Item_Name_00").GetComponent<UILabel>();
            UILabel itemCountLabel = _clones[index].transform.Find("Label_Item_Number_00").GetComponent<UILabel>();
            UISprite iconSprite = _clones[index].transform.Find("Sprite_Item").GetComponent<UISprite>();

            UISprite iconBackSprite = _clones[index].transform.FindChildRecursive("Sprite_Item_Back_00").GetComponent<UISprite>();
            UILabel iconBackLabel = _clones[index].transform.FindChildRecursive("Label_ItemVol_01").GetComponent<UILabel>();
            UISprite iconBackDarkSprite = _clones[index].transform.FindChildRecursive("Sprite_Dark01").GetComponent<UISprite>();

            Datas.ItemInfoData itemInfoData = Datas.ItemInfo.Find(_info.Appendings[i].ItemKind);
            nameLabel.text = NTextManager.Instance.GetText(itemInfoData.Name);
            itemCountLabel.text = _info.Appendings[i].ItemNum.ToString();
            iconSprite.atlas = AtlasManager.Instance.Get(itemInfoData.IconAtlas);
            iconSprite.spriteName = itemInfoData.Icon;

            SetSpriteTooltip(iconSprite, _info.Appendings[i].ItemKind);

            Vector3 position = _clones[index].transform.localPosition;
            // Each row moves down 90 per slot from the template position: slot 1 at -90, slot 2 at
            // -180, slot 0 unchanged.
            position.y = position.y + (index * -90);
            _clones[index].transform.localPosition = position;

            // Items for which IsStrikeLicense is true turn on their glow frame when the clone has
            // one.
            if (itemInfoData.IsStrikeLicense())
            {
                Transform effectImage = _clones[index].transform.FindChildRecursive("Sprite_GlowFrame");
                if (effectImage != null)
                {
                    effectImage.gameObject.SetActive(true);
                }
            }
        }
    }

    private void SetBattleReport()
    {
        SetText(Components.Label_Power_Price_00, _info.LostBattlePower.ToString());
        SetText(Components.Label_Injury_Price_00, _info.AccumulateDamage.ToString());
    }

    private void ActiveGlow()
    {
    }

    #endregion

    /// <summary>
    /// Destroys every clone and empties the list so the next fill starts from none.
    /// </summary>
    private void ReleaseClones()
    {
        foreach (GameObject o in _clones)
            GameObject.DestroyObject(o);
        _clones.Clear();
    }

    private void Click_Coord()
    {
        // Moves to the stored report cell, then closes the note dialog so the field shows.
        NrTSingleton<User>.Instance.ForceMoveFieldStage(_targetPos);
        UIFormManager.Instance.CloseUIForm<MailReport_MonterNoteDlg>("MailReport_MonterNoteDlg");
    }

    private void Click_Replay()
    {
        AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "ui_common_click", AudioManager.ePlayType.FORCE);
    }

    /// <summary>
    /// Replay 파일 다운로드
    /// </summary>
    private IEnumerator DownloadReplay(string replayURL)
    {
        if (string.IsNullOrEmpty(replayURL))
        {
            WDebug.FLogError("replay URL is NULL");
        }
        else
        {
            if (!_isDownloadingReplay)
            {
                _isDownloadingReplay = true;

                WWW www = null;
                try
                {
                    www = new WWW(replayURL);
                }
                catch (Exception)
                {
                    _isDownloadingReplay = false;
                    yield break;
                }

                // Coroutine wait: one frame is yielded per check until the request finishes.
                while (!www.isDone)
                    yield return null;

                if (!string.IsNullOrEmpty(www.error))
                {
                    _isDownloadingReplay = false;
                    WDebug.FLogErrorFormat("Fail. {0}", www.error);

                    MessageBoxDlg dlg = UIFormManager.Instance.GetUIForm<MessageBoxDlg>("MessageBoxDlg");
                    dlg.Set(string.Empty, string.Format("{0}. \n{1}", NTextManager.Instance.GetText("ERROR_REPLAY_FAIL_DOWNLOAD_DATA"), www.error), NTextManager.Instance.GetText("UI_COMMON_CONFIRM_CHECK"));
                    dlg.Open();
                    yield break;
                }

                string directoryPath = string.Empty;
                string fileName = "replay.rep";

                directoryPath = string.Format("{0}/ReplayData", Application.persistentDataPath);
                // The folder is created before writing; CreateDirectory does nothing when it
                // already exists.
                System.IO.Directory.CreateDirectory(directoryPath);

                string path = string.Format("{0}/{1}", directoryPath, fileName);
                SaveReplay(path, www);
            }
        }

        _isDownloadingReplay = false;
    }

    private void SaveReplay(string path, WWW www)
    {
        // Each save writes the same file path in UTF-8, so a new replay replaces the last one.
        System.IO.File.WriteAllText(path, www.text, System.Text.Encoding.UTF8);
    }

    /// <summary>
    /// Sets the main UI to its free state and closes the note dialog.
    /// </summary>
    public void StageChange()
    {
        PublicUIMethod.MainUI(false, true, PublicUIMethod.MAIN_UI_STATE.FREE);
        UIFormManager.Instance.CloseUIForm<MailReport_MonterNoteDlg>("MailReport_MonterNoteDlg");
    }
}
#endregion
