/*
 * Draws one chat entry in a scrolling chat grid. SetGridData takes a GridItem_ChatSystemInfo from
 * obj[1], checks whether the local user sent it, and picks a layout by chat type: a normal bubble,
 * an equipment card (system type) or a join/leave notice. Each Print method turns off all five
 * chat boxes and turns on one. Normal text goes through ParseCoordinate, which turns "x:y" pairs
 * into clickable url markup and records them in _coordStrings. AdjustMessageBox then sizes the
 * bubble and writes any extra height into the shared info's Offset. Translate detects the
 * message's language and translates it to "ko", and clicking a coordinate link moves the player to
 * that field position.
 */
using UnityEngine;
using System.Collections;
using PROTOCOL;
using ValtaNix;
using System.Runtime.Serialization;
using System.IO;
using System.Collections.Generic;
using System;
using DEFINE;
using Datas;
using System.Text;
using CHAT;
using NDream;
using Vector2 = UnityEngine.Vector2;
using Vector3 = UnityEngine.Vector3;

public class GridItem_ChatSystem : InfinityGridItem
{
    /// <summary>
    /// Order matters here. Code adds a ChatTypeIndex (0 to 3) to each _01 member, so every numbered
    /// group of four must stay consecutive and in ChatTypeIndex order. AdjustMessageBox casts a
    /// ChatTypeIndex straight to a member, which reaches the first four User_* members. SetGridData
    /// resets every member that comes before Function_Button.
    /// </summary>
    public enum Components
    {
        User_The_Other_01,
        User_The_Other_02,
        User_Me_03,
        User_Me_04,

        Notice,

        Function_Button,

        Label_LordName_01,
        Label_LordName_02,
        Label_LordName_03,
        Label_LordName_04,

        Label_Time_01,
        Label_Time_02,
        Label_Time_03,
        Label_Time_04,

        Label_Content_01,
        Label_Content_02,
        Label_Content_03,
        Label_Content_04,

        Label_Notice_00,

        Sprite_Icon_Lord_01,
        Sprite_Icon_Lord_02,
        Sprite_Icon_Lord_03,
        Sprite_Icon_Lord_04,

        Sprite_Notice_Line_Left_00,
        Sprite_Notice_Line_Right_00,

        /// <summary>
        /// The item members come in adjacent _01/_04 pairs. SetEquipChatInfo adds 0 to reach the
        /// other-user card and 1 to reach the local user's card.
        /// </summary>
        Sprite_Item_01,	// 정보 아이템
        Sprite_Item_04,

        Sprite_Talkbox_01,
        Sprite_Talkbox_02,
        Sprite_Talkbox_03,
        Sprite_Talkbox_04,

        Label_Item_Name_01,
        Label_Item_Name_04,
        Label_Item_Data_01,
        Label_Item_Data_04,
        Label_Item_Price_01,
        Label_Item_Price_04,

    }

    /// <summary>
    /// The value is an offset into the numbered Components groups. For example, ME_NORMAL (2)
    /// selects Label_Content_03, Label_Time_03 and the User_Me_03 container, and ME_SYSTEM (3)
    /// selects the _04 members.
    /// </summary>
    public enum ChatTypeIndex
    {
        OTHER_NORMAL,
        OTHER_SYSTEM,
        ME_NORMAL,
        ME_SYSTEM,
    }

    public long _chatID;
    /// <summary>
    /// Holds the data currently shown. The translate coroutine compares it with its own captured
    /// copy before redrawing, and Offset values written into it carry this row's extra height.
    /// </summary>
    public GridItem_ChatSystemInfo _info;
    /// <summary>
    /// Only ever set to ME_NORMAL or OTHER_NORMAL, in SetGridData. The translated-text redraws use
    /// it as their label index.
    /// </summary>
    ChatTypeIndex _chatTypeIndex;
    /// <summary>
    /// Holds the language code returned by the detect request. Translate compares it with "ko", and
    /// TranslateText puts it into its request.
    /// </summary>
    string _sourceLanguage;
    string _transText;
    string _equipName = string.Empty;
    /// <summary>
    /// Coordinate texts that ParseCoordinate finds. SetGridData clears the list and each SetMessage
    /// call appends to it, so a non-empty list means a coordinate link was found for this entry.
    /// </summary>
    List<string> _coordStrings = new List<string>();

    public override void BindControls()
    {
        base.BindControls();
        BindControl<Components>();
    }

