/// <summary>
/// Shows one guild's details (name, leader, flag and symbol, national flag, power, member count,
/// join conditions and occupied cities) either for the player's own guild or for a searched guild,
/// as chosen by _showMyGuild. RefreshMyDlg and RefreshSearchedDlg set that mode and call Refresh,
/// which takes the guild from GuildManager and passes it to Set. In searched mode the power and
/// member figures come from SetContent instead of the guild, so SetContent must run first. Set
/// stores the flag and symbol IDs, which OnEnable later hands to a coroutine that applies them to
/// the flag widget. The button handlers act on _curGuild or _guild, both of which Set assigns.
/// </summary>
public class GuildInfoDlg : UIForm
{
	public enum Components
	{
		Button_Return = 0,
		Sprite_GuildMark,
		Sprite_Guild_Symbol,
		Label_GuildName,
		Label_Language,
		Label_Sprite_GuildPowerNum,
		Label_Sprite_GuildMemberNum,
		Label_GuildMasterName,
		Button_GuildMessege,
		Button_GuildMasterCall,
		Label_GuildMasterCall,
		Button_GuildMembrInfo,
		Button_GuildMake,
		Background,
		Sprite_National,
		Label_National,
		GuildFlag,
		Label_Explan,
		Label_JoinCondition_Title,
		Label_JoinCondition_Content,
		City,
		Label_Kingdom,
		Label_City,
		/// <summary>
		/// City_Item_1 to City_Item_5 and Label_City_1 to Label_City_5 must stay consecutive,
		/// because ShowOccupyCity reaches slot i as City_Item_1 + i and Label_City_1 + i.
		/// </summary>
		City_Item_1,
		City_Item_2,
		City_Item_3,
		City_Item_4,
		City_Item_5,
		Label_City_1,
		Label_City_2,
		Label_City_3,
		Label_City_4,
		Label_City_5,
		Sprite_GuildMemberIcon,
		Label_GuildMake
	}

	/// <summary>
	/// The next four fields are filled by SetContent and read by Set only when a searched guild is
	/// shown.
	/// </summary>
	private string _guildmsg = string.Empty;

	private long _battlepower;

	private int _curmember_cnt;

	private int _maxmember_cnt;

	/// <summary>
	/// True shows the player's own guild with figures from the Guild object; false shows a searched
	/// guild with the SetContent figures.
	/// </summary>
	private bool _showMyGuild = true;

	/// <summary>
	/// Flag background and symbol IDs, stored by Set after being raised to at least 1; OnEnable
	/// passes them to CoFlagSetting.
	/// </summary>
	private short _guildFlagID;

	private short _guildFlagSymbolID;

	private UnityEngine.Color _guildFlagTint = UnityEngine.Color.white;

	private GuildFlagChanger flagChanger;

	private Guild _guild;

	/// <summary>
	/// Guild last completed by Set, used by the apply, member info and master call handlers and
	/// reset to null by Close. _guild above is assigned even when Set gets null, and it feeds the
	/// city buttons.
	/// </summary>
	private Guild _curGuild;

	private void OnEnable()
	{
		// Applies the stored flag and symbol each time the form is enabled; before any Set both
		// IDs are 0, which the coroutine lifts to 1.
		base.StartCoroutine(CoFlagSetting(_guildFlagID, _guildFlagSymbolID, _guildFlagTint));
	}

	public override void Init()
	{
		base.Init();
	}

	public override void BindUIControls()
	{
		base.BindUIControls();
		BindControl<Components>();
		flagChanger = GetControl<GuildFlagChanger>(Components.GuildFlag);
	}

	public override void BindUIEvents()
	{
		base.BindUIEvents();
		BindEvent<UIButton>(Components.Button_Return, Click_Exit);
		BindEvent<UIButton>(Components.Button_GuildMessege, Click_GuildMessege);
		BindEvent<UIButton>(Components.Button_GuildMasterCall, Click_GuildMasterCall);
		BindEvent<UIButton>(Components.Button_GuildMembrInfo, Click_GuildMembrInfo);
		BindEvent<UIButton>(Components.Button_GuildMake, Click_GuildApply);
		BindEvent<UIButton>(Components.City_Item_1, Click_City1);
		BindEvent<UIButton>(Components.City_Item_2, Click_City2);
		BindEvent<UIButton>(Components.City_Item_3, Click_City3);
		BindEvent<UIButton>(Components.City_Item_4, Click_City4);
		BindEvent<UIButton>(Components.City_Item_5, Click_City5);
	}

