/*
 * Runs a ten-row list dialog that shows a player's territory entries or, when fed monster-house
 * data, up to nine monsters in the same rows. Init fills the shared territorys array with empty
 * entries, and SetContent writes one entry into both the array and its row. A row click stores the
 * slot in _territoryID, highlights it through ActiveLine and, for an empty slot from row 2 on,
 * starts CreateTerritory. Click_Enter, Click_Delete and CreateLord_Func send flatbuffer requests
 * that read territorys[_territoryID]. OnReceiveMonsterHouseInfo stores Level and position and
 * writes monsters through SetMonster.
 */
using UnityEngine;
using System;
using PROTOCOL;
using PROTOCOL.GAME;
using PROTOCOL.GAME.ID;
using PROTOCOL.FLATBUFFERS;
using FlatBuffers;

using Datas;
using ValtaNix;

/// <summary>
/// Each override calls the UIForm base method first and then does this dialog's own setup, so base
/// binding and opening always run before the row logic.
/// </summary>
public class MonsterHouseDlg : UIForm
{
    /// <summary>
    /// Member names must match the child control names, because ActiveLine, SetContent,
    /// SetContentProfile and SetMonster also build these names as strings with three-digit
    /// numbering and look them up by text.
    /// </summary>
    public enum Components
    {
        Button_Return,
        Button_Blue_001,
        Button_Delete,

        Lord_List_01,
        Label_Lord_NickName_001,
        Label_Lord_Information_001,
        Label_Lord_Time_001,

        Button_Window_Option_001,

        Sprite_Select_001,
        Lord_choice_Line_001,

        Lord_List_02,
        Label_Lord_NickName_002,
        Label_Lord_Information_002,
        Label_Lord_Time_002,

        Button_Window_Option_002,

        Sprite_Select_002,
        Lord_choice_Line_002,

        Lord_List_03,
        Label_Lord_NickName_003,
        Label_Lord_Information_003,
        Label_Lord_Time_003,

        Button_Window_Option_003,

        Sprite_Select_003,
        Lord_choice_Line_003,

        Lord_List_04,
        Label_Lord_NickName_004,
        Label_Lord_Information_004,
        Label_Lord_Time_004,

        Button_Window_Option_004,

        Sprite_Select_004,
        Lord_choice_Line_004,

        Lord_List_05,
        Label_Lord_NickName_005,
        Label_Lord_Information_005,
        Label_Lord_Time_005,

        Button_Window_Option_005,

        Sprite_Select_005,
        Lord_choice_Line_005,

        Lord_List_06,
        Label_Lord_NickName_006,
        Label_Lord_Information_006,
        Label_Lord_Time_006,

        Button_Window_Option_006,

        Sprite_Select_006,
        Lord_choice_Line_006,

        Lord_List_07,
        Label_Lord_NickName_007,
        Label_Lord_Information_007,
        Label_Lord_Time_007,

        Button_Window_Option_007,

        Sprite_Select_007,
        Lord_choice_Line_007,

        Lord_List_08,
        Label_Lord_NickName_008,
        Label_Lord_Information_008,
        Label_Lord_Time_008,

        Button_Window_Option_008,

        Sprite_Select_008,
        Lord_choice_Line_008,

        Lord_List_09,
        Label_Lord_NickName_009,
        Label_Lord_Information_009,
        Label_Lord_Time_009,

        Button_Window_Option_009,

        Sprite_Select_009,
        Lord_choice_Line_009,

        Lord_List_10,
        Label_Lord_NickName_010,
        Label_Lord_Information_010,
        Label_Lord_Time_010,
        Button_Window_Option_010,
        Sprite_Select_010,
        Lord_choice_Line_010,

        /// <summary>
        /// The textures come after the ten row groups rather than inside them. SetContentProfile
        /// reaches them by building "Texture_Lord_0NN" strings. The "Sprite_lord_0NN" portraits it
        /// also toggles have no member here and are looked up by name only.
        /// </summary>
        Texture_Lord_001,
        Texture_Lord_002,
        Texture_Lord_003,
        Texture_Lord_004,
        Texture_Lord_005,
        Texture_Lord_006,
        Texture_Lord_007,
        Texture_Lord_008,
        Texture_Lord_009,
        Texture_Lord_010,

        Label_Title
    }

    /// <summary>
    /// Row count for the territory list. It equals the length of territorys, and every loop and
    /// range check over slots uses this value or territorys.Length.
    /// </summary>
    int MAX_CASTLE_LIST = 10;
    /// <summary>
    /// SetMonster rejects indexes outside 0..8, so monsters only ever fill the first nine of the
    /// ten rows.
    /// </summary>
    int MAX_MONSTER_COUNT = 9;  // 최대 몬스터 수는 9마리

    /// <summary>
    /// Holds one entry per row, in row order. A zero i64UID marks an empty slot that shows the
    /// create text. SetContent replaces a slot with the object it is given, and ClearTerritry
    /// shifts entries up in place.
    /// </summary>
    PROTOCOL.COMMON.TERRITORY_INFO[] territorys = new PROTOCOL.COMMON.TERRITORY_INFO[10];
    /// <summary>
    /// Index of the selected row. ActiveLine uses it to decide on the delete button, and
    /// Click_Enter and Click_Delete read the slot it points to.
    /// </summary>
    int _territoryID;

    /// <summary>
    /// Decides whether Close reopens LordInfoDlg. It starts true, and SelectCastleActive sets it to
    /// false.
    /// </summary>
    bool _openLordInfoDlg = true;