    protected override void BindEvents()
    {
        base.BindEvents();
        BindEvent<UIButton>(Components.Sprite_Talkbox_01, Click_Body);
        BindEvent<UIButton>(Components.Sprite_Talkbox_02, Click_Body);
        BindEvent<UIButton>(Components.Sprite_Talkbox_03, Click_Body);
        BindEvent<UIButton>(Components.Sprite_Talkbox_04, Click_Body);

        // Only the two normal-message labels get the coordinate click handler. SetMessage turns
        // their colliders on only when a coordinate was found, so plain text does not take the
        // click.
        UIEventListener.Get(GetGameObject(Components.Label_Content_01)).onClick = Click_Coordinate;
        UIEventListener.Get(GetGameObject(Components.Label_Content_03)).onClick = Click_Coordinate;
    }

    /// <summary>
    /// Before drawing, this undoes the position changes that AdjustMessageBox may have made on an
    /// earlier call. It sets y to 0 on every component before Function_Button (the five chat
    /// containers), puts the two normal time labels back at y = -25, and clears the recorded
    /// coordinates.
    /// </summary>
    public override void SetGridData(object[] obj)
    {
        base.SetGridData(obj);
        _coordStrings.Clear();
        for (var i = 0; i < (int)Components.Function_Button; ++i)
        {
            Vector3 pos = GetGameObject((Components)i).transform.localPosition;
            pos.y = 0.0f;
            GetGameObject((Components)i).transform.localPosition = pos;
        }

        // Only Label_Time_01 and Label_Time_03 need resetting. AdjustMessageBox is only called
        // with the normal indexes, so these are the only time labels it moves.
        Vector3 timePos = GetGameObject(Components.Label_Time_03).transform.localPosition;
        timePos.y = -25.0f;
        GetGameObject(Components.Label_Time_03).transform.localPosition = timePos;

        timePos = GetGameObject(Components.Label_Time_01).transform.localPosition;
        timePos.y = -25.0f;
        GetGameObject(Components.Label_Time_01).transform.localPosition = timePos;

        _info = obj[1] as GridItem_ChatSystemInfo;
        // When obj[1] is not chat info, the method stops after the layout reset, and the collider
        // and chat boxes keep whatever state they had.
        if (_info == null) return;

        // The collider is sized from the offset stored on the info before the switch below resets
        // it. For a normal message wider than the limit, AdjustMessageBox resizes the collider
        // again.
        BoxCollider bc = GetComponent<BoxCollider>();
        Vector3 size = bc.size;
        size.y = 150.0f + _info.Offset.y;
        bc.size = size;

        var chat = _info.chat;

        if( chat.UserIDSender == NrTSingleton<User>.Instance.UID )
        {
            _chatTypeIndex = ChatTypeIndex.ME_NORMAL;
        }
        else
        {
            _chatTypeIndex = ChatTypeIndex.OTHER_NORMAL;
        }
        
        _chatID = chat.ChatID;

        // Each case sets both this item's Offset and the info's Offset. System entries get a fixed
        // 380 of extra height, the others 0. A chat type not listed here leaves the boxes and
        // offsets unchanged.
        switch( (GameDefine.eCHAT_TYPE)chat.ChatType )
        {
            case GameDefine.eCHAT_TYPE.CHAT_TYPE_NORMAL:
            {
                Offset.y = 0;
                _info.Offset.y = 0.0f;
                PrintNormalMessage( chat );
            }
            break;
            case GameDefine.eCHAT_TYPE.CHAT_TYPE_SYSTEM:
            {
                Offset.y = 380.0f;
                _info.Offset.y = 380.0f;
                PrintSystemMessage( chat );
            }
            break;
            case GameDefine.eCHAT_TYPE.CHAT_TYPE_JOIN:
            case GameDefine.eCHAT_TYPE.CHAT_TYPE_LEFT:
            {
                Offset.y = 0.0f;
                _info.Offset.y = Offset.y;
                PrintJoinMessage( chat );
            }
            break;
        }
    }

    public void Translate()
    {
        // Nothing happens once the chat already holds a translation, so calling again after a
        // success does nothing. After a failed request the field stays empty, so a later call
        // retries.
        if (string.IsNullOrEmpty(_info.chat.TransMessage))
        {
            StartCoroutine(Translate(_info.chat.Message, "ko", NrTSingleton<TranslateHelper>.Instance.admin));
        }
    }

