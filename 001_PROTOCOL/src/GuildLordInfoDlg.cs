/*
 * Shows another player's lord in a guild context: name, level, experience bar, six equipment
 * slots, and buttons for chat, mail, guild info and guild invite. A caller passes the target
 * through SetLord, which stores the lord, guild and privacy data, wires the equipment press
 * handlers and sets which buttons are grayed. Open, and later Refresh, call _Init, which fills the
 * labels, slider and slot icons from that stored lord. While the dialog is shown, the guild and
 * chat forms behind it are hidden and two other dialogs are faded to zero alpha. Close and
 * Close_End undo both and release the equipment tier effects.
 */
using UnityEngine;
using System.Collections.Generic;
using ProtoBuf;
using DataMessages = PROTOCOL.FLATBUFFERS;
using FlatBuffers;

public class GuildLordInfoDlg : UIForm
{

    /// <summary>
    /// Component keys that BindControl and GetControl use to find child widgets; the order here
    /// does not decide the slot order used elsewhere.
    /// </summary>
    public enum Components
    {
        Button_Return = 0,
        Button_Head,
        Button_Hand,
        Button_Foot,
        Button_Body,
        Button_Weapon,
        Button_Accessory,
        Button_Account,
		Button_Skill,
		Button_LordInfo,
        Button_Rename,
        Button_Change,
        Slider_EXP,
        Sprite_Head,
        Sprite_Hand,
        Sprite_Foot,
        Sprite_Body,
        Sprite_Weapon,
        Sprite_Accessory,
        Sprite_Head_Basic,
        Sprite_Hand_Basic,
        Sprite_Foot_Basic,
        Sprite_Body_Basic,
        Sprite_Weapon_Basic,
        Sprite_Accessory_Basic,
        Label_LordName,
        Label_ExpRate,
        SkeletonAnimation,

        //툴팁추가
        Equipment_Head_Name,
        Equipment_Hand_Name,
        Equipment_Foot_Name,
        Equipment_Body_Name,
        Equipment_Weapon_Name,
        Equipment_Accessory_Name,

        Label_Equipment_Head_Name,
        Label_Equipment_Hand_Name,
        Label_Equipment_Foot_Name,
        Label_Equipment_Body_Name,
        Label_Equipment_Weapon_Name,
        Label_Equipment_Accessory_Name,

        Button_Info,        
        Button_Plus,
        Button_Chat,
        Button_Send,
    }

    /// <summary>
    /// Experience slider; _Init sets it to a 0..1 fraction of progress within the current level.
    /// </summary>
    UISlider _sldExp;

    /// <summary>
    /// Slot icons and their empty-slot backgrounds, filled in the order Head, Body, Hand, Foot,
    /// Weapon, Accessory, so index i pairs with Character.SLOT_TYPE value i + 1 in _Init and
    /// ShowTooltip.
    /// </summary>
    private List<UISprite> _spSlots = new List<UISprite>();
	private List<UISprite> _spBacks = new List<UISprite>();

    //툴팁추가
    private List<GameObject> _tooltips = new List<GameObject>();
    private List<UILabel> _labelTooltips = new List<UILabel>();
    private List<GameObject> _equipButtons = new List<GameObject>();

    UILabel _lblName;
    UILabel _lblExpRate;

    /// <summary>
    /// Target player data set by SetLord; _Init and the click handlers read these, so SetLord must
    /// run before Open or Refresh.
    /// </summary>
    long _UserID;
    Character.Lord _lord;
	long _guildid;
    string _guildNickName = string.Empty;
    bool _bOpenPrivacy;

    /// <summary>
    /// Slot size read from the first non-null slot sprite at bind time; _Init restores it each time
    /// because a locked slot is resized to the lock size.
    /// </summary>
    int _iOriginEquipWidth = 0;
    int _iOriginEquipHeight = 0;

    List<string> _listOriginAtlas = new List<string>();

    /// <summary>
    /// Lock icon and its size, used in place of an equipment icon when the target's privacy is
    /// closed and the target is not the local user.
    /// </summary>
    readonly string _strEquipLockAtlasname = "Atlas_Common";
    readonly string _strEquipLockSprName = "Equipment_Lock";
    readonly int _iEquipLockWidth = 124;
    readonly int _iEquipLockHeight = 124;

