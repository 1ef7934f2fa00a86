/*
 * Shows the player's own guild as a summary panel (name, leader, power, members, notice, language,
 * funds, honor, flag, the top log entry and occupied cities) with a grid of menu entries, and
 * routes its buttons to other dialogs or to FlatBuffers requests. BindUIControls and BindUIEvents
 * cache controls and wire handlers. Init then prepares the grid template from the cached grid.
 * Open fills every label from the GuildManager singleton and rebuilds the grid, while Refresh and
 * Set repaint a smaller subset from a given Guild. Closing restores the main UI, closes any
 * visible GuildLogDlg, and CloseProcess empties the grid so each Open starts from nothing.
 */
using UnityEngine;
using System.Collections.Generic;
using ValtaNix;
using PROTOCOL.GAME.ID;
using Datas;
using DEFINE;
using FlatBuffers;
using PROTOCOL;
using PROTOCOL.FLATBUFFERS;
using Vector2 = UnityEngine.Vector2;
using Vector3 = UnityEngine.Vector3;

public class GuildMenuDlg : UIForm
{
	/// <summary>
	/// Infinite-scroll grid holding the menu entries; assigned in BindUIControls, filled by
	/// AddItems and emptied by AddItems and CloseProcess.
	/// </summary>
	private ScrollGrid.InfinityGrid _grid;
	/// <summary>
	/// Each member is the key passed to GetControl, SetText, SetActive and BindEvent, so every
	/// lookup in this class goes through these names as written.
	/// </summary>
	public enum Components
	{
		Button_Return,

		Sprite_Question,
		
		Label_GuildName,
		Label_GuildMasterName,
		Label_GuildPowerNum,
		Label_GuildMemberNum,

		Label_Language,

		Label_GuildNotice,
		Label_SliverPoint,
		Sprite_GuildFlag,

		Button_GuildMenu,
		Button_GuildAllMail,
		Button_GuildStats,
		Button_GuildMember,
		Button_GuildManage,
		Button_GuildLog,
		Button_GuildAttendance,
		
		Grid_GuildMenu,
		
		Label_HonorPoint,
		Button_GuilfFunds,
		
		Label_GuildTime_01,
		Label_GuildLog_01,
		Sprite_GuildLogBox_01,
		Sprite_Log_image_01,
		New_Notice_02,
		Label_New_02,
		
		GuildFlag,
		
		Kingdom,
		City,
		
		Label_Kingdom,
		Label_City,
		
		/// <summary>
		/// Pairs are listed from 5 down to 1, but BindUIControls stores City_Item_1 and
		/// Label_City_1 in slot 0 up to City_Item_5 in slot 4.
		/// </summary>
		City_Item_5, Label_City_5,
		City_Item_4, Label_City_4,
		City_Item_3, Label_City_3,
		City_Item_2, Label_City_2,
		City_Item_1, Label_City_1,
		
		Back_Collider,
		
		New_NoticeAlram,
		Label_Exclamation,
	}
	
	/// <summary>
	/// Cached from the GuildFlag control in BindUIControls; SetGuildFlag writes zero-based flag and
	/// symbol indices into it.
	/// </summary>
	public GuildFlagChanger flagChanger;
	/// <summary>
	/// Set from outside before Open, which passes it to SetAttendanceCheck, which stores it back;
	/// it decides whether the attendance alert shows.
	/// </summary>
	public bool isAttendance;
	
	/// <summary>
	/// Five slots where index i holds City_Item_{i+1}; ShowOccupy fills them from the front and
	/// hides the rest.
	/// </summary>
	private GameObject[] _objCityList = new GameObject[5];
	private UILabel[] _labelCityList = new UILabel[5];
	
	/// <summary>
	/// Reads _grid, which BindUIControls assigns, so binding must already have happened when this
	/// runs.
	/// </summary>
	public override void Init()
	{
		base.Init();
		
		// The template is renamed, given its item component and deactivated so the template itself
		// never shows; the grid starts with an empty list and AddItems supplies the real entries
		// on Open.
		_grid._serializeInfo.item.name = "GridItem_GuildMenu";
		_grid._serializeInfo.item.AddComponent<GridItem_GuildMenu>();
		_grid._serializeInfo.item.SetActive(false);
		
		List<System.Object> _infos = new List<System.Object>();
		
		_grid.Init(_infos, _grid._serializeInfo.item);
		
		IsShowSingleUI = true;
	}
	