    /// <summary>
    /// Map position of the monster house from the last info ack. Position notifications are
    /// compared against it.
    /// </summary>
    short PosX;
    short PosY;
    /// <summary>
    /// Filled by OnReceiveMonsterHouseInfo. Open formats it into the title, so the title shows the
    /// value stored at the time Open runs.
    /// </summary>
    short Level;

    /// <summary>
    /// Default colour for unselected nickname labels. It stays white unless BindUIControls finds
    /// row 5's nickname label and copies its colour.
    /// </summary>
    Color _originColor = Color.white;

    /// <summary>
    /// Prepares the slots before any row is filled and resets the highlight to row 1.
    /// </summary>
    public override void Init()
    {
        base.Init();
        // Every slot gets an object so that later reads of i64UID and calls to Clear or Set never
        // hit a null entry.
        for (int i = 0; i < MAX_CASTLE_LIST; i++)
            territorys[i] = new PROTOCOL.COMMON.TERRITORY_INFO();

        // This also clears _openLordInfoDlg and hides the enter and delete buttons, through
        // ActiveLine(0).
        SelectCastleActive(0);
    }

    public override void BindUIControls()
    {
        base.BindUIControls();

        BindControl<Components>();
        // Row 5's label is taken as the reference for the unselected colour that ActiveLine
        // restores on every row that is not highlighted.
        UILabel label = GetControl<UILabel>(Components.Label_Lord_NickName_005);
        if (null != label) { _originColor = label.color; }
    }

    /// <summary>
    /// Row 1's option button only highlights its row, while buttons 2 to 10 also offer creation
    /// when their slot is empty.
    /// </summary>
    public override void BindUIEvents()
    {
        BindEvent<UIButton>(Components.Button_Return, Click_Return);
        BindEvent<UIButton>(Components.Button_Window_Option_001, Click_Select1);
        BindEvent<UIButton>(Components.Button_Window_Option_002, Click_Select2);
        BindEvent<UIButton>(Components.Button_Window_Option_003, Click_Select3);
        BindEvent<UIButton>(Components.Button_Window_Option_004, Click_Select4);
        BindEvent<UIButton>(Components.Button_Window_Option_005, Click_Select5);
        BindEvent<UIButton>(Components.Button_Window_Option_006, Click_Select6);
        BindEvent<UIButton>(Components.Button_Window_Option_007, Click_Select7);
        BindEvent<UIButton>(Components.Button_Window_Option_008, Click_Select8);
        BindEvent<UIButton>(Components.Button_Window_Option_009, Click_Select9);
        BindEvent<UIButton>(Components.Button_Window_Option_010, Click_Select10);

        BindEvent<UIButton>(Components.Button_Blue_001, Click_Enter);
        BindEvent<UIButton>(Components.Button_Delete, Click_Delete);
    }

    /// <summary>
    /// Resets rows 2 to 10 to the empty look and leaves row 1's sprite, texture and labels as they
    /// are. Every nickname, row 1 included, is set to the create text.
    /// </summary>
    public void ClearContents()
    {
        GetGameObject(Components.Sprite_Select_002).SetActive(false);
        GetGameObject(Components.Sprite_Select_003).SetActive(false);
        GetGameObject(Components.Sprite_Select_004).SetActive(false);
        GetGameObject(Components.Sprite_Select_005).SetActive(false);
        GetGameObject(Components.Sprite_Select_006).SetActive(false);
        GetGameObject(Components.Sprite_Select_007).SetActive(false);
        GetGameObject(Components.Sprite_Select_008).SetActive(false);
        GetGameObject(Components.Sprite_Select_009).SetActive(false);
        GetGameObject(Components.Sprite_Select_010).SetActive(false);

        // 텍스쳐 표시
        GetGameObject(Components.Texture_Lord_002).SetActive(false);
        GetGameObject(Components.Texture_Lord_003).SetActive(false);
        GetGameObject(Components.Texture_Lord_004).SetActive(false);
        GetGameObject(Components.Texture_Lord_005).SetActive(false);
        GetGameObject(Components.Texture_Lord_006).SetActive(false);
        GetGameObject(Components.Texture_Lord_007).SetActive(false);
        GetGameObject(Components.Texture_Lord_008).SetActive(false);
        GetGameObject(Components.Texture_Lord_009).SetActive(false);
        GetGameObject(Components.Texture_Lord_010).SetActive(false);

        GetGameObject(Components.Label_Lord_Information_002).SetActive(false);
        GetGameObject(Components.Label_Lord_Information_003).SetActive(false);
        GetGameObject(Components.Label_Lord_Information_004).SetActive(false);
        GetGameObject(Components.Label_Lord_Information_005).SetActive(false);
        GetGameObject(Components.Label_Lord_Information_006).SetActive(false);
        GetGameObject(Components.Label_Lord_Information_007).SetActive(false);
        GetGameObject(Components.Label_Lord_Information_008).SetActive(false);
        GetGameObject(Components.Label_Lord_Information_009).SetActive(false);
        GetGameObject(Components.Label_Lord_Information_010).SetActive(false);

        GetGameObject(Components.Label_Lord_Time_002).SetActive(false);
        GetGameObject(Components.Label_Lord_Time_003).SetActive(false);
        GetGameObject(Components.Label_Lord_Time_004).SetActive(false);
        GetGameObject(Components.Label_Lord_Time_005).SetActive(false);
        GetGameObject(Components.Label_Lord_Time_006).SetActive(false);
        GetGameObject(Components.Label_Lord_Time_007).SetActive(false);
        GetGameObject(Components.Label_Lord_Time_008).SetActive(false);
        GetGameObject(Components.Label_Lord_Time_009).SetActive(false);
        GetGameObject(Components.Label_Lord_Time_010).SetActive(false);

        GetControl<UILabel>(Components.Label_Lord_NickName_001).text = NTextManager.Instance.GetText("UI_ACCOUNTSHIFT_CREATE_CITY");
        GetControl<UILabel>(Components.Label_Lord_NickName_002).text = NTextManager.Instance.GetText("UI_ACCOUNTSHIFT_CREATE_CITY");
        GetControl<UILabel>(Components.Label_Lord_NickName_003).text = NTextManager.Instance.GetText("UI_ACCOUNTSHIFT_CREATE_CITY");
        GetControl<UILabel>(Components.Label_Lord_NickName_004).text = NTextManager.Instance.GetText("UI_ACCOUNTSHIFT_CREATE_CITY");
        GetControl<UILabel>(Components.Label_Lord_NickName_005).text = NTextManager.Instance.GetText("UI_ACCOUNTSHIFT_CREATE_CITY");
        GetControl<UILabel>(Components.Label_Lord_NickName_006).text = NTextManager.Instance.GetText("UI_ACCOUNTSHIFT_CREATE_CITY");
        GetControl<UILabel>(Components.Label_Lord_NickName_007).text = NTextManager.Instance.GetText("UI_ACCOUNTSHIFT_CREATE_CITY");
        GetControl<UILabel>(Components.Label_Lord_NickName_008).text = NTextManager.Instance.GetText("UI_ACCOUNTSHIFT_CREATE_CITY");
        GetControl<UILabel>(Components.Label_Lord_NickName_009).text = NTextManager.Instance.GetText("UI_ACCOUNTSHIFT_CREATE_CITY");
        GetControl<UILabel>(Components.Label_Lord_NickName_010).text = NTextManager.Instance.GetText("UI_ACCOUNTSHIFT_CREATE_CITY");
    }