    /// <summary>
    /// This makes two chained requests to the translator service. The first detects the source
    /// language, and the second translates from that language to targetLanguage; each reply body is
    /// read as a DataContract-serialized string. info captures _info when the coroutine starts. If
    /// the item is given another chat while a request is pending, the translation is still stored
    /// on the original chat, but this item's label is not overwritten.
    /// </summary>
    System.Collections.IEnumerator Translate(string text, string targetLanguage, AdmAuthentication admin)
    {
        var info = _info;
        string authToken = "Bearer " + admin.GetAccessToken().access_token;
        string uri = "https://api.microsofttranslator.com/v2/Http.svc/Detect?text=" + WWW.EscapeURL(text);
        Dictionary<string, string> headers = new Dictionary<string, string>();
        headers.Add("Authorization", authToken);

        using (var www = new WWW(uri, null, headers))
        {
            yield return www;

            if (string.IsNullOrEmpty(www.error))
            {
                DataContractSerializer dcs = new DataContractSerializer(Type.GetType("System.String"));
                Stream stream = new MemoryStream(www.bytes);
                _sourceLanguage = (String)dcs.ReadObject(stream);
                uri = "https://api.microsofttranslator.com/v2/Http.svc/Translate?text=" + WWW.EscapeURL(text) + "&from=" + _sourceLanguage + "&to=" + targetLanguage;

                using (var wwwinner = new WWW(uri, null, headers))
                {
                    yield return wwwinner;

                    if (string.IsNullOrEmpty(wwwinner.error))
                    {
                        dcs = new DataContractSerializer(Type.GetType("System.String"));
                        stream = new MemoryStream(wwwinner.bytes);
                        _transText = (String)dcs.ReadObject(stream);
                        // Stored on the chat object, so later calls to SetChatInfo show it without
                        // another request. It is also passed to ChatManager under category
                        // CC_EVERY.
                        info.chat.TransMessage = _transText;

                        NrTSingleton<ChatManager>.Instance.UpdateChat(GameDefine.eCHAT_CATEGORY.CC_EVERY, 0, info.chat);

                        // When the detected language is already Korean, the translation is stored
                        // but neither this item nor the dialog is redrawn.
                        if (_sourceLanguage != "ko")
                        {
                            if (_info == info)
                            {
                                // Builds the same text that SetChatInfo uses for translated chats:
                                // the original message, then on a new line a colour tag, the
                                // localized translate tag in parentheses, the translation, and a
                                // closing "[-]". The bubble is then resized to fit.
                                SetMessage(_chatTypeIndex, _info.chat.Message
                                    + "\n[" + "FAED7D" + "](" + NTextManager.Instance.GetText("UI_CHAT_TRANSLATE_TAG") + ")" + _info.chat.TransMessage + "[-]"
                                    );
                                AdjustMessageBox(_chatTypeIndex);
                            }
                            // The dialog is told about the translation even when this item now
                            // shows a different chat.
                            var systemDlg = UIFormManager.Instance.GetUIForm<ChatSystemDlg>("ChatSystemDlg");
                            if (systemDlg != null && systemDlg.Visible)
                            {
                                systemDlg.OnTranslate(info.chat, targetLanguage);
                            }
                        }
                    }
                    else
                    {
                        WDebug.FLogError(wwwinner.error);
                    }
                }
            }
            else
            {
                WDebug.FLogError(www.error);
            }
        }
    }

    /// <summary>
    /// Runs only the detect step of Translate and writes only _sourceLanguage.
    /// </summary>
    System.Collections.IEnumerator DetectLanguage(string sourceText, AdmAuthentication admin)
    {
        string authToken = "Bearer " + admin.GetAccessToken().access_token;
        string uri = "http://api.microsofttranslator.com/v2/Http.svc/Detect?text=" + WWW.EscapeURL(sourceText);
        Dictionary<string, string> headers = new Dictionary<string, string>();
        headers.Add("Authorization", authToken);

        using (var www = new WWW(uri, null, headers))
        {
            yield return www;

            DataContractSerializer dcs = new DataContractSerializer(Type.GetType("System.String"));
            Stream stream = new MemoryStream(www.bytes);
            _sourceLanguage = (String)dcs.ReadObject(stream);
        }
    }