	public override void BindUIControls()
	{
		base.BindUIControls();
		
		BindControl<Components>();
		
		_grid = GetControl<ScrollGrid.InfinityGrid>(Components.Grid_GuildMenu);
		flagChanger = GetControl<GuildFlagChanger>(Components.GuildFlag);
		
		_objCityList[0] = GetGameObject(Components.City_Item_1);
		_labelCityList[0] = GetControl<UILabel>(Components.Label_City_1);
		
		_objCityList[1] = GetGameObject(Components.City_Item_2);
		_labelCityList[1] = GetControl<UILabel>(Components.Label_City_2);
		
		_objCityList[2] = GetGameObject(Components.City_Item_3);
		_labelCityList[2] =  GetControl<UILabel>(Components.Label_City_3);
		
		_objCityList[3] = GetGameObject(Components.City_Item_4);
		_labelCityList[3] =  GetControl<UILabel>(Components.Label_City_4);
		
		_objCityList[4] = GetGameObject(Components.City_Item_5);
		_labelCityList[4] =  GetControl<UILabel>(Components.Label_City_5);
	}

	public override void BindUIEvents()
	{
		base.BindUIEvents();
		BindEvent<UIButton>(Components.Button_Return, Click_Exit);
		BindEvent<UIButton>(Components.Button_GuildMenu, Click_GuildMenu);
		BindEvent<UIButton>(Components.Button_GuildAllMail, Click_GuildAllMail);
		BindEvent<UIButton>(Components.Button_GuildStats, Click_GuildStats);
		BindEvent<UIButton>(Components.Button_GuildMember, Click_GuildMember);
		BindEvent<UIButton>(Components.Button_GuildManage, Click_GuildManage);
		BindEvent<UIButton>(Components.Button_GuilfFunds, OnClick_GuildFunds);
		BindEvent<UIButton>(Components.Button_GuildLog, OnClick_GuildLog);
		BindEvent<UIButton>(Components.Button_GuildAttendance, OnClick_GuildAttendance);
		BindEvent<UIButton>(Components.Sprite_Question, OnClick_Question);

		BindEvent<UIButton>(Components.City_Item_1, OnClickCity1);
		BindEvent<UIButton>(Components.City_Item_2, OnClickCity2);
		BindEvent<UIButton>(Components.City_Item_3, OnClickCity3);
		BindEvent<UIButton>(Components.City_Item_4, OnClickCity4);
		BindEvent<UIButton>(Components.City_Item_5, OnClickCity5);
	}
	
	private void OnClickCity1()
	{
		MoveCity(1);
	}
	
	private void OnClickCity2()
	{
		MoveCity(2);
	}
	
	private void OnClickCity3()
	{
		MoveCity(3);
	}
	
	private void OnClickCity4()
	{
		MoveCity(4);
	}
	
	private void OnClickCity5()
	{
		MoveCity(5);
	}
	
	/// <summary>
	/// cityIndex is 1 to 5 from the city buttons and is passed straight to GetOccupationCityKind. A
	/// kind of zero or less, a missing world field map or a missing fMap makes the click do
	/// nothing. The trade port's 2D position maps onto the ground plane, so (120, 45) becomes (120,
	/// 0, 45) before the forced move.
	/// </summary>
	private void MoveCity(int cityIndex)
	{
		int cityKind = NrTSingleton<GuildManager>.Instance.GetGuild().GetOccupationCityKind(cityIndex);
		
		if(cityKind > 0 && FieldMapManager.Get(GameLogic.Field.FieldType.eWorld) != null && FieldMapManager.Get(GameLogic.Field.FieldType.eWorld).fMap != null)
		{
			Vector2 pos = FieldMapManager.Get(GameLogic.Field.FieldType.eWorld).fMap.GetTradePortPosition(cityKind);
			Vector3 targetPos = new Vector3(pos.x, 0f, pos.y);
		
			NrTSingleton<User>.Instance.ForceMoveFieldStage(targetPos);
		}
	}