	public override void Open()
	{
		base.Open();
		// Hides the forms behind this one before showing; Close_End later asks PublicUIMethod
		// whether the main UI should come back.
		PublicUIMethod.HideBackUI();
		Show();
	}

	public override void Close()
	{
		// Dropped before closing so the next showing works only with the guild given to Set.
		_curGuild = null;
		base.Close();
	}

	public override void Show()
	{
		base.Show();
	}

	public override void Close_End()
	{
		base.Close_End();
		PublicUIMethod.CheckShowMainUI(this);
	}

	/// <summary>
	/// Supplies figures for a searched guild; call it before RefreshSearchedDlg, since Set reads
	/// these fields only in that mode.
	/// </summary>
	public void SetContent(int curmember_cnt, int maxmember_cnt, long battlepower, string guildmsg)
	{
		_battlepower = battlepower;
		_curmember_cnt = curmember_cnt;
		_maxmember_cnt = maxmember_cnt;
		_guildmsg = guildmsg;
	}

	public void RefreshMyDlg()
	{
		_showMyGuild = true;
		Refresh();
	}

	public void RefreshSearchedDlg()
	{
		_showMyGuild = false;
		Refresh();
	}

	/// <summary>
	/// Takes the own or the searched guild from GuildManager according to _showMyGuild; a null
	/// result makes Set close the form.
	/// </summary>
	public override void Refresh()
	{
		base.Refresh();
		if (_showMyGuild)
		{
			Set(NrTSingleton<GuildManager>.Instance.GetGuild());
		}
		else
		{
			Set(NrTSingleton<GuildManager>.Instance.GetSearchedGuild());
		}
	}