    /// <summary>
    /// Reads _sourceLanguage when the coroutine starts, so a DetectLanguage run must finish before
    /// this one begins. The result goes only to _transText.
    /// </summary>
    System.Collections.IEnumerator TranslateText(string sourceText, string targetLanguage, AdmAuthentication admin)
    {
        string uri = "http://api.microsofttranslator.com/v2/Http.svc/Translate?text=" + WWW.EscapeURL(sourceText) + "&from=" + _sourceLanguage + "&to=" + targetLanguage;
        string authToken = "Bearer " + admin.GetAccessToken().access_token;
        Dictionary<string, string> headers = new Dictionary<string, string>();
        headers.Add("Authorization", authToken);

        using (var www = new WWW(uri, null, headers))
        {
            yield return www;

            DataContractSerializer dcs = new DataContractSerializer(Type.GetType("System.String"));
            Stream stream = new MemoryStream(www.bytes);
            _transText = (String)dcs.ReadObject(stream);
        }
    }

    public void Copy()
    {
        var systemDlg = UIFormManager.Instance.GetUIForm<ChatSystemDlg>("ChatSystemDlg");
        // The dialog is fetched by name and used directly, together with this chat and _equipName.
        systemDlg.Copy(_info.chat, _equipName);
    }

    public void Block()
    {

    }

    void PrintNormalMessage(PROTOCOL.COMMON.CHAT_INFO chat)
    {
        if ( chat.UserIDSender == NrTSingleton<User>.Instance.UID )
        {
            PrintNormalMessage_Me( chat );
        }
        else
        {
            PrintNormalMessage_Other( chat );
        }
    }

    /// <summary>
    /// Uses the User_Me_03 container and the ME_NORMAL labels, then fits the bubble to the text.
    /// </summary>
    void PrintNormalMessage_Me( PROTOCOL.COMMON.CHAT_INFO chat )
    {
        EnableAllChatBox( false );

        EnableChatBox( Components.User_Me_03, true );
        SetChatInfo( ChatTypeIndex.ME_NORMAL, chat );
        AdjustMessageBox(ChatTypeIndex.ME_NORMAL);
    }

    /// <summary>
    /// Same steps as the local-user version, but using User_The_Other_01 and the OTHER_NORMAL
    /// labels.
    /// </summary>
    void PrintNormalMessage_Other( PROTOCOL.COMMON.CHAT_INFO chat )
    {
        EnableAllChatBox( false );

        EnableChatBox( Components.User_The_Other_01, true );
        SetChatInfo( ChatTypeIndex.OTHER_NORMAL, chat );
        AdjustMessageBox(ChatTypeIndex.OTHER_NORMAL );
        
    }

    void PrintSystemMessage(PROTOCOL.COMMON.CHAT_INFO chat)
    {
        if ( chat.UserIDSender == NrTSingleton<User>.Instance.UID)
        {
            PrintSystemMessage_Me( chat );
        }
        else
        {
            PrintSystemMessage_Other( chat );
        }
    }

    /// <summary>
    /// Uses User_Me_04 and item card slot 1 (the _04 item controls). AdjustMessageBox is not
    /// called, so the bubble keeps its current size.
    /// </summary>
    void PrintSystemMessage_Me( PROTOCOL.COMMON.CHAT_INFO chat )
    {
        EnableAllChatBox( false );

        EnableChatBox( Components.User_Me_04, true );

        SetChatInfo( ChatTypeIndex.ME_SYSTEM, chat );

        SetEquipChatInfo( 1, chat );
    }

    /// <summary>
    /// Uses User_The_Other_02 and item card slot 0 (the _01 item controls).
    /// </summary>
    void PrintSystemMessage_Other( PROTOCOL.COMMON.CHAT_INFO chat )
    {
        EnableAllChatBox( false );

        EnableChatBox( Components.User_The_Other_02, true );

        SetChatInfo( ChatTypeIndex.OTHER_SYSTEM, chat );

        SetEquipChatInfo( 0, chat );
    }

    /// <summary>
    /// The notice shows only the raw message text, with no name, time, icon or coordinate parsing.
    /// </summary>
    void PrintJoinMessage(PROTOCOL.COMMON.CHAT_INFO chat)
    {
        EnableAllChatBox( false );

        EnableChatBox( Components.Notice, true );
        SetText(Components.Label_Notice_00, chat.Message );
    }

    void EnableAllChatBox(bool enable)
    {
        GetGameObject( Components.User_Me_03 ).gameObject.SetActive( enable );
        GetGameObject( Components.User_Me_04 ).gameObject.SetActive( enable );
        GetGameObject( Components.User_The_Other_01 ).gameObject.SetActive( enable );
        GetGameObject( Components.User_The_Other_02 ).gameObject.SetActive( enable );
        GetGameObject( Components.Notice ).gameObject.SetActive( enable );
    }