    /// <summary>
    /// The title uses the Level stored by OnReceiveMonsterHouseInfo, or 0 if no ack has arrived
    /// yet.
    /// </summary>
    public override void Open()
    {
        base.Open();

        SetText(Components.Label_Title, string.Format(NTextManager.Instance.GetText("UI_MONSTER_HOUSE_TITLE"), Level));
        SelectCastleActive(0);

        // Both buttons stay hidden until a row other than the first is selected through
        // ActiveLine.
        ActiveDeleteBtn(0, false);
        ActiveSelectBtn(0, false);
    }

    /// <summary>
    /// posindex is ignored. There is a single delete button for the whole list, so this only shows
    /// or hides it.
    /// </summary>
    public void ActiveDeleteBtn(int posindex, bool active)
    {
        GetGameObject(Components.Button_Delete).SetActive(active);
    }

    /// <summary>
    /// posindex is ignored. This shows or hides the single enter button.
    /// </summary>
    public void ActiveSelectBtn(int posindex, bool active)
    {
        GetGameObject(Components.Button_Blue_001).SetActive(active);
    }

    /// <summary>
    /// Removes the first slot whose UID equals deleteuid and moves every later slot up one place,
    /// so occupied slots stay packed at the top. For example, with A, B, C in slots 0 to 2 and B
    /// deleted, slot 1 takes C, slot 2 takes the empty slot 3, and so on, and slot 9 is cleared. If
    /// no slot matches, nothing changes except the highlight reset at the end.
    /// </summary>
    public void ClearTerritry(long deleteuid)
    {
        bool bfind = false;

        for (int i = 0; i < MAX_CASTLE_LIST; i++)
        {
            if (false == bfind)
            {
                // Only the first match is removed. After bfind is set, later iterations only shift
                // entries and compare no more UIDs.
                if (territorys[i].i64UID == deleteuid)
                {
                    territorys[i].Clear();
                    bfind = true;

                    if (i < MAX_CASTLE_LIST)
                    {
                        if (i != (MAX_CASTLE_LIST - 1))
                        {
                            // The removed slot at once takes the next slot's data. The next slot
                            // is then cleared, and on the following pass it receives the slot
                            // after it.
                            territorys[i].Set(territorys[i + 1]);
                            territorys[i + 1].Clear();
                        }

                        SetContent(i, territorys[i]);
                    }
                }
            }
            else
            {
                if (i < MAX_CASTLE_LIST)
                {
                    // Each later slot pulls from its successor and redraws. Clearing the successor
                    // afterwards keeps the last real entry from appearing twice.
                    if (i != (MAX_CASTLE_LIST - 1))
                    {
                        territorys[i].Set(territorys[i + 1]);
                        SetContent(i, territorys[i]);
                        territorys[i + 1].Clear();
                    }
                    else
                    {
                        // The last slot has no successor to pull from, so it is cleared. After a
                        // removal it always shows the create text.
                        territorys[i].Clear();
                        SetContent(i, territorys[i]);
                    }
                }
            }
        }

        // The highlight goes back to row 1, because the selected index may now point at a shifted
        // or empty slot.
        SelectCastleActive(0);
    }