	public void Set(Guild guild)
	{
		_guild = guild;
		// With no guild to show, the form closes at once and nothing else is touched.
		if (guild == null)
		{
			Close();
			return;
		}
		short flagID = guild.GetGuildFlagBG();
		// IDs below 1 become 1, so a guild with no flag set still shows the first flag and symbol
		// from the data tables.
		if (flagID < 1)
		{
			flagID = 1;
		}
		_guildFlagID = flagID;
		short symbolID = guild.GetGuildSymbol();
		if (symbolID < 1)
		{
			symbolID = 1;
		}
		_guildFlagSymbolID = symbolID;
		// Sprites are set only when the table has an entry; otherwise the marks keep whatever they
		// showed before.
		Datas.GuildFlagData gfdata = Datas.GuildFlag.Find(_guildFlagID);
		if (gfdata != null)
		{
			SetSprite(Components.Sprite_GuildMark, gfdata.SprName);
		}
		Datas.GuildFlagSymbolData gfsdata = Datas.GuildFlagSymbol.Find(_guildFlagSymbolID);
		if (gfsdata != null)
		{
			SetSprite(Components.Sprite_Guild_Symbol, gfsdata.SprName);
		}
		int nationalFlag = guild.GetNationalFlag();
		// The name reads as the nickname in square brackets followed by the guild name.
		GetControl<UILabel>(Components.Label_GuildName).text = string.Format("[{0}]{1}", guild.GetGuildNickName(), guild.GetGuildName());
		GetControl<UILabel>(Components.Label_Language).text = guild.GetGuildLanguageID().GetName();
		GetControl<UILabel>(Components.Label_GuildMasterName).text = string.Format(ValtaNix.NTextManager.Instance.GetText("UI_GUILD_LEADER_NAME_FORMAT"), guild.GetMasterName());
		if (_showMyGuild)
		{
			GetControl<UILabel>(Components.Label_Sprite_GuildPowerNum).text = string.Format("{0}", PublicUIMethod.ThousandSeparateString(guild.GetBattlePower()));
			GetControl<UILabel>(Components.Label_Sprite_GuildMemberNum).text = string.Format("{0}/{1}", guild.GetMemberCount(), guild.GetMaxMemberNum());
		}
		else
		{
			GetControl<UILabel>(Components.Label_Sprite_GuildPowerNum).text = string.Format("{0}", PublicUIMethod.ThousandSeparateString(_battlepower));
			// Member count for a searched guild: a full guild shows plain text such as 30/30,
			// while one with room wraps the current count in a colour tag, giving [5ce55c]12[-]/30
			// for 12 of 30.
			if (_curmember_cnt >= _maxmember_cnt)
			{
				GetControl<UILabel>(Components.Label_Sprite_GuildMemberNum).text = string.Format("{0}/{1}", _curmember_cnt, _maxmember_cnt);
			}
			else
			{
				GetControl<UILabel>(Components.Label_Sprite_GuildMemberNum).text = string.Format("[5ce55c]{0}[-]/{1}", _curmember_cnt, _maxmember_cnt);
			}
		}
		// The explanation text is the guild message followed, on a new line inside a colour tag,
		// by the level and battle-power conditions; a condition of 0 or less shows the text for
		// value 0 instead of a number.
		string guildMessage = PublicUIMethod.GetGuildMessage(guild.GetGuildMessage(), guild.GetGuildNickName());
		string levelCondition = ((guild.GetJoinCondition_Level() > 0) ? guild.GetJoinCondition_Level().ToString() : ValtaNix.NTextManager.Instance.GetText("UI_GUILD_JOIN_CONDITION_VALUE_0"));
		string pointCondition = ((guild.GetJoinCondition_Point() > 0) ? PublicUIMethod.ThousandSeparateString(guild.GetJoinCondition_Point()) : ValtaNix.NTextManager.Instance.GetText("UI_GUILD_JOIN_CONDITION_VALUE_0"));
		string conditionLine = $"({ValtaNix.NTextManager.Instance.GetText("UI_BUILDING_UPGRADE_CONDITION")} : {ValtaNix.NTextManager.Instance.GetText("GUILD_CASTLE_LV_LIMITE")}:{levelCondition}, {ValtaNix.NTextManager.Instance.GetText("GUILD_BATTLEPOWER_LIMITE")}:{pointCondition})";
		SetText(Components.Label_Explan, $"{guildMessage}\r\n[FFF400FF]{conditionLine}[-]");
		_curGuild = guild;
		// The apply button shows only for a player with no guild (GUILDID 0), and then only when
		// this guild's ID is also not 0.
		if (NrTSingleton<User>.Instance.GUILDID != 0)
		{
			SetActive(Components.Button_GuildMake, false);
		}
		else
		{
			SetActive(Components.Button_GuildMake, _curGuild.GetGuildID() != NrTSingleton<User>.Instance.GUILDID);
		}
		// A full guild greys the background and shows the join-limit text. The counts come from
		// the guild in own mode and from SetContent in searched mode, so this check matches the
		// figures shown above.
		int memberCount = guild.GetMemberCount();
		int maxMemberNum = guild.GetMaxMemberNum();
		if (!_showMyGuild)
		{
			memberCount = _curmember_cnt;
			maxMemberNum = _maxmember_cnt;
		}
		if (memberCount >= maxMemberNum)
		{
			GetControl<UISprite>(Components.Background).gray = true;
			GetControl<UILabel>(Components.Label_GuildMake).text = ValtaNix.NTextManager.Instance.GetText("UI_GUILD_JOIN_LIMIT");
		}
		else
		{
			GetControl<UISprite>(Components.Background).gray = false;
			GetControl<UILabel>(Components.Label_GuildMake).text = ValtaNix.NTextManager.Instance.GetText("UI_GUILD_INFO_BUTTON_JOIN");
		}
		string empty = string.Empty;
		System.Text.StringBuilder stringBuilder = new System.Text.StringBuilder();
		// The join mode line says free join when the guild allows immediate joining and approval
		// otherwise. The condition line below is added only when a level or point condition is
		// nonzero, with an empty string as the first format argument.
		empty = ((!guild.GetIsImmediateJoin()) ? "UI_GUILD_JOIN_APPROVE" : "UI_GUILD_JOIN_FREE");
		stringBuilder.AppendLine(ValtaNix.NTextManager.Instance.GetText(empty));
		if (guild.GetJoinCondition_Point() != 0L || guild.GetJoinCondition_Level() != 0)
		{
			stringBuilder.AppendFormat(ValtaNix.NTextManager.Instance.GetText("UI_GUILD_JOIN_CONDITION_FORMAT"), string.Empty, guild.GetJoinCondition_Level(), PublicUIMethod.ThousandSeparateString(guild.GetJoinCondition_Point()));
		}
		SetText(Components.Label_JoinCondition_Content, stringBuilder.ToString());
		// Defaults used when the national flag table has no entry for the guild's value.
		string nationalFlagIcon = "National_Flag_1";
		string nationalFlagName = "UI_GUILD_NATIONAL_FLAG_UN";
		Datas.GuildNationalFlagInfoData nationalFlagdata = Datas.GuildNationalFlagInfo.Find(nationalFlag);
		if (nationalFlagdata != null)
		{
			nationalFlagIcon = nationalFlagdata.Icon;
			nationalFlagName = nationalFlagdata.Name;
		}
		SetSprite(Components.Sprite_National, nationalFlagIcon);
		SetText(Components.Label_National, ValtaNix.NTextManager.Instance.GetText(nationalFlagName));
		ShowOccupyCity(guild);
		// In own mode, a member whose GuildMemberRank is 5 gets the master call button greyed and
		// disabled. Nothing here turns it back on for other ranks or modes.
		if (_showMyGuild && NrTSingleton<User>.Instance.GuildMemberRank == 5)
		{
			GetControl<UISprite>(Components.Button_GuildMasterCall).gray = true;
			GetControl<UIButton>(Components.Button_GuildMasterCall).enabled = false;
			GetControl<UILabel>(Components.Label_GuildMasterCall).color = UnityEngine.Color.gray;
		}
	}