    void EnableChatBox(Components comp, bool enable)
    {
        GetGameObject( comp ).gameObject.SetActive( enable );
    }

    /// <summary>
    /// When the chat already carries a translation, the message is shown with the same appended
    /// translation line that Translate builds.
    /// </summary>
    void SetChatInfo(ChatTypeIndex index, PROTOCOL.COMMON.CHAT_INFO chat)
    {
        if (string.IsNullOrEmpty(_info.chat.TransMessage))
        {
            SetMessage(index, chat.Message);
        }
        else
        {
            SetMessage(_chatTypeIndex, _info.chat.Message
                                    + "\n[" + "FAED7D" + "](" + NTextManager.Instance.GetText("UI_CHAT_TRANSLATE_TAG") + ")" + _info.chat.TransMessage + "[-]"
                                    );
        }


        // Enum arithmetic picks the group member: with ME_NORMAL (2), Label_LordName_01 + 2 is
        // Label_LordName_03.
        SetName(Components.Label_LordName_01 + (int)index, chat );
        SetTime(Components.Label_Time_01 + (int)index, chat );
        SetSprite(Components.Sprite_Icon_Lord_01 + (int)index, UserProfile.Common.GetSmallImageName2(chat.LordImage), false );
    }

    /// <summary>
    /// Param is '&amp;'-separated and needs at least six fields. Field 1 is the grade, field 2 the
    /// appearance index (both short), and fields 3, 4 and 5 are ':'-separated int lists of material
    /// indexes, values and special rates; field 0 is not read. Any parse failure returns before
    /// anything is drawn, so the card keeps its earlier content. Example:
    /// "x&amp;3&amp;12&amp;5:0&amp;40:0&amp;250:0" gives grade 3, appearance 12, and material 5
    /// with value 40 and rate 250, while the 0 entry is skipped.
    /// </summary>
    void SetEquipChatInfo(int index, PROTOCOL.COMMON.CHAT_INFO chat)
    {
        if (string.IsNullOrEmpty(chat.Param))
            return;

        string[] split = chat.Param.Split('&');

        if (split.Length < 6)
            return;

        short grade;
        short appIndex;
        if (!short.TryParse(split[1], out grade) || !short.TryParse(split[2], out appIndex))
            return;
        
        List<int> materialIndexList = new List<int>();
        string[] materialIndex = split[3].Split(':');

        for (int i = 0; i < materialIndex.Length; i++)
        {
            int parsed;
            if (!int.TryParse(materialIndex[i], out parsed))
                return;
            materialIndexList.Add(parsed);
        }

        List<int> materialValueList = new List<int>();
        string[] materialValue = split[4].Split(':');

        for (int i = 0; i < materialValue.Length; i++)
        {
            int parsed;
            if (!int.TryParse(materialValue[i], out parsed))
                return;
            materialValueList.Add(parsed);
        }

        List<int> materialSpecialRateList = new List<int>();
        string[] materialSpecialRate = split[5].Split(':');

        for (int i = 0; i < materialSpecialRate.Length; i++)
        {
            int parsed;
            if (!int.TryParse(materialSpecialRate[i], out parsed))
                return;
            materialSpecialRateList.Add(parsed);
        }

        StringBuilder desc = new StringBuilder();
        StringBuilder data = new StringBuilder();

        // Materials with an index of 0 or less are skipped, and the loop stops when the value or
        // rate list runs out. Each material that remains adds one line to desc and one to data, so
        // the two labels line up row by row.
        for (int i = 0; i < materialIndexList.Count; i++)
        {
            if (materialIndexList[i] <= 0)
                continue;

            if (i >= materialValueList.Count || i >= materialSpecialRateList.Count)
                break;

            CraftEquipmentMaterialInfoData materialInfo = CraftEquipmentMaterialInfo.Find(materialIndexList[i]);

            if (materialInfo == null)
            {
                WDebug.FLogError("materialInfo == null");
                continue;
            }

            // The buff lookup is given the count of every listed material, including the ones
            // skipped above.
            BuffInfoData buffInfo = materialInfo.GetBuffInfo(materialIndexList.Count);
            StatDefineData statDefine = StatDefine.Find(buffInfo.GetStatKind(0));
            double buffQuantity = buffInfo.MakeQuantity(grade);
            double buffValue = statDefine.GetPrintedValue(buffQuantity, buffInfo.TargetType);

            double specialValue = 0;
            string specialQuantityString = string.Empty;

            // Percentage buffs take their shown value from the special rate and add a percent
            // suffix. Other buffs show the raw material value.
            if (buffInfo.IsPercentage() == true)
            {
                specialValue = materialSpecialRateList[i] / 100;
                specialQuantityString = PublicUIMethod.GetPercentString();
            }
            else
            {
                specialValue = materialValueList[i];
                specialQuantityString = string.Empty;
            }

            specialValue = statDefine.GetPrintedValue(specialValue, buffInfo.TargetType);

            desc.AppendLine(NTextManager.Instance.GetText(materialInfo.BuffDesc));
            data.AppendLine(specialValue + specialQuantityString);
        }


        CraftEquipmentAppearanceInfoData appearanceInfo = CraftEquipmentAppearanceInfo.Find(appIndex);

        // When the appearance data is missing, an error is logged, the icon is left as it was and
        // the name label is cleared. The description and value labels are still filled.
        if (appearanceInfo == null)
        {
            WDebug.FLogError("appearanceInfo == null");
        }
        else
        {
            UIAtlas atlas = AtlasManager.Instance.Get(appearanceInfo.IconAtlas);
            if (atlas != null)
                SetSprite(Components.Sprite_Item_01 + index, atlas, appearanceInfo.Icon, false);
        }

        SetText(Components.Label_Item_Name_01 + index, appearanceInfo != null ? NTextManager.Instance.GetText(appearanceInfo.Name) : string.Empty);
        GetControl<UILabel>(Components.Label_Item_Name_01 + index).color = PublicUIMethod.GetEquipmentGradeColor(grade);
        SetText(Components.Label_Item_Data_01 + index, desc.ToString());
        SetText(Components.Label_Item_Price_01 + index, data.ToString());
    }

