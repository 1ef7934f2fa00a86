/*
 * Runs a lord-selection dialog that has ten UI rows, of which only the first five are backed by
 * TERRITORY_INFO slots. Callers push slot data through SetContent, which stores it and fills that
 * row's name, level, logout time and portrait, and ClearTerritry removes one lord by shifting the
 * later slots up. A row click records the chosen index in _territoryID and calls ActiveLine, which
 * highlights the row and decides whether the Enter and Delete buttons show; clicking an empty slot
 * goes through CreateTerritory to a confirmation and then CreateLord_Func. Enter and Delete read
 * _territoryID to build FlatBuffers requests sent with NFlatBufferBuilder.SendBytes. Switching to
 * or creating a lord runs ChangeAccount, which resets client state and moves to the territory
 * stage when the game is not already there.
 */
using FlatBuffers;
using ValtaNix;
using PROTOCOL;
using PROTOCOL.COMMON;
using PROTOCOL.FLATBUFFERS;
using PROTOCOL.GAME.ID;
using System;
using UnityEngine;
using UserProfile;
using TERRITORY_INFO = PROTOCOL.COMMON.TERRITORY_INFO;

public class ManagementDlg : UIForm
{
    /// <summary>
    /// Each row from 001 to 010 has seven members in the same order, followed by the ten portrait
    /// textures. Several methods look controls up by strings such as "Label_Lord_NickName_003" that
    /// must match these member names, so renaming a member means changing those format strings too.
    /// </summary>
    public enum Components
    {
        Button_Return = 0,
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

        Texture_Lord_001,
        Texture_Lord_002,
        Texture_Lord_003,
        Texture_Lord_004,
        Texture_Lord_005,
        Texture_Lord_006,
        Texture_Lord_007,
        Texture_Lord_008,
        Texture_Lord_009,
        Texture_Lord_010
    }

    /// <summary>
    /// This is the number of data slots, not the number of UI rows. SetContent and ClearTerritry
    /// only touch rows 1 to 5.
    /// </summary>
    private int MAX_CASTLE_LIST = 5;
    /// <summary>
    /// Slot i is shown in UI row i + 1, so index 0 is row 001. Init fills every slot with an
    /// instance, so reads of i64UID never meet a null element.
    /// </summary>
    private TERRITORY_INFO[] territorys = new TERRITORY_INFO[5];
    /// <summary>
    /// This is the index of the row last clicked, from 0 to 9. Values from 5 to 9 lie beyond
    /// territorys, so the code guards with a bounds check before indexing with them.
    /// </summary>
    private int _territoryID;
    /// <summary>
    /// Close reopens LordInfoDlg only while this is true. SelectCastleActive sets it to false, and
    /// Init and Open both call SelectCastleActive.
    /// </summary>
    private bool _openLordInfoDlg = true;
    /// <summary>
    /// This is the colour ActiveLine gives every name that is not selected. It stays white unless
    /// BindUIControls finds row 5's nickname label.
    /// </summary>
    private Color _originColor = Color.white;

    public ManagementDlg()
    {
    }

    /// <summary>
    /// The slots are filled before SelectCastleActive runs, because the ActiveLine call inside it
    /// reads territorys[_territoryID].
    /// </summary>
    public override void Init()
    {
        base.Init();

        // The loop covers only the five slots, since the array has MAX_CASTLE_LIST entries.
        for (int i = 0; i < MAX_CASTLE_LIST; ++i)
        {
            territorys[i] = new TERRITORY_INFO();
        }

        SelectCastleActive(0);
    }

    public override void BindUIControls()
    {
        base.BindUIControls();

        BindControl<Components>();

        // The colour is read from row 5's label as it is in the prefab, before any ActiveLine call
        // has recoloured a label.
        UILabel label = GetControl<UILabel>(Components.Label_Lord_NickName_005);
        if (label != null)
            _originColor = label.color;
    }