    /// <summary>
    /// Shows the select sprite for posindex (0 to 9). Any other value shows no sprite. It also sets
    /// _openLordInfoDlg to false, so a later Close no longer opens LordInfoDlg.
    /// </summary>
    public void SelectCastleActive(int posindex)
    {
        _openLordInfoDlg = false;

        GetGameObject(Components.Sprite_Select_001).SetActive(false);
        GetGameObject(Components.Sprite_Select_002).SetActive(false);
        GetGameObject(Components.Sprite_Select_003).SetActive(false);
        GetGameObject(Components.Sprite_Select_004).SetActive(false);
        GetGameObject(Components.Sprite_Select_005).SetActive(false);
        GetGameObject(Components.Sprite_Select_006).SetActive(false);
        GetGameObject(Components.Sprite_Select_007).SetActive(false);
        GetGameObject(Components.Sprite_Select_008).SetActive(false);
        GetGameObject(Components.Sprite_Select_009).SetActive(false);
        GetGameObject(Components.Sprite_Select_010).SetActive(false);

        GetGameObject(Components.Lord_choice_Line_001).SetActive(false);
        GetGameObject(Components.Lord_choice_Line_002).SetActive(false);
        GetGameObject(Components.Lord_choice_Line_003).SetActive(false);
        GetGameObject(Components.Lord_choice_Line_004).SetActive(false);
        GetGameObject(Components.Lord_choice_Line_005).SetActive(false);
        GetGameObject(Components.Lord_choice_Line_006).SetActive(false);
        GetGameObject(Components.Lord_choice_Line_007).SetActive(false);
        GetGameObject(Components.Lord_choice_Line_008).SetActive(false);
        GetGameObject(Components.Lord_choice_Line_009).SetActive(false);
        GetGameObject(Components.Lord_choice_Line_010).SetActive(false);

        switch (posindex)
        {
            case 0:
                GetGameObject(Components.Sprite_Select_001).SetActive(true);
                GetGameObject(Components.Lord_choice_Line_001).SetActive(true);
                break;
            case 1:
                GetGameObject(Components.Sprite_Select_002).SetActive(true);
                GetGameObject(Components.Lord_choice_Line_002).SetActive(true);
                break;
            case 2:
                GetGameObject(Components.Sprite_Select_003).SetActive(true);
                GetGameObject(Components.Lord_choice_Line_003).SetActive(true);
                break;
            case 3:
                GetGameObject(Components.Sprite_Select_004).SetActive(true);
                GetGameObject(Components.Lord_choice_Line_004).SetActive(true);
                break;
            case 4:
                GetGameObject(Components.Sprite_Select_005).SetActive(true);
                GetGameObject(Components.Lord_choice_Line_005).SetActive(true);
                break;
            case 5:
                GetGameObject(Components.Sprite_Select_006).SetActive(true);
                GetGameObject(Components.Lord_choice_Line_006).SetActive(true);
                break;
            case 6:
                GetGameObject(Components.Sprite_Select_007).SetActive(true);
                GetGameObject(Components.Lord_choice_Line_007).SetActive(true);
                break;
            case 7:
                GetGameObject(Components.Sprite_Select_008).SetActive(true);
                GetGameObject(Components.Lord_choice_Line_008).SetActive(true);
                break;
            case 8:
                GetGameObject(Components.Sprite_Select_009).SetActive(true);
                GetGameObject(Components.Lord_choice_Line_009).SetActive(true);
                break;
            case 9:
                GetGameObject(Components.Sprite_Select_010).SetActive(true);
                GetGameObject(Components.Lord_choice_Line_010).SetActive(true);
                break;
        }

        // ActiveLine(0) hides every choice line and shows row 1's again, so the choice line set in
        // the switch above ends up replaced. ActiveLine(0) also hides the enter and delete
        // buttons.
        ActiveLine(0);
    }

    /// <summary>
    /// Called when an empty slot from row 2 to row 10 is clicked. It either refuses with an alarm
    /// or asks for confirmation before CreateLord_Func sends the creation request.
    /// </summary>
    public void CreateTerritory()
    {
        ActiveSelectBtn(0, false);

        int count = 0;
        // Counts the occupied slots, meaning those with a positive UID.
        for (int i = 0; i < territorys.Length; i++)
        {
            if (0 >= territorys[i].i64UID) continue;
            count++;
        }

        // With at most one occupied slot, creation needs the level of build 1 to be at least 7.
        // For example, one slot and level 6 shows the alarm, while two slots skip this check
        // whatever the level.
        if (1 >= count && NrTSingleton<Territory>.Instance.GetBuildInfo(1).i32Level < 7)
        {
            PopUpAlarmDlg pTempNoticeDlg = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>("PopUpAlarmDlg", "UI Root", true);
            if (pTempNoticeDlg != null)
            {
                pTempNoticeDlg.Set(NTextManager.Instance.GetText("ERROR_SERVERMOVE_MINIMUM_LV7"), "Round_Alarm", UICom_AlarmInfo.ALARM_TYPE.NONE, "Atlas_Common", string.Empty);
    
            }

            return;
        }

        ImportantMessageBoxDlg.Builder kBuilder = new ImportantMessageBoxDlg.Builder();
        kBuilder.SetText(NTextManager.Instance.GetText("UI_OPTION_ACCOUNT_MAKE_LORD"), NTextManager.Instance.GetText("UI_OPTION_ACCOUNT_MAKE_LORD_DESC"));
        // The request is sent only when YES is chosen. Any other answer closes the box and does
        // nothing else.
        kBuilder.SetButtonCB((r) =>
        {
            if (r == ImportantMessageBoxDlg.IMessageCB.YES)
            {
                CreateLord_Func();
            }
        });

        ImportantMessageBoxDlg.Show(kBuilder.Build());
    }