	/// <summary>
	/// Repaints the flag each time the form is shown, not only when it is opened.
	/// </summary>
	public override void Show ()
	{
		base.Show();
		SetGuildFlag(NrTSingleton<GuildManager>.Instance.GetGuild());
	}
	
	public override void Open()
	{
		// When the previous form is still open, the open animation is skipped.
		if (UIFormManager.IsPrevUIFormOpen(this)) {
			IsPlayTweenOpenClose = ePlayTween.SkipTween;
        }
		
		// Closes the chat dialog before this form opens, if one exists.
		ChatSystemDlg chatsystemForm = UIFormManager.Instance.FindUIForm<ChatSystemDlg>("ChatSystemDlg");
		
        if (null != chatsystemForm)
            chatsystemForm.Close();
		
		base.Open();
		
		PublicUIMethod.MainUI(false, true, PublicUIMethod.MAIN_UI_STATE.FREE);
		
		GetControl<UILabel>(Components.Label_GuildName).text = string.Format("[{0}]{1}", NrTSingleton<GuildManager>.Instance.GetGuildNickName(), NrTSingleton<GuildManager>.Instance.GetGuildName());
		
		string strGuildName = string.Format("[{0}]{1}", NrTSingleton<GuildManager>.Instance.GetGuildNickName(), NrTSingleton<GuildManager>.Instance.GetGuildName());
		
		SetText(Components.Label_GuildMasterName, string.Format(NTextManager.Instance.GetText("UI_GUILD_LEADER_NAME_FORMAT"), NrTSingleton<GuildManager>.Instance.GetMasterName()));
		SetText(Components.Label_GuildPowerNum, NrTSingleton<GuildManager>.Instance.GetGuild().GetBattlePower().ToString("n0"));
		SetText(Components.Label_GuildMemberNum, string.Format("{0}/{1}",  NrTSingleton<GuildManager>.Instance.GetMemberCount(), NrTSingleton<GuildManager>.Instance.GetMaxMemberNum()));
		SetText(Components.Label_GuildNotice, PublicUIMethod.GetGuildMessage(NrTSingleton<GuildManager>.Instance.GetGuildMessage(), NrTSingleton<GuildManager>.Instance.GetGuildNickName()));
		
		SetText(Components.Label_Language, NrTSingleton<GuildManager>.Instance.GetGuild().GetGuildLanguageID().GetName());
		SetText(Components.Label_HonorPoint, PublicUIMethod.GetUnitizedString(NrTSingleton<GuildManager>.Instance.GetGuild().GetGuildHonorPoint()));
		SetText(Components.Label_SliverPoint, PublicUIMethod.GetUnitizedString(NrTSingleton<GuildManager>.Instance.GetGuild().GetFunds()));

		SetGuildFlag( NrTSingleton<GuildManager>.Instance.GetGuild() );

        this.GetControl<UILabel>(Components.Label_Language).text = NrTSingleton<GuildManager>.Instance.GetGuild().GetGuildLanguageID().GetName();


        GuildLog last_log = null;
        // The list is sorted only when it has entries, and index 0 is then whatever entry
        // SortGuildLIst places first.
        if (NrTSingleton<GuildManager>.Instance.GetGuild().GetGuildLogList().Count > 0)
        {
            NrTSingleton<GuildManager>.Instance.GetGuild().SortGuildLIst();
            last_log = NrTSingleton<GuildManager>.Instance.GetGuild().GetGuildLogList()[0];
        }
		if(last_log != null)
		{
			System.DateTime tempDate = PublicMethod.GetDueDate(last_log.time);
			// Zero-padded date on one line and time on the next; hour 7 and minute 5 render as
			// "07:05".
			SetText(Components.Label_GuildTime_01, string.Format("{0:0000}-{1:00}-{2:00}" + "\n" + "{3:00}:{4:00}", tempDate.Year, tempDate.Month, tempDate.Day, tempDate.Hour, tempDate.Minute));
			SetText(Components.Label_GuildLog_01, last_log.logText);
			SetSprite(Components.Sprite_GuildLogBox_01, last_log.eLogType.GetLogBoxSpriteName());
			SetSprite(Components.Sprite_Log_image_01  , last_log.eLogType.GetLogIconSpriteName());
		}
		else
		{
			SetText(Components.Label_GuildTime_01, string.Empty);
			SetText(Components.Label_GuildLog_01, NTextManager.Instance.GetText("UI_GUILD_LOG_EMPTY"));
			SetSprite(Components.Sprite_GuildLogBox_01, GuildDefine.eGUILD_LOG_TYPE.eGUILD_LOG_NONE.GetLogBoxSpriteName());
			SetSprite(Components.Sprite_Log_image_01  , GuildDefine.eGUILD_LOG_TYPE.eGUILD_LOG_NONE.GetLogIconSpriteName());
		}
		
		// Overwrites the unitized value written to this label earlier in Open, so the label ends
		// up showing GetGuildHonor with thousands separators: 1234567 becomes "1,234,567" and 0
		// becomes "0".
		SetText(Components.Label_HonorPoint, string.Format("{0:###,##0}", NrTSingleton<GuildManager>.Instance.GetGuild().GetGuildHonor()));
		
		SetNewNoticeCount(NrTSingleton<GuildManager>.Instance.GetGuild());
		
		// Occupied cities, the rebuilt menu grid and the attendance alert are refreshed on every
		// Open, after all labels are set.
		ShowOccupy();
		AddItems();
		
		SetAttendanceCheck(isAttendance);
	}
	