    public override void BindUIEvents()
    {
        BindEvent<UIButton>(Components.Button_Return, Click_Return);

        // Each of the ten row buttons has its own handler, which fixes the row index that handler
        // writes into _territoryID.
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
    /// This resets only the UI and leaves territorys untouched. Row 1's select sprite, texture and
    /// detail labels are left as they are, while all ten names go back to the create-city
    /// placeholder.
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

    public override void Open()
    {
        base.Open();

        // SelectCastleActive already hides both buttons through ActiveLine(0). The two calls after
        // it hide them again explicitly.
        SelectCastleActive(0);
        ActiveDeleteBtn(0, false);
        ActiveSelectBtn(0, false);
    }

    /// <summary>
    /// The posindex argument is not used. There is a single Delete button for the whole dialog,
    /// whichever row is selected.
    /// </summary>
    public void ActiveDeleteBtn(int posindex, bool active)
    {
        GetGameObject(Components.Button_Delete).SetActive(active);
    }

    /// <summary>
    /// As with ActiveDeleteBtn, posindex is not used. This toggles the single Enter button.
    /// </summary>
    public void ActiveSelectBtn(int posindex, bool active)
    {
        GetGameObject(Components.Button_Blue_001).SetActive(active);
    }

    /// <summary>
    /// This removes the first slot whose UID equals deleteuid and moves every later slot up one
    /// place, redrawing each one. Example: slots [A,B,C,D,E] with B deleted. Slot 1 is cleared and
    /// gets C, slot 2 gets D, slot 3 gets E, and slot 4 is cleared, giving [A,C,D,E,empty]. If no
    /// slot matches, only the selection is reset.
    /// </summary>
    public void ClearTerritry(long deleteuid)
    {
        var deleted = false;
        for (var i = 0; i < MAX_CASTLE_LIST; i++)
        {
            // Once a match has been found, every later iteration takes the else branch, so a
            // duplicate UID further down is shifted up rather than removed.
            if (deleted == false)
            {
                if (territorys[i].i64UID == deleteuid)
                {
                    territorys[i].Clear();
                    deleted = true;

                    if (i < MAX_CASTLE_LIST)
                    {
                        // At the matched index, the next slot is pulled in here and then cleared.
                        // The following iteration refills that cleared slot from the one after it.
                        if (i != MAX_CASTLE_LIST - 1)
                        {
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
                    // For each slot after the match, the code copies in the next slot, redraws
                    // this row, and then clears the source slot so the last slot ends up empty.
                    if (i != MAX_CASTLE_LIST - 1)
                    {
                        territorys[i].Set(territorys[i + 1]);
                        SetContent(i, territorys[i]);
                        territorys[i + 1].Clear();
                    }
                    else
                    {
                        // The final slot has no successor, so it is cleared and redrawn as the
                        // empty "create" row.
                        territorys[i].Clear();
                        SetContent(i, territorys[i]);
                    }
                }
            }
        }

        // The selection returns to row 1 because the slot that was selected may now hold a
        // different lord.
        SelectCastleActive(0);
    }

    /// <summary>
    /// This shows only the chosen row's select sprite and choice line. It then calls ActiveLine(0),
    /// which re-hides every line except row 1's, recolours the names for row 1, and hides both
    /// buttons.
    /// </summary>
    public void SelectCastleActive(int posindex)
    {
        // Because this is cleared here, a dialog that has been initialised or opened closes
        // without reopening LordInfoDlg, unless something else sets the flag back to true.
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

        // For a posindex outside 0 to 9, no case matches, so every sprite and line stays hidden
        // until ActiveLine(0) runs.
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

        ActiveLine(0);
    }

    /// <summary>
    /// This hides Enter first, because ActiveLine may have just shown it for the empty row that was
    /// clicked. It then either refuses with an alarm or asks for confirmation before creating a
    /// lord.
    /// </summary>
    public void CreateTerritory()
    {
        ActiveSelectBtn(0, false);

        int creatable_loard_cnt = 0;
        // This counts the slots whose UID is positive. A UID of 0 or below is treated as an empty
        // slot.
        for (int i = 0; i < territorys.Length; ++i)
        {
            if (territorys[i].i64UID <= 0)
                continue;

            ++creatable_loard_cnt;
        }

        // Creation is blocked only when at most one slot is filled and the level from
        // GetBuildInfo(1) is below 7. For example, one lord at level 6 is refused, one lord at
        // level 7 is allowed, and two lords are allowed at any level.
        if (creatable_loard_cnt <= 1 && NrTSingleton<Territory>.Instance.GetBuildInfo(1).i32Level < 7)
        {
            var dlg = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>(string.Format("PopUpAlarmDlg"), "UI Root");
            if (dlg != null)
            {
                dlg.Set(NTextManager.Instance.GetText("ERROR_SERVERMOVE_MINIMUM_LV7"), "Round_Alarm", UICom_AlarmInfo.ALARM_TYPE.NONE, string.Format("Atlas_Common"));
            }
            return;
        }

        ImportantMessageBoxDlg.Builder builder = new ImportantMessageBoxDlg.Builder();
        builder.SetText(NTextManager.Instance.GetText("UI_OPTION_ACCOUNT_MAKE_LORD"), NTextManager.Instance.GetText("UI_OPTION_ACCOUNT_MAKE_LORD_DESC"));
        builder.SetButtonCB((r) =>
        {
            switch (r)
            {
                case ImportantMessageBoxDlg.IMessageCB.ON_OK:
                    {
                        CreateLord_Func();
                        break;
                    }

                // Closing the confirmation sends nothing, and the Enter button stays hidden.
                case ImportantMessageBoxDlg.IMessageCB.ON_CLOSE:
                    {
                        break;
                    }
            }
        });

        ImportantMessageBoxDlg.Show(builder.Build());
    }

    /// <summary>
    /// This highlights one row's choice line and name, then sets the Enter and Delete buttons from
    /// index and _territoryID.
    /// </summary>
    public void ActiveLine(int index)
    {
        // The row number is padded to three digits: index 2 gives "Lord_choice_Line_003", and
        // index 9 gives "Lord_choice_Line_010".
        string Line_Name = (10 > (index + 1)) ? string.Format("Lord_choice_Line_00{0}", (index + 1)) : string.Format("Lord_choice_Line_0{0}", (index + 1));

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

        // The string lookup must resolve to a control named like the enum members, or no line is
        // shown for this row.
        this.GetControl<UISprite>(Line_Name).gameObject.SetActive(true);


        // The loop runs over territorys.Length, so only the names of rows 1 to 5 are recoloured.
        // The names in rows 6 to 10 keep whatever colour they had.
        for (int i = 0; i < territorys.Length; ++i)
        {
            string Lord_NickName = (10 > (i + 1)) ? string.Format("Label_Lord_NickName_00{0}", (i + 1)) : string.Format("Label_Lord_NickName_0{0}", (i + 1));
            UILabel label = GetControl<UILabel>(Lord_NickName);
            if (label != null)
            {
                if (i == index)
                {
                    // The selected name turns opaque white, while every other name in rows 1 to 5
                    // returns to _originColor.
                    label.color = new Color(1f, 1f, 1f, 1f);
                }
                else
                {
                    label.color = _originColor;
                }
            }
        }

        // Row 1 and rows past the MAX_CASTLE_LIST slots never get the Enter or Delete button.
        // Other rows show Enter, and show Delete only when the slot at _territoryID holds a lord.
        // Callers must set _territoryID before calling.
        if (index != 0 && _territoryID < territorys.Length)
        {
            ActiveSelectBtn(index, true);
            if (territorys[_territoryID].i64UID != 0)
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
    /// Row 1 never offers creation, and ActiveLine(0) always hides both buttons for it.
    /// </summary>
    public void Click_Select1()
    {
        AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "ui_common_click", AudioManager.ePlayType.FORCE);

        // _territoryID is written before ActiveLine because ActiveLine reads it to decide whether
        // to show Delete.
        _territoryID = 0;
        ActiveLine(0);
    }

    public void Click_Select2()
    {
        AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "ui_common_click", AudioManager.ePlayType.FORCE);

        _territoryID = 1;
        ActiveLine(1);

        // Clicking an empty slot goes straight into the create flow. For a filled slot, only the
        // highlight and the buttons change.
        if (territorys[_territoryID].i64UID == 0)
        {
            CreateTerritory();
        }
    }

    public void Click_Select3()
    {
        AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "ui_common_click", AudioManager.ePlayType.FORCE);

        _territoryID = 2;
        ActiveLine(2);

        if (territorys[_territoryID].i64UID == 0)
        {
            CreateTerritory();
        }
    }

    public void Click_Select4()
    {
        AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "ui_common_click", AudioManager.ePlayType.FORCE);

        _territoryID = 3;
        ActiveLine(3);

        if (territorys[_territoryID].i64UID == 0)
        {
            CreateTerritory();
        }
    }

    public void Click_Select5()
    {
        AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "ui_common_click", AudioManager.ePlayType.FORCE);

        _territoryID = 4;
        ActiveLine(4);

        if (territorys[_territoryID].i64UID == 0)
        {
            CreateTerritory();
        }

    }