    /// <summary>
    /// This must run after SetGridData has cleared _coordStrings. ParseCoordinate appends to that
    /// list, and the label's collider is turned on only when the list is not empty, so clicks reach
    /// Click_Coordinate only when the text contains a link.
    /// </summary>
    void SetMessage( ChatTypeIndex index, string message )
    {
        UILabel label = GetControl<UILabel>(Components.Label_Content_01 + (int)index);
        label.text = ParseCoordinate(message);

        BoxCollider boxCollider = label.GetComponent<BoxCollider>();

        if (boxCollider != null)
            boxCollider.enabled = (_coordStrings.Count == 0) ? false : true;

    }

    /// <summary>
    /// The label first takes its natural size. If it is wider than 516 it is narrowed to 516, and
    /// then: the time label moves below the text, Offset.y becomes label.height - 30 and is shared
    /// through _info, the item collider grows to 150 + offset, and the container moves up by half
    /// the offset. Example: a height of 90 after narrowing gives offset 60, collider height 210,
    /// time label at y -90 and container at y 30.
    /// </summary>
    void AdjustMessageBox( ChatTypeIndex index )
    {
        UILabel label = GetControl<UILabel>(Components.Label_Content_01 + (int)index);
        UISprite messageBox = GetControl<UISprite>(Components.Sprite_Talkbox_01 + (int)index);
        int messageMaxWidth = 516;

        label.AssumeNaturalSize();
        // The label's click collider is always 516 wide, whatever the width of the text.
        BoxCollider bc = label.GetComponent<BoxCollider>();
        Vector3 size = bc.size;
        size.x = 516.0f;
        bc.size = size;

        if (label.width > messageMaxWidth)
        {
            label.width = messageMaxWidth;

            GameObject nameObj = GetGameObject(Components.Label_Time_01 + (int)index);
            Vector3 namePos = nameObj.transform.localPosition;
            namePos.y = -label.height;
            nameObj.transform.localPosition = namePos;

            Offset.y = label.height - 30;
            _info.Offset = Offset;

            // Collider 재 설정
            BoxCollider boxCollider = GetComponent<BoxCollider>();
            Vector3 newSize = boxCollider.size;
            newSize.y = 150.0f + _info.Offset.y;
            boxCollider.size = newSize;

            // Casts the ChatTypeIndex directly to Components to reach the container: OTHER_NORMAL
            // gives User_The_Other_01 and ME_NORMAL gives User_Me_03.
            Vector3 pos = GetGameObject( (Components)index ).transform.localPosition;
            pos.y = ( _info.Offset.y * 0.5f);
            GetGameObject( (Components)index ).transform.localPosition = pos;
        }

        // Bubble width is the label width plus 50, kept between 110 and 545, and height is the
        // label height plus 80. Example: width 30 gives 80, raised to 110; width 516 gives 566,
        // capped at 545.
        messageBox.width = Mathf.Max(label.width + 50, 110);
        messageBox.width = Mathf.Min(messageBox.width, 545);
        messageBox.height = label.height + 80;
    }