	public override void Close()
	{
		// Same tween skip as Open, so closing back onto a still-open previous form has no
		// animation.
		if (UIFormManager.IsPrevUIFormOpen(this)) {
			IsPlayTweenOpenClose = ePlayTween.SkipTween;
        }
        
		base.Close();
	}
	
	/// <summary>
	/// Brings the main UI back once closing finishes. GetUIForm is only reached after FindUIForm
	/// has returned a GuildLogDlg, and that dialog is closed only while visible.
	/// </summary>
	public override void Close_End ()
	{
		base.Close_End();
		
		PublicUIMethod.MainUI(true, true, PublicUIMethod.MAIN_UI_STATE.FREE);

		GuildLogDlg itemInfo = UIFormManager.Instance.FindUIForm<GuildLogDlg>("GuildLogDlg");
		if (null != itemInfo)
		{
			GuildLogDlg condition = UIFormManager.Instance.GetUIForm<GuildLogDlg>("GuildLogDlg", "UI Root");
			if (condition != null && condition.Visible)
				condition.Close();	
		}
	}
	
	public override void CloseProcess()
	{
		base.CloseProcess();
		
		// Removes every grid entry so the next Open's AddItems starts from an empty grid.
		_grid.RemoveRange(0, _grid._dataManager._TotalDataCount);
	}
	
	public override void UIUpdate ()
	{
		base.UIUpdate ();

	}
	
	/// <summary>
	/// true hides the attendance alert; false shows it with "!". The flag is stored so the next
	/// Open repeats the same state.
	/// </summary>
	public void SetAttendanceCheck(bool isAttendanceCheck)
	{
		if(isAttendanceCheck)
		{
			SetActive(Components.New_NoticeAlram, false); 
		}
		else
		{
			SetActive(Components.New_NoticeAlram, true); 
			SetText(Components.Label_Exclamation, "!"); 
		}
		
		isAttendance = isAttendanceCheck;
	}
	
	/// <summary>
	/// Guild flag and symbol values are 1-based, and anything below 1, or a null guild, becomes 1.
	/// The changer takes 0-based indices, so a stored background of 3 becomes 2, and 0 is clamped
	/// to 1 and then becomes 0.
	/// </summary>
	public void SetGuildFlag( Guild guild )
	{
		short FlagIndex = 1;
		short SymbolIndex = 1;
		if(guild != null)
		{
			FlagIndex = guild.GetGuildFlagBG();
			if(FlagIndex < 1)
			{
				FlagIndex = 1;
			}
					
			SymbolIndex = guild.GetGuildSymbol();
			if(SymbolIndex < 1)
			{
				SymbolIndex = 1;
			}
		}		
		
		flagChanger.SetFlagIndex(FlagIndex - 1);
		flagChanger.SetSymbolIndex(SymbolIndex - 1);
	}
	