    static readonly int EQUIPMENT_TYPE_COUNT = 6;
    /// <summary>
    /// One high-tier effect handle per equipment slot, acquired in _Init and released in Close_End.
    /// </summary>
    PROTOCOL.COMMON.EQUIPMENT_HIGHTIER_EFFECT[] _equipmentTierEffect = new PROTOCOL.COMMON.EQUIPMENT_HIGHTIER_EFFECT[EQUIPMENT_TYPE_COUNT];

    public override void Init()
    {
        base.Init();

        //이걸 꼭꼭 넣어야 됨.
        IsShowSingleUI = true;
    }

    public override void BindUIControls()
    {
        base.BindUIControls();

        this.BindControl<Components>();
        _sldExp = this.GetControl<UISlider>(Components.Slider_EXP);

        _spSlots.Add(this.GetControl<UISprite>(Components.Sprite_Head));
        _spSlots.Add(this.GetControl<UISprite>(Components.Sprite_Body));
        _spSlots.Add(this.GetControl<UISprite>(Components.Sprite_Hand));
        _spSlots.Add(this.GetControl<UISprite>(Components.Sprite_Foot));
        _spSlots.Add(this.GetControl<UISprite>(Components.Sprite_Weapon));
        _spSlots.Add(this.GetControl<UISprite>(Components.Sprite_Accessory));

        // Slots that failed to bind are skipped, so this list can hold fewer than six entries.
        for (int i = 0; i < _spSlots.Count; i++)
        {
            if (null == _spSlots[i])
                continue;
            
            _listOriginAtlas.Add(_spSlots[i].atlas.name);            
        }

        // Only the first bound slot sets the base size; all slots are assumed to share it.
        for (int i = 0; i < _spSlots.Count; i++)
        {
            UISprite equip = _spSlots[i];
            if (null != equip)
            {
                _iOriginEquipWidth = equip.width;
                _iOriginEquipHeight = equip.height;
                break;
            }
        }

        _spBacks.Add(this.GetControl<UISprite>(Components.Sprite_Head_Basic));
        _spBacks.Add(this.GetControl<UISprite>(Components.Sprite_Body_Basic));
        _spBacks.Add(this.GetControl<UISprite>(Components.Sprite_Hand_Basic));
        _spBacks.Add(this.GetControl<UISprite>(Components.Sprite_Foot_Basic));
        _spBacks.Add(this.GetControl<UISprite>(Components.Sprite_Weapon_Basic));
        _spBacks.Add(this.GetControl<UISprite>(Components.Sprite_Accessory_Basic));


        //툴팁추가.
        _tooltips.Add(GetGameObject(Components.Equipment_Head_Name));
        _tooltips.Add(GetGameObject(Components.Equipment_Body_Name));
        _tooltips.Add(GetGameObject(Components.Equipment_Hand_Name));
        _tooltips.Add(GetGameObject(Components.Equipment_Foot_Name));
        _tooltips.Add(GetGameObject(Components.Equipment_Weapon_Name));
        _tooltips.Add(GetGameObject(Components.Equipment_Accessory_Name));

        _labelTooltips.Add(this.GetControl<UILabel>(Components.Label_Equipment_Head_Name));
        _labelTooltips.Add(this.GetControl<UILabel>(Components.Label_Equipment_Body_Name));
        _labelTooltips.Add(this.GetControl<UILabel>(Components.Label_Equipment_Hand_Name));
        _labelTooltips.Add(this.GetControl<UILabel>(Components.Label_Equipment_Foot_Name));
        _labelTooltips.Add(this.GetControl<UILabel>(Components.Label_Equipment_Weapon_Name));
        _labelTooltips.Add(this.GetControl<UILabel>(Components.Label_Equipment_Accessory_Name));

        _equipButtons.Add(GetControl<UIButton>(Components.Button_Head).gameObject);
        _equipButtons.Add(GetControl<UIButton>(Components.Button_Body).gameObject);
        _equipButtons.Add(GetControl<UIButton>(Components.Button_Hand).gameObject);
        _equipButtons.Add(GetControl<UIButton>(Components.Button_Foot).gameObject);
        _equipButtons.Add(GetControl<UIButton>(Components.Button_Weapon).gameObject);
        _equipButtons.Add(GetControl<UIButton>(Components.Button_Accessory).gameObject);

        _lblName = this.GetControl<UILabel>(Components.Label_LordName);
        _lblExpRate = this.GetControl<UILabel>(Components.Label_ExpRate);
    }

