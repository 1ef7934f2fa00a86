/*
 * A Unity UI dialog that shows one lord's profile: level and experience, name with guild nickname,
 * portrait, guild flag and six equipment slots. It also offers buttons for chat, mail, guild info
 * and guild invite. The caller must first call SetLord, which stores the target user's data and
 * sets up press handlers, button tint, portrait and guild flag. Open and Refresh then run _Init,
 * which reads that stored lord to fill the labels, the experience slider and the slots. While the
 * dialog is open it turns the guild-recommend and mail-list panels transparent; Close restores
 * them, and Close_End releases the per-slot tier effects.
 */
using UnityEngine;

using System;
using System.Collections.Generic;

using ValtaNix;

using DBDATA = Datas;

using FLATBUFFERS = FlatBuffers;
using FLATBUFFERSPROTOCOL= PROTOCOL.FLATBUFFERS;

using Protocols = PROTOCOL.GAME;


public class GuildLordInfoDlg_2: UIForm
{
	public enum Components
	{
		Button_Return,
		Label_LordLevel,
		Label_LordName,
		Button_Info,
		Sprite_Guild_Flag,
		Sprite_Guild_Symbol,
		Button_Plus,

		Texture_LordImg,		// 사진

		Button_Head,
		Button_Hand,
		Button_Foot,
		Button_Body,
		Button_Weapon,
		Button_Accessory,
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
		/// <summary>
		/// These six labels are declared in the same order as _lbTiers is filled, so
		/// Components.Label_equip_tier_4 + i and _lbTiers[i] name the same control (for example, i
		/// = 1 gives Label_equip_tier_1 in both).
		/// </summary>
		Label_equip_tier_4,
		Label_equip_tier_1,
		Label_equip_tier_5,
		Label_equip_tier_6,
		Label_equip_tier_2,
		Label_equip_tier_3,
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

		Slider_EXP,
		Label_ExpRate,
		Button_Chat,
		Button_Send,
	}

	/// <summary>
	/// Number of equipment slots; it sizes _equipmentTierEffect and the release loop in Close_End.
	/// </summary>
	private static readonly int EQUIPMENT_TYPE_COUNT = 6;
	private UISlider _sldExp = null;
	private UILabel _lblName = null;
	private UILabel _lblLevel = null;
	private UILabel _lblExpRate = null;
	private UITexture _textureLordImg = null;
	/// <summary>
	/// Slot icons in the order Head, Body, Hand, Foot, Weapon, Accessory. List index i matches
	/// Character.SLOT_TYPE i + 1, and _spBacks, _tooltips, _labelTooltips and _equipButtons all
	/// follow the same order.
	/// </summary>
	private List<UISprite> _spSlots = new List<UISprite>();
	private List<UISprite> _spBacks = new List<UISprite>();
	private List<UILabel> _lbTiers = new List<UILabel>();
	private List<GameObject> _tooltips = new List<GameObject>();
	private List<UILabel> _labelTooltips = new List<UILabel>();
	private List<GameObject> _equipButtons = new List<GameObject>();

	private long _UserID = 0;
	private Character.Lord _lord = null;
	private long _guildID = 0;
	private string _guildNickName = string.Empty;
	private bool _bOpenPrivacy = false;
	private short _guildFlagID = 0;
	private short _guildSymbolID = 0;
	
	/// <summary>
	/// Atlas name of each bound slot icon as set in the prefab, so _Init can put the default atlas
	/// back on a slot that has become empty.
	/// </summary>
	List<string> _listOriginAtlas = new List<string>();

	/// <summary>
	/// Size of the first bound slot icon. _Init resets every slot to this size before it may switch
	/// the slot to the 124x124 lock icon, so a slot that was locked returns to its normal size.
	/// </summary>
	private int _iOriginEquipWidth = 0;
	private int _iOriginEquipHeight = 0;

	#region Lock_Equip