    /// <summary>
    /// Highlights row index+1. It shows that row's choice line, paints its nickname label opaque
    /// white and gives every other nickname label _originColor, then sets the enter and delete
    /// buttons.
    /// </summary>
    public void ActiveLine(int index)
    {
        string line = string.Empty;

        // Builds the control name with three-digit numbering. Index 3 gives
        // "Lord_choice_Line_004", and index 9 gives "Lord_choice_Line_010".
        if (10 > index + 1)
            line = string.Format("Lord_choice_Line_00{0}", index + 1);
        else
            line = string.Format("Lord_choice_Line_0{0}", index + 1);

        this.GetControl<UISprite>(Components.Lord_choice_Line_001).gameObject.SetActive(false);
        this.GetControl<UISprite>(Components.Lord_choice_Line_002).gameObject.SetActive(false);
        this.GetControl<UISprite>(Components.Lord_choice_Line_003).gameObject.SetActive(false);
        this.GetControl<UISprite>(Components.Lord_choice_Line_004).gameObject.SetActive(false);
        this.GetControl<UISprite>(Components.Lord_choice_Line_005).gameObject.SetActive(false);
        this.GetControl<UISprite>(Components.Lord_choice_Line_006).gameObject.SetActive(false);
        this.GetControl<UISprite>(Components.Lord_choice_Line_007).gameObject.SetActive(false);
        this.GetControl<UISprite>(Components.Lord_choice_Line_008).gameObject.SetActive(false);
        this.GetControl<UISprite>(Components.Lord_choice_Line_009).gameObject.SetActive(false);
        this.GetControl<UISprite>(Components.Lord_choice_Line_010).gameObject.SetActive(false);

        this.GetControl<UISprite>(line).gameObject.SetActive(true);

        // Runs over all ten rows, so any colour left on a previously selected label is replaced.
        for (int i = 0; i < territorys.Length; i++)
        {
            string nickname = string.Empty;

            if (10 > i + 1)
                nickname = string.Format("Label_Lord_NickName_00{0}", i + 1);
            else
                nickname = string.Format("Label_Lord_NickName_0{0}", i + 1);

            UILabel nlabel = this.GetControl<UILabel>(nickname);

            if (null != nlabel)
            {
                if (i == index)
                    nlabel.color = new Color(1f, 1f, 1f, 1f);
                else
                    nlabel.color = _originColor;
            }
        }

        // Row 1 never shows the enter or delete buttons. Other rows always show enter, and show
        // delete only when the slot is occupied.
        if (0 != index)
        {
            ActiveSelectBtn(index, true);

            // This checks _territoryID, not index. The click handlers set _territoryID to the same
            // value just before calling ActiveLine, which keeps the two in step.
            if (0 != territorys[_territoryID].i64UID)
            {
                ActiveDeleteBtn(index, true);
            }
            else
            {
                ActiveDeleteBtn(index, false);
            }
        }
        else
        {
            ActiveSelectBtn(index, false);
            ActiveDeleteBtn(index, false);
        }
    }

    /// <summary>
    /// Selects row 1 without offering territory creation, unlike the other nine row handlers.
    /// </summary>
    public void Click_Select1()
    {
        AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "ui_common_click", AudioManager.ePlayType.FORCE, 0f, 0f, 1f);