    public override void BindUIEvents()
    {
        base.BindUIEvents();

        // Several buttons lead to the same handler: Button_LordInfo and Button_Info both show the
        // guild, and Button_Account and Button_Chat both open chat.
        this.BindEvent<UIButton>(Components.Button_Return, Click_Exit);
        this.BindEvent<UIButton>(Components.Button_LordInfo, Click_ShowGuild);
        this.BindEvent<UIButton>(Components.Button_Account, Click_Chat);

        this.BindEvent<UIButton>(Components.Button_Skill, Click_AddFriend);
        this.BindEvent<UIButton>(Components.Button_Info, Click_ShowGuild);
        this.BindEvent<UIButton>(Components.Button_Chat, Click_Chat);
        this.BindEvent<UIButton>(Components.Button_Send, Click_SendMail);
        this.BindEvent<UIButton>(Components.Button_Plus, Click_InviteGuild);
    }

    //툴팁추가 장비버튼
    void EquipButtonPress(GameObject sender, bool state)
    {
        if (_equipButtons.Contains(sender))
        {
            switch (sender.name)
            {
                case "Button_Head":
                    ShowTooltip(1, state);
                    break;
                case "Button_Body":
                    ShowTooltip(2,state);
                    break;
                case "Button_Hand":
                    ShowTooltip(3,state);
                    break;
                case "Button_Foot":
                    ShowTooltip(4,state);
                    break;
                case "Button_Weapon":
                    ShowTooltip(5,state);
                    break;
                case "Button_Accessory":
                    ShowTooltip(6,state);
                    break;
            }
        }
    }
    void ShowTooltip(int type, bool state)
    {
        // Rejects a type below 1, which would make type - 1 a negative index.
        if (type-1 < 0) return;
        
        long charslot = _lord.GetSlotItem((Character.SLOT_TYPE)type);

        PROTOCOL.COMMON.EQUIPMENT_INFO charequip = _lord.GetEquipmentInfo(charslot);

        // The tooltip is toggled only if the lord has equipment in that slot, so pressing an empty
        // slot shows nothing.
        if (charequip != null)
        {
            _tooltips[type - 1].SetActive(state);
        }
    }
    void ShowTooltips(bool show)
    {
        for (int i = 0; i < _tooltips.Count; i++) 
        {
            if (_tooltips[i] != null)
            {
                _tooltips[i].SetActive(show);
            }
        }
    }
    private void BindEvent_EquipPress(UIEventListener.BoolDelegate func)
    {
        // When the target's privacy is closed and the target is someone else, the handler is
        // replaced with null, which clears onPress on every equipment button so no tooltip can
        // appear.
        if (!_bOpenPrivacy && _UserID != NrTSingleton<User>.Instance.UID)
            func = null;

        for (int i = 0; i < _equipButtons.Count; i++) 
        {
            if (_equipButtons[i] == null)
                continue;

            UIEventListener.Get(_equipButtons[i].gameObject).onPress = func;
        }
    }

    public override void Open()
    {
        // If the previous form is still open, the open tween is skipped.
        if (UIFormManager.IsPrevUIFormOpen(this))
        {
            IsPlayTweenOpenClose = ePlayTween.SkipTween;
        }
		
		// Order matters: the main UI is hidden, the base form opens, _Init fills the data, Show
		// hides the guild forms behind, and the recommendation and mail dialogs are faded last.
		PublicUIMethod.MainUI(false, true);

        base.Open();

        _Init();

        this.Show();

        OnAlpha(0);
    }

    /// <summary>
    /// Sets the UIPanel alpha of the guild recommendation and mail list dialogs when they exist;
    /// Open passes 0 to hide them and Close passes 1 to restore them.
    /// </summary>
    void OnAlpha(float alpha)
    {
        GuildRecommendDlg recommendDlg = UIFormManager.Instance.FindUIForm<GuildRecommendDlg>("GuildRecommendDlg");
        MailListDlg mailDlg = UIFormManager.Instance.FindUIForm<MailListDlg>("MailListDlg");
        if (null != recommendDlg)
            recommendDlg.GetComponent<UIPanel>().alpha = alpha;
        if (null != mailDlg)
            mailDlg.GetComponent<UIPanel>().alpha = alpha;
    }

