/*
 * Shows one rank group of a guild's members as an expandable grid row. SetGridData takes a
 * GridItem_GuildMemberInfo from obj[1], shows or hides the rank-tag input, writes the rank icon
 * and label, computes the page count and fills the member-count label. Clicking the arrow flips
 * _is_arrowon and opens or closes the extension window. UpdateExtWindowItem then wraps each member
 * in an ExtWindowItem_GuildMemberInfo for that window. When the tag input is hidden again,
 * ShowHideInput writes the typed value back to the info, the label and the guild's rank tag.
 */
using System.Collections.Generic;
using DEFINE;

public class GridItem_GuildMemberList : InfinityGridItem
{
    /// <summary>
    /// Set by SetGridData; Click_Arrow_GuildMember and SetLevel read it without a null check, so
    /// the row needs valid data before the arrow is clicked.
    /// </summary>
    public GridItem_GuildMemberInfo _gridMemberinfo;
    
    /// <summary>
    /// Members per page, used as the divisor for the page count in SetGridData.
    /// </summary>
    const byte _PAGE_PER_COUNT = 6;

    /// <summary>
    /// One-based page index; Click_Previous and Click_Next keep it between 1 and _maxpage.
    /// </summary>
    byte _startpage = 1;
    byte _maxpage = 1;

    // <인원 설정>
    UnityEngine.GameObject _objInputLabel;

    UIInput _inputGuildMemberList;

    /// <summary>
    /// Records that the input was visible, so ShowHideInput commits the typed value only on a
    /// change from shown to hidden.
    /// </summary>
    bool _bShowInput;
    // </인원 설정>

    public bool _is_arrowon;

    public GridItem_GuildMemberList()
    {

    }

    public enum Components
    {
        Label_GuildMemberList,
        Label_MemberCount,
        Sprite_Grade,

        Button_Arrow_GuildMember,
        Sprite_Arrow_GuildMember_On,
        Sprite_Arrow_GuildMember_Off,

        Button_Previous,
        Label_PageNum,
        Button_Next,

        Input_Label,
        Iuput_Text_Entry_01,
        Label_Message,
    }

    /// <summary>
    /// Translucent gray applied to the grade sprite of waiting members (rank 0); all other ranks
    /// get white.
    /// </summary>
    UnityEngine.Color grayColor = new UnityEngine.Color(0.8156863f, 0.8156863f, 0.8156863f, 0.27450982f);

    public override void BindControls()
    {
        base.BindControls();
        BindControl<Components>();

        _objInputLabel = GetGameObject(Components.Input_Label);
        _inputGuildMemberList = GetControl<UIInput>(Components.Iuput_Text_Entry_01);        
    }

    protected override void BindEvents()
    {
        base.BindEvents();

        this.BindEvent<UIButton>(Components.Button_Arrow_GuildMember, Click_Arrow_GuildMember);
        this.BindEvent<UIButton>(Components.Button_Previous, Click_Previous);
        this.BindEvent<UIButton>(Components.Button_Next, Click_Next);

        // <인원 설정> 이벤트 연결
        if (NrTSingleton<GuildManager>.Instance.GetMasterID() == NrTSingleton<User>.Instance.UID 
            && NrTSingleton<GuildManager>.Instance.GetMasterName().CompareTo(NrTSingleton<User>.Instance.LORD.GetName()) == 0)  // 직위 == 길드 마스터
        {
            this.BindEvent<UIInput>(Components.Iuput_Text_Entry_01, SetGuildMemeberLabel);
        }

        // The input starts hidden; ShowHideInput shows it later when the info's _bDisplayInput is
        // set.
        if (null != _objInputLabel)
        {
            _objInputLabel.gameObject.SetActive(false);
        }

        // Lets the base class reset this row's arrow sprites to the closed state when the
        // extension window is closed from elsewhere.
        CallBack_CloseExtensionWindow = new VoidDelegate(CloseExtension);
        // </인원 설정>
    }

    public override void OnClear()
    {
        base.OnClear();

        // A recycled row starts collapsed and cannot commit input left over from a previous item.
        _is_arrowon = false;
        _bShowInput = false;
    }

    void CloseExtension(params object[] pParams)
    {
        GetControl<UISprite>(Components.Sprite_Arrow_GuildMember_On).gameObject.SetActive(false);
        GetControl<UISprite>(Components.Sprite_Arrow_GuildMember_Off).gameObject.SetActive(true);
    }