    public void Click_Select6()
    {
        AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "ui_common_click", AudioManager.ePlayType.FORCE);

        _territoryID = 5;
        ActiveLine(5);

        // Rows 6 to 10 have indices at or beyond territorys.Length, so the && test stops before
        // indexing. These rows only highlight and never start creation.
        if (_territoryID < territorys.Length && territorys[_territoryID].i64UID == 0)
        {
            CreateTerritory();
        }

    }

    public void Click_Select7()
    {
        AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "ui_common_click", AudioManager.ePlayType.FORCE);

        _territoryID = 6;
        ActiveLine(6);

        if (_territoryID < territorys.Length && territorys[_territoryID].i64UID == 0)
        {
            CreateTerritory();
        }
    }

    public void Click_Select8()
    {
        AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "ui_common_click", AudioManager.ePlayType.FORCE);

        _territoryID = 7;
        ActiveLine(7);

        if (_territoryID < territorys.Length && territorys[_territoryID].i64UID == 0)
        {
            CreateTerritory();
        }
    }

    public void Click_Select9()
    {
        AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "ui_common_click", AudioManager.ePlayType.FORCE);

        _territoryID = 8;
        ActiveLine(8);

        if (_territoryID < territorys.Length && territorys[_territoryID].i64UID == 0)
        {
            CreateTerritory();
        }
    }

    public void Click_Select10()
    {
        AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "ui_common_click", AudioManager.ePlayType.FORCE);

        _territoryID = 9;
        ActiveLine(9);

        if (_territoryID < territorys.Length && territorys[_territoryID].i64UID == 0)
        {
            CreateTerritory();
        }
    }

    /// <summary>
    /// This stores info in the slot and redraws one row. Indices outside 0 to 4 are ignored without
    /// any change.
    /// </summary>
    public void SetContent(int posindex, TERRITORY_INFO info)
    {
        if (0 > posindex || posindex >= MAX_CASTLE_LIST)
            return;

        // The slot takes the caller's instance, so later Clear or Set calls on
        // territorys[posindex] act on that same object.
        territorys[posindex] = info;

        // Control names are built from posindex + 1 and padded to three digits, so posindex 0
        // gives "Label_Lord_NickName_001". The "Sprite_lord_00n" names have no matching enum
        // member.
        string Lord_NickName = (10 > posindex + 1) ? string.Format("Label_Lord_NickName_00{0}", posindex + 1) : string.Format("Label_Lord_NickName_0{0}", posindex + 1);
        string Lord_Information = (10 > posindex + 1) ? string.Format("Label_Lord_Information_00{0}", posindex + 1) : string.Format("Label_Lord_Information_0{0}", posindex + 1);
        string Lord_Time = (10 > posindex + 1) ? string.Format("Label_Lord_Time_00{0}", posindex + 1) : string.Format("Label_Lord_Time_0{0}", posindex + 1);
        string Lord_Portrait = (10 > posindex + 1) ? string.Format("Sprite_lord_00{0}", posindex + 1) : string.Format("Sprite_lord_0{0}", posindex + 1);

        // The server ID is formatted into the localized empire text, which is shown after the
        // lord's name.
        string empireName = string.Format(NTextManager.Instance.GetText("UI_WORLDMAP_EMPIRE"), info.i32ServerID);
        string Texture_Lord_portrait = (10 > posindex + 1) ? string.Format("Texture_Lord_00{0}", posindex + 1) : string.Format("Texture_Lord_0{0}", posindex + 1);

        GetControl<UILabel>(Lord_NickName).gameObject.SetActive(true);
        GetControl<UILabel>(Lord_Time).gameObject.SetActive(true);
        GetControl<UILabel>(Lord_Information).gameObject.SetActive(true);

        // A UID of 0 marks an empty slot. It shows the create-city text, blank details and a
        // "Plus_pic" sprite in place of a portrait.
        if (info.i64UID == 0)
        {
            GetControl<UILabel>(Lord_NickName).text = NTextManager.Instance.GetText("UI_ACCOUNTSHIFT_CREATE_CITY");
            GetControl<UILabel>(Lord_Information).text = string.Format("");
            GetControl<UILabel>(Lord_Time).text = string.Format("");
            // Row 1's time label is written whatever posindex is, so the last SetContent call
            // decides its text. For posindex 0, this overwrites the value just written to
            // Lord_Time.
            GetControl<UILabel>(Components.Label_Lord_Time_001).text = string.Format("");
            GetGameObject(Texture_Lord_portrait).SetActive(false);
            GetGameObject(Lord_Portrait).SetActive(true);

            UISprite portrait = GetControl<UISprite>(Lord_Portrait);
            if (portrait != null)
            {
                portrait.spriteName = string.Format("Plus_pic");
            }
        }
        else
        {
            // The bold tags wrap the lord's name together with the empire name in parentheses.
            GetControl<UILabel>(Lord_NickName).text = string.Format("[b]{0} ({1}[/b])", TKString.NEWString(info.CharName), empireName);
            GetControl<UILabel>(Lord_Information).text = string.Format(NTextManager.Instance.GetText("UI_ACCOUNTSHIFT_CASTLE_LEVEL_FORMAT"), info.i16IsleLevel);
            GetControl<UILabel>(Lord_Time).text = PublicMethod.GetStringLoginTime(info.i64LogoutTime);
            // As in the empty branch, this targets row 1's time label whatever posindex is.
            GetControl<UILabel>(Components.Label_Lord_Time_001).text = string.Format(NTextManager.Instance.GetText("UI_ACCOUNTSHIFT_NOW_SHIFT"));
            // The portrait is filled in by SetContentProfile, not here, so a filled row has no
            // portrait until its callback runs.
            SetContentProfile(
                posindex,
                info.i16ImageID,
                info.profilePath);
        }
    }

    /// <summary>
    /// This hides both portrait controls and then shows one of them from the callback of
    /// GetOtherProfileImage. The control names are captured by the closure, so the callback always
    /// updates this row.
    /// </summary>
    private void SetContentProfile(int posindex, short imageID, string path)
    {
        string Sprite_Lord_portrait = (10 > posindex + 1) ? string.Format("Sprite_lord_00{0}", posindex + 1) : string.Format("Sprite_lord_0{0}", posindex + 1);
        string Texture_Lord_portrait = (10 > posindex + 1) ? string.Format("Texture_Lord_00{0}", posindex + 1) : string.Format("Texture_Lord_0{0}", posindex + 1);

        GetGameObject(Sprite_Lord_portrait).SetActive(false);
        GetGameObject(Texture_Lord_portrait).SetActive(false);

        // A new manager is created on every call, not kept in a field.
        ProfileImageManager profileImageCache = new ProfileImageManager();
        var pImageInfo = new ProfileImage(path, imageID);
        profileImageCache.GetOtherProfileImage(pImageInfo, (img) =>
        {
            // When the result has a nonzero image ID, a loaded texture is preferred, with the
            // small sprite for that ID as the fallback. When the ID is zero, the sprite falls back
            // to the imageID passed in.
            if (img.imageID != 0)
            {
                if (img.profileTexutre != null)
                {
                    GetGameObject(Texture_Lord_portrait).SetActive(true);
                    UITexture texture = this.GetControl<UITexture>(Texture_Lord_portrait);
                    if (texture != null)
                    {
                        texture.mainTexture = img.profileTexutre;
                    }
                }
                else
                {
                    GetGameObject(Sprite_Lord_portrait).SetActive(true);
                    UISprite portrait = this.GetControl<UISprite>(Sprite_Lord_portrait);
                    if (portrait != null)
                    {
                        portrait.spriteName = UserProfile.Common.GetSmallImageName2(img.imageID);
                    }
                }
            }
            else
            {
                GetGameObject(Sprite_Lord_portrait).SetActive(true);
                UISprite portrait = this.GetControl<UISprite>(Sprite_Lord_portrait);
                if (portrait != null)
                {
                    portrait.spriteName = UserProfile.Common.GetSmallImageName2(imageID);
                }
            }
        });
    }

    public override void Close()
    {
        base.Close();

        // The back UI is restored only when the form before this one is not open.
        if (!UIFormManager.IsPrevUIFormOpen(this))
        {
            PublicUIMethod.ShowBackUI();
        }

        // When the flag is false, which SelectCastleActive arranges, Close ends here without
        // reopening LordInfoDlg.
        if (false == _openLordInfoDlg)
            return;

        // This reopens LordInfoDlg for the current user's lord. ChangeAccount closes that dialog
        // before it calls Close, so this path is what brings it back.
        LordInfoDlg lordInfoGui = UIFormManager.Instance.GetUIForm<LordInfoDlg>(string.Format("LordInfoDlg"), "UI Root");
        lordInfoGui.SetLord(NrTSingleton<User>.Instance.LORD, 0);
        lordInfoGui.Open();
    }

    private void Click_Return()
    {
        PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);

        Close();
    }

    /// <summary>
    /// Pressing Enter on the lord already in use does nothing. Any other slot sends a select
    /// request, resets client state through ChangeAccount(false), and shows the loading spinner
    /// while waiting.
    /// </summary>
    private void Click_Enter()
    {
        if (NrTSingleton<User>.Instance.UID == territorys[_territoryID].i64UID)
        {
            return;
        }

        // The lambda reads territorys[_territoryID] when SendBytes invokes it, not when Enter was
        // clicked.
        Func<object> sendFunc = () =>
        {
            return GS_TERRITORY_SELECT_REQ.CreateGS_TERRITORY_SELECT_REQ(
            NFlatBufferBuilder.FBB,
            territorys[_territoryID].i64UID,
                territorys[_territoryID].i32ServerID
           );
        };

        // The request and acknowledgement packet IDs are passed together, and sendFunc supplies
        // the request body.
        NFlatBufferBuilder.SendBytes<GS_TERRITORY_SELECT_REQ>(
            ePACKET_ID.GS_TERRITORY_SELECT_REQ,
            ePACKET_ID.GS_TERRITORY_SELECT_ACK,
            sendFunc
        );

        // Passing false leaves this dialog open; only the create path closes it here.
        ChangeAccount(false);

        PublicUIMethod.ShowLoadingSpin(true);
    }

    /// <summary>
    /// This asks for confirmation and then sends a delete request for the selected slot's UID. The
    /// lord currently in use cannot be deleted. This method does not change territorys;
    /// ClearTerritry does that.
    /// </summary>
    private void Click_Delete()
    {
        if (NrTSingleton<User>.Instance.UID == territorys[_territoryID].i64UID)
        {
            return;
        }

        ImportantMessageBoxDlg.Builder builder = new ImportantMessageBoxDlg.Builder();
        // The name in the confirmation text is read when the box is built, but the UID sent is
        // read when sendFunc runs.
        builder.SetText(NTextManager.Instance.GetText("UI_OPTION_ACCOUNT_DELETE_LORD"),
            string.Format(NTextManager.Instance.GetText("UI_OPTION_LOAD_DELETE_CONFIRM_MESSAGE"), TKString.NEWString(territorys[_territoryID].CharName)));

        builder.SetButtonCB((r) =>
        {
            switch (r)
            {
                case ImportantMessageBoxDlg.IMessageCB.ON_OK:
                {
                        // sendFunc reads _territoryID only when it is invoked after OK, so the UID
                        // comes from the selection at that moment.
                        Func<object> sendFunc = () =>
                        {
                            return GS_CHAR_DELETE_SET_REQ.CreateGS_CHAR_DELETE_SET_REQ(
                            NFlatBufferBuilder.FBB,
                            territorys[_territoryID].i64UID);
                        };

                        NFlatBufferBuilder.SendBytes<GS_CHAR_DELETE_SET_REQ>(
                            ePACKET_ID.GS_CHAR_DELETE_SET_REQ,
                            ePACKET_ID.GS_CHAR_DELETE_SET_ACK,
                            sendFunc);
                    }
                    break;

                case ImportantMessageBoxDlg.IMessageCB.ON_CLOSE:
                    break;
            }
        });

        ImportantMessageBoxDlg.Show(builder.Build());
    }

    private void CloseMsgBox_Func()
    {

    }

    /// <summary>
    /// This sends the same select packet as Click_Enter, but with the fixed arguments 0 and 1
    /// instead of a slot's UID and server ID. It then resets state through ChangeAccount(true),
    /// which also closes this dialog.
    /// </summary>
    private void CreateLord_Func()
    {
        Func<object> sendFunc = () =>
        {
            return GS_TERRITORY_SELECT_REQ.CreateGS_TERRITORY_SELECT_REQ(
            NFlatBufferBuilder.FBB,
            0,
            1
            );
        };

        NFlatBufferBuilder.SendBytes<GS_TERRITORY_SELECT_REQ>(
            ePACKET_ID.GS_TERRITORY_SELECT_REQ,
            ePACKET_ID.GS_TERRITORY_SELECT_ACK,
            sendFunc
        );

        ChangeAccount(true);

        // The game tip is turned on after ChangeAccount has closed this dialog.
        BattleReplayGameTip.SetActive(true);
    }

    /// <summary>
    /// This resets client state that belongs to the previous lord before the server's answer
    /// arrives. It is shared by Enter (false) and create (true), and only the create path closes
    /// this dialog.
    /// </summary>
    private void ChangeAccount(bool isCreateLord)
    {
        AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "ui_button_territory", AudioManager.ePlayType.FORCE);

        // Deleting the three saved start-position keys drops the previous lord's stored territory
        // start position.
        PlayerPrefs.DeleteKey("territorystartposx");
        PlayerPrefs.DeleteKey("territorystartposy");
        PlayerPrefs.DeleteKey("territorystartposz");

        // LordInfoDlg is closed here, but Close can reopen it if _openLordInfoDlg is true.
        UIFormManager.Instance.CloseUIForm<LordInfoDlg>();
        UIFormManager.Instance.CloseUIForm<OptionMainDlg>();
        UIFormManager.Instance.CloseUIForm<OptionAccountDlg>();

        // Pending battle rewards and the wait counter are cleared so that none carry over to the
        // next lord.
        UIFormManager.Instance.battleRewardBk.Clear();
        UIFormManager.Instance.waitReward = 0;

        NrTSingleton<User>.Instance.stopGoldBuySound = true;

        // The stage changes only when the current stage is not TerritoryStage, and the field
        // selection and seagull are dropped only in that case.
        if (!GameMain.Instance.mainStage.Equals("TerritoryStage"))
        {
            GameMain.Instance.ChangeStage(typeof(TerritoryStage));
            GameCameraController.Instance.UnSelectFieldObject();
            MainBottomDlg mainBottiomDlg = UIFormManager.Instance.GetUIForm<MainBottomDlg>("MainBottomDlg", "UI Root");
            mainBottiomDlg.DetachSeagull();
        }

        // VIP experience and VIP info are both reset, together with the rain effect and the
        // drop-box drops, so nothing from the previous lord remains.
        NrTSingleton<User>.Instance.VipExp = 0;
        NrTSingleton<User>.Instance.ClearVipInfo();

        GameMain.Instance.ReleaseRainFx();
        NrTSingleton<User>.Instance.ClearDropBoxDrop();

        // Only the create path closes the dialog here; the Enter path keeps it open behind the
        // loading spinner.
        if (isCreateLord)
        {
            Close();
        }
    }
}