	/// <summary>
	/// Shows the city view, hides the kingdom view, and compacts the occupation list into the five
	/// slots by skipping kinds of zero or less. For a list [12, 0, 7], slot 0 shows city 12's name,
	/// slot 1 shows city 7's name, and slots 2 to 4 are hidden.
	/// </summary>
	private void ShowOccupy()
	{
		SetActive(Components.City, true);
		SetActive(Components.Kingdom, false);
		
		int count = 0;
		
		int cityNum = NrTSingleton<GuildManager>.Instance.GetGuild().GetOccupationCityNum();
		for(int i=0;i<cityNum;i++)
		{
			int cityKind = NrTSingleton<GuildManager>.Instance.GetGuild().GetOccupationCityList()[i];
			
			if(cityKind > 0)
			{
				TradecityInfoData cityInfo = TradecityInfo.Find(cityKind);
				
				_objCityList[count].SetActive(true);
				_labelCityList[count].text = NTextManager.Instance.GetText(cityInfo.Name);
				
				count ++;
			}
		}
		
		for(int i=count;i<_objCityList.Length;i++)
			_objCityList[i].SetActive(false);
		
	}
	
	/// <summary>
	/// Plays the common click sound before closing.
	/// </summary>
	private void Click_Exit()
	{
		PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);
		