        _territoryID = 0;
        ActiveLine(0);
    }

    /// <summary>
    /// The handlers for rows 2 to 10 follow one pattern: click sound, store the slot, highlight it,
    /// then start CreateTerritory when the slot's UID is 0.
    /// </summary>
    public void Click_Select2()
    {
        AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "ui_common_click", AudioManager.ePlayType.FORCE, 0f, 0f, 1f);

        _territoryID = 1;
        ActiveLine(1);

        // The highlight comes first, so the empty row stays selected while the alarm or
        // confirmation box is shown.
        if (0 == territorys[_territoryID].i64UID)
        {
            CreateTerritory();
        }
    }

    public void Click_Select3()
    {
        AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "ui_common_click", AudioManager.ePlayType.FORCE, 0f, 0f, 1f);

        _territoryID = 2;
        ActiveLine(2);

        if (0 == territorys[_territoryID].i64UID)
        {
            CreateTerritory();
        }
    }

    public void Click_Select4()
    {
        AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "ui_common_click", AudioManager.ePlayType.FORCE, 0f, 0f, 1f);

        _territoryID = 3;
        ActiveLine(3);

        if (0 == territorys[_territoryID].i64UID)
        {
            CreateTerritory();
        }
    }

    public void Click_Select5()
    {
        AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "ui_common_click", AudioManager.ePlayType.FORCE, 0f, 0f, 1f);

        _territoryID = 4;
        ActiveLine(4);

        if (0 == territorys[_territoryID].i64UID)
        {
            CreateTerritory();
        }
    }

    public void Click_Select6()
    {
        AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "ui_common_click", AudioManager.ePlayType.FORCE, 0f, 0f, 1f);

        _territoryID = 5;
        ActiveLine(5);

        if (0 == territorys[_territoryID].i64UID)
        {
            CreateTerritory();
        }
    }

    public void Click_Select7()
    {
        AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "ui_common_click", AudioManager.ePlayType.FORCE, 0f, 0f, 1f);

        _territoryID = 6;
        ActiveLine(6);

        if (0 == territorys[_territoryID].i64UID)
        {
            CreateTerritory();
        }
    }

    public void Click_Select8()
    {
        AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "ui_common_click", AudioManager.ePlayType.FORCE, 0f, 0f, 1f);

        _territoryID = 7;
        ActiveLine(7);

        if (0 == territorys[_territoryID].i64UID)
        {
            CreateTerritory();
        }
    }

    public void Click_Select9()
    {
        AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "ui_common_click", AudioManager.ePlayType.FORCE, 0f, 0f, 1f);

        _territoryID = 8;
        ActiveLine(8);

        if (0 == territorys[_territoryID].i64UID)
        {
            CreateTerritory();
        }
    }

    public void Click_Select10()
    {
        AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "ui_common_click", AudioManager.ePlayType.FORCE, 0f, 0f, 1f);

        _territoryID = 9;
        ActiveLine(9);

        if (0 == territorys[_territoryID].i64UID)
        {
            CreateTerritory();
        }
    }

    /// <summary>
    /// Writes one territory entry into slot posindex and its row. Indexes outside 0..9 are logged
    /// and ignored.
    /// </summary>
    public void SetContent(int posindex, PROTOCOL.COMMON.TERRITORY_INFO info)
    {
        if (0 > posindex || posindex >= MAX_CASTLE_LIST)
        {
            NDream.WDebug.FLogError("ManagementDlg SetContent 0 > posindex || posindex >= MAX_CASTLE_LIST");
            return;
        }

        // The slot now holds the given object itself. Later Clear or Set calls on the slot act on
        // the caller's object.
        territorys[posindex] = info;

        string nickname = string.Empty;
        string information = string.Empty;
        string logintime = string.Empty;
        string portrait = string.Empty;

        // Row numbers 1 to 9 take the "00" prefix and row 10 takes "0", matching the three-digit
        // control names.
        if (10 > posindex + 1)
        {
            nickname = string.Format("Label_Lord_NickName_00{0}", posindex + 1);
            information = string.Format("Label_Lord_Information_00{0}", posindex + 1);
            logintime = string.Format("Label_Lord_Time_00{0}", posindex + 1);
            portrait = string.Format("Sprite_lord_00{0}", posindex + 1);
        }
        else
        {
            nickname = string.Format("Label_Lord_NickName_0{0}", posindex + 1);
            information = string.Format("Label_Lord_Information_0{0}", posindex + 1);
            logintime = string.Format("Label_Lord_Time_0{0}", posindex + 1);
            portrait = string.Format("Sprite_lord_0{0}", posindex + 1);
        }

        // Formats the server ID into the localized empire text that goes after the character name.
        string empire = string.Format(NTextManager.Instance.GetText("UI_WORLDMAP_EMPIRE"), info.i32ServerID);

        this.GetControl<UILabel>(nickname).gameObject.SetActive(true);
        this.GetControl<UILabel>(logintime).gameObject.SetActive(true);
        this.GetControl<UILabel>(information).gameObject.SetActive(true);

        // A zero UID draws the slot as a create-new placeholder.
        if (0 == info.i64UID)
        {
            this.GetControl<UILabel>(nickname).text = NTextManager.Instance.GetText("UI_ACCOUNTSHIFT_CREATE_CITY");
            this.GetControl<UILabel>(information).text = string.Format("");
            this.GetControl<UILabel>(logintime).text = string.Format("");
            // Every row writes row 1's time label too. It is cleared for an empty slot and set to
            // the now-shift text for a filled one, so the last SetContent call decides what row
            // 1's time label shows.
            this.GetControl<UILabel>(Components.Label_Lord_Time_001).text = string.Format("");

            UISprite sprite = this.GetControl<UISprite>(portrait);
            if (null != sprite)
                sprite.spriteName = string.Format("Plus_pic");
        }
        else
        {
            // The name and empire are wrapped in NGUI [b] bold tags.
            this.GetControl<UILabel>(nickname).text = string.Format("[b]{0} ({1}[/b])", TKString.NEWString(info.CharName), empire);
            this.GetControl<UILabel>(information).text = string.Format(NTextManager.Instance.GetText("UI_ACCOUNTSHIFT_CASTLE_LEVEL_FORMAT"), info.i16IsleLevel);
            // The logout time is turned into display text by PublicMethod.GetStringLoginTime.
            this.GetControl<UILabel>(logintime).text = PublicMethod.GetStringLoginTime(info.i64LogoutTime);
            this.GetControl<UILabel>(Components.Label_Lord_Time_001).text = string.Format(NTextManager.Instance.GetText("UI_ACCOUNTSHIFT_NOW_SHIFT"));

            // The portrait is resolved separately, and it may come from a texture or a sprite.
            SetContentProfile(posindex, info.i16ImageID, info.profilePath);
        }
    }

    /// <summary>
    /// Hides both portrait controls of the row, then shows one of them inside the profile image
    /// callback: the texture when a texture came back with a nonzero image ID, otherwise the
    /// sprite.
    /// </summary>
    private void SetContentProfile(int posindex, short imageID, string path)
    {
        // Same three-digit naming as SetContent. posindex 0 gives "Sprite_lord_001" and
        // "Texture_Lord_001".
        string Sprite_Lord_portrait = posindex + 1 < 10 ? string.Format("Sprite_lord_00{0}", posindex + 1) : string.Format("Sprite_lord_0{0}", posindex + 1);
        string Texture_Lord_portrait = posindex + 1 < 10 ? string.Format("Texture_Lord_00{0}", posindex + 1) : string.Format("Texture_Lord_0{0}", posindex + 1);

        // Both are hidden first, so a row reused for another entry never shows the previous
        // portrait next to the new one.
        GetGameObject(Sprite_Lord_portrait).SetActive(false);
        GetGameObject(Texture_Lord_portrait).SetActive(false);

        UserProfile.ProfileImageManager profileImageManager = new UserProfile.ProfileImageManager();
        UserProfile.ProfileImage changedProfileImage = new UserProfile.ProfileImage(path, imageID, null);

        // The row controls are changed inside the callback, so the portrait appears whenever the
        // manager invokes it, not necessarily before this method returns.
        profileImageManager.GetOtherProfileImage(changedProfileImage, (UserProfile.ProfileImage img) =>
        {
            // A nonzero returned ID means a custom image. The texture is used if one was loaded,
            // and otherwise the sprite matching the returned ID.
            if (img.imageID != 0)
            {
                if (null != img.profileTexutre)
                {
                    GetGameObject(Texture_Lord_portrait).SetActive(true);

                    UITexture texture = this.GetControl<UITexture>(Texture_Lord_portrait);
                    if (null != texture)
                    {
                        texture.mainTexture = img.profileTexutre;
                    }
                }
                else
                {
                    GetGameObject(Sprite_Lord_portrait).SetActive(true);

                    UISprite sprite = this.GetControl<UISprite>(Sprite_Lord_portrait);
                    if (null != sprite)
                    {
                        sprite.spriteName = UserProfile.Common.GetSmallImageName2(img.imageID);
                    }
                }
            }
            else
            {
                // If the returned ID is 0, the sprite name comes from the imageID passed in rather
                // than the returned one.
                GetGameObject(Sprite_Lord_portrait).SetActive(true);

                UISprite sprite = this.GetControl<UISprite>(Sprite_Lord_portrait);
                if (null != sprite)
                {
                    sprite.spriteName = UserProfile.Common.GetSmallImageName2(imageID);
                }
            }
        });
    }

    public override void Close()
    {
        base.Close();

        // The back UI is restored only when no earlier form is still open.
        if (!UIFormManager.IsPrevUIFormOpen(this))
            PublicUIMethod.ShowBackUI();

        // This early return applies whenever SelectCastleActive has run since the flag was last
        // true.
        if (false == _openLordInfoDlg)
            return;

        LordInfoDlg dlg = UIFormManager.Instance.GetUIForm<LordInfoDlg>("LordInfoDlg");
        dlg.SetLord(NrTSingleton<User>.Instance.LORD);
        dlg.Open();
    }

    //! 창닫기
    void Click_Return()
    {
        PublicSoundMethod.PlayClickCommon();
        Close();
    }

    /// <returns>
    /// 입장함수  
    /// </returns>
    void Click_Enter()
    {
        // Selecting the entry whose UID is the current user's does nothing, since there is no
        // other character to switch to.
        if (NrTSingleton<User>.Instance.UID == territorys[_territoryID].i64UID)
            return;

        AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "ui_button_territory", AudioManager.ePlayType.FORCE, 0f, 0f, 1f);

        // The three stored territory start coordinates are removed before the switch.
        PlayerPrefs.DeleteKey("territorystartposx");
        PlayerPrefs.DeleteKey("territorystartposy");
        PlayerPrefs.DeleteKey("territorystartposz");

        // The delegate reads _territoryID when it runs, not when it is created, so the request
        // uses the slot selected at that moment.
        Func<object> func = delegate ()
        {
            return PROTOCOL.FLATBUFFERS.GS_TERRITORY_SELECT_REQ.CreateGS_TERRITORY_SELECT_REQ(NFlatBufferBuilder.FBB, territorys[_territoryID].i64UID, territorys[_territoryID].i32ServerID);
        };
        NFlatBufferBuilder.SendBytes<GS_TERRITORY_SELECT_REQ>(ePACKET_ID.GS_TERRITORY_SELECT_REQ, ePACKET_ID.GS_TERRITORY_SELECT_ACK, func);

        // The option and lord dialogs that lead to this list are closed before the switch
        // completes.
        UIFormManager.Instance.CloseUIForm<LordInfoDlg>("LordInfoDlg");
        UIFormManager.Instance.CloseUIForm<OptionMainDlg>("OptionMainDlg");
        UIFormManager.Instance.CloseUIForm<OptionAccountDlg>("OptionAccountDlg");

        // Pending battle reward state is reset so that it does not carry over to the newly
        // selected territory.
        UIFormManager.Instance.battleRewardBk.Clear();
        UIFormManager.Instance.waitReward = 0;

        NrTSingleton<User>.Instance.stopGoldBuySound = true;

        // The stage is changed only when the current stage is not already TerritoryStage.
        // Otherwise only the request and the resets apply.
        if (!GameMain.Instance.mainStage.Equals("TerritoryStage"))
        {
            GameMain.Instance.ChangeStage(typeof(TerritoryStage));

            GameCameraController.Instance.UnSelectFieldObject();

            MainBottomDlg dlg = UIFormManager.Instance.GetUIForm<MainBottomDlg>("MainBottomDlg");
            dlg.DetachSeagull();
        }

        // VIP data and the rain effect are cleared, whatever the current stage.
        NrTSingleton<User>.Instance.VipExp = 0;
        NrTSingleton<User>.Instance.ClearVipInfo();
        GameMain.Instance.ReleaseRainFx();

        Close();
    }

    void Click_Delete()
    {
        // The current user's own entry cannot be deleted from here.
        if (NrTSingleton<User>.Instance.UID == territorys[_territoryID].i64UID)
            return;

        ImportantMessageBoxDlg.Builder kBuilder = new ImportantMessageBoxDlg.Builder();
        // The confirmation text names the character taken from the slot selected when the box
        // opens.
        kBuilder.SetText(NTextManager.Instance.GetText("UI_OPTION_ACCOUNT_DELETE_LORD"),
            string.Format(NTextManager.Instance.GetText("UI_OPTION_LOAD_DELETE_CONFIRM_MESSAGE"), TKString.NEWString(territorys[_territoryID].CharName)));
        kBuilder.SetButtonCB((r) =>
        {
            if (r == ImportantMessageBoxDlg.IMessageCB.YES)
            {
                // The UID is read from territorys[_territoryID] when YES is pressed, so it follows
                // the selection at that moment. This method leaves the local list as it is, and
                // ClearTerritry is the member that removes a slot by UID.
                Func<object> func = delegate ()
                {
                    return PROTOCOL.FLATBUFFERS.GS_CHAR_DELETE_SET_REQ.CreateGS_CHAR_DELETE_SET_REQ(NFlatBufferBuilder.FBB, territorys[_territoryID].i64UID);
                };
                NFlatBufferBuilder.SendBytes<GS_CHAR_DELETE_SET_REQ>(ePACKET_ID.GS_CHAR_DELETE_SET_REQ, ePACKET_ID.GS_CHAR_DELETE_SET_ACK, func);
            }
        });

        ImportantMessageBoxDlg.Show(kBuilder.Build());
    }

    void CloseMsgBox_Func()
    {
    }

    /// <summary>
    /// Sends a territory select request with UID 0 and server ID 1, clears the start coordinates,
    /// closes LordInfoDlg, resets reward state and closes this dialog. Unlike Click_Enter, it
    /// neither changes stage nor closes the option dialogs.
    /// </summary>
    void CreateLord_Func()
    {
        PlayerPrefs.DeleteKey("territorystartposx");
        PlayerPrefs.DeleteKey("territorystartposy");
        PlayerPrefs.DeleteKey("territorystartposz");

        Func<object> func = delegate ()
        {
            return PROTOCOL.FLATBUFFERS.GS_TERRITORY_SELECT_REQ.CreateGS_TERRITORY_SELECT_REQ(NFlatBufferBuilder.FBB, 0, 1);
        };
        NFlatBufferBuilder.SendBytes<GS_TERRITORY_SELECT_REQ>(ePACKET_ID.GS_TERRITORY_SELECT_REQ, ePACKET_ID.GS_TERRITORY_SELECT_ACK, func);

        AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "ui_button_territory", AudioManager.ePlayType.FORCE, 0f, 0f, 1f);

        UIFormManager.Instance.CloseUIForm<LordInfoDlg>("LordInfoDlg");
        UIFormManager.Instance.battleRewardBk.Clear();
        UIFormManager.Instance.waitReward = 0;

        NrTSingleton<User>.Instance.stopGoldBuySound = true;

        Close();
    }
    /// <summary>
    /// Stores the house level and position, then writes each monster in the ack into the row named
    /// by its Index. Rows the ack leaves out keep whatever they showed before.
    /// </summary>
    public void OnReceiveMonsterHouseInfo(GS_MONSTER_HOUSE_INFO_ACK ack)
    {
        Level = ack.Level;
        PosX = ack.PosX;
        PosY = ack.PosY;
        for (int i = 0; i < ack.MonsterLength; i++)
        {
            // Convert.ToByte turns IsBattle into the byte that SetMonster compares with 0.
            SetMonster(ack.GetMonster(i).Index, ack.GetMonster(i).Kind,Convert.ToByte(ack.GetMonster(i).IsBattle));
        }
    }
    public void UpdateMonsterStatus(GS_MONSTER_HOUSE_INFO_NFY ack)
    {
        if (PosX ==  ack.PosX && PosY == ack.PosY)
        {
        } 
    }

    public void MonsterHouseDeleteNfy(short posX, short posY)
    {
        if (PosX == posX && PosY == posY)
        {
        }
    }
    /// <summary>
    /// Reuses the lord row labels to show one monster. The nickname label gets the name, the
    /// information label gets the instruction text, and the time label gets the battle state.
    /// Indexes outside 0..8 are logged and ignored.
    /// </summary>
    public void SetMonster(int posindex, int kind,byte isBattle)
    {
        if (0 > posindex || posindex >= MAX_MONSTER_COUNT)
        {
            NDream.WDebug.FLogError("MonsterHouseDlg SetMonster 0 > posindex || posindex >= MAX_MONSTER_COUNT");
            return;
        }

        string nickname = string.Empty;
        string information = string.Empty;
        string logintime = string.Empty;
        string portrait = string.Empty;

        // posindex is at most 8 here, so posindex+1 is below 10 and this branch always builds the
        // "00" names.
        if (10 > posindex + 1)
        {
            nickname = string.Format("Label_Lord_NickName_00{0}", posindex + 1);
            information = string.Format("Label_Lord_Information_00{0}", posindex + 1);
            logintime = string.Format("Label_Lord_Time_00{0}", posindex + 1);
            portrait = string.Format("Sprite_lord_00{0}", posindex + 1);
            
        }
        else
        {
            nickname = string.Format("Label_Lord_NickName_0{0}", posindex + 1);
            information = string.Format("Label_Lord_Information_0{0}", posindex + 1);
            logintime = string.Format("Label_Lord_Time_0{0}", posindex + 1);
            portrait = string.Format("Sprite_lord_0{0}", posindex + 1);
        }

        string empire = string.Format(NTextManager.Instance.GetText("UI_WORLDMAP_EMPIRE"), 0);

        this.GetControl<UILabel>(nickname).gameObject.SetActive(true);
        this.GetControl<UILabel>(logintime).gameObject.SetActive(true);
        this.GetControl<UILabel>(information).gameObject.SetActive(true);

        // If kind has no MonsterInfo entry, the name and instruction labels keep their previous
        // text, and only the battle state below is updated.
        Datas.MonsterInfoData infoData = Datas.MonsterInfo.Find(kind);
        if(infoData != null)
        {
            this.GetControl<UILabel>(nickname).text = string.Format("[b]{0}", NTextManager.Instance.GetText(infoData.Name));
            this.GetControl<UILabel>(information).text = string.Format("{0}", NTextManager.Instance.GetText(infoData.Instruction));
        }
        

        // A value of 0 shows the Korean text for "battle available", and any other value shows
        // "battle unavailable".
        this.GetControl<UILabel>(logintime).text = string.Format("{0}", isBattle == 0 ? "전투가능" : "전투불가능");
    }
}