    /// <summary>
    /// Branches on the field _is_arrowon, which Click_Arrow_GuildMember flips before calling; open
    /// shows the On sprite and the extension window, closed shows the Off sprite and closes it.
    /// </summary>
    public void UpdateArrowSprite(bool is_Arrowon)
    {
        if (_is_arrowon)
        {
            GetControl<UISprite>(Components.Sprite_Arrow_GuildMember_On).gameObject.SetActive(true);
            GetControl<UISprite>(Components.Sprite_Arrow_GuildMember_Off).gameObject.SetActive(false);

            // extension window를 보여준다.
            SetExtensionWindow(true, 0);

            UpdateMemberList(1);
        }
        else
        {
            GetControl<UISprite>(Components.Sprite_Arrow_GuildMember_On).gameObject.SetActive(false);
            GetControl<UISprite>(Components.Sprite_Arrow_GuildMember_Off).gameObject.SetActive(true);

            // extension window를 닫아준다.
            SetExtensionWindow(false, 0);
        }
    }

    public void Click_Arrow_GuildMember()
    {
        AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "ui_common_click", AudioManager.ePlayType.FORCE);

        // 인원이 없을 때에는 화살표를 못 연다.
        if (_gridMemberinfo.GetMemberCount() <= 0)
            return;

        // A row whose member list is empty never reaches this toggle, so clicking it only plays
        // the click sound.
        _is_arrowon = !_is_arrowon;
        UpdateArrowSprite(_is_arrowon);
    }

    public void Click_Previous()
    {
        // On page 1 this does nothing; there is no wrap to the last page.
        if (_startpage > 1)
        {
            _startpage--;
            UpdateMemberList(_startpage);
        }
    }

    public void Click_Next()
    {
        // With zero members _maxpage is 0, so this condition is never true and the page stays at
        // 1.
        if (_startpage < _maxpage)
        {
            _startpage++;
            UpdateMemberList(_startpage);
        }
    }

    public void SetLevel(byte memberrank)
    {
        UILabel lblMessage = GetControl<UILabel>(Components.Label_Message);

        // The rank icon and label are written first; a non-empty rank tag below then overrides the
        // label text.
        SetRankLabelnIcon((DEFINE.GuildDefine.eGUILD_MEMBER_RANK)memberrank);


        // <인원 설정>
        if (_gridMemberinfo._guildRankTag.CompareTo(string.Empty) != 0 && _gridMemberinfo._guildRankTag.CompareTo(string.Empty) != 0)
        {
            // A non-empty rank tag replaces the rank label and is also copied into the input's
            // value and visible label, so editing starts from the current tag.
            GetControl<UILabel>(Components.Label_GuildMemberList).text = _gridMemberinfo._guildRankTag;

            if (null != _inputGuildMemberList)
            {
                _inputGuildMemberList.value = _gridMemberinfo._guildRankTag;

                if (null != _inputGuildMemberList.label)
                {
                    _inputGuildMemberList.label.text = _gridMemberinfo._guildRankTag;
                }
            }
        }
        // </인원 설정>
    }

    private void SetRankLabelnIcon(DEFINE.GuildDefine.eGUILD_MEMBER_RANK eRank)
    {
        int iRank = (int)eRank;
        UILabel lblMessage = GetControl<UILabel>(Components.Label_Message);

        int addr = 5 - iRank;    	// 서버 정보와 상반됨
        // For example, rank 3 gives the label "R 3".
        string rank = string.Format("R {0}", iRank);
        string spriteName = ExtensionMethods.GetSpriteName(eRank);

        SetSprite(Components.Sprite_Grade, spriteName, false);

        if (iRank == 0)
        {
           // Rank 0 is a waiting member: the label becomes the localized waiting text and the
           // grade sprite turns gray.
           rank = string.Format(ValtaNix.NTextManager.Instance.GetText("UI_GUILD_MEMBER_AWAITER")); //대기자";

            // 대기자의 경우는 SetSpriteColor를 적용한다.
            SetSpriteColor(Components.Sprite_Grade, true);
        }
        else
        {
            SetSpriteColor(Components.Sprite_Grade, false);
        }

        if (null != lblMessage)
        {
            // Label_Message and Label_GuildMemberList end up with the same rank text.
            lblMessage.text = GetControl<UILabel>(Components.Label_GuildMemberList).text = rank;
        }
        GetControl<UILabel>(Components.Label_GuildMemberList).text = rank;
    }


    /// <summary>
    /// A grid-specific overload that switches between grayColor and white; if the sprite is
    /// missing, it does nothing.
    /// </summary>
    private void SetSpriteColor(Components comp, bool bGray)
    {
        UISprite sprite = GetControl<UISprite>(comp);

        if (null == sprite)
            return;

        if (bGray)
        {
            sprite.color = grayColor;
        }
        else
        {
            sprite.color = UnityEngine.Color.white;
        }
    }


    void UpdateMemberList(byte starpage)
    {
    }

    public override void SetGridData(object[] obj)
    {
        base.SetGridData(obj);

        _gridMemberinfo = obj[1] as GridItem_GuildMemberInfo;

        if (_gridMemberinfo == null)
        {
            return;
        }

        // <인원 설정>
        ShowHideInput();

        SetLevel(_gridMemberinfo._memberrank);

        // 문자열 설정
        int iPageCount = _gridMemberinfo.GetMemberCount() / _PAGE_PER_COUNT;
        // The page count is the ceiling of members / 6. For example, 13 members give 13/6 = 2 with
        // remainder 1, so 3 pages, and 12 give exactly 2.
        int igap = _gridMemberinfo.GetMemberCount() % _PAGE_PER_COUNT;
        if (igap != 0)
            iPageCount += 1;
        _maxpage = (byte)iPageCount;

        // 대기자는 온라인 변경 안해준다.
        int iOnlineCount = _gridMemberinfo.GetOnlineUserCount();
        // Shows "online/total" only for the user's own guild, and only for a nonzero rank. Waiting
        // members and other guilds see just the total. For example, 4 of 10 members online reads
        // "4/10", with the 4 inside a color tag.
        if (NrTSingleton<User>.Instance.GUILDID != 0
            && NrTSingleton<User>.Instance.GUILDID == _gridMemberinfo._guildID
            && _gridMemberinfo._memberrank != 0)
        {
            this.GetControl<UILabel>(Components.Label_MemberCount).text = string.Format("[95D23EFF]{0}[-]/{1}", iOnlineCount, _gridMemberinfo.GetMemberCount());
        }
        else
        {
            this.GetControl<UILabel>(Components.Label_MemberCount).text = string.Format("[FFFFFFFF]{0}", _gridMemberinfo.GetMemberCount());
        }
    }

    /// <summary>
    /// extension window 아이템을 갱신시켜준다.
    /// </summary>
    protected override void UpdateExtWindowItem()
    {
        base.UpdateExtWindowItem();

        if (_gridMemberinfo == null)
        {
            return;
        }

        // The window is sized to the full list count, but the copy below skips null entries, so
        // fewer item infos than slots can be passed.
        this.InitExtensionWindow<ExtWindowItem_GuildMember>(_gridMemberinfo._memberList.Count);

        System.Func<List<GuildMember>, List<object>> funcCopyObjectList = (list) =>
        {
            List<object> objList = new List<object>();

            ExtWindowItem_GuildMemberInfo itemInfo = null;
            for (int i = 0; i < list.Count; ++i)
            {
                if (list[i] == null)
                {
                    continue;
                }

                itemInfo = new ExtWindowItem_GuildMemberInfo();
                itemInfo.GuildMemberInfo = list[i];
                // Each member is tagged with this row's guild id, and each item carries the row's
                // guild nickname.
                itemInfo.GuildMemberInfo.SetGuildID(_gridMemberinfo._guildID);
                itemInfo.GuildNickName = _gridMemberinfo._guildNickName;
                objList.Add(itemInfo);
            }

            return objList;
        };

        SetExtesionWindowItemInfo(funcCopyObjectList(_gridMemberinfo._memberList));
    }

    // <인원 설정>
    private void SetGuildMemeberLabel()
    {
        // The master check is repeated on every input change, so the label follows the typed text
        // only for the guild master.
        if (NrTSingleton<GuildManager>.Instance.GetMasterID() == NrTSingleton<User>.Instance.UID
            && NrTSingleton<GuildManager>.Instance.GetMasterName().CompareTo(NrTSingleton<User>.Instance.LORD.GetName()) == 0)
        {
            UILabel lblMessage = GetControl<UILabel>(Components.Label_GuildMemberList);

            if (null != lblMessage && null != _inputGuildMemberList)
            {
                lblMessage.text = _inputGuildMemberList.value;
            }
        }
    }

    private void ShowHideInput()
    {
        if (null != _objInputLabel)
        {
            if (_gridMemberinfo._bDisplayInput)
            {
                _bShowInput = true;
                _objInputLabel.gameObject.SetActive(true);

            }
            else
            {
                UILabel lblMessage = GetControl<UILabel>(Components.Label_GuildMemberList);

                if (null != lblMessage && null != _inputGuildMemberList && _bShowInput)
                {
                    // The typed value becomes the info's rank tag and the label text in one
                    // chained assignment.
                    _gridMemberinfo._guildRankTag = lblMessage.text = _inputGuildMemberList.value;

                    if (NrTSingleton<GuildManager>.Instance != null && NrTSingleton<GuildManager>.Instance.GetGuild() != null)
                    {
                        // The guild's rank-tag slot is memberrank - 1, so rank 3 writes slot 2;
                        // this is skipped when the manager or its guild is null.
                        NrTSingleton<GuildManager>.Instance.GetGuild().SetRankTag(_gridMemberinfo._memberrank - 1, _inputGuildMemberList.value);
                    }
                }

                _bShowInput = false;
                // Every pass through this branch hides the input and clears _bShowInput, so a
                // later hide does not commit again.
                _objInputLabel.gameObject.SetActive(false);
            }
        }
    }
    // </인원 설정>
}