	/// <summary>
	/// Portrait path template. The profile image ID is padded to two digits, so ID 3 gives
	/// Texture_Lord_03.png.
	/// </summary>
	private readonly string _texturePath = "Assets/Bundles/UI/Texture/Lord/Texture_Lord_{0:D2}.png";

	private readonly string _strEquipLockAtlasname = "Atlas_Common";
	private readonly string _strEquipLockSprName = "Equipment_Lock";
	private readonly int _iEquipLockWidth = 124;
	private readonly int _iEquipLockHeight = 124;

	#endregion

	#region Equipment_Effect
	/// <summary>
	/// One high-tier equipment effect per slot. _Init acquires it through a ref and Close_End
	/// releases all six.
	/// </summary>
	PROTOCOL.COMMON.EQUIPMENT_HIGHTIER_EFFECT[] _equipmentTierEffect = new PROTOCOL.COMMON.EQUIPMENT_HIGHTIER_EFFECT[EQUIPMENT_TYPE_COUNT];
	#endregion
	public override void Init()
	{
		base.Init();
	}

	public override void BindUIControls()
	{
		base.BindUIControls();
		this.BindControl<Components>();

		// The control lookups below depend on BindControl<Components> having run first.
		_sldExp = this.GetControl<UISlider>(Components.Slider_EXP);

		_spSlots.Add(GetControl<UISprite>(Components.Sprite_Head));
		_spSlots.Add(GetControl<UISprite>(Components.Sprite_Body));
		_spSlots.Add(GetControl<UISprite>(Components.Sprite_Hand));
		_spSlots.Add(GetControl<UISprite>(Components.Sprite_Foot));
		_spSlots.Add(GetControl<UISprite>(Components.Sprite_Weapon));
		_spSlots.Add(GetControl<UISprite>(Components.Sprite_Accessory));

		// Only non-null sprites add an entry, so indexes match _spSlots only when all six sprites
		// are bound.
		for (int i = 0; i < _spSlots.Count; i++)
		{
			if(null == _spSlots[i])
				continue;

			_listOriginAtlas.Add(_spSlots[i].atlas.name);
		}

		for (int i = 0; i < _spSlots.Count; i++)
		{
			UISprite spriteControl = _spSlots[i];
			if (null != spriteControl)
			{
				_iOriginEquipWidth = spriteControl.width;
				_iOriginEquipHeight = spriteControl.height;
				break;
			}
		}

		_spBacks.Add(GetControl<UISprite>(Components.Sprite_Head_Basic));
		_spBacks.Add(GetControl<UISprite>(Components.Sprite_Body_Basic));
		_spBacks.Add(GetControl<UISprite>(Components.Sprite_Hand_Basic));
		_spBacks.Add(GetControl<UISprite>(Components.Sprite_Foot_Basic));
		_spBacks.Add(GetControl<UISprite>(Components.Sprite_Weapon_Basic));
		_spBacks.Add(GetControl<UISprite>(Components.Sprite_Accessory_Basic));

		_lbTiers.Add(GetControl<UILabel>(Components.Label_equip_tier_4));
		_lbTiers.Add(GetControl<UILabel>(Components.Label_equip_tier_1));
		_lbTiers.Add(GetControl<UILabel>(Components.Label_equip_tier_5));
		_lbTiers.Add(GetControl<UILabel>(Components.Label_equip_tier_6));
		_lbTiers.Add(GetControl<UILabel>(Components.Label_equip_tier_2));
		_lbTiers.Add(GetControl<UILabel>(Components.Label_equip_tier_3));

		_tooltips.Add(GetGameObject(Components.Equipment_Head_Name));
		_tooltips.Add(GetGameObject(Components.Equipment_Body_Name));
		_tooltips.Add(GetGameObject(Components.Equipment_Hand_Name));
		_tooltips.Add(GetGameObject(Components.Equipment_Foot_Name));
		_tooltips.Add(GetGameObject(Components.Equipment_Weapon_Name));
		_tooltips.Add(GetGameObject(Components.Equipment_Accessory_Name));

		_labelTooltips.Add(GetControl<UILabel>(Components.Label_Equipment_Head_Name));
		_labelTooltips.Add(GetControl<UILabel>(Components.Label_Equipment_Body_Name));
		_labelTooltips.Add(GetControl<UILabel>(Components.Label_Equipment_Hand_Name));
		_labelTooltips.Add(GetControl<UILabel>(Components.Label_Equipment_Foot_Name));
		_labelTooltips.Add(GetControl<UILabel>(Components.Label_Equipment_Weapon_Name));
		_labelTooltips.Add(GetControl<UILabel>(Components.Label_Equipment_Accessory_Name));

		_equipButtons.Add(GetControl<UIButton>(Components.Button_Head).gameObject);
		_equipButtons.Add(GetControl<UIButton>(Components.Button_Body).gameObject);
		_equipButtons.Add(GetControl<UIButton>(Components.Button_Hand).gameObject);
		_equipButtons.Add(GetControl<UIButton>(Components.Button_Foot).gameObject);
		_equipButtons.Add(GetControl<UIButton>(Components.Button_Weapon).gameObject);
		_equipButtons.Add(GetControl<UIButton>(Components.Button_Accessory).gameObject);

		_lblName = this.GetControl<UILabel>(Components.Label_LordName);
		_lblLevel = this.GetControl<UILabel>(Components.Label_LordLevel);
		_lblExpRate = this.GetControl<UILabel>(Components.Label_ExpRate);
		_textureLordImg = this.GetControl<UITexture>(Components.Texture_LordImg);
	}