    public override void Close()
    {
        if (UIFormManager.IsPrevUIFormOpen(this))
        {
            IsPlayTweenOpenClose = ePlayTween.SkipTween;
        }

        OnAlpha(1);
        base.Close();
    }

    /// <summary>
    /// Runs after closing finishes: restores the hidden back forms, lets the main UI decide whether
    /// to show again, and frees the slot effects acquired in _Init.
    /// </summary>
    public override void Close_End()
    {
        base.Close_End();

        SetBackUIs(true);

        PublicUIMethod.CheckShowMainUI(this);

        for (int i = 0; i < EQUIPMENT_TYPE_COUNT; i++)
        {
            PublicUIMethod.ReleaseEquipmentEffect(ref _equipmentTierEffect[i]);
        }
    }

    public override void Show()
    {
        base.Show();

        SetBackUIs(false);
    }


	/// <summary>
	/// Must be called before Open, because _Init reads _lord without a null check. It stores the
	/// target and binds the equipment press handlers using the privacy flag.
	/// </summary>
	public void SetLord(long UserID, Character.Lord lord, long guildID, string guildNickName, bool bOpenPrivacy)
    {
        _UserID = UserID;
        _lord = lord;
		_guildid = guildID;
        _guildNickName = guildNickName;
        _bOpenPrivacy = bOpenPrivacy;

        BindEvent_EquipPress(EquipButtonPress);

        //가입권유버튼
        UISprite guildInfo = GetControl<UISprite>(Components.Button_Info);
        UISprite guildrecom = GetControl<UISprite>(Components.Button_Plus);
        UISprite chatBtn = GetControl<UISprite>(Components.Button_Send);
        UISprite sendMail = GetControl<UISprite>(Components.Button_Chat);

        // Guild-related buttons: if the target is in a guild, invite is grayed and guild info is
        // active. If the target is guildless, guild info is grayed and invite is active only when
        // the local user is in a guild.
        if (guildID != 0)
        {
            if (null != guildrecom)
                guildrecom.gray = true;
            if (null != guildInfo)
                guildInfo.gray = false;
        }
        else
        {
            if (null != guildrecom)
            {
                //길드가입자는 길드가입권유 보임
                if (NrTSingleton<User>.Instance.GUILDID == 0)
                    guildrecom.gray = true;
                else
                    guildrecom.gray = false;
            }
            if (null != guildInfo)
                guildInfo.gray = true;
        }
        // Chat and mail buttons are grayed when viewing oneself, since both handlers return early
        // for the local user.
        if (_UserID == NrTSingleton<User>.Instance.UID)
        {
            if (null != chatBtn)
                chatBtn.gray = true;
            if (null != sendMail)
                sendMail.gray = true;
        }
        else
        {
            if (null != chatBtn)
                chatBtn.gray = false;
            if (null != sendMail)
                sendMail.gray = false;
        }
    }

    public override void UIUpdate()
    {
        base.UIUpdate();
    }

    /// <summary>
    /// Rebuilds all shown data from the lord stored by SetLord.
    /// </summary>
    public override void Refresh()
    {
       

        _Init();
    }

    void Click_Exit()
    {
        AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "ui_common_click", AudioManager.ePlayType.FORCE, 0.0f, 0.0f, 1.0f);