    void SetName(Components comp, PROTOCOL.COMMON.CHAT_INFO chat)
    {
		// Shows the level string, a space, then the guild and lord names joined; the lord name
		// first goes through AiNameInfo.Parse.
		SetText( comp, PublicUIMethod.GetLevelString(chat.LordLevel) + " " + PublicUIMethod.MergeGuildAndLordName(chat.GuildNameSender, Datas.AiNameInfo.Parse(chat.LordNameSender)) );
    }

    void SetTime(Components comp, PROTOCOL.COMMON.CHAT_INFO chat)
    {
        SetText(comp, PublicUIMethod.GetRelativeTimeString(chat.SendTime));
    }

    /// <summary>
    /// Finds digit pairs "a:b" where each part has 1 to 4 digits and wraps each pair in
    /// [url=a:b][u]colour...[-][/u][/url], so UILabel.GetUrlAtPosition returns "a:b", and adds
    /// each pair to _coordStrings. A pair followed by more text is coloured 0000FF. A pair still
    /// pending when the scan ends is coloured A5E945. Example: "at 12:7" becomes "at
    /// [url=12:7][u][A5E945]12:7[-][/u][/url]", and "12:7" is recorded. message must not be null.
    /// </summary>
    string ParseCoordinate( string message )
    {
        var numBuilder = new StringBuilder();
        var secondNumBuilder = new StringBuilder();
        StringBuilder currentTarget = null;
        var nonCoordIndex = 0;
        List<string> replacedStrings = new List<string>();

        // When the scan reaches a digit, the inner loop collects a run of digits into numBuilder
        // and switches to secondNumBuilder at the first ':'. The run ends at the first character
        // that is neither a digit nor a colon.
        for (var i = 0; i < message.Length; ++i)
        {
            var letter = message[i];
            if (char.IsDigit( letter ) )
            {
                currentTarget = numBuilder;
                // Records where the run starts, so the text before it can be split off as plain
                // text.
                nonCoordIndex = i;

                for (var j = i; j < message.Length; ++j)
                {
                    i = j;

                    if (char.IsDigit( message[ j ] ) )
                    {
                        currentTarget.Append( message[ j ] );
                    }
                    else if (message[j] == ':')
                    {
                        // A second colon, as in "1:2:3", discards the run, and the digits after it
                        // start a new run.
                        if (currentTarget == secondNumBuilder)
                        {
                            numBuilder.Remove( 0, numBuilder.Length );
                            secondNumBuilder.Remove( 0, secondNumBuilder.Length );
                            currentTarget = null;
                            break;
                        }

                        currentTarget = secondNumBuilder;
                    }
                    else
                    {
                        // Example: for "go 12:7 now", the space after 7 ends the run. "go " and
                        // the marked-up "12:7" go into replacedStrings, message becomes " now",
                        // and scanning restarts on the shorter message (its first character is the
                        // space, not a digit). Runs with no colon, or with a part longer than four
                        // digits, are dropped and the builders are cleared.
                        if (numBuilder.Length > 0 && numBuilder.Length < 5 &&
                            secondNumBuilder.Length > 0 && secondNumBuilder.Length < 5)
                        {
                            _coordStrings.Add( string.Format("{0}:{1}", numBuilder.ToString(), secondNumBuilder.ToString() ) );

                            if (nonCoordIndex != 0)
                            {
                                replacedStrings.Add( message.Substring( 0, nonCoordIndex ) );
                                message = message.Substring(nonCoordIndex);
                            }

                            string coordString = string.Format("[url={0}:{1}][u][0000FF]", numBuilder.ToString(), secondNumBuilder.ToString())
                                                + message.Substring(0, (numBuilder.Length + secondNumBuilder.Length + 1) ) + "[-][/u][/url]";
                            replacedStrings.Add( coordString );
                            message = message.Substring((numBuilder.Length + secondNumBuilder.Length + 1));
                            i = 0;
                        }

                        numBuilder.Remove( 0, numBuilder.Length );
                        secondNumBuilder.Remove( 0, secondNumBuilder.Length );
                        currentTarget = null;
                        break;
                    }
                }
            }
        }

        // A run that reaches the end of the message never hits the non-digit branch, so it is
        // split and marked up here in the same way.
        if( numBuilder.Length > 0 && numBuilder.Length < 5 && secondNumBuilder.Length > 0 && secondNumBuilder.Length < 5 )
        {
            _coordStrings.Add( string.Format("{0}:{1}", numBuilder.ToString(), secondNumBuilder.ToString() ) );

            if( nonCoordIndex != 0 )
            {
                replacedStrings.Add( message.Substring( 0, nonCoordIndex ) );
                message = message.Substring( nonCoordIndex );
            }

            string coordString = string.Format("[url={0}:{1}][u][A5E945]", numBuilder.ToString(), secondNumBuilder.ToString())
                                                + message.Substring(0, (numBuilder.Length + secondNumBuilder.Length + 1)) + "[-][/u][/url]";
            replacedStrings.Add( coordString );
            message = message.Substring((numBuilder.Length + secondNumBuilder.Length + 1));
        }

        // The remaining tail closes the list: the text after the last converted pair, or the whole
        // message when there were none.
        replacedStrings.Add( message );

        string result = string.Empty;

        for( int i = 0; i < replacedStrings.Count; ++i )
        {
            result += replacedStrings[ i ];
        }

        return result;
    }