	public override void BindUIEvents()
	{
		base.BindUIEvents();
		this.BindEvent<UIButton>(Components.Button_Return, Click_Exit);
		this.BindEvent<UIButton>(Components.Button_Info, Click_ShowGuild);
		this.BindEvent<UIButton>(Components.Button_Chat, Click_Chat);
		this.BindEvent<UIButton>(Components.Button_Send, Click_SendMail);
		this.BindEvent<UIButton>(Components.Button_Plus, Click_InviteGuild);
	}

	/// <summary>
	/// Press handler shared by all six equipment buttons. It maps the button's GameObject name to
	/// slot type 1 to 6 (Head 1, Body 2, Hand 3, Foot 4, Weapon 5, Accessory 6). Press down shows
	/// the tooltip and release hides it.
	/// </summary>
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
					ShowTooltip(2, state);
					break;
				case "Button_Hand":
					ShowTooltip(3, state);
					break;
				case "Button_Foot":
					ShowTooltip(4, state);
					break;
				case "Button_Weapon":
					ShowTooltip(5, state);
					break;
				case "Button_Accessory":
					ShowTooltip(6, state);
					break;
			}
		}
	}

	// 툴팁 보이기
	void ShowTooltip(int type, bool state)
	{
		// Turns the 1-based slot type into a list index. Type 1 (Head) becomes index 0.
		int index = type - 1;
		if (index < 0) return;

		// Only an occupied slot shows its tooltip. An empty slot has no equipment info, so
		// pressing it does nothing.
		long unique = _lord.GetSlotItem((Character.SLOT_TYPE)(index + 1));
		PROTOCOL.COMMON.EQUIPMENT_INFO info = _lord.GetEquipmentInfo(unique);
		if (info != null)
		{
			_tooltips[index].SetActive(state);
		}
	}

	// 툴팁 모두 켜기/끄기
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

	// 터치 이벤트를 정해줌
	private void BindEvent_EquipPress(UIEventListener.BoolDelegate func)
	{
		// When the target keeps equipment private and is not the local user, the handler is
		// replaced with null, which clears onPress so pressing a slot shows no tooltip.
		if (_bOpenPrivacy == false && _UserID != NrTSingleton<User>.Instance.UID)
		{
			func = null;
		}
		for (int i = 0; i < _equipButtons.Count; i++)
		{
			if (_equipButtons[i] == null)
			{
				continue;
			}
			// onPress is assigned rather than added to, so calling SetLord again replaces the
			// previous handler instead of stacking another one.
			UIEventListener.Get(_equipButtons[i].gameObject).onPress = func;
		}
	}

	public override void Open()
	{
		// Skips the open tween when a previous form is open. Close applies the same check to the
		// close tween.
		if (UIFormManager.IsPrevUIFormOpen(this) == true)
		{
			this.IsPlayTweenOpenClose = ePlayTween.SkipTween;
		}

		PublicUIMethod.MainUI(false, true);

		base.Open();
		// Fills all widgets from the data stored by SetLord. _Init reads _lord without a null
		// check, so SetLord must run before Open.
		_Init();

		Show();

		// Hides the guild-recommend and mail-list panels behind this dialog. Close passes 1 to
		// make them visible again.
		OnAlpha(0);
	}

	/// <summary>
	/// Sets the UIPanel alpha of the two dialogs when they are open and does nothing for one that
	/// is not found.
	/// </summary>
	void OnAlpha(float alpha)
	{
		GuildRecommendDlg dlg = UIFormManager.Instance.FindUIForm<GuildRecommendDlg>("GuildRecommendDlg");
		MailListDlg mailDlg = UIFormManager.Instance.FindUIForm<MailListDlg>("MailListDlg");

		if (null != dlg)
		{
			dlg.GetComponent<UIPanel>().alpha = alpha;
		}

		if (null != mailDlg)
		{
			mailDlg.GetComponent<UIPanel>().alpha = alpha;
		}
	}

	public override void Close()
	{
		if(UIFormManager.IsPrevUIFormOpen(this) == true)
		{
			this.IsPlayTweenOpenClose = ePlayTween.SkipTween;
		}

		OnAlpha(1);

		base.Close();
	}

	public override void Close_End()
	{
		base.Close_End();

		PublicUIMethod.CheckShowMainUI(this);

		// Releases the tier effects acquired in _Init for all six slots, so reopening the dialog
		// starts without leftover effects.
		for (int i = 0; i < EQUIPMENT_TYPE_COUNT; ++i)
		{
			PublicUIMethod.ReleaseEquipmentEffect(ref _equipmentTierEffect[i]);
		}
	}

	public override void Show()
	{
		base.Show();
	}

	private void SetTexture_LordImg()
	{
		// The profile image ID comes from the lord's profile path. The texture is assigned only
		// when the bundle load succeeds, so a failed load keeps the current portrait.
		int imageNumber = UserProfile.ProfileImageManager.GetProfileImageID(_lord.GetProfilePath());
		if(_textureLordImg != null)
		{
			UnityEngine.Texture temp = Assets.Bundles.Load<UnityEngine.Texture>(string.Format(_texturePath, imageNumber));
			if (temp)
			{
				_textureLordImg.mainTexture = temp;
			}
		}
	}

	private void SetGuildFlag()
	{
		// A guild ID of 0 means the target has no guild.
		if (_guildID != 0)
		{
			// Default sprite names, used when the flag table has no row for the stored flag ID.
			string flagName = "guildflag_07_S";
			string symbolName = "symbol03";

			DBDATA.GuildFlagData flagData = DBDATA.GuildFlag.Find(_guildFlagID);
			if (flagData != null)
			{
				flagName = flagData.SprName;
			}

			// A symbol ID with no table row falls back to symbol ID 1.
			DBDATA.GuildFlagSymbolData symbolData = DBDATA.GuildFlagSymbol.Find(_guildSymbolID);
			// 길드 Flag Symbol 이 0으로 세팅될 때 강제로 1로 바꿔줌.
			if (symbolData == null)
				symbolData = DBDATA.GuildFlagSymbol.Find(1);
			
			symbolName = symbolData.SprName;

			SetSprite(Components.Sprite_Guild_Flag, flagName);
			SetSprite(Components.Sprite_Guild_Symbol, symbolName);
			SetActive(Components.Button_Info, true);
			SetActive(Components.Button_Plus, false);
		}
		else
		{
			SetActive(Components.Button_Info, false);
			// With no target guild, the invite button appears only when the local user belongs to
			// a guild; Click_InviteGuild checks the same rule again.
			if (NrTSingleton<User>.Instance.GUILDID != 0)
			{
				SetActive(Components.Button_Plus, true);
			}
			else
			{
				SetActive(Components.Button_Plus, false);
			}
		}
	}

	// 버튼 컬러를 설정한다
	public void SetLord(long UserID, Character.Lord lord, long guildID, string guildNickName, bool bOpenPrivacy, short guildFlagID, short guildSymbolID)
	{
		// These fields feed _Init, the click handlers and the two setters called at the end of
		// this method.
		_UserID = UserID;
		_lord = lord;
		_guildID = guildID;
		_guildNickName = guildNickName;
		_bOpenPrivacy = bOpenPrivacy;
		_guildFlagID = guildFlagID;
		_guildSymbolID = guildSymbolID;
		// Runs after _bOpenPrivacy and _UserID are stored, because BindEvent_EquipPress reads
		// both.
		BindEvent_EquipPress(new UIEventListener.BoolDelegate(EquipButtonPress));

		// 메일 대화 버튼
		UISprite spr = this.GetControl<UISprite>(Components.Button_Send);
		UISprite sprCht = this.GetControl<UISprite>(Components.Button_Chat);

		// When the dialog shows the local user's own profile, the mail and chat buttons are only
		// tinted gray. They stay clickable, and Click_Chat and Click_SendMail show an error popup
		// instead.
		if (_UserID == NrTSingleton<User>.Instance.UID)
		{
			if (null != spr)
			{
				spr.gray = true;
			}

			if (null != sprCht)
			{
				sprCht.gray = true;
			}
		}
		else
		{
			if (null != spr)
			{
				spr.gray = false;
			}

			if (null != sprCht)
			{
				sprCht.gray = false;
			}
		}
	// 유저 프로필이미지 셋팅
		SetTexture_LordImg();

		// 길드 Setting
		SetGuildFlag();
	}

	public override void UIUpdate()
	{
		base.UIUpdate();
	}

	public override void Refresh()
	{
		_Init();
	}

	// Event



	void Click_Exit()
	{
		AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "ui_common_click", AudioManager.ePlayType.FORCE);
		Close();
	}

	//- 유저에게 대화 신청
	void Click_Chat()
	{
		// 자기 자신과의 대화 에러메세지 추가
		if (_UserID == NrTSingleton<User>.Instance.UID)
		{
			// 자신은 대화창/ 개인메일창을 열수 없습니다.
			string tStr = string.Format(ValtaNix.NTextManager.Instance.GetText("UI_GUILD_ERROR_USERDETAIL_CHAT"));
			PopUpAlarmDlg.SetPoupAlramDlg(tStr, null, UICom_AlarmInfo.ALARM_TYPE.NONE);
		}
		else
		{
			AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "ui_common_click", AudioManager.ePlayType.FORCE);

			// Closes any open chat dialogs first so a fresh ChatSystemDlg opens on the personal
			// page for this user.
			UIFormManager.Instance.CloseUIForm<ChatHomeBottomDlg>("ChatHomeBottomDlg");
			UIFormManager.Instance.CloseUIForm<ChatSystemDlg>("ChatSystemDlg");
			ChatSystemDlg chatSystemDlg = UIFormManager.Instance.OpenUIForm<ChatSystemDlg>("ChatSystemDlg", "UI Root");
			if (chatSystemDlg != null)
			{
				chatSystemDlg.ChangePage(DEFINE.GameDefine.eCHAT_CATEGORY.PERSONAL, _UserID);
				chatSystemDlg.SetPersonalChat(_UserID, _guildNickName, _lord.GetName());
			}
			
		}
	}

	void Click_InviteGuild()
	{
		// The invite request is sent only when the target is someone else, has no guild, and the
		// local user belongs to a guild.
		if (_UserID == NrTSingleton<User>.Instance.UID)
		{
			return;
		}

		if (_guildID != 0 || NrTSingleton<User>.Instance.GUILDID == 0)
		{
			return;
		}

		PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);

		// Members ranked below MANAGE get a message instead of sending the request.
		if (NrTSingleton<User>.Instance.GuildMemberRank < (short)DEFINE.GUILD_GRADE.MANAGE)
		{
			PublicUIMethod.SetPopUpAlarmMsg(NTextManager.Instance.GetText("UI_GUILD_NOT_INVITE"));
			return;
		}

		// The FlatBuffers request is built lazily: the lambda encodes the local user's guild ID
		// and the target user ID into the shared builder when SendBytes calls it.
		System.Func<object> func = () =>
		{
			return FLATBUFFERSPROTOCOL.GS_GUILD_INVITE_REQ.CreateGS_GUILD_INVITE_REQ(
				FLATBUFFERS.NFlatBufferBuilder.FBB,
				NrTSingleton<User>.Instance.GUILDID,
				_UserID);
		};

		FLATBUFFERS.NFlatBufferBuilder.SendBytes<FLATBUFFERSPROTOCOL.GS_GUILD_INVITE_REQ>(
			Protocols.ID.ePACKET_ID.GS_GUILD_INVITE_REQ,
			Protocols.ID.ePACKET_ID.GS_GUILD_INVITE_REQ,
			func);
	}

	//- 유저에게 메세지 보내기
	void Click_SendMail()
	{
		// The click sound plays before the self check, so it also plays when the error popup
		// appears.
		PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);

		// 자기 자신과의 대화 에러메세지 추가
		if (_UserID == NrTSingleton<User>.Instance.UID)
		{
			// 자신은 대화창/ 개인메일창을 열수 없습니다.
			string tStr = string.Format(ValtaNix.NTextManager.Instance.GetText("UI_GUILD_ERROR_USERDETAIL_POST"));
			PopUpAlarmDlg.SetPoupAlramDlg(tStr, null, UICom_AlarmInfo.ALARM_TYPE.NONE);
		}
		else
		{
			LetterWriteDlg dlg = UIFormManager.Instance.OpenUIForm<LetterWriteDlg>("LetterWriteDlg", "UI Root");
			if (null != dlg)
			{
				dlg.SetReceiver(new LetterReceiverInfo(_UserID, _lord.GetName(), false));
			}
		}
	}
	void Click_AddFriend()
	{
		AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "ui_common_click", AudioManager.ePlayType.FORCE);

		UIFormManager.Instance.AlramNotDevelopment_ErrorDlg();
	}
	// 길드정보
	void Click_ShowGuild()
	{
		// Without a guild there is nothing to look up, so the button does nothing; SetGuildFlag
		// also hides it in that case.
		if (_guildID == 0)
		{
			return;
		}

		System.Func<object> func = () =>
		{
			// The request searches by guild index, so the guild-name vector is sent empty and only
			// _guildID identifies the guild.
			FLATBUFFERS.VectorOffset guildName =
				FLATBUFFERSPROTOCOL.GS_GUILD_DETAILINFO_REQ.CreateSearchGuildNameVector(FLATBUFFERS.NFlatBufferBuilder.FBB, TKString.StringBytes(string.Empty));

			return FLATBUFFERSPROTOCOL.GS_GUILD_DETAILINFO_REQ.CreateGS_GUILD_DETAILINFO_REQ(
				FLATBUFFERS.NFlatBufferBuilder.FBB,
				(sbyte)eSearchKind.GuildIDX,
				_guildID,
				guildName);
		};

		FLATBUFFERS.NFlatBufferBuilder.SendBytes<FLATBUFFERSPROTOCOL.GS_GUILD_DETAILINFO_REQ>(
			Protocols.ID.ePACKET_ID.GS_GUILD_DETAILINFO_REQ,
			Protocols.ID.ePACKET_ID.GS_GUILD_DETAILINFO_REQ,
			func,
			false);

		// Hides the guild list after the detail request is sent.
		GuildListDlg dlg = UIFormManager.Instance.FindUIForm<GuildListDlg>("GuildListDlg");
		if (null != dlg)
		{
			dlg.Hide();
		}
	}



	void ShowEquipNamePopup(MainItemDlg.STATE eState, int i_index)
	{
		// Picks the first NORMAL-state item whose _type equals i_index from the local user's
		// inventory, not from the displayed lord, and shows its prefixed name in a popup.
		PROTOCOL.COMMON.EQUIPMENT_INFO eqinfo = null;

		List<PROTOCOL.COMMON.EQUIPMENT_INFO> eqinfolist = NrTSingleton<Inventory>.Instance.GetEquipments();
		for (int i = 0; i < eqinfolist.Count; i++)
		{
			PROTOCOL.COMMON.EQUIPMENT_INFO info = eqinfolist[i];

			if (info == null) continue;
			if (info._state != PROTOCOL.COMMON.EQUIPMENT_INFO.eSTATUS.NORMAL) continue;
			if (info._type != (short)i_index) continue;

			eqinfo = info;
			break;
		}

		Datas.CraftEquipmentAppearanceInfoData equip = Datas.CraftEquipmentAppearanceInfo.Find(eqinfo._image);

		var poup = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>("PopUpAlarmDlg", "UI Root");
		poup.Set(PublicUIMethod.AddPrefixToEquipmentByMaterialKind(eqinfo.GetMaterialKind(), ValtaNix.NTextManager.Instance.GetText(equip.Name)),
			"Round_Alarm", UICom_AlarmInfo.ALARM_TYPE.NONE, "Atlas_Common");

		return;
	}

	public void _Init()
	{
		// Level data is required for the experience bar. If the level has no table row, every
		// label, the slider and the slots keep their previous values.
		Datas.LordInfoData lordInfo = Datas.LordInfo.Find(_lord.GetLevel());
		if (null == lordInfo)
			return;


		// Names of empire NPC guild lords go through AiNameInfo.Parse before being joined with the
		// guild nickname; other lords use the raw name.
		if(PublicMethod.IsEmpireNPC(_guildID))
		{
			_lblLevel.text = string.Format("{0}", PublicUIMethod.GetLevelString(_lord.GetLevel()));
			_lblName.text = string.Format("{0}", PublicUIMethod.MergeGuildAndLordName(_guildNickName, Datas.AiNameInfo.Parse(_lord.GetName())));
		}
		else
		{
			_lblLevel.text = string.Format("{0}", PublicUIMethod.GetLevelString(_lord.GetLevel()));
			_lblName.text = string.Format("{0}", PublicUIMethod.MergeGuildAndLordName(_guildNickName, _lord.GetName()));
		}

		// Zero or negative experience shows an empty bar and "0/RequireExp" for the current level.
		if (_lord.GetExp() <= 0)
		{
			_sldExp.value = 0;
			_lblExpRate.text = string.Format("{0}/{1}", 0, PublicUIMethod.ThousandSeparateString(lordInfo.RequireExp));
		}
		else
		{
			long lordExp = _lord.GetExp();
			long lordNeedExp = lordInfo.RequireExp;

			// RequireExp is treated as a running total, so for level 2 and above the previous
			// level's value is subtracted from both numbers. Example: level 3 needs 500, level 2
			// needs 200, and experience is 350, so the bar shows 150/300 and the slider is 0.5.
			if (1 < _lord.GetLevel())
			{
				Datas.LordInfoData prevLordInfo = Datas.LordInfo.Find((short)(_lord.GetLevel() - 1));
				lordNeedExp = lordNeedExp - prevLordInfo.RequireExp;
				lordExp = lordExp - prevLordInfo.RequireExp;
			}

			_sldExp.value = lordExp / (float)lordNeedExp;
			_lblExpRate.text = string.Format("{0}/{1}", PublicUIMethod.ThousandSeparateString(lordExp), PublicUIMethod.ThousandSeparateString(lordNeedExp));
		}


		// Index i reads Character.SLOT_TYPE i + 1, matching the Head, Body, Hand, Foot, Weapon,
		// Accessory order of the lists.
		for (int i = 0; i < 6; i++)
		{
			long uniqueID = _lord.GetSlotItem((Character.SLOT_TYPE)(i + 1));
			PROTOCOL.COMMON.EQUIPMENT_INFO info = _lord.GetEquipmentInfo(uniqueID);

			// Each slot is first reset to the original icon size, undoing a lock size applied on
			// an earlier pass.
			_spSlots[i].width = _iOriginEquipWidth;
			_spSlots[i].height = _iOriginEquipHeight;

			// A private profile of another user shows the lock sprite at 124x124 in every slot and
			// hides the basic background. The equipment itself is not read.
			if (_bOpenPrivacy == false && _UserID != NrTSingleton<User>.Instance.UID)
			{
				_spSlots[i].atlas = AtlasManager.Instance.Get(_strEquipLockAtlasname);
				_spSlots[i].spriteName = _strEquipLockSprName;
				_spSlots[i].SetActive(true);
				_spSlots[i].width = _iEquipLockWidth;
				_spSlots[i].height = _iEquipLockHeight;

				_spBacks[i].SetActive(false);
				continue;
			}

			// 비어있는 슬롯
			if (info == null)
			{
				// An empty slot gets its prefab atlas back, hides its icon and tier label, and
				// shows the basic background sprite.
				_spSlots[i].atlas = AtlasManager.Instance.Get(_listOriginAtlas[i]);
				_spSlots[i].SetActive(false);
				_spBacks[i].SetActive(true);
				SetActive(Components.Label_equip_tier_4 + i, false);
			}
			// 장비를 장착했을경우
			else
			{
				Datas.CraftEquipmentAppearanceInfoData eqip = Datas.CraftEquipmentAppearanceInfo.Find(info._image);
				_spSlots[i].atlas = AtlasManager.Instance.Get(eqip.IconAtlas);
				_spSlots[i].spriteName = eqip.Icon;
				_spSlots[i].SetActive(true);
				_spBacks[i].SetActive(false);
				// The tier label gets the grade's tier name in bold and the grade's text color.
				// The same grade selects the slot effect acquired below.
				_lbTiers[i].text = string.Format("[b]{0}[/b]", PublicUIMethod.GetEquipTierName(info._grade));
				_lbTiers[i].color = Datas.TierColorInfo.GetTextColor(info._grade);
				SetActive(Components.Label_equip_tier_4 + i, true);
				PublicUIMethod.GetEquipmentEffectAcquire(_spSlots[i].gameObject, info._grade, ref _equipmentTierEffect[i]);

				_labelTooltips[i].text = PublicUIMethod.AddPrefixToEquipmentByMaterialKind(info.GetMaterialKind(), ValtaNix.NTextManager.Instance.GetText(eqip.Name));
			}
		}


		// All tooltips start hidden; they appear only while an occupied slot button is held down.
		ShowTooltips(false);
	}

	/// <summary>
	/// Shows or hides, as a group, each guild and chat dialog that is currently found by
	/// UIFormManager.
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