        Close();
	}

	/// <summary>
	/// Opens a personal chat page with the target, passing the guild nickname and lord name, then
	/// closes this dialog. It does nothing when viewing oneself.
	/// </summary>
	void Click_Chat()
	{
        if (_UserID == NrTSingleton<User>.Instance.UID)
            return;
		
        AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "ui_common_click", AudioManager.ePlayType.FORCE, 0.0f, 0.0f, 1.0f);

        ChatSystemDlg dlg = UIFormManager.Instance.OpenUIForm<ChatSystemDlg>("ChatSystemDlg", "UI Root");
        if (dlg != null)
        {
            dlg.ChangePage(DEFINE.GameDefine.eCHAT_CATEGORY.CHAT_PERSONAL, _UserID);
            dlg.SetPersonalChat(_UserID, _guildNickName, _lord.GetName());
        }
		this.Close();
	}

	/// <summary>
	/// A guild invite needs a target other than oneself, a target with no guild, and a local user
	/// who is in a guild. The local user's rank must also be at least MANAGE, or a not-allowed
	/// alarm is shown instead.
	/// </summary>
	void Click_InviteGuild()
	{
        if (_UserID == NrTSingleton<User>.Instance.UID)
            return;

		if (_guildid != 0 || NrTSingleton<User>.Instance.GUILDID == 0)
			return;

        PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);
		
		if (NrTSingleton<User>.Instance.GuildMemberRank < (int)DEFINE.GUILD_GRADE.MANAGE)
		{
			PublicUIMethod.SetPopUpAlarmMsg(ValtaNix.NTextManager.Instance.GetText("UI_GUILD_NOT_INVITE"));
			return;
		}
        
        // The request is built inside a delegate, so the shared builder NFlatBufferBuilder.FBB is
        // filled only when SendBytes calls it. It carries the local user's guild id and the
        // target's user id.
        System.Func<object> fun = () =>
        {
            return DataMessages.GS_GUILD_INVITE_REQ.CreateGS_GUILD_INVITE_REQ(NFlatBufferBuilder.FBB, NrTSingleton<User>.Instance.GUILDID, _UserID);
        };
        NFlatBufferBuilder.SendBytes<DataMessages.GS_GUILD_INVITE_REQ>((PROTOCOL.GAME.ID.ePACKET_ID)193, (PROTOCOL.GAME.ID.ePACKET_ID)461, fun, true);
	}

	/// <summary>
	/// The click sound plays before the self check, so clicking mail on oneself still sounds but
	/// opens nothing.
	/// </summary>
	void Click_SendMail()
	{
        PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);

        if (_UserID == NrTSingleton<User>.Instance.UID)
            return;

        LetterWriteDlg dlg = UIFormManager.Instance.OpenUIForm<LetterWriteDlg>("LetterWriteDlg", "UI Root");
        if (null != dlg)
        {
            dlg.SetReceiver(new LetterReceiverInfo(_UserID, _lord.GetName(), false));
        }
	}
	
	void Click_AddFriend()
	{
		AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "ui_common_click", AudioManager.ePlayType.FORCE, 0.0f, 0.0f, 1.0f);

        UIFormManager.Instance.AlramNotDevelopment_ErrorDlg();
    }

	/// <summary>
	/// Does nothing when the target has no guild. Otherwise it requests a GUILD_VIEW detail for
	/// _guildid with an empty search-name vector, then reopens the member list dialog.
	/// </summary>
	void Click_ShowGuild()
	{
		if (_guildid == 0)
			return;
		
        System.Func<object> fun = () =>
        {
            FlatBuffers.VectorOffset nameOffset = DataMessages.GS_GUILD_DETAILINFO_REQ.CreateSearchGuildNameVector(NFlatBufferBuilder.FBB, TKString.StringBytes(string.Empty));
            object obj = DataMessages.GS_GUILD_DETAILINFO_REQ.CreateGS_GUILD_DETAILINFO_REQ(NFlatBufferBuilder.FBB, (sbyte)DataMessages.GuildDetailInfoType.GUILD_VIEW, _guildid, nameOffset);

            return obj;
        };
        NFlatBufferBuilder.SendBytes<DataMessages.GS_GUILD_DETAILINFO_REQ>((PROTOCOL.GAME.ID.ePACKET_ID)188, (PROTOCOL.GAME.ID.ePACKET_ID)456, fun);

        // The member list is closed and fetched again so it reopens with the my-guild flag set by
        // comparing the viewed lord with the local user's lord.
        UIFormManager.Instance.CloseUIForm<GuildMemberListDlg_new>();
        GuildMemberListDlg_new memberListDlg = UIFormManager.Instance.GetUIForm<GuildMemberListDlg_new>("GuildMemberListDlg_new");
        memberListDlg.SetMyGuild(_lord == NrTSingleton<User>.Instance.LORD);
        memberListDlg.Open();

        UIFormManager.Instance.CloseUIForm<GuildMemberDlg>();

        GuildListDlg guildListDlg = UIFormManager.Instance.FindUIForm<GuildListDlg>("GuildListDlg");
        if (null != guildListDlg)
            guildListDlg.Hide();
	}

	/// <summary>
	/// Finds the first equipped inventory item whose _type equals i_index and shows its
	/// material-prefixed name in an alarm popup. It reads the local user's inventory, not the
	/// viewed lord's.
	/// </summary>
	void ShowEquipNamePopup(MainItemDlg.STATE eState, int i_index)
	{
		PROTOCOL.COMMON.EQUIPMENT_INFO eq = null;
		List<PROTOCOL.COMMON.EQUIPMENT_INFO> listinven = NrTSingleton<Inventory>.Instance.GetEquipments();
		for (int i = 0; i < listinven.Count; i++)
		{
			PROTOCOL.COMMON.EQUIPMENT_INFO equipment_info = listinven[i];
			if (equipment_info == null)
				continue;
			
			if (equipment_info._state != (int)Inventory.EQUIPMENT_STATE.EQUIP)	//장착 안했다면 답 없지요.
				continue;
			
			if (equipment_info._type != (short)i_index)	//요구한 장비 표시 아니라면 답 없지요.
				continue;
			
			eq = equipment_info;
			break;
		}
		
		Datas.CraftEquipmentAppearanceInfoData info = Datas.CraftEquipmentAppearanceInfo.Find(eq._image);
		PopUpAlarmDlg dlg = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>("PopUpAlarmDlg", "UI Root");
		dlg.Set(PublicUIMethod.AddPrefixToEquipmentByMaterialKind(eq.GetMaterialKind(), ValtaNix.NTextManager.Instance.GetText(info.Name)), "Round_Alarm",
                     UICom_AlarmInfo.ALARM_TYPE.NONE, "Atlas_Common", "");
	}

    #region Initialize
	public void _Init()
	{
		// Stops early, leaving all widgets unchanged, if the lord's level has no LordInfo entry.
		Datas.LordInfoData infoData = Datas.LordInfo.Find(_lord.GetLevel());;
		if (infoData == null)
			return;

		// For an empire NPC guild, the lord name is run through AiNameInfo.Parse before display.
		// Other lords show the name directly, and the bracketed guild nickname is left out when
		// empty.
		if (PublicMethod.IsEmpireNPC(_guildid))
		{
			_lblName.text = string.Format("{0}{1} [{2}]{3}", PublicUIMethod.GetLevelString(), _lord.GetLevel(), _guildNickName,
				Datas.AiNameInfo.Parse(_lord.GetName()));
		}
		else if (string.IsNullOrEmpty(_guildNickName))
		{
			_lblName.text = string.Format("{0}{1} {2}", PublicUIMethod.GetLevelString(), _lord.GetLevel(), _lord.GetName());
		}
		else
		{
			_lblName.text = string.Format("{0}{1} [{2}]{3}", PublicUIMethod.GetLevelString(), _lord.GetLevel(), _guildNickName, _lord.GetName());
		}
		
		// Zero or negative experience shows an empty bar against the full RequireExp of the level.
		if (_lord.GetExp() <= 0)
		{
			_sldExp.value = 0;
			_lblExpRate.text = string.Format("{0}/{1}", 0, PublicUIMethod.ThousandSeparateString(infoData.RequireExp));
		}
		else
		{
			var value = _lord.GetExp();
			var maxValue = infoData.RequireExp;
			// RequireExp is treated as a running total, so above level 1 the previous level's
			// total is subtracted from both numbers. Example: level 3 needs 1000, level 2 needs
			// 600, and exp is 750, so value = 150, max = 400, the slider is 0.375 and the label
			// reads "150/400".
			if (_lord.GetLevel() > 1) {
				Datas.LordInfoData baseLevel = Datas.LordInfo.Find((short)(_lord.GetLevel() - 1));
				maxValue -= baseLevel.RequireExp;
				value -= baseLevel.RequireExp;
			}

			_sldExp.value = value / (float)maxValue;
			_lblExpRate.text = string.Format("{0}/{1}", PublicUIMethod.ThousandSeparateString(value), PublicUIMethod.ThousandSeparateString(maxValue));
		}

		for (int i = 0; i < EQUIPMENT_TYPE_COUNT; i++)
        {

            // Slot index i maps to SLOT_TYPE i + 1, matching the 1..6 types that EquipButtonPress
            // passes to ShowTooltip.
            long charslot = _lord.GetSlotItem((Character.SLOT_TYPE)(i + 1));
            PROTOCOL.COMMON.EQUIPMENT_INFO charequip = _lord.GetEquipmentInfo(charslot);

            // Reset to the base size first, because the locked branch sets 124x124 and a later
            // refresh may show real icons.
            _spSlots[i].width = _iOriginEquipWidth;
            _spSlots[i].height = _iOriginEquipHeight;

            // Three cases: a private lord owned by someone else shows the lock icon with the
            // background hidden; an empty slot hides the icon and shows the background; an
            // equipped slot shows the item icon.
            if (!_bOpenPrivacy && _UserID != NrTSingleton<User>.Instance.UID)
            {
                _spSlots[i].atlas = AtlasManager.Instance.Get(_strEquipLockAtlasname);
                _spSlots[i].spriteName = _strEquipLockSprName;

                _spSlots[i].SetActive(true);
                _spSlots[i].width = _iEquipLockWidth;
                _spSlots[i].height = _iEquipLockHeight;

                _spBacks[i].SetActive(false);	
            }
            else if (charequip == null)
            {
                _spSlots[i].SetActive(false);
                _spBacks[i].SetActive(true);		
            }
            else
            {
                Datas.CraftEquipmentAppearanceInfoData info = Datas.CraftEquipmentAppearanceInfo.Find(charequip._image);
                
                _spSlots[i].atlas = AtlasManager.Instance.Get(info.IconAtlas);
                _spSlots[i].spriteName = info.Icon;

                _spSlots[i].SetActive(true);
                
                _spBacks[i].SetActive(false);

                //툴팁 추가.
                PublicUIMethod.GetEquipmentEffectAcquire(_spSlots[i].gameObject, charequip._grade, ref _equipmentTierEffect[i]);
                _labelTooltips[i].text = PublicUIMethod.AddPrefixToEquipmentByMaterialKind(charequip.GetMaterialKind(), ValtaNix.NTextManager.Instance.GetText(info.Name));
            }
		}

		// For empire NPC guilds, Button_LordInfo, Button_Skill and Button_Account are all grayed
		// and disabled. Otherwise Button_LordInfo is active only when _guildid > 0, Button_Skill
		// stays disabled, and Button_Account is active.
		if (PublicMethod.IsEmpireNPC(_guildid))
		{
            GetControl<UISprite>(Components.Button_LordInfo).gray = true;
            GetControl<UIButton>(Components.Button_LordInfo).enabled = false;
            GetControl<UISprite>(Components.Button_Skill).gray = true;
            GetControl<UIButton>(Components.Button_Skill).enabled = false;
            GetControl<UISprite>(Components.Button_Account).gray = true;
            GetControl<UIButton>(Components.Button_Account).enabled = false;
		}
		else
		{
            GetControl<UISprite>(Components.Button_LordInfo).gray = _guildid > 0 ? false : true;
            GetControl<UIButton>(Components.Button_LordInfo).enabled = _guildid > 0 ? true : false;
            GetControl<UISprite>(Components.Button_Skill).gray = true;
            GetControl<UIButton>(Components.Button_Skill).enabled = false;
            GetControl<UISprite>(Components.Button_Account).gray = false;
            GetControl<UIButton>(Components.Button_Account).enabled = true;
        }

        //시작할 때 툴팁은 꺼 놓자.
        ShowTooltips(false);
    }

    #endregion

    /// <summary>
    /// Shows or hides each guild, chat and guild-info form found by name. Show passes false so they
    /// stay hidden under this dialog, and Close_End passes true.
    /// </summary>
    void SetBackUIs(bool bShow)
    {
        PublicUIMethod.ShowHideUIForm(UIFormManager.Instance.FindUIForm<GuildListDlg>("GuildListDlg"), bShow);
        PublicUIMethod.ShowHideUIForm(UIFormManager.Instance.FindUIForm<GuildManageDlg>("GuildManageDlg"), bShow);
        PublicUIMethod.ShowHideUIForm(UIFormManager.Instance.FindUIForm<GuildMemberListDlg_new>("GuildMemberListDlg_new"), bShow);
        PublicUIMethod.ShowHideUIForm(UIFormManager.Instance.FindUIForm<GuildMenuDlg_new>("GuildMenuDlg_new"), bShow);
        PublicUIMethod.ShowHideUIForm(UIFormManager.Instance.FindUIForm<GuildMemberDlg>("GuildMemberDlg"), bShow);
        PublicUIMethod.ShowHideUIForm(UIFormManager.Instance.FindUIForm<ChatSystemDlg>("ChatSystemDlg"), bShow);
        PublicUIMethod.ShowHideUIForm(UIFormManager.Instance.FindUIForm<GuildInfoDlg>("GuildInfoDlg_new"), bShow);
    }
}