		Close();
	}

	/// <summary>
	/// Repaints through Set with the GuildManager's current guild.
	/// </summary>
	public override void Refresh()
	{
		base.Refresh();
		
		Set(NrTSingleton<GuildManager>.Instance.GetGuild());
	}
	
	/// <summary>
	/// Dereferences guild without a null check. Unlike Open, it leaves funds, honor, cities and the
	/// grid untouched and does not sort the log list first.
	/// </summary>
	public void Set(Guild guild)
	{
		GetControl<UILabel>(Components.Label_GuildName).text = string.Format("[{0}]{1}", guild.GetGuildNickName(), guild.GetGuildName());
		
		SetText(Components.Label_GuildMasterName, string.Format(NTextManager.Instance.GetText("UI_GUILD_LEADER_NAME_FORMAT"), guild.GetMasterName()));
		SetText(Components.Label_GuildPowerNum, guild.GetBattlePower().ToString("n0"));
		SetText(Components.Label_GuildMemberNum, string.Format("{0}/{1}", guild.GetMemberCount(), guild.GetMaxMemberNum()));
		SetText(Components.Label_GuildNotice, PublicUIMethod.GetGuildMessage(guild.GetGuildMessage(), guild.GetGuildNickName()));

		SetText(Components.Label_Language, guild.GetGuildLanguageID().GetName());

		SetGuildFlag(guild);
		SetGuildLog(guild);
		SetNewNoticeCount(guild);
	}
	
	/// <summary>
	/// The badge appears only for a count above zero, but the label text is written in every case,
	/// including "0".
	/// </summary>
	public void SetNewNoticeCount(Guild guild)
	{
		SetActive(Components.New_Notice_02, (0 < guild.GetNewNoticeCount()));
		SetText(Components.Label_New_02, guild.GetNewNoticeCount().ToString());

	}
	
	/// <summary>
	/// Takes index 0 of the list as it stands, with no sort, and uses the same time format and
	/// empty fallback as Open.
	/// </summary>
	public void SetGuildLog(Guild guild)
	{
        GuildLog last_log = null;
        if (guild.GetGuildLogList().Count > 0)
            last_log = guild.GetGuildLogList()[0];
		
		if(last_log != null)
		{
			System.DateTime tempDate = PublicMethod.GetDueDate(last_log.time);
			SetText(Components.Label_GuildTime_01, string.Format("{0:0000}-{1:00}-{2:00}" + "\n" + "{3:00}:{4:00}", tempDate.Year, tempDate.Month, tempDate.Day, tempDate.Hour, tempDate.Minute));
			SetText(Components.Label_GuildLog_01, last_log.logText);
			SetSprite(Components.Sprite_GuildLogBox_01, last_log.eLogType.GetLogBoxSpriteName());
			SetSprite(Components.Sprite_Log_image_01  , last_log.eLogType.GetLogIconSpriteName());
		}
		else
		{
			SetText(Components.Label_GuildTime_01, string.Empty);
			SetText(Components.Label_GuildLog_01, NTextManager.Instance.GetText("UI_GUILD_LOG_EMPTY"));
			SetSprite(Components.Sprite_GuildLogBox_01, GuildDefine.eGUILD_LOG_TYPE.eGUILD_LOG_NONE.GetLogBoxSpriteName());
			SetSprite(Components.Sprite_Log_image_01  , GuildDefine.eGUILD_LOG_TYPE.eGUILD_LOG_NONE.GetLogIconSpriteName());
		}
	}
	
	/// <summary>
	/// Clears the grid, then inserts seven entries, one for each GuildMenuType value from 0 to 6 in
	/// cast order; the count 7 has to match the menu types that should appear.
	/// </summary>
	private void AddItems()
	{
		_grid.RemoveRange(0, _grid._dataManager._TotalDataCount);
		
		List<System.Object> _infos = new List<System.Object>();
		_infos.Clear();

		GridItem_GuildMenuInfo _info = null;
		for(int i=0;i<7;i++)
		{
			_info = new GridItem_GuildMenuInfo((GridItem_GuildMenuInfo.GuildMenuType)i);
			_infos.Add(_info);
		}

		_grid.InsertRange(0, _infos);
	}
	
	private void Click_GuildMenu()
	{
	}
	
	/// <summary>
	/// Requests the guild notice board list for the user's guild with 0 as the second argument and
	/// oldest-first ordering. SendBytes receives the request and expected ACK packet ids plus a
	/// lambda that builds the request bytes on the shared NFlatBufferBuilder.FBB.
	/// </summary>
	private void Click_GuildAllMail()
	{
		AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "ui_common_click", AudioManager.ePlayType.FORCE);
		
		long noticeID = 0;
		List<GuildNotice> list_Notice = NrTSingleton<GuildManager>.Instance.GetGuild().GetGuildNoticeList();
		if(list_Notice.Count == 0)
			noticeID = 0;
		else
		{
			if(list_Notice[list_Notice.Count -1] != null)
				noticeID = noticeID > 0 ? list_Notice[list_Notice.Count -1].noticeID : 0;
		}
		
		NFlatBufferBuilder.SendBytes<GS_GUILD_NOTICE_BOARD_LIST_GET_REQ>(ePACKET_ID.GS_GUILD_NOTICE_BOARD_LIST_GET_REQ, ePACKET_ID.GS_GUILD_NOTICE_BOARD_LIST_GET_ACK,
		                                                                () => {
			var ack_bytes = GS_GUILD_NOTICE_BOARD_LIST_GET_REQ.CreateGS_GUILD_NOTICE_BOARD_LIST_GET_REQ(
				NFlatBufferBuilder.FBB,
				NrTSingleton<User>.Instance.GUILDID,
				0L,
				(sbyte)eBOARD_LIST_ORDER_TYPE.eBOARD_LIST_ORDER_OLD);
			return ack_bytes;
		});
	}
	
	/// <summary>
	/// Only plays the click sound.
	/// </summary>
	private void Click_GuildStats()
	{
		AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "ui_common_click", AudioManager.ePlayType.FORCE);
	}
	
	/// <summary>
	/// Opens the member list marked as the player's own guild, then requests guild info for the
	/// user's guild with flags true and false.
	/// </summary>
	private void Click_GuildMember()
	{
		AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "ui_common_click", AudioManager.ePlayType.FORCE);
		
		GuildMemberListDlg_new dlg = UIFormManager.Instance.GetUIForm<GuildMemberListDlg_new>("GuildMemberListDlg_new", "UI Root");
		dlg.SetMyGuild(true);
		dlg.Open();
		
		NFlatBufferBuilder.SendBytes<GS_GUILD_INFO_REQ>(ePACKET_ID.GS_GUILD_INFO_REQ, ePACKET_ID.GS_GUILD_INFO_ACK,
		                                                () => {
			var ack_bytes = GS_GUILD_INFO_REQ.CreateGS_GUILD_INFO_REQ(
				NFlatBufferBuilder.FBB,
				NrTSingleton<User>.Instance.GUILDID,
				true,
				false);
			return ack_bytes;
		});
	}
	
	/// <summary>
	/// Opens the guild management dialog under "UI Root".
	/// </summary>
	private void Click_GuildManage()
	{
		AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "ui_common_click", AudioManager.ePlayType.FORCE);
		
		UIFormManager.Instance.OpenUIForm<GuildManageDlg>("GuildManageDlg", "UI Root", true);
	}
	
	/// <summary>
	/// Uses the same format and source as the last honor write in Open, so both paths display the
	/// same value.
	/// </summary>
	public void UpdateGuildMenuHonors()
	{
		SetText(Components.Label_HonorPoint, string.Format("{0:###,##0}", NrTSingleton<GuildManager>.Instance.GetGuild().GetGuildHonor()));
	}
	/// <summary>
	/// Shows or hides the log button.
	/// </summary>
	public void ShowMenuGuildLog(bool isShow)
	{
		SetActive(Components.Button_GuildLog, isShow);
	}
	/// <summary>
	/// Sends the text "/gf 1" through SendChatMassage, without a click sound.
	/// </summary>
	public void OnClick_GuildFunds()
	{
		SendChatMassage("/gf 1");
	}
	/// <summary>
	/// Requests the guild log for the user's guild with 0 as the second argument and newest-first
	/// ordering.
	/// </summary>
	public void OnClick_GuildLog()
	{
		NFlatBufferBuilder.SendBytes<GS_GUILD_LOG_GET_REQ>(ePACKET_ID.GS_GUILD_LOG_GET_REQ, ePACKET_ID.GS_GUILD_LOG_GET_ACK,
		                                                   () => {
			var ack_bytes = GS_GUILD_LOG_GET_REQ.CreateGS_GUILD_LOG_GET_REQ(
				NFlatBufferBuilder.FBB,
				NrTSingleton<User>.Instance.GUILDID,
				0L,
				(sbyte)eBOARD_LIST_ORDER_TYPE.eBOARD_LIST_ORDER_NEW);
			return ack_bytes;
		});
	}
	/// <summary>
	/// Requests attendance time using the user's UID, not the guild ID that the other guild
	/// requests use.
	/// </summary>
	public void OnClick_GuildAttendance()
	{
		AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "ui_common_click", AudioManager.ePlayType.FORCE);

		
		NFlatBufferBuilder.SendBytes<GS_GUILD_ATTENDANCETIME_GET_REQ>(ePACKET_ID.GS_GUILD_ATTENDANCETIME_GET_REQ, ePACKET_ID.GS_GUILD_ATTENDANCETIME_GET_ACK, () => {
			var ack_bytes = GS_GUILD_ATTENDANCETIME_GET_REQ.CreateGS_GUILD_ATTENDANCETIME_GET_REQ(NFlatBufferBuilder.FBB, NrTSingleton<User>.Instance.UID);
			return ack_bytes;
		});
	}
	
	/// <summary>
	/// Opens the help dialog set to the guild help group 4.
	/// </summary>
	public void OnClick_Question()
	{
		PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);
		
		GuildMainQuestionDlg itemInfo = UIFormManager.Instance.GetUIForm<GuildMainQuestionDlg>("GuildMainQuestionDlg", "UI Root");
		itemInfo.SetHelpNdtGroupType(GameDefine.eHELPNDT_GROUP_TYPE.eHELPNDT_GROUP_TYPE_GUILD_4);
		itemInfo.Open();
	}
	
	/// <summary>
	/// Encodes the string with TKString.StringBytes into a FlatBuffers vector and sends it as a
	/// chat GM command with chat type NORMAL, expecting the matching ACK.
	/// </summary>
	private void SendChatMassage(string strMessage)
	{
		NFlatBufferBuilder.SendBytes<GS_CHAT_GM_COMMAND_REQ>(PROTOCOL.GAME.ID.ePACKET_ID.GS_CHAT_GM_COMMAND_REQ, PROTOCOL.GAME.ID.ePACKET_ID.GS_CHAT_GM_COMMAND_ACK, () => {
			return GS_CHAT_GM_COMMAND_REQ.CreateGS_CHAT_GM_COMMAND_REQ(
				NFlatBufferBuilder.FBB,  (byte)GameDefine.eCHAT_TYPE.NORMAL, 
				GS_CHAT_GM_COMMAND_REQ.CreateChatStringVector(NFlatBufferBuilder.FBB, TKString.StringBytes(strMessage))); 
		});
	}
}