	/// <summary>
	/// Waits frame by frame until the flag widget is active in the hierarchy, then applies the IDs
	/// as zero-based indices, so flag ID 3 becomes index 2. Without a flag widget it ends at once.
	/// </summary>
	private System.Collections.IEnumerator CoFlagSetting(short flagID, short symbolID, UnityEngine.Color tintColor)
	{
		if (null == flagChanger)
		{
			yield break;
		}
		while (!flagChanger.gameObject.activeInHierarchy)
		{
			yield return null;
		}
		if (flagID < 1)
		{
			flagID = 1;
		}
		if (symbolID < 1)
		{
			symbolID = 1;
		}
		flagChanger.SetFlagIndex(flagID - 1);
		flagChanger.SetSymbolIndex(symbolID - 1);
	}

	public override void UIUpdate()
	{
		base.UIUpdate();
	}

	private void Click_Exit()
	{
		PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);
		Close();
	}

	private void Click_GuildMessege()
	{
	}

	private void Click_GuildMasterCall()
	{
		// Opens the chat form on the whispering page addressed to the guild master and sets its
		// panel depth one above this form.
		AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "ui_common_click", AudioManager.ePlayType.FORCE);
		ChatSystemDlg chatSystemDlg = UIFormManager.Instance.OpenUIForm<ChatSystemDlg>("ChatSystemDlg");
		if (chatSystemDlg != null)
		{
			chatSystemDlg.ChangePage(DEFINE.GameDefine.eCHAT_CATEGORY.eCHAT_CATEGORY_WISPERING, _curGuild.GetMasterID());
			chatSystemDlg.SetPersonalChat(_curGuild.GetMasterID(), _curGuild.GetGuildNickName(), _curGuild.GetMasterName());
			chatSystemDlg.SetPanelDepth(GetPanelDepth() + 1);
		}
	}

	private void Click_GuildMembrInfo()
	{
		// For the player's own guild, the member list form is closed, then fetched, set to
		// own-guild mode and opened again. For another guild, a guild info request carrying this
		// guild's ID is sent instead.
		if (_curGuild.GetGuildID() == NrTSingleton<User>.Instance.GUILDID)
		{
			AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "ui_common_click", AudioManager.ePlayType.FORCE);
			UIFormManager.Instance.CloseUIForm<GuildMemberListDlg_new>("GuildMemberListDlg_new");
			GuildMemberListDlg_new memberListDlg = UIFormManager.Instance.GetUIForm<GuildMemberListDlg_new>("GuildMemberListDlg_new");
			memberListDlg.SetMyGuild(bMyGuild: true);
			memberListDlg.Open();
		}
		else
		{
			System.Func<object> createPacket = () => PROTOCOL.FLATBUFFERS.GS_GUILD_INFO_REQ.CreateGS_GUILD_INFO_REQ(FlatBuffers.NFlatBufferBuilder.FBB, _curGuild.GetGuildID(), true, false);
			FlatBuffers.NFlatBufferBuilder.SendBytes<PROTOCOL.FLATBUFFERS.GS_GUILD_INFO_REQ>(PROTOCOL.GAME.ID.ePACKET_ID.GS_GUILD_INFO_REQ, PROTOCOL.GAME.ID.ePACKET_ID.GS_GUILD_INFO_ACK, createPacket, false);
		}
	}

	private void Click_GuildApply()
	{
		// Applying runs three checks in order. Being in this guild already shows a warning box.
		// The join time limit, judged from the castle level and the refresh time fetched with
		// argument 3000, shows a popup. Finally, ApplyCheck with the level of building kind 1 and
		// _tempPoint decides whether the apply request is sent.
		if (_curGuild.GetGuildID() == NrTSingleton<User>.Instance.GUILDID)
		{
			MessageBoxDlg messageBox = UIFormManager.Instance.GetUIForm<MessageBoxDlg>("MessageBoxDlg");
			messageBox.Set(ValtaNix.NTextManager.Instance.GetText("UI_COMMON_WARNING"), ValtaNix.NTextManager.Instance.GetText("ERROR_GUILD_ALREADY_JOINED"), ValtaNix.NTextManager.Instance.GetText("UI_COMMON_CONFIRM_CHECK"));
			messageBox.Open();
			return;
		}
		long userLimitRefreshTime = NrTSingleton<User>.Instance.GetUserLimitRefreshTime(3000);
		if (!NrTSingleton<GuildManager>.Instance.CheckGuildLimitTime(NrTSingleton<Territory>.Instance.GetCastleLevel(), userLimitRefreshTime))
		{
			NrTSingleton<GuildManager>.Instance.ShowGuildJoinLimitTimePopup(userLimitRefreshTime);
			AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "ui_common_click", AudioManager.ePlayType.FORCE);
			return;
		}
		int buildLevelFromKind = NrTSingleton<Territory>.Instance.GetBuildLevelFromKind(1);
		long tempPoint = NrTSingleton<User>.Instance._tempPoint;
		if (NrTSingleton<GuildManager>.Instance.ApplyCheck(buildLevelFromKind, tempPoint))
		{
			// Success plays its own sound; the other branches play the common click.
			AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "n3dicon_T_guildsupport", AudioManager.ePlayType.FORCE);
			System.Func<object> createPacket = () => PROTOCOL.FLATBUFFERS.GS_GUILD_MEMBER_APPLY_REQ.CreateGS_GUILD_MEMBER_APPLY_REQ(FlatBuffers.NFlatBufferBuilder.FBB, _curGuild.GetGuildID());
			FlatBuffers.NFlatBufferBuilder.SendBytes<PROTOCOL.FLATBUFFERS.GS_GUILD_MEMBER_APPLY_REQ>(PROTOCOL.GAME.ID.ePACKET_ID.GS_GUILD_MEMBER_APPLY_REQ, PROTOCOL.GAME.ID.ePACKET_ID.GS_GUILD_MEMBER_APPLY_ACK, createPacket, false);
		}
		else
		{
			AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "ui_common_click", AudioManager.ePlayType.FORCE);
		}
	}

	/// <summary>
	/// Each city button passes its one-based slot number to MoveCity.
	/// </summary>
	private void Click_City5()
	{
		MoveCity(_guild, 5);
	}

	private void Click_City4()
	{
		MoveCity(_guild, 4);
	}

	private void Click_City3()
	{
		MoveCity(_guild, 3);
	}

	private void Click_City2()
	{
		MoveCity(_guild, 2);
	}

	private void Click_City1()
	{
		MoveCity(_guild, 1);
	}

	private void ShowOccupyCity(Guild guild)
	{
		// The city section starts hidden and is shown only if at least one slot or the occupied
		// city resolves.
		SetActive(Components.City, false);
		if (guild == null)
		{
			return;
		}
		int shownCityCount = 0;
		int occupationCityNum = guild.GetOccupationCityNum();
		// Each positive entry in the occupation list shows slot i with its city name.
		// shownCityCount counts these, and the loop after hides slots from that count up to the
		// fifth. With positive entries at positions 0 and 1, slots 1 and 2 show and slots 3 to 5
		// hide.
		for (int i = 0; i < occupationCityNum; i++)
		{
			int occupationCityList = guild.GetOccupationCityList()[i];
			if (occupationCityList > 0)
			{
				Datas.TradecityInfoData cityData = Datas.TradecityInfo.Find(occupationCityList);
				SetActive(Components.City_Item_1 + i, true);
				SetText(Components.Label_City_1 + i, ValtaNix.NTextManager.Instance.GetText(cityData.Name));
				shownCityCount++;
			}
		}
		if (0 < shownCityCount)
		{
			SetActive(Components.City, true);
		}
		for (int j = shownCityCount; j < 5; j++)
		{
			SetActive(Components.City_Item_1 + j, false);
		}
		// An occupied city kind that is nonzero and found in the trade city table fills Label_City
		// and shows the section even with no listed slots.
		int occupationCityKind = guild.GetOccupationCityKind();
		if (occupationCityKind != 0)
		{
			Datas.TradecityInfoData occupiedCityData = Datas.TradecityInfo.Find(occupationCityKind);
			if (occupiedCityData != null)
			{
				SetActive(Components.City, true);
				SetText(Components.Label_City, ValtaNix.NTextManager.Instance.GetText(occupiedCityData.Name));
			}
		}
	}

	private void MoveCity(Guild guild, int index)
	{
		if (guild == null)
		{
			return;
		}
		// Moves the player to the world-map trade port of the city in that slot, turning the map's
		// 2D position into x and z of the target with y at 0. Nothing happens for a kind of 0 or
		// less, or when the world map or its field map is missing.
		int cityKind = guild.GetOccupationCityKind(index);
		if (cityKind > 0 && FieldMapManager.Get(GameLogic.Field.FieldType.WORLD_MAP) != null && FieldMapManager.Get(GameLogic.Field.FieldType.WORLD_MAP).fMap != null)
		{
			UnityEngine.Vector2 tradePortPosition = FieldMapManager.Get(GameLogic.Field.FieldType.WORLD_MAP).fMap.GetTradePortPosition(cityKind);
			UnityEngine.Vector3 eTargetPos = new UnityEngine.Vector3(tradePortPosition.x, 0f, tradePortPosition.y);
			NrTSingleton<User>.Instance.ForceMoveFieldStage(eTargetPos);
		}
	}

	private void ShowHideBackUI(bool bShow)
	{
		PublicUIMethod.ShowHideUIForm(UIFormManager.Instance.FindUIForm<GuildMemberDlg>("GuildMemberDlg"), bShow);
		PublicUIMethod.ShowHideUIForm(UIFormManager.Instance.FindUIForm<GuildMemberListDlg_new>("GuildMemberListDlg_new"), bShow);
		PublicUIMethod.ShowHideUIForm(UIFormManager.Instance.FindUIForm<GuildListDlg>("GuildListDlg"), bShow);
		PublicUIMethod.ShowHideUIForm(UIFormManager.Instance.FindUIForm<GuildMenuDlg_new>("GuildMenuDlg_new"), bShow);
		PublicUIMethod.ShowHideUIForm(UIFormManager.Instance.FindUIForm<GuildManageDlg>("GuildManageDlg"), bShow);
		PublicUIMethod.ShowHideUIForm(UIFormManager.Instance.FindUIForm<GuildLordInfoDlg_2>("GuildLordInfoDlg_2"), bShow);
		PublicUIMethod.ShowHideUIForm(UIFormManager.Instance.FindUIForm<MailListDlg>("MailListDlg"), bShow);
	}
}