    void ReplaceCoordText(string message, int startIndex, int lastIndex)
    {
    }

    void Click_Coordinate( GameObject go )
    {
        var trg = go.GetComponent<UILabel>();

        // GetUrlAtPosition returns the "a:b" stored in the url tag under the last hit point. A
        // click outside any link returns nothing, and the handler stops.
        string parsedPosString = trg.GetUrlAtPosition(UICamera.lastHit.point);
        if (string.IsNullOrEmpty(parsedPosString))
            return;

        Vector2 targetPosition = ParsePosition(parsedPosString);

        // Both coordinates are truncated to int for the validity check. Invalid ones show a
        // localized alert instead of moving.
        if (PublicMethod.IsValidCoordPosition((int)targetPosition.x, (int)targetPosition.y))
        {
            GoToPosition(targetPosition);
        }
        else
        {
            PublicUIMethod.SetPopUpAlarmMsg(NTextManager.Instance.GetText("ERROR_COORDINATE_NONVALID"));
        }
    }

    /// <summary>
    /// Any input that is not exactly two float-parsable parts gives (0, 0). For example, "12:7"
    /// gives (12, 7) and "12:7:3" gives (0, 0).
    /// </summary>
    Vector2 ParsePosition(string position)
    {
        var resultPosition = new Vector2(0, 0);

        if (string.IsNullOrEmpty(position))
            return resultPosition;

        var coords = position.Split(':');

        if (coords.Length == 0)
            return resultPosition;

        if (coords.Length == 2)
        {
            float x;
            float y;
            if (float.TryParse( coords[0], out x ) && float.TryParse( coords[1], out y ))
            {
                resultPosition.x = x;
                resultPosition.y = y;
            }
        }
        return resultPosition;
    }

    void GoToPosition(Vector2 position)
    {
        // From TerritoryStage, the game switches to FieldStage first, but only if the user is
        // allowed to move to the field. The move itself happens later in a coroutine.
        if (GameMain.Instance.mainStage.Equals("TerritoryStage") && NrTSingleton<User>.Instance.CheckCanMoveToField(false))
            GameMain.Instance.ChangeStage(typeof(FieldStage));

        StartCoroutine(StartMove(position));
    }

    /// <summary>
    /// Waits one frame after the possible stage change in GoToPosition. It then puts the bottom bar
    /// into field mode, closes the chat dialog, pops all UI, and forces a move; the 2D y becomes
    /// world z, with world y set to 0.
    /// </summary>
    IEnumerator StartMove(Vector2 position)
    {
        yield return null;
        UIFormManager.Instance.GetUIForm<MainBottomDlg>("MainBottomDlg").ToField();
        UIFormManager.Instance.CloseUIForm<ChatSystemDlg>("ChatSystemDlg");
        UIFormManager.Instance.Pop_UI_All();
        NrTSingleton<User>.Instance.ForceMoveFieldStage(new Vector3(position.x, 0.0f, position.y));
    }

    void Click_Body()
    {

    }
}
