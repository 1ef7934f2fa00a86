/*
 * Renders one chat entry in a grid row and turns its links into field moves or dialogs. After
 * SetChatInfo stores a CHAT_INFO, UpdateItem resets layout and link state, picks the sender side
 * and dispatches on chat type to a Print method. That method shows one of five bubble containers,
 * rewrites _chat.Message into display text and fills the labels. ParseCoordinate turns x:y pairs
 * into url markup, and AdjustMessageBox sizes the bubble before _height is measured for
 * GetItemSize. Click handlers act on the link fields set while printing, and translation
 * coroutines call the translator service and write results back onto the CHAT_INFO.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using System.IO;
using System.Runtime.Serialization;
using System.Text.RegularExpressions;
using System.Text;
using DataContractJsonSerializer = System.Runtime.Serialization.Json.DataContractJsonSerializer;
using WWW = UnityEngine.WWW;
using PROTOCOL;
using Datas;
using DEFINE;
using PROTOCOL.COMMON;
using ValtaNix;
using Vector2 = UnityEngine.Vector2;
using Vector3 = UnityEngine.Vector3;

public class ChatItem : DynamicGridItem
{
    /// <summary>
    /// Member order matters because most lookups add an offset to the first member of a run. The
    /// first four values line up with ChatTypeIndex: OTHER_NORMAL 0 is User_The_Other_01 and
    /// ME_SYSTEM 3 is User_Me_04. The name, time, icon, talkbox, content, trans and level quartets
    /// follow that same order. Item, grade and tier members come in pairs or interleave Other and
    /// Me, so adding 1 moves from the other-sender control to the own one, for example
    /// Sprite_Other01 + 1 = Sprite_Me01 and Label_Item_Name_01 + 1 = Label_Item_Name_04.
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
        Label_Notice_00,

        Sprite_Icon_Lord_01,
        Sprite_Icon_Lord_02,
        Sprite_Icon_Lord_03,
        Sprite_Icon_Lord_04,
        Texture_Icon_Lord_01,
        Texture_Icon_Lord_02,
        Texture_Icon_Lord_03,
        Texture_Icon_Lord_04,

        Sprite_Notice_Line_Left_00,
        Sprite_Notice_Line_Right_00,
        Sprite_Item_01,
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

        Label_Content_01_Emoji,
        Label_Content_02_Emoji,
        Label_Content_03_Emoji,
        Label_Content_04_Emoji,

        Label_Trans_01_Emoji,
        Label_Trans_02_Emoji,
        Label_Trans_03_Emoji,
        Label_Trans_04_Emoji,

        Label_UserLevel1,
        Label_UserLevel2,
        Label_UserLevel3,
        Label_UserLevel4,
        Sprite_ItemGrade_01,
        Sprite_ItemGrade_04,

        Sprite_LevelBox1,
        Sprite_Marigold,

        Other_TierInfo,
        Me_TierInfo,
        Sprite_Other01,
        Sprite_Me01,
        Sprite_Other02,
        Sprite_Me02,
        Sprite_Other03,
        Sprite_Me03,
        Sprite_Other04,
        Sprite_Me04,
        Sprite_Other05,
        Sprite_Me05,
        Sprite_Other06,
        Sprite_Me06,

        Sprite_Other01_glow,
        Sprite_Me01_glow,
        Sprite_Other02_glow,
        Sprite_Me02_glow,
        Sprite_Other03_glow,
        Sprite_Me03_glow,
        Sprite_Other04_glow,
        Sprite_Me04_glow,
        Sprite_Other05_glow,
        Sprite_Me05_glow,
        Sprite_Other06_glow,
        Sprite_Me06_glow,


        Label_OtherTier01,
        Label_MeTier01,
        Label_OtherTier02,
        Label_MeTier02,
        Label_OtherTier03,
        Label_MeTier03,
        Label_OtherTier04,
        Label_MeTier04,
        Label_OtherTier05,
        Label_MeTier05,
        Label_OtherTier06,
        Label_MeTier06,
    }

    /// <summary>
    /// Picks which of the four bubble layouts a message uses. Its integer value is the offset added
    /// to the first member of each Components quartet, so this order must match User_The_Other_01
    /// through User_Me_04.
    /// </summary>
    public enum ChatTypeIndex
    {
        OTHER_NORMAL,
        OTHER_SYSTEM,
        ME_NORMAL,
        ME_SYSTEM,
    }



    /// <summary>
    /// Copied from _chat.ChatID on every UpdateItem, so it always describes the entry last drawn.
    /// </summary>
    public long							_chatID;
    /// <summary>
    /// The entry being shown. Several Print methods overwrite its Message with formatted display
    /// text, and the translation coroutines write TransMessage and SourceLanguage onto it.
    /// </summary>
    public CHAT_INFO					_chat;
	
	/// <summary>
	/// Set in UpdateItem from the sender alone, to ME_NORMAL or OTHER_NORMAL. Every SetTransMsg
	/// call passes this value, so a translation line lands under bubble index 0 or 2 even when the
	/// message text itself uses another index.
	/// </summary>
	private ChatTypeIndex				_chatTypeIndex;

    /// <summary>
    /// Holds the raw appearance text key written by SetEquipChatInfo, not the localized name. Copy
    /// hands it to the chat dialog, and UpdateItem does not reset it.
    /// </summary>
    private string                      _equipName;

    /// <summary>
    /// Shared between the translation coroutines. DetectLanguage leaves either the detected code or
    /// an empty string here, and CoAutoTranslate reads it once the detect flag clears.
    /// </summary>
    private string						_sourceLanguage;
    private string						_transText;
	
    /// <summary>
    /// Widget height measured at the end of UpdateItem and returned by GetItemSize. It stays 0
    /// until the first update.
    /// </summary>
    private float                       _height;

    //각종 이동기능 값들
    private int                         curCityKind = 0;                //도시이동 (0:취소, 1~: 도시종류)
    /// <summary>
    /// Set only by PrintGuildRallyMessage. When it is non-zero, MovePosition opens the rally detail
    /// dialog instead of moving to the coordinate.
    /// </summary>
    private long                        curRallyID = 0;                 //랠리이동 (0:취소, 1~: 랠리번호)
    /// <summary>
    /// Click_Body opens the occupation dialog only when both mailID and mailOwnnerID are positive.
    /// Both are filled from the first two param fields of the occupation win and defence messages.
    /// </summary>
    private long                        mailID = 0;                     //우편링크타입 (0:취소, 1~: 우편종류)
    private long                        mailOwnnerID = 0;               //우편링크타입 (0:취소, 1~: 우편번호)
    /// <summary>
    /// Passed to the occupation dialog as its GuildID together with the mail pair.
    /// </summary>
    private long                        curGuildID = 0;                 //점령에 관련된 정보 (0:취소, 1~: 길드아이디)
    private long                        curBattleID = 0;                //점령에 관련된 정보 (0:취소, 1~: 전투번호)
    /// <summary>
    /// Click_Coordinate and Click_Body check these two link kinds after curCityKind, in this order:
    /// research first, then building.
    /// </summary>
    private int                         guildResearchKind = 0;          //길드 연구소로 이동
    private long                        guildBuildingObjectID = 0;      //길드 시설로 이동
    
    /// <summary>
    /// ParseCoordinate sets these for the first valid pair only, so coordX and coordY keep that
    /// pair even if the message holds more. UpdateItem resets all three before each print.
    /// </summary>
    private bool                        isCoordString = false;          //좌표문자열 포함여부
    private int                         coordX = 0;                     //파싱된 좌표 X
    private int                         coordY = 0;                     //파싱된 좌표 Y

    /// <summary>
    /// ParseCoordinate fills this only when a coordinate ends the message. UpdateItem clears it on
    /// every redraw.
    /// </summary>
    private List<string>                _coordStrings = new List<string>();
    public ShareMailInfo                _ShareMailInfo;

    /// <summary>
    /// Vector2.zero converts implicitly to a Vector3 with z = 0. GetDefaultSize overwrites the
    /// value on each measurement.
    /// </summary>
    private Vector3                     _defaultSize = Vector2.zero;

    /// <summary>
    /// Handshake flag: CoAutoTranslate waits while it is true, and DetectLanguage clears it after
    /// writing _sourceLanguage.
    /// </summary>
    private bool                        _bRunningDetact = false;

    /// <summary>
    /// Rebuilt on every SetEquipChatInfo call from the Other or Me tier controls chosen by its
    /// index.
    /// </summary>
    private TierBarometer               _tierBarometer;

    //----------------------------
    //Unity Callback
    //----------------------------
    private void Start()
    {
        // Controls are bound before events because BindUIEvents fetches the talkbox and content
        // objects by their Components value.
        BindUIControls();
        BindUIEvents();
    }

    //----------------------------
    //UI Event
    //----------------------------
    public override void BindUIControls()
    {
        BindControl<Components>();
    }

    public override void BindUIEvents()
    {
        // All four talkbox sprites route to Click_Body. Click_Body decides from the link fields
        // whether to open a dialog, move on the field, or show chat options.
        BindEvent<UIButton>(Components.Sprite_Talkbox_01, Click_Body);
        BindEvent<UIButton>(Components.Sprite_Talkbox_02, Click_Body);
        BindEvent<UIButton>(Components.Sprite_Talkbox_03, Click_Body);
        BindEvent<UIButton>(Components.Sprite_Talkbox_04, Click_Body);

        // Only the two normal content labels, index 0 for others and index 2 for own messages, get
        // Click_Coordinate here. SetMessage also attaches it to every child label under a content
        // label, because url markup is hit-tested per UILabel.
        UIEventListener.Get(GetGameObject(Components.Label_Content_01_Emoji)).onClick = Click_Coordinate;
        UIEventListener.Get(GetGameObject(Components.Label_Content_03_Emoji)).onClick = Click_Coordinate;
    }

    //----------------------------
    //UpdateItem
    //----------------------------
    public override void UpdateItem(int index)
    {
        // With no CHAT_INFO set, the row keeps whatever it showed last.
        if (_chat == null)
            return;

        //길드마크 off
        GetGameObject(Components.Sprite_Marigold).SetActive(false);

        // Per-message link state is reset before printing because this item is reused for
        // different entries. ParseCoordinate fills these fields only when it finds a pair.
        _coordStrings.Clear();

        isCoordString = false;
        coordX = 0;
        coordY = 0;

        //포지션 리셋
        for (int i = 0; i < (int)ChatTypeIndex.ME_SYSTEM + 1; i++)
        {
            // i runs from 0 to 3, so (Components)i addresses the four bubble roots, and the
            // offsets address the matching lord sprite and texture icons. AdjustMessageBox adds to
            // each root's y, so without resetting it to 0 the shift would build up each time the
            // row is reused. The icons stay hidden until SetProfileImage shows the right one.
            Vector3 pos = GetGameObject((Components)i).transform.localPosition;
            pos.y = 0.0f;
            GetGameObject((Components)i).transform.localPosition = pos;

            SetActive((Components)((int)Components.Sprite_Icon_Lord_01 + i), false);
            SetActive((Components)((int)Components.Texture_Icon_Lord_01 + i), false);
        }

        {
            // The time labels of the two normal bubbles, indices 0 and 2, go back to -25.
            // AdjustMessageBox then moves them to minus the text height for messages that get
            // sized.
            Vector3 pos = GetGameObject(Components.Label_Time_03).transform.localPosition;
            pos.y = -25.0f;
            GetGameObject(Components.Label_Time_03).transform.localPosition = pos;

            pos = GetGameObject(Components.Label_Time_01).transform.localPosition;
            pos.y = -25.0f;
            GetGameObject(Components.Label_Time_01).transform.localPosition = pos;
        }
        // All four translation labels start hidden. SetTransMsg turns one back on only when
        // TransMessage is non-empty.
        for (int i = 0; i < (int)ChatTypeIndex.ME_SYSTEM + 1; i++)
        {
            SetActive((Components)((int)Components.Label_Trans_01_Emoji + i), false);
        }

        // Refreshes _defaultSize from the current widget bounds. The return value is discarded
        // here; _height comes from a second measurement after printing.
        GetDefaultSize();

        // The sender side picked here feeds _chatTypeIndex only. Each Print method makes its own
        // sender comparison to choose its bubble.
        if (_chat.UserIDSender == NrTSingleton<User>.Instance.UID)
        {
            _chatTypeIndex = ChatTypeIndex.ME_NORMAL;
        }
        else
        {
            _chatTypeIndex = ChatTypeIndex.OTHER_NORMAL;
        }

        // Link fields are cleared before dispatch so that only the Print method for this entry can
        // set them.
        ClearSystemChatParam();

        _chatID = _chat.ChatID;

        _ShareMailInfo.Clear();

        // Dispatch on the numeric chat type. Each handled Print method begins with
        // EnableAllChatBox(false), so one that returns early leaves every bubble hidden. A type
        // with no case here skips that call and keeps the previously shown containers.
        switch ((GameDefine.eCHAT_TYPE)_chat.ChatType)
        {
            case GameDefine.eCHAT_TYPE.CHAT_NORMAL:
                {
                    PrintNormalMessage(_chat);
                }
                break;

            case GameDefine.eCHAT_TYPE.CHAT_SYSTEM:
                {
                    PrintSystemMessage(_chat);
                }
                break;

            case GameDefine.eCHAT_TYPE.GUILD_CHAT_INVITE:
                {
                    PrintJoinMessage(_chat);
                }
                break;

            case GameDefine.eCHAT_TYPE.GUILD_CHAT_LEAVE:
                {
                    PrintLeaveMessage(_chat);
                }
                break;

            case GameDefine.eCHAT_TYPE.GUILD_CHAT_KICK:
                {
                    PrintKickMessage(_chat);
                }
                break;

            case GameDefine.eCHAT_TYPE.GUILD_ANNOUNCE_MEMBER_JOIN:
                {
                    PrintGuildJoinMessage(_chat);
                }
                break;

            case GameDefine.eCHAT_TYPE.GUILD_ANNOUNCE_MEMBER_LEAVE:
                {
                    PrintGuildLeaveMessage(_chat);
                }
                break;

            case GameDefine.eCHAT_TYPE.GUILD_ANNOUNCE_ENEMY_RALLY:
                {
                    PrintGuildRallyMessage(_chat);
                }
                break;

            case GameDefine.eCHAT_TYPE.MAIL_SHARE:
                {
                    PrintMailShareMessage(_chat);
                }
                break;

            case GameDefine.eCHAT_TYPE.COORD_SHARE:
                {
                    PrintCoordShareMessage(_chat);
                }
                break;

            case GameDefine.eCHAT_TYPE.SYSTEM_OCCUPY_ANNOUNCE_CITY_WAR_TIME_REMAIN:
                {
                    PrintMailOccupationRemainTimeMessage(_chat);
                }
                break;

            case GameDefine.eCHAT_TYPE.SYSTEM_OCCUPY_ANNOUNCE_CITY_WAR_START:
                {
                    PrintMailOccupationWarStartMessage(_chat);
                }
                break;

            case GameDefine.eCHAT_TYPE.SYSTEM_OCCUPY_ANNOUNCE_CITY_WAR_TIME_END:
                {
                    PrintMailOccupationWarEndTimeMessage(_chat);
                }
                break;

            case GameDefine.eCHAT_TYPE.SYSTEM_OCCUPY_ANNOUNCE_CITY_WAR_END:
                {
                    PrintMailOccupationWarEndMessage(_chat);
                }
                break;

            case GameDefine.eCHAT_TYPE.SYSTEM_OCCUPY_ANNOUNCE_REALY_WIN:
                {
                    PrintMailOccupationRealyWinMessage(_chat);
                }
                break;

            case GameDefine.eCHAT_TYPE.SYSTEM_OCCUPY_ANNOUNCE_STRUGLE_WIN:
                {
                    PrintMailOccupationStrugleWinMessage(_chat);
                }
                break;

            case GameDefine.eCHAT_TYPE.SYSTEM_OCCUPY_ANNOUNCE_EMPTY_WIN:
                {
                    PrintMailOccupationEmptyWinMessage(_chat);
                }
                break;

            case GameDefine.eCHAT_TYPE.FREEPACKAGE_SHARE:
                {
                    PrintFreePackageShareMessage(_chat);
                }
                break;

            case GameDefine.eCHAT_TYPE.COMMON_CHAT:
                {
                    PrintCommonChat(_chat);
                }
                break;

            case GameDefine.eCHAT_TYPE.COMMON_CHAT_TEXT_KEY:
                {
                    PrintCommonChat_TextKey(_chat);
                }
                break;

            case GameDefine.eCHAT_TYPE.DISASSEMBLE_SHARE:
                {
                    PrintDisassembleMessage(_chat);
                }
                break;

            case GameDefine.eCHAT_TYPE.SYSTEM_OCCUPY_ANNOUNCE_DECK_DEFEND_SUCCESS:
                {
                    PrintMailOccupationDeffenderSucces(_chat);
                }
                break;

            case GameDefine.eCHAT_TYPE.MESSAGE_REFORGE: // 각인성공 메시지
                {
                    PrintReforgeMessage(_chat);
                }
                break;

            case GameDefine.eCHAT_TYPE.AIRSTRIKE_RECALL:
                {
                    PrintMailOccupationSailBackMessage(_chat);
                }
                break;

            // GRADE_SHARE reuses the equipment bubble of CHAT_SYSTEM. SetEquipmentChatInfo tells
            // the two apart by ChatType when building the text line.
            case GameDefine.eCHAT_TYPE.GRADE_SHARE:
                {
                    PrintSystemMessage(_chat);
                }
                break;

            case GameDefine.eCHAT_TYPE.SYSTEM_OCCUPY_ANNOUNCE_STRIKE_ATTACK_SUCCESS:
                {
                    PrintMailOccupationStrikeAttackSuccessMessage(_chat);
                }
                break;

            case GameDefine.eCHAT_TYPE.SYSTEM_OCCUPY_ANNOUNCE_STRIKE_DEFENSE_SUCCESS:
                {
                    PrintMailOccupationStrikeDefenseSuccessMessage(_chat);
                }
                break;

            case GameDefine.eCHAT_TYPE.GUILD_RESEARCH_ANNOUNCE:
                {
                    PrintGuildResearchMessage(_chat);
                }
                break;

            case GameDefine.eCHAT_TYPE.GUILD_BUILDING_ANNOUNCE:
                {
                    PrintGuildBuildingMessage(_chat);
                }
                break;

        }

        // Measured after the chosen bubble has been shown and sized, so GetItemSize reports the
        // laid-out height of this entry.
        _height = GetDefaultSize().y;
    }

    /// <summary>
    /// Only stores the entry; nothing is drawn until UpdateItem runs. The private overload
    /// SetChatInfo(ChatTypeIndex, CHAT_INFO) is the one that fills labels.
    /// </summary>
    public void SetChatInfo(CHAT_INFO chat)
    {
        _chat = chat;
    }

    //----------------------------
    //Auto Translation
    //----------------------------
    public void Translate()
    {
        // Manual translation. The request is skipped only when SourceLanguage is already known and
        // equals the user's base language. Otherwise the coroutine detects the language again and
        // translates only if the detected code differs from the target.
        string targetLanguage = NrTSingleton<Language>.Instance.GetTranslationCode_BaseLanguage();

        if (string.IsNullOrEmpty(_chat.SourceLanguage) || _chat.SourceLanguage != targetLanguage)
            StartCoroutine(Translate(_chat.Message, targetLanguage, NrTSingleton<TranslateHelper>.Instance.admin, _chat));
    }

    public void AutoTranslate()
    {
        // Runs only when no translation is stored yet, so an entry translated once is not sent
        // again when the row is redrawn.
        if (string.IsNullOrEmpty(_chat.TransMessage))
            StartCoroutine(CoAutoTranslate(_chat.Message, NrTSingleton<Language>.Instance.GetTranslationCode_BaseLanguage(), NrTSingleton<TranslateHelper>.Instance.admin));
        
    }

    /// <summary>
    /// Makes two chained requests. Detect returns the source code, and Translate is called only if
    /// that code differs from targetLanguage. Each response body is a data-contract-serialized
    /// string, hence the DataContractSerializer for System.String. On success the text and source
    /// language are written onto chat, the manager's copy is updated, and an open, visible
    /// ChatSystemDlg is told to redraw. On an HTTP error from either call it only logs.
    /// </summary>
    private IEnumerator Translate(string text, string targetLanguage, AdmAuthentication admin, CHAT_INFO chat)
    {
        // The access token is fetched from admin on every call, never cached in this item.
        string authToken = "Bearer" + " " + admin.GetAccessToken().access_token;
        string uri = "https://api.microsofttranslator.com/v2/Http.svc/Detect?text=" + WWW.EscapeURL(text);

        // The bearer token goes in the request headers, and both calls reuse them.
        var requestHeaders = new Dictionary<string, string>();
        requestHeaders.Add("Authorization", authToken);

        using (WWW www = new WWW(uri, null, requestHeaders))
        {
            yield return www;
            if (string.IsNullOrEmpty(www.error))
            {
                DataContractSerializer dcs = new DataContractSerializer(Type.GetType("System.String"));
                Stream stream = new MemoryStream(www.bytes);
                _sourceLanguage = (string)dcs.ReadObject(stream);

                // When the languages match, no second request is made and nothing is written back,
                // so TransMessage stays empty for this entry.
                if (_sourceLanguage != targetLanguage)
                {
                    // Only the text is URL-escaped; the detected code and targetLanguage are
                    // appended as they are.
                    uri = "https://api.microsofttranslator.com/v2/Http.svc/Translate?text=" + WWW.EscapeURL(text) + "&from=" + _sourceLanguage + "&to=" + targetLanguage;

                    using (WWW wwwinner = new WWW(uri, null, requestHeaders))
                    {
                        yield return wwwinner;
                        if (string.IsNullOrEmpty(wwwinner.error))
                        {
                            dcs = new DataContractSerializer(Type.GetType("System.String"));
                            stream = new MemoryStream(wwwinner.bytes);
                            _transText = (string)dcs.ReadObject(stream);

                            chat.TransMessage = _transText;
                            chat.SourceLanguage = _sourceLanguage;

                            // The entry is pushed to the manager under CHAT_LIST_PUBLIC with 0 as
                            // the second argument, the same call TranslateText makes.
                            NrTSingleton<CHAT.ChatManager>.Instance.UpdateChat(GameDefine.eCHAT_CATEGORY.CHAT_LIST_PUBLIC, 0, chat);

                            ChatSystemDlg dlg = UIFormManager.Instance.FindUIForm<ChatSystemDlg>("ChatSystemDlg");
                            if (dlg != null && dlg.Visible == true)
                                dlg.OnTranslate(chat, targetLanguage);
                        }
                        else
                        {
                            NDream.WDebug.FLogError(wwwinner.error);
                        }
                    }
                }
            }
            else
            {
                NDream.WDebug.FLogError(www.error);
            }
        }
    }

    /// <summary>
    /// Step 1 starts DetectLanguage as its own coroutine and polls _bRunningDetact once per frame
    /// until it clears. Step 2 maps the detected code to eTransLanguageCode by member name. It uses
    /// that value as an index into AutoTranslationList, a per-language flag list, and starts
    /// TranslateText only when the flag is true. An empty detection, a missing list or an index
    /// past its end ends the coroutine without translating.
    /// </summary>
    private IEnumerator CoAutoTranslate(string text, string targetLanguage, AdmAuthentication admin)
    {
        //Step 1:Detect Language
        _bRunningDetact = true;
        StartCoroutine(DetectLanguage(text, admin));

        //Waiting Detect Language
        while (_bRunningDetact == true)
            yield return null;

        //Step 2:Translate
        if (string.IsNullOrEmpty(_sourceLanguage))
            yield break;

        // Enum.Parse throws when the code is not a member name of eTransLanguageCode. The
        // exception ends this coroutine, so no translation follows.
        eTransLanguageCode transCode = (eTransLanguageCode)Enum.Parse(typeof(eTransLanguageCode), _sourceLanguage);
        if (NrTSingleton<Language>.Instance.AutoTranslationList == null || NrTSingleton<Language>.Instance.AutoTranslationList.Count <= (int)transCode)
            yield break;

        if (NrTSingleton<Language>.Instance.AutoTranslationList[(int)transCode] == true)
            StartCoroutine(TranslateText(text, targetLanguage, admin));

        yield return null;
    }

    /**
    * Microsoft Translator API
    *  - Detect() : 텍스트 원본 언어 감지
    */
    private IEnumerator DetectLanguage(string sourceText, AdmAuthentication admin)
    {
        // Leaves _sourceLanguage as the detected code, or as an empty string on an HTTP error. The
        // flag is cleared only at the very end so CoAutoTranslate never reads a half-finished
        // value.
        _bRunningDetact = true;
        
        string authToken = "Bearer" + " " + admin.GetAccessToken().access_token;
        string uri = "https://api.microsofttranslator.com/v2/Http.svc/Detect?text=" + WWW.EscapeURL(sourceText);

        var requestHeaders = new Dictionary<string, string>();
        requestHeaders.Add("Authorization", authToken);

        using (WWW www = new WWW(uri, null, requestHeaders))
        {
            yield return www;
            if (string.IsNullOrEmpty(www.error))
            {
                DataContractSerializer dcs = new DataContractSerializer(Type.GetType("System.String"));
                Stream stream = new MemoryStream(www.bytes);
                _sourceLanguage = (string)dcs.ReadObject(stream);
            }
            else
            {
                _sourceLanguage = string.Empty;
                NDream.WDebug.FLogError(www.error);
            }
        }

        _bRunningDetact = false;
    }

    /**
    * Microsoft Translator API
    *  - Translate() : 텍스트 번역
    */
    private IEnumerator TranslateText(string sourceText, string targetLanguage, AdmAuthentication admin)
    {
        // Like Translate, it writes the result onto the CHAT_INFO shown when the request started
        // and refreshes the list.
        CHAT_INFO chat = _chat;
        // The source code detected just before is copied to a local, so the language written back
        // onto chat is the one used for this request.
        string sourceLanguage = _sourceLanguage;
        string uri = "https://api.microsofttranslator.com/v2/Http.svc/Translate?text=" + WWW.EscapeURL(sourceText) + "&from=" + _sourceLanguage + "&to=" + targetLanguage;

        string authToken = "Bearer" + " " + admin.GetAccessToken().access_token;
        var requestHeaders = new Dictionary<string, string>();
        requestHeaders.Add("Authorization", authToken);

        using (WWW www = new WWW(uri, null, requestHeaders))
        {
            yield return www;
            DataContractSerializer dcs = new DataContractSerializer(Type.GetType("System.String"));
            Stream stream = new MemoryStream(www.bytes);
            _transText = (string)dcs.ReadObject(stream);

            chat.TransMessage = _transText;
            chat.SourceLanguage = sourceLanguage;

            NrTSingleton<CHAT.ChatManager>.Instance.UpdateChat(GameDefine.eCHAT_CATEGORY.CHAT_LIST_PUBLIC, 0, chat);

            ChatSystemDlg dlg = UIFormManager.Instance.FindUIForm<ChatSystemDlg>("ChatSystemDlg");
            if (dlg != null && dlg.Visible == true)
                dlg.OnTranslate(chat, targetLanguage);
        }
    }

    //----------------------------
    //Copy & Block
    //----------------------------
    public void Copy()
    {
        // Delegates to ChatSystemDlg and passes the raw equipment text key kept by
        // SetEquipChatInfo together with the entry.
        UIFormManager.Instance.GetUIForm<ChatSystemDlg>("ChatSystemDlg", NDefine.C_UI_NAME_ROOT).Copy(_chat, _equipName);
    }

    public void Block()
    {
        // Builds the block entry from the sender fields of the currently shown CHAT_INFO.
        NrTSingleton<BlockList>.Instance.Send_GS_BLOCKUSER_SET_REQ(new BlockList.BlockMember(_chat.UserIDSender, _chat.GuildNameSender, _chat.LordNameSender, _chat.LordImage, _chat.LordLevel));
    }

    //----------------------------
    //UI Update
    //----------------------------
    public string GetMergeGuildnLordName_Sender()
    {
        // Returns an empty string before any entry has been assigned.
        if (_chat == null)
            return string.Empty;

        return PublicUIMethod.MergeGuildAndLordName(_chat.GuildNameSender, _chat.LordNameSender);
    }


    /// <summary>
    /// Zeroes every link field that Click_Body and Click_Coordinate test. Those handlers check the
    /// fields in a fixed order, so a stale value left from the previous entry would take over
    /// clicks on this one.
    /// </summary>
    private void ClearSystemChatParam()
    {   
        curCityKind = 0;
        curRallyID = 0;
        mailID = 0;
        mailOwnnerID = 0;
        curGuildID = 0;
        curBattleID = 0;
        guildResearchKind = 0;
        guildBuildingObjectID = 0;
    }

    private void PrintNormalMessage(CHAT_INFO chat)
    {
        // The sender decides between the own bubble (User_Me_03, index 2) and the other bubble
        // (User_The_Other_01, index 0).
        if (chat.UserIDSender == NrTSingleton<User>.Instance.UID)
            PrintNormalMessage_Me(chat); // 내가 보낸 채팅
        else
            PrintNormalMessage_Other(chat); // 다른사람이 보낸 채팅
    }

    /// <summary>
    /// ME_NORMAL is 2, so every offset lookup in SetChatInfo and AdjustMessageBox resolves to the
    /// _03 name, time, content and talkbox controls.
    /// </summary>
    private void PrintNormalMessage_Me(CHAT_INFO chat)
    {
        EnableAllChatBox(false);
        EnableChatBox(Components.User_Me_03, true);
        SetChatInfo(ChatTypeIndex.ME_NORMAL, chat);
        AdjustMessageBox(ChatTypeIndex.ME_NORMAL);
    }

    /// <summary>
    /// OTHER_NORMAL is 0, so the offsets resolve to the _01 controls, the only bubble whose name
    /// colour and level box SetSystemMessageIcon touches.
    /// </summary>
    private void PrintNormalMessage_Other(CHAT_INFO chat)
    {
        EnableAllChatBox(false);
        EnableChatBox(Components.User_The_Other_01, true);
        SetChatInfo(ChatTypeIndex.OTHER_NORMAL, chat);
        AdjustMessageBox(ChatTypeIndex.OTHER_NORMAL);
    }

    private void PrintSystemMessage(CHAT_INFO chat)
    {
        if (chat.UserIDSender == NrTSingleton<User>.Instance.UID)
            PrintSystemMessage_Me(chat); // 내 정보 보낸 채팅
        else
            PrintSystemMessage_Other(chat); // 다른사람이 보낸 채팅
    }

    /// <summary>
    /// The equipment bubble uses two fillers. SetEquipmentChatInfo writes the text and header
    /// through ME_SYSTEM (index 3), and SetEquipChatInfo(1, …) fills the item panel. The panel's
    /// controls come in pairs, so 1 selects the _04 and Me variants.
    /// </summary>
    private void PrintSystemMessage_Me(CHAT_INFO chat)
    {
        EnableAllChatBox(false);
        EnableChatBox(Components.User_Me_04, true);

        SetEquipmentChatInfo(ChatTypeIndex.ME_SYSTEM, chat);
        SetEquipChatInfo(1, chat);
    }

    /// <summary>
    /// Mirror of the own case: OTHER_SYSTEM (index 1) for the header, and 0 for the paired
    /// item-panel controls.
    /// </summary>
    private void PrintSystemMessage_Other(CHAT_INFO chat)
    {
        EnableAllChatBox(false);
        EnableChatBox(Components.User_The_Other_02, true);

        SetEquipmentChatInfo(ChatTypeIndex.OTHER_SYSTEM, chat);
        SetEquipChatInfo(0, chat);
    }

    /// <summary>
    /// Notice entries show only Label_Notice_00 and skip AdjustMessageBox, so their height is
    /// whatever the notice layout measures.
    /// </summary>
    private void PrintJoinMessage(CHAT_INFO chat)
    {
        EnableAllChatBox(false);
        EnableChatBox(Components.Notice, true);
        SetText(Components.Label_Notice_00, string.Format(NTextManager.Instance.GetText("UI_CHAT_MESSAGE_INVITE_MEMBER_FORMAT"), PublicUIMethod.MergeGuildAndLordName(chat.GuildNameSender, chat.LordNameSender)));
    }

    private void PrintLeaveMessage(CHAT_INFO chat)
    {
        EnableAllChatBox(false);
        EnableChatBox(Components.Notice, true);
        SetText(Components.Label_Notice_00, string.Format(NTextManager.Instance.GetText("UI_CHAT_MESSAGE_LEAVE_MEMBER_FORMAT"), PublicUIMethod.MergeGuildAndLordName(chat.GuildNameSender, chat.LordNameSender)));
    }

    private void PrintKickMessage(CHAT_INFO chat)
    {
        EnableAllChatBox(false);
        EnableChatBox(Components.Notice, true);
        SetText(Components.Label_Notice_00, string.Format(NTextManager.Instance.GetText("UI_CHAT_MESSAGE_KICK_MEMBER_FORMAT"), PublicUIMethod.MergeGuildAndLordName(chat.GuildNameSender, chat.LordNameSender)));
    }

    private void PrintGuildJoinMessage(CHAT_INFO chat)
    {
        EnableAllChatBox(false);
        EnableChatBox(Components.Notice, true);
        // An empty guild name is passed so that only the lord name appears in the guild log text.
        SetText(Components.Label_Notice_00, string.Format(NTextManager.Instance.GetText("UI_GUILD_LOG_MEMBER_JOIN"), PublicUIMethod.MergeGuildAndLordName(string.Empty, chat.LordNameSender)));
    }

    private void PrintGuildLeaveMessage(CHAT_INFO chat)
    {
        EnableAllChatBox(false);
        EnableChatBox(Components.Notice, true);
        SetText(Components.Label_Notice_00, string.Format(NTextManager.Instance.GetText("UI_GUILD_LOG_MEMBER_LEAVE"), PublicUIMethod.MergeGuildAndLordName(string.Empty, chat.LordNameSender)));
    }

    /// <summary>
    /// Param carries at least three fields: rally id, x and y. The text is rebuilt from a text key
    /// with the sender name, followed by " x:y". ParseCoordinate turns that suffix into a link, and
    /// it also sets coordX and coordY for Click_Body. For example, fields 12, 340 and 560 set
    /// curRallyID to 12, and the message ends in " 340:560".
    /// </summary>
    private void PrintGuildRallyMessage(CHAT_INFO chat)
    {
        EnableAllChatBox(false);
       
        // Any parse failure in the try block is swallowed, leaving every bubble hidden by the
        // EnableAllChatBox call above.
        try 
        {
            if (string.IsNullOrEmpty(_chat.Param))
                return;
            
            // The method reads the _chat field, not its chat parameter; UpdateItem passes that
            // same field, so both name the same entry.
            string[] param_split = _chat.Param.Split(PublicMethod.STR_PREFEX_PARAM_CHAT);
            if (param_split.Length < 3) 
                return;
            
            curRallyID = long.Parse(param_split[0]);
            int x = int.Parse(param_split[1]);
            int y = int.Parse(param_split[2]);
			// The Message is rebuilt from the text key on every update, so redrawing does not
			// stack suffixes.
			_chat.Message = string.Format (NTextManager.Instance.GetText ("PUSH_MESSAGE_ALERT_ENEMY_RALLY_START"), _chat.LordNameSender);
            _chat.Message += string.Format(" {0}:{1}", x, y);
               
            if (_chat.UserIDSender != NrTSingleton<User>.Instance.UID)
            {
                SetActive(Components.User_The_Other_01, true);
                SetChatInfo(ChatTypeIndex.OTHER_NORMAL, _chat);
                AdjustMessageBox(ChatTypeIndex.OTHER_NORMAL);
            }
            else
            {
                SetActive(Components.User_Me_03, true);
                SetChatInfo(ChatTypeIndex.ME_NORMAL, _chat);
                AdjustMessageBox(ChatTypeIndex.ME_NORMAL);
            }
        }
        catch (Exception) {}
    }

    /// <summary>
    /// The _chat parameter hides the field inside this method. The Korean comment below lists the
    /// field order. Field 6 is a flag, field 5 is a name, and field 4 is the text key that receives
    /// the name.
    /// </summary>
    private void PrintMailShareMessage(CHAT_INFO _chat)
    {
        EnableAllChatBox(false);
        try
        {
            if (string.IsNullOrEmpty(_chat.Param))
                return;

            string[] param_split = _chat.Param.Split(PublicMethod.STR_PREFEX_PARAM_CHAT);
            // At least seven fields are required. An eighth, optional field adds a level prefix to
            // the name.
            if (param_split.Length < 7)
                return;

            //Param:
            //우편번호:우편카테고리:우편타입1:배틀번호:Text Value:Name:0(Ai:1)

            _ShareMailInfo._shareUserID = _chat.UserIDSender;
            // The share target is kept on the public _ShareMailInfo, which UpdateItem clears
            // before every dispatch.
            _ShareMailInfo._shareMailID = long.Parse(param_split[0]);
            _ShareMailInfo._shareMailCategory = (GameDefine.eMAIL_CATEGORY)int.Parse(param_split[1]);
            _ShareMailInfo._shareMailType = (GameDefine.eMAIL_TYPE)int.Parse(param_split[2]);
            _ShareMailInfo._shareMailBattleID = long.Parse(param_split[3]);

            // Any non-zero flag makes byUser true. True looks the name up as a text key; zero
            // parses it with AiNameInfo.
            bool byUser = int.Parse(param_split[6]) == 0 ? false : true;

            string name = string.Empty;
            // For example, with eight fields and field 7 = "25", name becomes the UI_COMMON_LEVEL
            // text, then "25", a space and the resolved name.
            if (param_split.Length >= 8)
                name = string.Format("{0}{1} {2}", NTextManager.Instance.GetText("UI_COMMON_LEVEL"),
                                                   param_split[7], (byUser ? NTextManager.Instance.GetText(param_split[5]) : AiNameInfo.Parse(param_split[5])));
            else
                name = byUser ? NTextManager.Instance.GetText(param_split[5]) : AiNameInfo.Parse(param_split[5]);

            _chat.Message = string.Format(NTextManager.Instance.GetText(param_split[4]), name);

            if (_chat.UserIDSender != NrTSingleton<User>.Instance.UID)
            {
                SetActive(Components.User_The_Other_01, true);
                SetChatInfo(ChatTypeIndex.OTHER_NORMAL, _chat);
                AdjustMessageBox(ChatTypeIndex.OTHER_NORMAL);
            }
            else
            {
                SetActive(Components.User_Me_03, true);
                SetChatInfo(ChatTypeIndex.ME_NORMAL, _chat);
                AdjustMessageBox(ChatTypeIndex.ME_NORMAL);
            }
        }
        catch (Exception) { }
    }

    /// <summary>
    /// Param holds x and y. The text key formats them into the message, and ParseCoordinate then
    /// makes the pair clickable and sets coordX and coordY.
    /// </summary>
    private void PrintCoordShareMessage(CHAT_INFO _chat)
    {
        EnableAllChatBox(false);
        try
        {
            if (string.IsNullOrEmpty(_chat.Param))
                return;

            string[] param_split = _chat.Param.Split(PublicMethod.STR_PREFEX_PARAM_CHAT);
            if (param_split.Length < 2)
                return;

            int x = int.Parse(param_split[0]);
            int y = int.Parse(param_split[1]);

            _chat.Message = string.Format(NTextManager.Instance.GetText("UI_BOOKMARK_SHARE_COORDINATE_CHAT"), x, y);

            if (_chat.UserIDSender != NrTSingleton<User>.Instance.UID)
            {
                SetActive(Components.User_The_Other_01, true);
                SetChatInfo(ChatTypeIndex.OTHER_NORMAL, _chat);
                AdjustMessageBox(ChatTypeIndex.OTHER_NORMAL);
            }
            else
            {
                SetActive(Components.User_Me_03, true);
                SetChatInfo(ChatTypeIndex.ME_NORMAL, _chat);
                AdjustMessageBox(ChatTypeIndex.ME_NORMAL);
            }
        }
        catch (Exception) { }
    }

    //"{0}{1}님이 광고 상자에서 고급 낙하산 상자를 {2}개 뽑았습니다!"
    private void PrintFreePackageShareMessage(CHAT_INFO _chat)
    {
        // Param holds an item kind and a count. The item's localized name and the count go into
        // the boast text. An unknown item kind gives a null info, and the resulting exception is
        // swallowed, leaving nothing shown.
        EnableAllChatBox(false);
        try
        {
            if (string.IsNullOrEmpty(_chat.Param))
                return;

            string[] param_split = _chat.Param.Split(PublicMethod.STR_PREFEX_PARAM_CHAT);
            if (param_split.Length < 2)
                return;

            int itemKind = int.Parse(param_split[0]);
            int count = int.Parse(param_split[1]);

            ItemInfoData info = Datas.ItemInfo.Find(itemKind);

            string guildName = string.Empty;
            // The guild part is bracketed only when the sender has a guild name; otherwise it
            // stays empty.
            if (_chat.GuildNameSender.Length > 0)
                guildName = string.Format("[{0}]", _chat.GuildNameSender);

            _chat.Message = string.Format(NTextManager.Instance.GetText("UI_CHAT_SYSTEM_BOAST_FREEPACKAGE_LUCKY"), guildName, _chat.LordNameSender, NTextManager.Instance.GetText(info.Name), count);

            // Always drawn in the other-sender bubble with system styling, whoever sent it.
            SetActive(Components.User_The_Other_01, true);
            SetSystemChatFreePackageInfo(ChatTypeIndex.OTHER_NORMAL, _chat);
            AdjustMessageBox(ChatTypeIndex.OTHER_NORMAL);
        }
        catch (Exception) { }
    }

    private void PrintCommonChat(CHAT_INFO chat)
    {
       
    }

    private void PrintCommonChat_TextKey(CHAT_INFO chat)
    {
       
    }

    private void PrintDisassembleMessage(CHAT_INFO chat)
    {
		// Unlike the other try-wrapped printers, failures here do not hide the entry. The catch
		// clears the message, and the bubble is still shown below.
		EnableAllChatBox(false);
       
        try 
        {
            if (string.IsNullOrEmpty(_chat.Param))
                return;
            
            string[] param_split = _chat.Param.Split(PublicMethod.STR_PREFEX_PARAM_CHAT);
            if (param_split.Length < 2) 
                return;
            
            int			    itemKind 	= int.Parse (param_split [0]);
            int			    count 		= int.Parse (param_split [1]);

            ItemInfoData    info        = Datas.ItemInfo.Find(itemKind);
            _chat.Message = string.Format(NTextManager.Instance.GetText("TEARDOWN_CRITICAL_SUCCESS_CHATING"),
                PublicUIMethod.MergeGuildAndLordName(_chat.GuildNameSender, _chat.LordNameSender), NTextManager.Instance.GetText(info.Name), count);

        }
        catch (Exception) 
        {
            // A parse or lookup failure leaves an empty message in a bubble that still carries the
            // disassemble system header.
            _chat.Message = string.Empty;
        }

        SetActive(Components.User_The_Other_01, true);
        SetSystemChatDisassemble(ChatTypeIndex.OTHER_NORMAL, _chat);
		AdjustMessageBox (ChatTypeIndex.OTHER_NORMAL);
    }

    //길드점령 메세지
    private void PrintMailOccupationRemainTimeMessage(CHAT_INFO chat)
    {
        // Occupation announcements carry the city kind in UserIDSender, not a user id. Storing it
        // in curCityKind makes taps on the message move to that trade city. Param is split outside
        // any try block, so exceptions here propagate to UpdateItem's caller.
        EnableAllChatBox(false);

        int cityKind = (int)chat.UserIDSender;
        long remainTime = 0;

        curCityKind = cityKind;

        string[] param_split = _chat.Param.Split(PublicMethod.STR_PREFEX_PARAM_CHAT);
        // The remaining time is read from the first field, but only when at least two fields
        // exist; otherwise it prints 0.
        if(param_split.Length >= 2)
            remainTime = long.Parse(param_split[0]);

        string cityName = string.Empty;

        TradecityInfoData info = Datas.TradecityInfo.Find(cityKind);
        if (info != null)
        {
            // The "[url= 0]" link wraps the city name, so a tap on the name reaches
            // Click_Coordinate. That handler routes to Click_MoveTradeCity because curCityKind is
            // set, and never parses the url text. The 0 in the tag has no colon after it, so
            // ParseCoordinate leaves it alone.
            cityName = string.Format("[url= 0][u][{0}]{1}[/u][-][/url]", "A5E945", 
                                                                         NTextManager.Instance.GetText(info.Name));
        }

       _chat.Message = string.Format(NTextManager.Instance.GetText("UI_TRADE_ANNOUNCE_CITY_WAR_TIME_REMAIN_FORMAT_01"), cityName, remainTime); 

        SetActive(Components.User_The_Other_01, true);
        SetSystemChatInfo(ChatTypeIndex.OTHER_NORMAL, _chat);
        AdjustMessageBox(ChatTypeIndex.OTHER_NORMAL);

    }

    /// <summary>
    /// Same city-link layout as the remaining-time message, without any param fields.
    /// </summary>
    private void PrintMailOccupationWarStartMessage(CHAT_INFO chat)
    {
        EnableAllChatBox(false);

        int cityKind = (int)chat.UserIDSender;

        curCityKind = cityKind;

        string cityName = string.Empty;

        TradecityInfoData info = Datas.TradecityInfo.Find(cityKind);
        if (info != null)
        {
            cityName = string.Format("[url= 0][u][{0}]{1}[/u][-][/url]", "A5E945",
                                                                         NTextManager.Instance.GetText(info.Name));
        }

        _chat.Message = string.Format(NTextManager.Instance.GetText("UI_TRADE_ANNOUNCE_CITY_WAR_START_FORMAT_01"), cityName);

        SetActive(Components.User_The_Other_01, true);
        SetSystemChatInfo(ChatTypeIndex.OTHER_NORMAL, _chat);
        AdjustMessageBox(ChatTypeIndex.OTHER_NORMAL);
    }

     /// <summary>
     /// Shown as a plain notice; this path sets no link fields.
     /// </summary>
     private void PrintMailOccupationWarEndTimeMessage(CHAT_INFO chat)
    {
        EnableAllChatBox(false);
        EnableChatBox(Components.Notice, true);
        SetText( Components.Label_Notice_00, string.Format(NTextManager.Instance.GetText("UI_OCCUPY_ALERT_OCCUPY_END_MESSAGE"), PublicUIMethod.MergeGuildAndLordName(string.Empty, chat.LordNameSender)));
    }

    /// <summary>
    /// Same as the war start message, using the end text key.
    /// </summary>
    private void PrintMailOccupationWarEndMessage(CHAT_INFO chat)
    {
        EnableAllChatBox(false);

        int cityKind = (int)chat.UserIDSender;

        curCityKind = cityKind;

        string cityName = string.Empty;

        TradecityInfoData info = Datas.TradecityInfo.Find(cityKind);
        if (info != null)
        {
            cityName = string.Format("[url= 0][u][{0}]{1}[/u][-][/url]", "A5E945",
                                                                         NTextManager.Instance.GetText(info.Name));
        }

        _chat.Message = string.Format(NTextManager.Instance.GetText("UI_TRADE_ANNOUNCE_CITY_WAR_END_FORMAT_01"), cityName);

        SetActive(Components.User_The_Other_01, true);
        SetSystemChatInfo(ChatTypeIndex.OTHER_NORMAL, _chat);
        AdjustMessageBox(ChatTypeIndex.OTHER_NORMAL);
    }

    //"릴레이 점령 성공! 오버 이블에 우편을 보내고 있습니다!"
    private void PrintMailOccupationRealyWinMessage(CHAT_INFO chat)
    {
        // Fields 0 and 1 give the mail id and owner, which make Click_Body open the occupation
        // dialog. Field 2 gives the guild id passed to that dialog, and field 3 gives the battle
        // id. Missing fields keep the zeros from ClearSystemChatParam.
        EnableAllChatBox(false);

        int cityKind = (int)chat.UserIDSender;
        curCityKind = cityKind;
        curBattleID = 0;

        string[] param_split = _chat.Param.Split(PublicMethod.STR_PREFEX_PARAM_CHAT);
        if(param_split.Length >= 2)
        {
            mailID = long.Parse(param_split[0]);
            mailOwnnerID = long.Parse(param_split[1]);
        }

        if(param_split.Length >= 3)
            curGuildID = long.Parse(param_split[2]);

        if (param_split.Length >= 4)
            curBattleID = long.Parse(param_split[3]);

        string cityName = string.Empty;
        string fullText = string.Empty;

        TradecityInfoData info = Datas.TradecityInfo.Find(cityKind);
        if (info != null)
        {
            cityName = string.Format("[url={0}][u][{1}]{2}[/u][-][/url]", 0, "A5E945",
                                                                         NTextManager.Instance.GetText(info.Name));
        }

		// The sender's guild and lord names are each wrapped in a colour tag before they go into
		// the text key.
		string guildName = string.Format("[{0}][{1}][-]", "FFD800FF", chat.GuildNameSender);
		string userName = string.Format("[{0}]{1}[-]", "FFD800FF", chat.LordNameSender);

		string title = string.Format(NTextManager.Instance.GetText("UI_TRADE_CITY_OCCUPY_RELAY_WIN_01"), guildName,userName, 
                                                        cityName);

        // fullText stays empty, so the message is the title followed by two line breaks.
        _chat.Message = string.Format("{0}\r\n\r\n{1}", title, fullText);

        SetActive(Components.User_The_Other_01, true);
        SetSystemChatInfo(ChatTypeIndex.OTHER_NORMAL, _chat);
        AdjustMessageBox(ChatTypeIndex.OTHER_NORMAL);
    }

    //"교전 점령 성공!\r\n오버 이블에 비행기를 보내는 데 성공했습니다."
    private void PrintMailOccupationStrugleWinMessage(CHAT_INFO chat)
    {
        // Fields 0 and 1, a send time and a result, are each wrapped in colour tags and passed as
        // the fourth and fifth format arguments. With fewer than two fields both stay empty.
        EnableAllChatBox(false);

        int cityKind = (int)chat.UserIDSender;
        curCityKind = cityKind;
        
        string[] param_split = _chat.Param.Split(PublicMethod.STR_PREFEX_PARAM_CHAT);
        string sendTimeMessage = string.Empty;
        string resultMessage = string.Empty;
        if(param_split.Length >= 2)
        {
            sendTimeMessage = string.Format("[{0}][{1}][-]", "FFD800FF", param_split[0]);
            resultMessage = string.Format("[{0}]{1}[-]", "FFD800FF", param_split[1]);
        }

        string cityName = string.Empty;
        TradecityInfoData info = Datas.TradecityInfo.Find(cityKind);
        if (info != null)
        {
            cityName = string.Format("[url={0}][u][{1}]{2}[/u][-][/url]", 0, "A5E945",
                                                                         NTextManager.Instance.GetText(info.Name));
        }


		string guildName = string.Format("[{0}][{1}][-]", "FFD800FF", chat.GuildNameSender);
		string userName = string.Format("[{0}]{1}[-]", "FFD800FF", chat.LordNameSender);


		_chat.Message = string.Format(NTextManager.Instance.GetText("UI_TRADE_CITY_OCCUPY_STRUGGLE"), guildName,userName, 
                                                            cityName, sendTimeMessage, resultMessage);

        SetActive(Components.User_The_Other_01, true);
        SetSystemChatInfo(ChatTypeIndex.OTHER_NORMAL, _chat);
        AdjustMessageBox(ChatTypeIndex.OTHER_NORMAL);
    }

    //귀환 출격
    private void PrintMailOccupationSailBackMessage(CHAT_INFO chat)
    {
        // Sender guild and lord name are joined into a single coloured source name for the text
        // key.
        EnableAllChatBox(false);

        int cityKind = (int)chat.UserIDSender;
        curCityKind = cityKind;

        string cityName = string.Empty;

        TradecityInfoData info = Datas.TradecityInfo.Find(cityKind);
        if (info != null)
        {
            cityName = string.Format("[url={0}][u][{1}]{2}[/u][-][/url]", 0, "A5E945", 
                                                                         NTextManager.Instance.GetText(info.Name));
        }
			
		string guildName = string.Format("[{0}][{1}][-]", "FFD800FF", chat.GuildNameSender );
		string userName = string.Format("[{0}]{1}[-]", "FFD800FF", chat.LordNameSender);

		string sourceName = guildName + userName;

		_chat.Message = string.Format(NTextManager.Instance.GetText("UI_TRADE_CITY_OCCUPY_SAIL_BACK"), sourceName, cityName);

        SetActive(Components.User_The_Other_01, true);
        SetSystemChatInfo( ChatTypeIndex.OTHER_NORMAL, _chat);
        AdjustMessageBox(ChatTypeIndex.OTHER_NORMAL);
    }

    private void PrintMailOccupationEmptyWinMessage(CHAT_INFO _chat)
    {
    }

    /// <summary>
    /// Reads the same mail, guild and battle fields as the relay win, plus fields 4 and 5 as a
    /// second guild and user name. The second guild and user come before the city in the format
    /// arguments.
    /// </summary>
    private void PrintMailOccupationDeffenderSucces(CHAT_INFO chat)
    {
        EnableAllChatBox(false);

        int cityKind = (int)chat.UserIDSender;

        curCityKind = cityKind;
        curBattleID = 0;

        string guild = string.Empty;
        string user = string.Empty;

        string cityName = string.Empty;
        string fullText = string.Empty;

        string[] param_split = _chat.Param.Split(PublicMethod.STR_PREFEX_PARAM_CHAT);
        if(param_split.Length >= 2)
        {
            mailID = long.Parse(param_split[0]);
            mailOwnnerID = long.Parse(param_split[1]);
        }
        if(param_split.Length >= 3)
            curGuildID = long.Parse(param_split[2]);

        if(param_split.Length >= 4)
            curBattleID = long.Parse(param_split[3]);

        if(param_split.Length >= 5)
            guild = string.Format("[{0}][{1}][-]", "FFD800FF", param_split[4]);
        if(param_split.Length >= 6)
            user = string.Format("[{0}]{1}[-]", "FFD800FF", param_split[5]);
        
        TradecityInfoData info = Datas.TradecityInfo.Find(cityKind);
        if (info != null)
        {
            cityName = string.Format("[url={0}][u][{1}]{2}[/u][-][/url]", 0, "A5E945",
                                                                         NTextManager.Instance.GetText(info.Name));
        }

        string guildName = string.Format("[{0}][{1}][-]", "FFD800FF", chat.GuildNameSender);
        string userName = string.Format("[{0}]{1}[-]", "FFD800FF", chat.LordNameSender);

        string title = string.Format(NTextManager.Instance.GetText("UI_TRADE_CITY_OCCUPY_DEFENCE_SUCCES"), guildName, userName, 
                                        guild, user, cityName);

        _chat.Message = string.Format("{0}\r\n\r\n{1}", title, fullText);

        SetActive(Components.User_The_Other_01, true);
        SetSystemChatInfo(ChatTypeIndex.OTHER_NORMAL, _chat);
        AdjustMessageBox(ChatTypeIndex.OTHER_NORMAL);
    }

    /// <summary>
    /// Only fields 3 and 4 are read here, as a second pair of coloured names; the city kind again
    /// comes from UserIDSender.
    /// </summary>
    private void PrintMailOccupationStrikeAttackSuccessMessage(CHAT_INFO chat)
    {
        EnableAllChatBox(false);

        int cityKind = (int)chat.UserIDSender;

        curCityKind = cityKind;

        string[] param_split = _chat.Param.Split(PublicMethod.STR_PREFEX_PARAM_CHAT);
        string guildName = string.Empty;
        string userName = string.Empty;
        string cityName = string.Empty;

        TradecityInfoData info = Datas.TradecityInfo.Find(cityKind);
        if (info != null)
        {
            cityName = string.Format("[url={0}][u][{1}]{2}[/u][-][/url]", 0, "A5E945", 
                                                                         NTextManager.Instance.GetText(info.Name));
        }


		guildName = string.Format("[{0}][{1}][-]", "FFD800FF", chat.GuildNameSender);
		userName = string.Format("[{0}]{1}[-]", "FFD800FF", chat.LordNameSender);

		string user1 = string.Empty;
		string user2 = string.Empty;
		if(param_split.Length >= 4)
			user1 = string.Format("[{0}][{1}][-]", "FFD800FF", param_split[3]);
		if(param_split.Length >= 5)
			user2 = string.Format("[{0}]{1}[-]", "FFD800FF", param_split[4]);

		_chat.Message = string.Format(NTextManager.Instance.GetText("UI_TRADE_CITY_AIRSTRIKE_OFFENSE_SUCCESS"), guildName, userName, 
                                                                user1, user2, cityName);

        SetActive(Components.User_The_Other_01, true);
        SetSystemChatInfo(ChatTypeIndex.OTHER_NORMAL, _chat);
        AdjustMessageBox(ChatTypeIndex.OTHER_NORMAL);
    }

    /// <summary>
    /// Same layout as the strike attack message, except that the two names from fields 3 and 4 are
    /// also underlined.
    /// </summary>
    private void PrintMailOccupationStrikeDefenseSuccessMessage(CHAT_INFO chat)
    {
        EnableAllChatBox(false);

        int cityKind = (int)chat.UserIDSender;
        curCityKind = cityKind;

        string[] param_split = _chat.Param.Split(PublicMethod.STR_PREFEX_PARAM_CHAT);
        string guildName = string.Empty;
        string userName = string.Empty;
        string cityName = string.Empty;

        TradecityInfoData info = Datas.TradecityInfo.Find(cityKind);
        if (info != null)
        {
            cityName = string.Format("[url={0}][u][{1}]{2}[/u][-][/url]", 0, "A5E945", 
                                                                         NTextManager.Instance.GetText(info.Name));
        }
			
		guildName = string.Format("[{0}][{1}][-]", "FFD800FF", chat.GuildNameSender);
		userName = string.Format("[{0}]{1}[-]", "FFD800FF", chat.LordNameSender);

		string user1 = string.Empty;
		string user2 = string.Empty;
		if(param_split.Length >= 4)
			user1 = string.Format("[u][{0}][{1}][/u][-]", "FFD800FF", param_split[3]);
		if(param_split.Length >= 5)
			user2 = string.Format("[u][{0}]{1}[/u][-]", "FFD800FF", param_split[4]);

		_chat.Message = string.Format(NTextManager.Instance.GetText("UI_TRADE_CITY_AIRSTRIKE_DEFENSE_SUCCESS"), guildName, userName, 
																user1, user2, cityName);

        SetActive(Components.User_The_Other_01, true);
        SetSystemChatInfo(ChatTypeIndex.OTHER_NORMAL, _chat);
        AdjustMessageBox(ChatTypeIndex.OTHER_NORMAL);
    }

    // 각인성공 메세지 추가 Start
    private void PrintReforgeMessage(CHAT_INFO chat)
    {
        // Uses the equipment bubble. SetEquipChatInfo fills the item panel and SetReforgeChat
        // writes the text. Here the item panel is filled before the text, the reverse of
        // PrintSystemMessage_Me.
        EnableAllChatBox(false);

        if (chat.UserIDSender == NrTSingleton<User>.Instance.UID)
        {
            EnableChatBox(Components.User_Me_04, true);

            SetEquipChatInfo(1, chat);
            SetReforgeChat(ChatTypeIndex.ME_SYSTEM, chat);
        }
        else
        {
            EnableChatBox(Components.User_The_Other_02, true);

            SetEquipChatInfo(0, chat);
            SetReforgeChat(ChatTypeIndex.OTHER_SYSTEM, chat);
        }
        
    }
    // End

    //----------------------------
    //UI Update Subfunction
    //----------------------------
    private void EnableAllChatBox(bool enable)
    {
        // Hides all five top-level containers so that each Print method can turn on exactly one.
        GetGameObject(Components.User_Me_03).SetActive(enable);
        GetGameObject(Components.User_Me_04).SetActive(enable);
        GetGameObject(Components.User_The_Other_01).SetActive(enable);
        GetGameObject(Components.User_The_Other_02).SetActive(enable);
        GetGameObject(Components.Notice).SetActive(enable);
    }

    private void EnableChatBox(Components comp, bool enable)
    {
        GetGameObject(comp).SetActive(enable);
    }

    /// <summary>
    /// The message, name, level and time labels all come from index offsets. For example, ME_NORMAL
    /// (2) selects Label_LordName_03, Label_UserLevel3 and Label_Time_03.
    /// </summary>
    private void SetChatInfo(ChatTypeIndex index, CHAT_INFO chat)
    {
        SetSystemMessageIcon(false);
        SetMessage(index, chat.Message);
        // The translation line reads the _chat field and _chatTypeIndex, not this method's
        // parameters.
        if (!string.IsNullOrEmpty(_chat.TransMessage))
            SetTransMsg(_chatTypeIndex, _chat.TransMessage);
        SetName((Components)((int)Components.Label_LordName_01 + (int)index), chat);
        SetLevel((Components)((int)Components.Label_UserLevel1 + (int)index), chat.LordLevel);
        SetTime((Components)((int)Components.Label_Time_01 + (int)index), chat);
        SetProfileImage(index, chat);
    }

    /// <summary>
    /// Only the first bubble's level box, guild mark and name label are switched, whatever bubble
    /// is in use. System style shows the mark, hides the level box and turns the name white.
    /// </summary>
    private void SetSystemMessageIcon(bool system)
    {
        if(system == true)
        {
            GetGameObject(Components.Sprite_LevelBox1).SetActive(false);
            GetGameObject(Components.Sprite_Marigold).SetActive(true);

            GetControl<UILabel>(Components.Label_LordName_01).color = Color.white;
        }
        else
        {
            GetGameObject(Components.Sprite_LevelBox1).SetActive(true);
            GetGameObject(Components.Sprite_Marigold).SetActive(false);

            GetControl<UILabel>(Components.Label_LordName_01).color = new Color32(173, 184, 204, 255);
        }
    }

    /// <summary>
    /// Both icon variants are hidden first, then exactly one is shown. A sprite is shown directly
    /// for entries with ChatID 0 or when a default sprite name is given. Otherwise the profile
    /// loader reports back through a callback.
    /// </summary>
    private void SetProfileImage(ChatTypeIndex index, CHAT_INFO chat, string defaultChatStr = "")
    {
        SetActive((Components)((int)Components.Sprite_Icon_Lord_01 + (int)index), false);
        SetActive((Components)((int)Components.Texture_Icon_Lord_01 + (int)index), false);

        if (chat.ChatID == 0 || defaultChatStr != string.Empty)
        {
            SetSprite((Components)((int)Components.Sprite_Icon_Lord_01 + (int)index), defaultChatStr);
            SetActive((Components)((int)Components.Sprite_Icon_Lord_01 + (int)index), true);
        }
        else
        {
            UserProfile.ProfileImageManager other_manager = new UserProfile.ProfileImageManager();
            UserProfile.ProfileImage other_image = new UserProfile.ProfileImage(chat.LordProfilePath, chat.LordImage, null);
            // The result arrives in the callback. A loaded texture goes to the texture icon, and a
            // valid image id without a texture uses its small sprite name. A zero image id falls
            // back to the chat's LordImage.
            other_manager.GetOtherProfileImage(other_image, (img) =>
            {
                if (img.imageID != 0)
                {
                    if (img.profileTexutre != null)
                    {
                        GetControl<UITexture>((Components)((int)Components.Texture_Icon_Lord_01 + (int)index)).mainTexture = img.profileTexutre;
                        SetActive((Components)((int)Components.Texture_Icon_Lord_01 + (int)index), true);
                    }
                    else
                    {
                        SetSprite((Components)((int)Components.Sprite_Icon_Lord_01 + (int)index), UserProfile.Common.GetSmallImageName2(img.imageID));
                        SetActive((Components)((int)Components.Sprite_Icon_Lord_01 + (int)index), true);
                    }
                }
                else
                {
                    SetSprite((Components)((int)Components.Sprite_Icon_Lord_01 + (int)index), UserProfile.Common.GetSmallImageName2(chat.LordImage));
                    SetActive((Components)((int)Components.Sprite_Icon_Lord_01 + (int)index), true);
                }


            });
        }
    }

    /// <summary>
    /// The equipment is rebuilt from Param. If parsing fails, the method returns before any label
    /// is touched.
    /// </summary>
    private void SetEquipmentChatInfo(ChatTypeIndex index, CHAT_INFO chat)
    {
        SetSystemMessageIcon(false);

        EQUIPMENT_INFO pData = EQUIPMENT_INFO.FromString(chat.Param);
        if (pData == null)
            return;

        pData.RefreshDisplayInfo(false, 0, 0);

        string message;

        switch ((GameDefine.eCHAT_TYPE)chat.ChatType)
        {
            case GameDefine.eCHAT_TYPE.SYSTEM_GACHA_2TIER:
                message = string.Format(NTextManager.Instance.GetText("UI_CHAT_SYSTEM_TWO_TIER_GRADE_ENCHANT"),
                                              PublicUIMethod.GetEquipmentGradeColorForText(pData._grade),
                                              pData.GetDisplayInfo().Name);
            break;
            case GameDefine.eCHAT_TYPE.GRADE_SHARE: //던젼축하
                // For GRADE_SHARE the Message itself is split by the gacha-dungeon separator and
                // must give exactly three parts: a text key and two arguments. Any other count
                // returns without writing the message.
                string[] sharedMessage = chat.Message.Split(GameDefine.STR_PREFEX_PARAM_GACHA_DUNGEON_SUCCESS);
                
                if (sharedMessage.Length != 3)
                    return;

                message = string.Format(NTextManager.Instance.GetText(sharedMessage[0]),
                    sharedMessage[1],
                    sharedMessage[2]);
            break;
            // Any other chat type, including CHAT_SYSTEM, which UpdateItem also sends here,
            // returns before message, name, level, time and icon are set.
            default:
                return;
        }

        SetMessage(index, message);
        SetName((Components)((int)Components.Label_LordName_01 + (int)index), chat);
        SetLevel((Components)((int)Components.Label_UserLevel1 + (int)index), chat.LordLevel);
        SetTime((Components)((int)Components.Label_Time_01 + (int)index), chat);
        SetProfileImage(index, chat);
    }

    /// <summary>
    /// System layout: the lord name label is replaced by a tag made of the bracketed city war title
    /// followed by the system sender text. The icon uses the fixed MariGold_pic sprite.
    /// </summary>
    private void SetSystemChatInfo(ChatTypeIndex index, CHAT_INFO chat)
    {
        SetSystemMessageIcon(true);
        SetMessage(index, chat.Message);

        string tag = string.Format("[{0}]", NTextManager.Instance.GetText("CITY_WAR_TITLE"));
        string system = string.Format("{0}", NTextManager.Instance.GetText("SYSTEM_MAIL_FROM_MARIGOLD"));

        string fullTag = string.Format("{0}{1}", tag, system);

        if (!string.IsNullOrEmpty(_chat.TransMessage))
            SetTransMsg(_chatTypeIndex, _chat.TransMessage);

        SetText((Components)((int)Components.Label_LordName_01 + (int)index), fullTag);
        SetLevel((Components)((int)Components.Label_UserLevel1 + (int)index), chat.LordLevel);
        SetTime((Components)((int)Components.Label_Time_01 + (int)index), chat);
        SetProfileImage(index, chat, "MariGold_pic");
    }
    
    /// <summary>
    /// Same as SetSystemChatInfo, but the bracketed part of the tag is the free package title.
    /// </summary>
    private void SetSystemChatFreePackageInfo(ChatTypeIndex index, CHAT_INFO chat)
    {
        SetSystemMessageIcon(true);
        SetMessage(index, chat.Message);

        string tag = string.Format("[{0}]", NTextManager.Instance.GetText("FREEPACKAGE_KIND_3330001_NAME"));
        string system = string.Format("{0}", NTextManager.Instance.GetText("SYSTEM_MAIL_FROM_MARIGOLD"));

        string fullTag = string.Format("{0}{1}", tag, system);

        if (!string.IsNullOrEmpty(_chat.TransMessage))
            SetTransMsg(_chatTypeIndex, _chat.TransMessage);

        SetText((Components)((int)Components.Label_LordName_01 + (int)index), fullTag);
        SetLevel((Components)((int)Components.Label_UserLevel1 + (int)index), chat.LordLevel);
        SetTime((Components)((int)Components.Label_Time_01 + (int)index), chat);
        SetProfileImage(index, chat, "MariGold_pic");
    }

    /// <summary>
    /// Same as SetSystemChatInfo, but the bracketed part of the tag is the workshop disassemble
    /// title.
    /// </summary>
    private void SetSystemChatDisassemble(ChatTypeIndex index, CHAT_INFO chat)
    {
        SetSystemMessageIcon(true);
        SetMessage(index, chat.Message);

        string tag = string.Format("[{0}]", NTextManager.Instance.GetText("UI_WORKSHOP_DISASSEMBLE"));
        string system = string.Format("{0}", NTextManager.Instance.GetText("SYSTEM_MAIL_FROM_MARIGOLD"));

        string fullTag = string.Format("{0}{1}", tag, system);

        if (!string.IsNullOrEmpty(_chat.TransMessage))
            SetTransMsg(_chatTypeIndex, _chat.TransMessage);

        SetText((Components)((int)Components.Label_LordName_01 + (int)index), fullTag);
        SetLevel((Components)((int)Components.Label_UserLevel1 + (int)index), chat.LordLevel);
        SetTime((Components)((int)Components.Label_Time_01 + (int)index), chat);
        SetProfileImage(index, chat, "MariGold_pic");
    }

    /// <summary>
    /// chat.Message is treated as a text key and formatted with the grade colour and the
    /// equipment's display name taken from Param. The system icon style is applied even though the
    /// regular name label is filled.
    /// </summary>
    private void SetReforgeChat(ChatTypeIndex index, CHAT_INFO chat) // 각인성공 메세지 추가
    {
        SetSystemMessageIcon(true);

        EQUIPMENT_INFO pData = EQUIPMENT_INFO.FromString(chat.Param);
        if (pData == null)
            return;

        pData.RefreshDisplayInfo(false, 0, 0);

        var message = string.Format(NTextManager.Instance.GetText(chat.Message), PublicUIMethod.GetEquipmentGradeColorForText(pData._grade), pData.GetDisplayInfo().Name);
                
        SetMessage(index, message);
        SetName((Components)((int)Components.Label_LordName_01 + (int)index), chat);
        SetLevel((Components)((int)Components.Label_UserLevel1 + (int)index), chat.LordLevel);
        SetTime((Components)((int)Components.Label_Time_01 + (int)index), chat);
        SetProfileImage(index, chat);
    }

    /// <summary>
    /// Param is split on '&amp;' and needs at least six fields. Field 1 is the grade, field 2 the
    /// appearance, and fields 3 to 5 are colon lists of materials, flat values and percentages. The
    /// value and percentage lists are indexed by material position, so each must be at least as
    /// long as the material list or the lookup throws.
    /// </summary>
    private void SetEquipChatInfo(int index, CHAT_INFO chat)
    {
        if (string.IsNullOrEmpty(chat.Param))
            return;

        // For example, "x&3&7&101:0:205&10:0:5&150:0:250" gives grade 3, appearance 7, materials
        // [101, 0, 205], values [10, 0, 5] and percentages [150, 0, 250]. Field 0 is not read
        // here.
        string[] split = chat.Param.Split('&');
        if (split.Length < 6)
            return;
        short grade = short.Parse(split[1]);
        short appearance = short.Parse(split[2]);

        List<int> materials = new List<int>();
        string[] split2 = split[3].Split(':');
        for (int i = 0; i < split2.Length; i++)
            materials.Add(int.Parse(split2[i]));

        List<float> values = new List<float>();
        string[] split3 = split[4].Split(':');
        for (int i = 0; i < split3.Length; i++)
            values.Add(float.Parse(split3[i]));

        List<float> percentages = new List<float>();
        string[] split4 = split[5].Split(':');
        for (int i = 0; i < split4.Length; i++)
            percentages.Add(float.Parse(split4[i]));

        StringBuilder buf_desc = new StringBuilder();
        StringBuilder buf_buff = new StringBuilder();

        // Builds one description line and one value line per usable material. Zero slots, unknown
        // materials and buffs without a stat are skipped, so the two columns stay aligned.
        for (int i = 0; i < materials.Count; i++)
        {
            if (materials[i] <= 0)
                continue;

            CraftEquipmentMaterialInfoData equipmentMaterialInfo = Datas.CraftEquipmentMaterialInfo.Find(materials[i]);
            if(equipmentMaterialInfo == null)
            {
                NDream.WDebug.FLogError("materialInfo == null");
                continue;
            }

            // GetBuffInfo is indexed by the total slot count, zeros included. A material whose
            // UidSlotLength is smaller than that count is skipped.
            if (materials.Count > equipmentMaterialInfo.UidSlotLength)
                continue;

            BuffInfoData buffInfo = equipmentMaterialInfo.GetBuffInfo(materials.Count);

            if (buffInfo.StatKindLength == 0)
                continue;

            StatDefineData statDefine = Datas.StatDefine.Find(buffInfo.GetStatKind(0));
            if (statDefine == null)
                continue;

            double buffValue = 0;
            string unitValueType = string.Empty;

            if (buffInfo.IsPercentage())
            {
                // Percentages are stored scaled by 100, so 150 becomes 1.5 before GetPrintedValue
                // converts it for the stat's target type.
                buffValue = percentages[i] / 100.0f;
                unitValueType = PublicUIMethod.GetPercentString();
            }
            else
            {
                buffValue = values[i];
                unitValueType = string.Empty;
            }

            buffValue = statDefine.GetPrintedValue(buffValue, buffInfo.TargetType);

            buf_desc.AppendLine(NTextManager.Instance.GetText(equipmentMaterialInfo.BuffDesc));
            buf_buff.AppendLine(PublicUIMethod.GetBuffString(buffValue, unitValueType));
        }

        // If the appearance is unknown, the method logs and returns. The buff text built above is
        // then never shown, and the item labels keep their previous content.
        CraftEquipmentAppearanceInfoData appearanceInfo = Datas.CraftEquipmentAppearanceInfo.Find(appearance);
        if (appearanceInfo == null)
        {
            NDream.WDebug.FLogError("appearanceInfo == null");
            return;
        }

        UIAtlas atlas = AtlasManager.Instance.Get(appearanceInfo.IconAtlas);
        UISprite icon = GetControl<UISprite>((Components)((int)Components.Sprite_Item_01 + index));
        if (icon != null)
        {
            icon.atlas = atlas;
            icon.spriteName = appearanceInfo.Icon;
        }

        int materialKind = 0;
        // The first positive material picks the name prefix; with none, 0 is passed.
        for(int i = 0; i < materials.Count; ++i)
        {
            if (materials[i] > 0)
            {
                materialKind = materials[i];
                break;
            }
        }
        string name_merge = PublicUIMethod.AddPrefixToEquipmentByMaterialKind(materialKind, NTextManager.Instance.GetText(appearanceInfo.Name));

        SetText((Components)((int)Components.Label_Item_Name_01 + index), name_merge);
        // The raw text key is stored, not name_merge; Copy uses this value.
        _equipName = appearanceInfo.Name;
        GetControl<UILabel>( (Components)((int)Components.Label_Item_Name_01 + index) ).color = PublicUIMethod.GetEquipmentGradeColor(grade);
        
        SetText((Components)((int)Components.Label_Item_Data_01 + index), buf_desc.ToString());
        SetText((Components)((int)Components.Label_Item_Price_01 + index), buf_buff.ToString());

        // index 0 or 1 selects the Other or Me tier root and, through the interleaved enum, the
        // matching six sprite, glow and label sets.
        _tierBarometer = new TierBarometer(GetGameObject((Components)((int)Components.Other_TierInfo + index)));

        _tierBarometer.Add(
            GetControl<UISprite>((Components)((int)Components.Sprite_Other01 + index)), 
            null,
            GetControl<UISprite>((Components)((int)Components.Sprite_Other01_glow + index)), 
            GetControl<UILabel>((Components)((int)Components.Label_OtherTier01 + index)));

        _tierBarometer.Add(
            GetControl<UISprite>((Components)((int)Components.Sprite_Other02 + index)), 
            null,
            GetControl<UISprite>((Components)((int)Components.Sprite_Other02_glow + index)), 
            GetControl<UILabel>((Components)((int)Components.Label_OtherTier02 + index)));

        _tierBarometer.Add(
            GetControl<UISprite>((Components)((int)Components.Sprite_Other03 + index)), 
            null,
            GetControl<UISprite>((Components)((int)Components.Sprite_Other03_glow + index)), 
            GetControl<UILabel>((Components)((int)Components.Label_OtherTier03 + index)));

        _tierBarometer.Add(
            GetControl<UISprite>((Components)((int)Components.Sprite_Other04 + index)), 
            null,
            GetControl<UISprite>((Components)((int)Components.Sprite_Other04_glow + index)), 
            GetControl<UILabel>((Components)((int)Components.Label_OtherTier04 + index)));

        _tierBarometer.Add(
            GetControl<UISprite>((Components)((int)Components.Sprite_Other05 + index)), 
            null,
            GetControl<UISprite>((Components)((int)Components.Sprite_Other05_glow + index)), 
            GetControl<UILabel>((Components)((int)Components.Label_OtherTier05 + index)));

        _tierBarometer.Add(
            GetControl<UISprite>((Components)((int)Components.Sprite_Other06 + index)), 
            null,
            GetControl<UISprite>((Components)((int)Components.Sprite_Other06_glow + index)), 
            GetControl<UILabel>((Components)((int)Components.Label_OtherTier06 + index)));

        // Grade drives which of the six added tier slots the barometer marks.
        _tierBarometer.UpdateTier(grade);
    }

    /// <summary>
    /// Sets the content label to the coordinate-linked text, then walks the label's child objects.
    /// Each child gets a collider, carries an unclosed colour over to the next child, a click
    /// handler and a drag link to the chat scroll view.
    /// </summary>
    private void SetMessage(ChatTypeIndex index, string message)
    {
        EmojiLabel messageBox = GetControl<EmojiLabel>((Components)((int)Components.Label_Content_01_Emoji + (int)index));
        messageBox.Value = ParseCoordinate(message);

        UIScrollView scrollView = null;
        ChatSystemDlg _chatsystemdlg = UIFormManager.Instance.FindUIForm<ChatSystemDlg>("ChatSystemDlg");
        if (_chatsystemdlg != null)
        {
            scrollView = _chatsystemdlg.GetScrollView();
        }

        // pattern_TAG matches 6- or 8-digit hex colour openers; formatText matches the "[-]"
        // closer. IgnoreCase also lets lower-case hex digits match.
        string pattern_TAG = @"\[([a-f0-9]{8}|[a-f0-9]{6})\]";
        string formatText = @"\[-\]";

        for (int i = 0; i < messageBox.gameObject.transform.childCount; ++i)
        {
            Transform child = messageBox.gameObject.transform.GetChild(i);

            if (child == null)
                continue;

            UILabel label = child.GetComponent<UILabel>();

            // A collider is added when missing because NGUI needs one for the click and drag
            // events wired below.
            BoxCollider col = child.GetComponent<BoxCollider>();
            if(col == null)
            {
                col = child.gameObject.AddComponent<BoxCollider>();
            }
            col.enabled = true;

            if (col != null && label != null )
            {
                // The collider is 20% larger than the label and shifted right by half its width.
                // For example, a 200 × 30 label gets a 240 × 36 box centred at x = 100.
                col.size = new Vector3(label.width * 1.2f, label.height * 1.2f, 0.0f);
                col.center = new Vector3(label.width * 0.5f, 0.0f, 0.0f);
            }

			if(label != null)
			{

	            MatchCollection colTag = Regex.Matches(label.text, pattern_TAG, RegexOptions.IgnoreCase);
	            MatchCollection colText = Regex.Matches(label.text, formatText, RegexOptions.IgnoreCase);

	            // More openers than closers means a colour runs past this child. The last opener
	            // is prepended to the next child so the split text keeps its colour; for example
	            // "[FFD800FF]abc" gives "[FFD800FF]" to the following label.
	            if(colTag.Count > colText.Count)
	            {
	                if(i < messageBox.gameObject.transform.childCount - 1)
	                {
	                    UILabel nextLabel = messageBox.gameObject.transform.GetChild(i + 1).GetComponent<UILabel>();
	                    if(nextLabel != null)
	                    {
	                        nextLabel.text = colTag[colTag.Count - 1].Value + nextLabel.text;
	                    }
	                }
	            }
			}


            // Every child forwards taps to Click_Coordinate and drags to the chat scroll view, so
            // scrolling still works when the drag starts on message text.
            UIEventListener.Get(child.gameObject).onClick = Click_Coordinate;
            child.gameObject.SetComponent<UIDragScrollView>().scrollView = scrollView;
        }
    }

    /// <summary>
    /// The translated text gets the same coordinate linking and a "(tag)" prefix from
    /// UI_CHAT_TRANSLATE_TAG. The label at the given index is activated before its value is set.
    /// </summary>
    private void SetTransMsg(ChatTypeIndex index, string message)
    {
        string roomMessage = ParseCoordinate(message);
        string trans = string.Format("({0}){1}", NTextManager.Instance.GetText("UI_CHAT_TRANSLATE_TAG"), roomMessage);

        SetActive(Components.Label_Trans_01_Emoji + (int)index, true);

        EmojiLabel messageBox = GetControl<EmojiLabel>((Components)((int)Components.Label_Trans_01_Emoji + (int)index));
        if(messageBox != null)
            messageBox.Value = trans;
    }

    /// <summary>
    /// Sizes the bubble from the printed message and any translation line. It moves the bubble root
    /// up by half the extra height, places the time label under the text, and sets talkbox width
    /// and height.
    /// </summary>
    private void AdjustMessageBox(ChatTypeIndex index)
    {
        UISprite msgBox = GetControl<UISprite>((Components)((int)Components.Sprite_Talkbox_01 + (int)index));
        EmojiLabel message = GetControl<EmojiLabel>((Components)((int)Components.Label_Content_01_Emoji + (int)index));

        int transHeight = 0;
        int transWidth = 0;

		//번역 보여질때 과거 아이템과 간격 보정을 해준다.
        if (!string.IsNullOrEmpty(_chat.TransMessage))
        {
            // The translation height and width count only when a translation exists; otherwise
            // both stay 0.
            EmojiLabel trans = GetControl<EmojiLabel>((Components)((int)Components.Label_Trans_01_Emoji + (int)index));
            transHeight = trans.height;
            transWidth = trans.MaxPrintedWidth;
        }

        Vector3 pos = GetGameObject((Components)((int)index)).transform.localPosition;
        // For example, a 60-high message with no translation moves the root up by (60 - 30) * 0.5
        // = 15, and the time label goes to y = -60.
        pos.y += ( message.height + transHeight - 30.0f ) * 0.5f;
        GetGameObject((Components)((int)index)).transform.localPosition = pos;

        GameObject labelTime = GetGameObject((Components)((int)Components.Label_Time_01 + (int)index));
        Vector3 posTime = labelTime.transform.localPosition;
        posTime.y = -(message.height + transHeight);
        labelTime.transform.localPosition = posTime;
        
        int width = Mathf.Max(message.MaxPrintedWidth, transWidth);
        // The label used for the minimum width is the time label fetched above. Its natural width
        // plus 50 is the smallest bubble width allowed.
        UILabel selfNameLabel = labelTime.GetComponent<UILabel>();
        int nameWidth = 0;

        if(selfNameLabel != null)
        {
            selfNameLabel.AssumeNaturalSize();
            nameWidth = selfNameLabel.width + 50;
        }

        // The width is the wider text plus 50, at least the time width, and at most 545. A
        // 600-wide printed line gives 650, which is clamped to 545.
        msgBox.width = Mathf.Max(width + 50, nameWidth);
        msgBox.width = Mathf.Min(msgBox.width, 545);

        // The height is the text plus 80 plus any translation; a 60-high message with no
        // translation gives 140.
        msgBox.height = message.height + 80 + transHeight;
    }



    private void SetName(Components comp, CHAT_INFO chat)
    {
		// The lord name goes through AiNameInfo.Parse before it is merged with the guild name.
		SetText(comp, string.Format("{0}", PublicUIMethod.MergeGuildAndLordName(chat.GuildNameSender, AiNameInfo.Parse(chat.LordNameSender))));
    }

    private void SetLevel(Components comp, int level)
    {
        // Level 0 prints nothing instead of "0".
        SetText(comp, string.Format("{0}", (level == 0 ? string.Empty : level.ToString())));
    }

    private void SetTime(Components comp, CHAT_INFO chat)
    {
        // Shows the relative elapsed amount and its unit from SendTime through the
        // UI_CHAT_MEASURE_TIME_COUNT format.
        SetText(comp, string.Format(NTextManager.Instance.GetText("UI_CHAT_MEASURE_TIME_COUNT"), PublicUIMethod.GetRelativePressedTime(chat.SendTime), PublicUIMethod.GetRelativeTimeUnit(chat.SendTime)));
    }

    //----------------------------
    //Move
    //----------------------------
    private string ParseCoordinate(string message)
    {
        // Finds digit:digit pairs of 1 to 4 digits each and wraps each one in url markup whose
        // value is "x:y", so Click_Coordinate can recover it. The text is cut into pieces in
        // retValList, the matched pair is consumed from message, and the pieces are joined at the
        // end. Digits inside markup such as "[url= 0]" or colour tags have no colon-digit partner,
        // so they are dropped.
        StringBuilder bufX = new StringBuilder();
        StringBuilder bufY = new StringBuilder();
        StringBuilder cur = null;

		int tagStartIndex = 0;
		List<string> retValList = new List<string>();

		//문장이랑 좌표랑 합쳐져 있을 경우를 생각해서 숫자가 있는 곳부터 탐색을 실시한다!
        for (int i = 0; i < message.Length; ++i)
        {
            // A digit starts a run. tagStartIndex marks where the pair would begin in the current,
            // possibly already shortened, message.
            if (char.IsDigit(message[i]))
            {
                cur = bufX;
                tagStartIndex = i;

                for (int j = i; j < message.Length; ++j)
                {
                    i = j;

                    if (char.IsDigit(message[j]))
                    {
                        cur.Append(message[j]);
                    }
                    else if (message[j] == ':')
                    {
                        // A second colon while reading y discards the run, so "1:2:3" yields no
                        // link from its first two numbers.
                        if (cur == bufY)
                        {
                            bufX.Remove(0, bufX.Length);
                            bufY.Remove(0, bufY.Length);
                            cur = null;
                            break;
                        }

                        cur = bufY;
                    }
                    else
                    {
                        // Any other character ends the run. It becomes a link only if both parts
                        // have 1 to 4 digits; "12345:6 " fails because x has five digits.
                        if (bufX.Length > 0 && bufX.Length < 5 && bufY.Length > 0 && bufY.Length < 5)
                        {
							// The text before the pair becomes its own piece, and message is cut
							// to start at the pair.
							if( tagStartIndex != 0 )
							{
								retValList.Add( message.Substring(0, tagStartIndex));
								message = message.Substring(  tagStartIndex ) ;
							}

                            try
                            {
                                // For example, "at 12:34 now" yields the pieces "at " and
                                // "[url=12:34][u][A5E945]12:34[-][/u][/url]", leaving message as "
                                // now".
                                string url = string.Format(@"[url={0}:{1}][u][{2}]", bufX, bufY, "A5E945") + message.Substring(0, bufX.Length + bufY.Length + 1) + "[-][/u][/url]";
								retValList.Add( url );

                                message = message.Substring(bufX.Length + bufY.Length + 1);

                                if (isCoordString == false)
                                {
                                    coordX = Convert.ToInt32(bufX.ToString());
                                    coordY = Convert.ToInt32(bufY.ToString());

                                    isCoordString = true;
                                }
                            }
                            catch (Exception)
                            { }

                            // Scanning restarts on the shortened message. The outer ++i moves to
                            // index 1, which skips the terminator character now at index 0.
                            i = 0;
                        }

                        bufX.Remove(0, bufX.Length);
                        bufY.Remove(0, bufY.Length);
                        cur = null;

                        break;
                    }
                }
            }
        }

        // Handles a pair that runs to the end of the text with no terminator after it. For
        // example, "Rally 340:560" becomes "Rally " plus the linked "340:560", with an empty
        // remainder.
        if (bufX.Length > 0 && bufX.Length < 5 && bufY.Length > 0 && bufY.Length < 5)
        {
            // Only this end-of-text case records the pair in _coordStrings.
            _coordStrings.Add(string.Format("{0}:{1}", bufX.ToString(), bufY.ToString()));

			if( tagStartIndex != 0 )
			{
				retValList.Add( message.Substring(0, tagStartIndex));
				message = message.Substring( tagStartIndex ) ;
			}

            try
            {
                string url = string.Format(@"[url={0}:{1}][u][{2}]", bufX, bufY, "A5E945") + message.Substring(0, bufX.Length + bufY.Length + 1) + "[-][/u][/url]";
				retValList.Add( url );

                message = message.Substring(bufX.Length + bufY.Length + 1);

                if (isCoordString == false)
                {
                    coordX = Convert.ToInt32(bufX.ToString());
                    coordY = Convert.ToInt32(bufY.ToString());

                    isCoordString = true;
                }
            }
            catch (Exception)
            { }

        }

		// Whatever follows the last link, or the whole text when nothing matched, is appended
		// unchanged.
		retValList.Add( message );

		string retVal = string.Empty;
		for( int i = 0; i < retValList.Count; ++i )
		{
			retVal += retValList[i];
		}

        return retVal;
    }

    private void Click_Coordinate(GameObject go)
    {
        // The url under the last touch point decides the action; a tap on plain text falls through
        // to Click_Body.
        string url = go.GetComponent<UILabel>().GetUrlAtPosition(UICamera.lastHit.point);
        if (string.IsNullOrEmpty(url))
        {
            Click_Body();
            return;
        }

        // Link kinds are tested in a fixed order: city, then research, then building. Only when
        // none is set is the url read as "x:y".
        if (curCityKind > 0)
        {
            Click_MoveTradeCity();
        }
        else if(guildResearchKind > 0)
        {
            Click_MoveGuildResearch();
        }
        else if (guildBuildingObjectID > 0)
        {
            Click_MoveGuildBuilding();
        }
        else
        {
            Vector2 pos = ParsePosition(url);

            MovePosition(pos);
        }
    }

    private void MovePosition(Vector2 pos)
    {
        // A rally entry opens the rally detail on the boss field at the tapped position if the
        // guild still has that rally; otherwise a disband popup is shown.
        if (curRallyID > 0)
        {
            int nRallyCount = NrTSingleton<GuildManager>.Instance.GetGuild().GetRallyCount(curRallyID);
            if (nRallyCount > 0)
            {
                AssembleDetailDlg_new _DetailDlg = UIFormManager.Instance.OpenUIForm<AssembleDetailDlg_new>("AssembleDetailDlg_new", NDefine.C_UI_NAME_ROOT, true);
                _DetailDlg.SetFieldObject((int)pos.x, (int)pos.y, GameLogic.Field.FieldType.BOSS);
                _DetailDlg.SetRallyID(curRallyID);
            }
            else
            {
                PublicUIMethod.SetPopUpAlarmMsg(NTextManager.Instance.GetText("UI_BATTLE_RALLY_DISBAND_POPUP"));
            }
        }
        else
        {
            // Positions outside the valid range show an error popup instead of moving.
            if (PublicMethod.IsValidCoordPosition((int)pos.x, (int)pos.y) == false)
            {
                PublicUIMethod.SetPopUpAlarmMsg(NTextManager.Instance.GetText("ERROR_COORDINATE_NONVALID"));
            }
            else
            {
                GoToPosition(pos);
            }
        }
    }

    /// <summary>
    /// Expects "x:y". Anything that does not split into exactly two parts returns the zero vector,
    /// and non-numeric parts make float.Parse throw.
    /// </summary>
    private Vector2 ParsePosition(string position)
    {
        Vector2 pos = Vector2.zero;

        if (string.IsNullOrEmpty(position))
            return pos;

        string[] split = position.Split(':');
        if (split.Length == 0)
            return pos;

        if (split.Length == 2)
        {
            pos.x = float.Parse(split[0]);
            pos.y = float.Parse(split[1]);
        }

        return pos;
    }

    private bool IsBattleReplay(string battleID)
    {
        if (string.IsNullOrEmpty(battleID))
            return false;

        if ("9999" == battleID)
            return true;

        return false;
    }

    private void GoToPosition(Vector2 position)
    {
        // Unity stops coroutines when their owner object is deactivated, so running the move on
        // GameMain keeps it going if this item is hidden.
        GameMain.Instance.StartCoroutine(StartMove(position));
    }

    private IEnumerator StartMove(Vector2 position)
    {
        if (NrTSingleton<User>.Instance.CheckCanMoveToField() == true)
        {
            // Waits 0.4 s before switching to the field, clearing chat depth, closing all UI and
            // moving.
            yield return YieldInstructionCache.WaitForSeconds(0.4f);

            UIFormManager.Instance.GetUIForm<MainBottomDlg>("MainBottomDlg", NDefine.C_UI_NAME_ROOT).ToField();
            ChatSystemDlg _chatsystemdlg = UIFormManager.Instance.GetUIForm<ChatSystemDlg>("ChatSystemDlg", NDefine.C_UI_NAME_ROOT);
            _chatsystemdlg.ClearPersonalChatdepth();
            UIFormManager.Instance.Pop_UI_All();
            NrTSingleton<User>.Instance.ForceMoveFieldStage(new Vector3(position.x, 0f, position.y));
        }
        else
        {   // 아무곳으로도 이동할 수 없을때
            // 필드로 이동하면 게임 튕김으로 인해 필드로 이동하지 않음.

            UIFormManager.Instance.CloseUIForm<ChatSystemDlg>("ChatSystemDlg");
        }
    }

    private Vector3 GetDefaultSize()
    {
        // Measured from the NGUI widgets under this item's transform; the result feeds _height.
        Bounds nTotalBounds = NGUIMath.CalculateRelativeWidgetBounds(transform);
        _defaultSize = nTotalBounds.size;

        return _defaultSize;
    }
    
    /// <summary>
    /// Fields 0 and 1 are a text key and its first argument, and field 2 is the research kind,
    /// which becomes the link target. The research name is wrapped in a "[url= 0]" link so a tap
    /// reaches Click_Coordinate, which opens the research tree.
    /// </summary>
    private void PrintGuildResearchMessage(CHAT_INFO chat)
    {
        EnableAllChatBox(false);
        try
        {
            if (string.IsNullOrEmpty(_chat.Param))
                return;

            string[] param_split = _chat.Param.Split(PublicMethod.STR_PREFEX_PARAM_CHAT);
            if (param_split.Length < 3)
                return;

            guildResearchKind = Convert.ToInt32(param_split[2]);

            string researchName = string.Empty;
            
            GuildResearchUiInfoData researchInfo = GuildResearchUiInfo.Find(guildResearchKind);
            if (researchInfo != null)
            {
                researchName = string.Format("[url= 0][u][{0}]{1}[/u][-][/url]", "A5E945", NTextManager.Instance.GetText(researchInfo.Name));
            }

            // A conversion or format failure is swallowed by the catch, leaving the bubbles
            // hidden.
            _chat.Message = string.Format(NTextManager.Instance.GetText(param_split[0]), param_split[1], researchName);

            if (_chat.UserIDSender != NrTSingleton<User>.Instance.UID)
            {
                SetActive(Components.User_The_Other_01, true);
                SetChatInfo(ChatTypeIndex.OTHER_NORMAL, _chat);
                AdjustMessageBox(ChatTypeIndex.OTHER_NORMAL);
            }
            else
            {
                SetActive(Components.User_Me_03, true);
                SetChatInfo(ChatTypeIndex.ME_NORMAL, _chat);
                AdjustMessageBox(ChatTypeIndex.ME_NORMAL);
            }
        }
        catch (Exception) { }
    }
    
    /// <summary>
    /// Needs five fields. Fields 2 and 3 look up the building name, fields 0 and 1 are the text key
    /// and its first argument, and field 4 is the field object id used to move on a tap.
    /// </summary>
    private void PrintGuildBuildingMessage(CHAT_INFO chat)
    {
        EnableAllChatBox(false);
        try
        {
            if (string.IsNullOrEmpty(_chat.Param))
                return;

            string[] param_split = _chat.Param.Split(PublicMethod.STR_PREFEX_PARAM_CHAT);
            if (param_split.Length < 5)
                return;

            string buildingName = string.Empty;

            GuildBuildingInfoData buildingInfo = GuildBuildingInfo.Find(Convert.ToInt32(param_split[2]), Convert.ToInt32(param_split[3]));
            if (buildingInfo != null)
            {
                buildingName = string.Format("[url= 0][u][{0}]{1}[/u][-][/url]", "A5E945", NTextManager.Instance.GetText(buildingInfo.Name));
            }

            _chat.Message = string.Format(NTextManager.Instance.GetText(param_split[0]), param_split[1], buildingName);

            // The id is set after the message is formatted, so a failure while formatting leaves
            // it 0 and the entry not linked.
            guildBuildingObjectID = Convert.ToInt64(param_split[4]);

            if (_chat.UserIDSender != NrTSingleton<User>.Instance.UID)
            {
                SetActive(Components.User_The_Other_01, true);
                SetChatInfo(ChatTypeIndex.OTHER_NORMAL, _chat);
                AdjustMessageBox(ChatTypeIndex.OTHER_NORMAL);
            }
            else
            {
                SetActive(Components.User_Me_03, true);
                SetChatInfo(ChatTypeIndex.ME_NORMAL, _chat);
                AdjustMessageBox(ChatTypeIndex.ME_NORMAL);
            }
        }
        catch (Exception) { }
    }

    //몸체 클릭시
    private void Click_Body()
    {
        // Tap on the bubble body. Checks are ordered: mail link, then city kind, then coordinate,
        // research and building, and finally the chat options dialog. The first match ends the
        // handler.
        if (mailID > 0 && mailOwnnerID > 0)
        {
            ChatOccupyCityDlg dlg = UIFormManager.Instance.GetUIForm<ChatOccupyCityDlg>("ChatOccupyCityDlg", NDefine.C_UI_NAME_ROOT);
            dlg.Open();

            dlg.curMailID = mailID;
            dlg.curOwnnerID = mailOwnnerID;

            dlg.GuildID = curGuildID;
            dlg.cityKind = curCityKind;

            return;
        }

        // City messages only react to taps on their city link, so a body tap here does nothing.
        if (curCityKind > 0)
        {
            return;
        }

        // Once a coordinate was parsed, body taps move only for rally and coordinate-share
        // entries. Every other type returns without showing options.
        if(isCoordString)
        {
            if ((GameDefine.eCHAT_TYPE)_chat.ChatType == GameDefine.eCHAT_TYPE.GUILD_ANNOUNCE_ENEMY_RALLY
             || (GameDefine.eCHAT_TYPE)_chat.ChatType == GameDefine.eCHAT_TYPE.COORD_SHARE)
            {
                // Both coordinates must be positive; a pair containing 0 is ignored.
                if (coordX > 0 && coordY > 0)
                {
                    MovePosition(new Vector2(coordX, coordY));
                }
            }

            return;
        }

        if (guildResearchKind > 0)
        {
            Click_MoveGuildResearch();

            return;
        }

        if (guildBuildingObjectID > 0)
        {
            Click_MoveGuildBuilding();

            return;
        }

        // The fallback is the options dialog, which receives this item.
        ChatOptionDlg dlg_option = UIFormManager.Instance.GetUIForm<ChatOptionDlg>("ChatOptionDlg", NDefine.C_UI_NAME_ROOT);
        dlg_option.Open();
        dlg_option.SetChatItem(this);
    }

    private void Click_MoveTradeCity()
    {
        // An unknown city kind does nothing.
        TradecityInfoData info = Datas.TradecityInfo.Find(curCityKind);
        if (info == null)
        {
            return;
        }
      
        // The trade port position on the boss field map is 2D; its y becomes the world z for the
        // move.
        Vector2 pos = FieldMapManager.Get(GameLogic.Field.FieldType.BOSS).fMap.GetTradePortPosition(curCityKind);
        Vector3 fpos = new Vector3(pos.x, 0.0f, pos.y);
        NrTSingleton<User>.Instance.ForceMoveFieldStage(fpos);
    }
    
    //길드시설 클릭시
    private void Click_MoveGuildBuilding()
    {
        // An object id that the guild manager cannot resolve does nothing.
        PROTOCOL.COMMON.FIELD_GUILD_INFO guildBuilding = NrTSingleton<GuildManager>.Instance.GetBuildInfoFromFieldObjectID(guildBuildingObjectID);
        if (guildBuilding == null)
        {
            return;
        }
        else
        {
            // The building's cell coordinates map to world x and z.
            Vector3 position = new Vector3(guildBuilding.Cell_X, 0.0f, guildBuilding.Cell_Y);

            NrTSingleton<User>.Instance.ForceMoveFieldStage(position);
        }
    }

    //길드연구소 클릭시
    private void Click_MoveGuildResearch()
    {
        // Opens the research dialog scrolled to guildResearchKind and brings up the chat home
        // bottom bar.
        GuildResearchDlg_new dlg = UIFormManager.Instance.OpenUIForm<GuildResearchDlg_new>("GuildResearchDlg_new", NDefine.C_UI_NAME_ROOT, true);
        if (null != dlg)
        {
            dlg.SetTreePosition(guildResearchKind);
        }

        ChatHomeBottomDlg bottom = UIFormManager.Instance.OpenUIForm<ChatHomeBottomDlg>("ChatHomeBottomDlg", NDefine.C_UI_NAME_ROOT, true);
        if (bottom != null)
        {
            bottom.Show();
            bottom.ChatDirectUIShow();
        }
    }
    #region OverWrite
    public override float GetItemSize()
    {
        // Returns the height from the last UpdateItem, which the grid uses to lay out rows.
        return _height;
    }
    #endregion

}
