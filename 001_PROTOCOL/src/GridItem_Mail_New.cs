/*
 * A mail list row with two layouts: the _01 controls for unread mail and the _02 controls for read
 * mail. Both are filled from the bound IMailTitle, and SetIcon shows only the one that matches the
 * read state. In view mode, tapping the row opens the mail. Contents already cached in the mailbox
 * are used directly; otherwise a contents request goes out through HttpMail. UpdateExtentionWindow
 * takes the contents, marks the title read and routes them to a popup dialog chosen by mail type.
 * In select mode the check controls toggle the mail in the mailbox selection instead. _isOpen is
 * set to true only by OpenMail and cleared at the end of UpdateExtentionWindow, so a dialog opens
 * only for contents that follow a tap.
 */
using ValtaNix;
using UnityEngine;

public class GridItem_Mail_New_Info : InfinityGridItemInfo
{
	/// <summary>
	/// Set once in the constructor and read by SetGridData.
	/// </summary>
	public IMailTitle Title { get; private set; }
	public GridItem_Mail_New_Info(IMailTitle title, int ExtWndIndex)
	{
		this.Title = title;
		this.ExtWndIndex = ExtWndIndex;
	}
}

/// <summary>
/// Grid item mail.
/// </summary>
public class GridItem_Mail_New : InfinityGridItem
{
	private enum Components
	{
		Mail_List_01 = 0,	// 읽기전 메일 배치
		Mail_List_02,		// 읽은 후 메일 배치
		Label_Title_01, 	// 제목
		Label_Time_01, 		// 도착 시간
		Label_Del_Time_01,	// 삭제까지 남은 시간
		Label_Tittle_Content_01,	// 온닫힘 메일 제목
		Label_Title_02, 	// 제목
		Label_Time_02, 		// 도착 시간
		Label_Del_Time_02,	// 삭제까지 남은 시간
		Label_Tittle_Content_02,	// 온닫힘 메일 제목
		Check_Box_02, 		// 보드 체크 켜면 보드 체크 on
		Sprite_Bar_Inert_02, 	// 보드 체크 켜면 보드 체크 on
		Sprite_Bar_Choice_02, // 체크 상태 표시 판
		Button_Notice_lock_01,	// 보관함 아이콘 on
		Button_Notice_Gift_01,	// 첨부물 아이콘 on
		Button_Notice_lock_02,	// 보관함 아이콘 on
		Button_Notice_Gift_02,	// 첨부물 아이콘 on
	}

	public IMailTitle _title { get; set; }
	public IMailContents _contents { get; set; }

	/// <summary>
	/// Released by reference in OnClear.
	/// </summary>
	private PROTOCOL.COMMON.EQUIPMENT_HIGHTIER_EFFECT _equipEffect = null;

	/// <summary>
	/// A snapshot of the mailbox mode, taken in SetGridData.
	/// </summary>
	bool _bSelectMode = false;	// 삭제 & 선택 모드
	bool _bDeleteMailAfterAppending = false;	// 첨부물 수령후 자동 메일 삭제 여부 (전투 로그용)

	/// <summary>
	/// Set by OpenMail and consumed by UpdateExtentionWindow to decide whether the routed dialog is
	/// opened.
	/// </summary>
	bool _isOpen = false;

	#region ### Properties ###
	/// <summary>
	/// Returns 0 when no title is bound, for example after OnClear.
	/// </summary>
	public long MailID()
	{
		if (_title != null) return _title.mailID;
		return 0;
	}

	public bool DeleteMailAfterAppending
	{
		get { return _bDeleteMailAfterAppending; }
	}

	#endregion
	// ### Plulic Methods ###
	public GridItem_Mail_New()
	{
	}

	public override void BindControls()
	{
		base.BindControls ();
		BindControl<Components>();
	}

	protected override void BindEvents ()
	{
		base.BindEvents ();

		// Both layout roots open the mail on click. Both the check box and the bar of the read
		// layout toggle selection.
		UIEventListener.Get(GetGameObject(Components.Mail_List_01)).onClick = Click_List;
		UIEventListener.Get(GetGameObject(Components.Mail_List_02)).onClick = Click_List;
		UIEventListener.Get(GetGameObject(Components.Check_Box_02)).onClick = Click_Choice;
		UIEventListener.Get(GetGameObject(Components.Sprite_Bar_Inert_02)).onClick = Click_Choice;
	}

	public override void SetGridData (object[] obj)
	{
		base.SetGridData (obj);

		// Clears cached contents and any pending open, so a recycled row does not carry them into
		// the new mail.
		_contents = null;
		_title = null;
		_isOpen = false;

		// Slot 1 must hold a GridItem_Mail_New_Info.
		GridItem_Mail_New_Info info = obj[1] as GridItem_Mail_New_Info;

		_title = info.Title;
		_bSelectMode = NrTSingleton<User>.Instance.mailBox.Mode == MailBox.MAILBOX_MODE.MODE_SELECT ? true : false;

		RefreshTitle();
	}

	protected override void SetExtensionWindow ()
	{
		base.SetExtensionWindow ();
	}

	protected override void UpdateExtWindowItem ()
	{
		base.UpdateExtWindowItem ();
	}

	public override void OnClear()
	{
		base.OnClear();

		_contents = null;
		_title = null;

		// Releases the equipment effect through the shared helper, by reference.
		PublicUIMethod.ReleaseEquipmentEffect(ref _equipEffect);
	}

	//	Convetion window 확장
	public void UpdateExtentionWindow(IMailContents contents)
	{
		// Marking the mail read first lets the SetIcon call at the end switch the row to the read
		// layout.
		_title.IsRead = true;
		_contents = contents;

		// Registers the sender's profile image from the contents before any dialog is filled.
		UserProfile.ProfileImageManager manager = new UserProfile.ProfileImageManager();
		UserProfile.ProfileImage lordImageInfo = new UserProfile.ProfileImage();
		lordImageInfo.imageID = _contents.LordImageID;
		lordImageInfo.profilePath = _contents.profilePath;
		manager.SetOtherProfileImage(lordImageInfo);

		// Each case casts the contents and title to that mail family's concrete types. A mail type
		// not listed fills no dialog but is still marked read and gets its icon refreshed.
		switch (_title.mailType)
		{
		case DEFINE.GameDefine.eMAIL_TYPE.EMT_BATTLE_REPORT:		// 전투 보고서
		case DEFINE.GameDefine.eMAIL_TYPE.EMT_BATTLE_REPORT_BLOCK_FAIL:	// 차단
		case DEFINE.GameDefine.eMAIL_TYPE.EMT_BATTLE_REPORT_ATTACK_FAIL:	// 공격
		case DEFINE.GameDefine.eMAIL_TYPE.EMT_BATTLE_REPORT_DEFENSE_FAIL:	// 방어
		{
			Mail_BattleReportDlg dlg = UIFormManager.Instance.GetUIForm<Mail_BattleReportDlg>("Mail_BattleReportDlg", "UI Root");
			if (dlg != null)
			{
				dlg.SetBattleMail(_contents as MailContents_Battle, _title as MailTitle_Battle);
				// The dialog is filled in every case, but Open is called only when this call
				// follows OpenMail.
				if (_isOpen) dlg.Open();
			}			
		}
		break;

		case DEFINE.GameDefine.eMAIL_TYPE.EMT_FIELD_SCOUT_MY:	// 정찰 보고서
		case DEFINE.GameDefine.eMAIL_TYPE.EMT_FIELD_SCOUT_ATTACKER:	// 정찰 보고서 받음
		case DEFINE.GameDefine.eMAIL_TYPE.EMT_FIELD_RECON_SERVICE_MARI_USE:
		{
			// BATTLE TYPE -> 금괴, 노동력, 전투 타입에 따른 정찰 보고서 분리
			if( ExtensionMethods.IsReconTypeTarget((DEFINE.GameDefine.eBATTLE_TYPE)_title.subtype) )
			{
				Mail_TextPopupDlg dlg = UIFormManager.Instance.GetUIForm<Mail_TextPopupDlg>("Mail_TextPopupDlg", "UI Root");
				if (dlg != null)
				{
					dlg.SetReconMail_Target(_contents as MailContents_Recon, _title as MailTitle_Recon);
					if (_isOpen) dlg.Open();
				}
			}
			else
			{
					Mail_FieldScoutDlg dlg = UIFormManager.Instance.GetUIForm<Mail_FieldScoutDlg>("Mail_FieldScoutDlg", "UI Root");
				if (dlg != null)
				{
					dlg.SetReconMail(_contents as MailContents_Recon, _title as MailTitle_Recon);
					if (_isOpen) dlg.Open();
				}
			}
		}
		break;

			// 연맹전 정찰 보고서
		case DEFINE.GameDefine.eMAIL_TYPE.EMT_GUILD_BUILDING_SCOUT:
		{
				Mail_FieldScoutGuildDlg dlg = UIFormManager.Instance.GetUIForm<Mail_FieldScoutGuildDlg>("Mail_FieldScoutGuildDlg", "UI Root");
			if (dlg != null)
			{
				dlg.SetGuildBuildingReconMail(_contents as MailContents_Recon, _title as MailTitle_Recon);
				if (_isOpen) dlg.Open();
			}
		}
		break;

			// BATTLE TYPE -> 금괴, 노동력, 전투 타입에 따른 정찰 보고서 분리
		case DEFINE.GameDefine.eMAIL_TYPE.EMT_FIELD_SCOUT_MY_BLOCK_SUCCESS:
					{
				Mail_TextPopupDlg dlg = UIFormManager.Instance.GetUIForm<Mail_TextPopupDlg>("Mail_TextPopupDlg", "UI Root");
				if (dlg != null)
				{
					dlg.SetReconBlockSucessMail(_contents as MailContents_Recon, _title as MailTitle_Recon);
					if (_isOpen) dlg.Open();
				}
			}
						break;

		case DEFINE.GameDefine.eMAIL_TYPE.EMT_MATERIAL_RECON_SUCCESS:
		case DEFINE.GameDefine.eMAIL_TYPE.EMT_MATERIAL_RECON_FAIL:
		case DEFINE.GameDefine.eMAIL_TYPE.EMT_MATERIAL_RECON_GROUND:
		{
			Mail_TextPopupDlg dlg = UIFormManager.Instance.GetUIForm<Mail_TextPopupDlg>("Mail_TextPopupDlg", "UI Root");
			if (dlg != null)
			{
				dlg.SetReconFailMail(_contents as MailContents_System, _title as MailTitle_System);
				if (_isOpen) dlg.Open();
			}	
		}
				break;

		case DEFINE.GameDefine.eMAIL_TYPE.EMT_GUILD_MASTER_DELEGATION:	// 마스터 권한 위임 메일
		case DEFINE.GameDefine.eMAIL_TYPE.EMT_GUILD_MASTER_DELEGATION_HOPE:	// 마스터 권한 위임 요청
		case DEFINE.GameDefine.eMAIL_TYPE.EMT_GUILD_INVITE_ACCEPT:		// 가입 승인
		case DEFINE.GameDefine.eMAIL_TYPE.EMT_GUILD_INVITE_DENIED:		// 가입 거절
		case DEFINE.GameDefine.eMAIL_TYPE.GUILD_INVITE:
		{
				Mail_BasicPopupDlg dlg = UIFormManager.Instance.GetUIForm<Mail_BasicPopupDlg>("Mail_BasicPopupDlg", "UI Root");
			if (dlg != null)
			{
				dlg.SetGuildBasicMail(_contents as MailContents_Guild, _title as MailTitle_Guild);
				if (_isOpen) dlg.Open();
			}			
		}
		break;

		case DEFINE.GameDefine.eMAIL_TYPE.EMT_ADMIN_NOTICE:			// 어드민 공지
		case DEFINE.GameDefine.eMAIL_TYPE.EMT_ADMIN_EVENT:			// 어드민 이벤트
		case DEFINE.GameDefine.eMAIL_TYPE.EMT_WAR_RESULT_ATTACKER:		// 전쟁 결과(공격자)
		case DEFINE.GameDefine.eMAIL_TYPE.EMT_WAR_RESULT_DEFENCEER:	// 전쟁 결과(피해자)
		case DEFINE.GameDefine.eMAIL_TYPE.EMT_ADMIN_DIRECT:			// 어드민 우편
		case DEFINE.GameDefine.eMAIL_TYPE.EMT_CAMPAIGN:	
		case DEFINE.GameDefine.eMAIL_TYPE.EMT_MEDAL_PROMOTION_CONDITION:	
		case DEFINE.GameDefine.eMAIL_TYPE.EMT_MEDAL_PROMOTION_SUCCESS:	
		case DEFINE.GameDefine.eMAIL_TYPE.EMT_MEDAL_PROMOTION_FAIL:	
		case DEFINE.GameDefine.eMAIL_TYPE.EMT_BUY_GOLD_CALLBACK_MRUGIAK_OWNER:	
		case DEFINE.GameDefine.eMAIL_TYPE.EMT_BUY_GOLD_CALLBACK_MRUGIAK_BUYER:	
		case DEFINE.GameDefine.eMAIL_TYPE.EMT_BUY_GOLD_CALLBACK_MONEY_OWNER:	
		case DEFINE.GameDefine.eMAIL_TYPE.EMT_BUY_GOLD_CALLBACK_MONEY_BUYER:	
		case DEFINE.GameDefine.eMAIL_TYPE.EMT_HUNT_AREA_CHAT_ARCHIVE_BRING:
		case DEFINE.GameDefine.eMAIL_TYPE.EMT_HUNT_AREA_CHAT_ARCHIVE_BRING_SUCCESS:
		case DEFINE.GameDefine.eMAIL_TYPE.EMT_HUNT_AREA_CHAT_ARCHIVE_BRING_FAIL:
		case DEFINE.GameDefine.eMAIL_TYPE.EMT_INVINCIBLE_BUNDLE_RESET_MAIL:
		case DEFINE.GameDefine.eMAIL_TYPE.EMT_INVINCIBLE_BUNDLE_EXPIRED_MAIL:
		{
			MailContents_System contents_system = _contents as MailContents_System;
			// A system mail with equipment goes to the equipment reward dialog. Otherwise it goes
			// to the basic popup if it has attachments, and to the text popup if it has none.
			if (contents_system.equip != null)
			{
				// 장비가 포함된 시스템 메일
				Mail_EquipmentRewardDlg dlg = UIFormManager.Instance.GetUIForm<Mail_EquipmentRewardDlg>("Mail_EquipmentRewardDlg", "UI Root");
				if (dlg != null)
				{
					dlg.SetEquipmentRewardMail(_contents as MailContents_System, _title as MailTitle_System);
					if (_isOpen) dlg.Open();
				}
			}
			else if (contents_system.Appendings.Count > 0)
			{
						Mail_BasicPopupDlg dlg = UIFormManager.Instance.GetUIForm<Mail_BasicPopupDlg>("Mail_BasicPopupDlg", "UI Root");
				if (dlg != null)
				{
					dlg.SetSystemMail(_contents as MailContents_System, _title as MailTitle_System);
					if (_isOpen) dlg.Open();
				}		
			}
			else
			{
					Mail_TextPopupDlg dlg = UIFormManager.Instance.GetUIForm<Mail_TextPopupDlg>("Mail_TextPopupDlg", "UI Root");
				if (dlg != null)
				{
							dlg.SetSystemMail(_contents as MailContents_System, _title as MailTitle_System);
					if (_isOpen) dlg.Open();
				}
			}
		}
		break;

		case DEFINE.GameDefine.eMAIL_TYPE.EMT_COMRADESHIP_THANK_MEDAL:
		{
				Mail_BasicPopupDlg dlg = UIFormManager.Instance.GetUIForm<Mail_BasicPopupDlg>("Mail_BasicPopupDlg", "UI Root");
			if (dlg != null)
			{
				dlg.SetComradeshipThankMail(_contents as MailContents_System, _title as MailTitle_System);
				if (_isOpen) dlg.Open();
			}
		}
		break;

		case DEFINE.GameDefine.eMAIL_TYPE.EMT_COMRADESHIP_RANKING_RESULT:
		{
			Mail_BasicPopupDlg dlg = UIFormManager.Instance.GetUIForm<Mail_BasicPopupDlg>("Mail_BasicPopupDlg", "UI Root");
			if (dlg != null)
			{
				dlg.SetComradeshipRankMail(_contents as MailContents_ComradeshipRank, _title as MailTitle_System);
				if (_isOpen) dlg.Open();
			}
		}
		break;

		case DEFINE.GameDefine.eMAIL_TYPE.EMT_COMRADESHIP_RANKING_END_ALERT:
		{
			Mail_BasicPopupDlg dlg = UIFormManager.Instance.GetUIForm<Mail_BasicPopupDlg>("Mail_BasicPopupDlg", "UI Root");
			if (dlg != null)
			{
				dlg.SetComradeshipRankExpireMail(_contents as MailContents_ComradeshipRank, _title as MailTitle_System);
				if (_isOpen) dlg.Open();
			}
		}
		break;

		case DEFINE.GameDefine.eMAIL_TYPE.EMT_BEGINNER_HUNT_CONNETION_REQUEST:
		{
				Mail_TextPopupDlg dlg = UIFormManager.Instance.GetUIForm<Mail_TextPopupDlg>("Mail_TextPopupDlg", "UI Root");
			if (dlg != null)
			{
				dlg.SetSystemMail(_contents as MailContents_System, _title as MailTitle_System);
				if (_isOpen) dlg.Open();
			}
		}
		break;

		case DEFINE.GameDefine.eMAIL_TYPE.EMT_BOARD:
		{
				MailContents_Personal mailContens_Personal = _contents as MailContents_Personal;
				// A personal mail with bookmarks uses the basic popup; one without bookmarks uses
				// the text popup.
				if (mailContens_Personal._listBookmarks.Count != 0)
				{
					Mail_BasicPopupDlg dlg = UIFormManager.Instance.GetUIForm<Mail_BasicPopupDlg>("Mail_BasicPopupDlg", "UI Root");
					if (dlg != null)
					{
						dlg.SetPersonalMail(_contents as MailContents_Personal, _title as MailTitle_Personal);
						if (_isOpen) dlg.Open();
					}
				}
				else
				{
					Mail_TextPopupDlg dlg = UIFormManager.Instance.GetUIForm<Mail_TextPopupDlg>("Mail_TextPopupDlg", "UI Root");
			if (dlg != null)
			{
				dlg.SetPersonalMail(_contents as MailContents_Personal, _title as MailTitle_Personal);
				if (_isOpen) dlg.Open();
			}
				}
		}
		break;

		case DEFINE.GameDefine.eMAIL_TYPE.EMT_NORMAL_SHOP:
		case DEFINE.GameDefine.eMAIL_TYPE.EMT_MEDAL_PROMOTION_MARI:
		{
				Mail_MariPackageDlg dlg = UIFormManager.Instance.GetUIForm<Mail_MariPackageDlg>("Mail_MariPackageDlg", "UI Root");
			if (dlg != null)
			{
				dlg.SetMailPackageMail(_contents as MailContents_Shop, _title as MailTitle_Shop);
				if (_isOpen) dlg.Open();
			}		
		}
		break;		
		}

		// Refreshes the layout after IsRead changed. Clearing _isOpen keeps a later call, made
		// without a tap, from opening a dialog.
		SetIcon(_title.category, _title.IsRead);
		_isOpen = false;
	 }

	/// <summary>
	/// Changes the keep flag on the title itself and updates the lock icons in both layouts. Does
	/// nothing when no title is bound.
	/// </summary>
	public void SetKeep(bool keep)
	{
		if (_title == null) return;
		_title.IsKeep = keep;
		SetNotifyIcon(_title);
	}

	/// <summary>
	/// Toggles selection from the mailbox's record, not from the sprite. The bar then shows the new
	/// state. When a mail is deselected while the list dialog is in select-all, select-all is
	/// toggled off.
	/// </summary>
	public void SelectOrDeselectMail()
	{
		bool isSelected = NrTSingleton<User>.Instance.mailBox.IsSelected(_title.mailID);
		if (!isSelected)
		{
			NrTSingleton<User>.Instance.mailBox.SelectMail(_title);
		}
		else
		{
			NrTSingleton<User>.Instance.mailBox.DeselectMail(_title);
		}

		SetActive(Components.Sprite_Bar_Choice_02, !isSelected);

		if (isSelected)
		{
			MailListDlg dlg = UIFormManager.Instance.FindUIForm<MailListDlg>("MailListDlg");
			if (null != dlg && dlg.SelectAll)
			{
				dlg.ToggleSelectAll();
			}
		}
	}

	/// <summary>
	/// Only changes the highlight; the mailbox selection is left as it is.
	/// </summary>
	public void SelectMail(bool select)
	{
		SetActive(Components.Sprite_Bar_Choice_02, select);
	}

	public void RefreshTitle()
	{
		// Lets the title recompute its own fields before both layouts are filled from it.
		_title.RefreshTitle();

		SetTitle(_title.title);
		SetTime(_title.sendTime);
		SetContents(_title.summary);
		SetDeleteTime(_title.expireTime);
		// SetIcon here also decides which of the two layouts is visible.
		SetIcon(_title.category, _title.IsRead);
		SetNotifyIcon(_title);
		SetSelected();

		SetTitle2(_title.title);
		SetTime2(_title.sendTime);
		SetContents2(_title.summary);
		SetDeleteTime2(_title.expireTime);
		SetSelected();
	}

	#region ### Private Methods ###
	/// 메일 제목
	void SetTitle(string title) 
	{
		SetText(Components.Label_Title_01, title);
	}

	/// 메일 도착 시간
	void SetTime(long sendTime)
	{
		SetText(Components.Label_Time_01, string.Format(NTextManager.Instance.GetText("UI_CHAT_MEASURE_TIME_COUNT"), PublicUIMethod.GetRelativePressedTime(sendTime), PublicUIMethod.GetRelativeTimeUnit(sendTime)));
	}

	/// 메일 제목 아래 설명
	void SetContents(string summary)
	{
		SetText(Components.Label_Tittle_Content_01, summary);
	}

	/// 메일 삭제 남은 시간
	void SetDeleteTime(long delReaminTime)
	{
		// A remaining time above MailNoExpireTime shows the no-expiry text. Anything else shows a
		// formatted count and unit.
		if (PublicUIMethod.GetRelativeTime(delReaminTime) > Datas.ConstInfo.MailNoExpireTime)
		{
			SetText(Components.Label_Del_Time_01, NTextManager.Instance.GetText("UI_MAIL_NO_EXPIRE"));
		}
		else
		{
			SetText(Components.Label_Del_Time_01, string.Format(NTextManager.Instance.GetText("UI_MAIL_EXPIRE_TIME_FORMAT"), PublicUIMethod.GetRelativePressedTime(delReaminTime), PublicUIMethod.GetRelativeTimeUnit(delReaminTime)));
		}	
	}

	// 읽기전과 읽은 후의 아이템 활성화
	void SetIcon(DEFINE.GameDefine.eMAIL_CATEGORY category, bool hasRead)
	{
		int show = hasRead ? 1 : 0;
		// Exactly one layout is active: unread shows _01, read shows _02.
		SetActive(Components.Mail_List_01, !hasRead);
		SetActive(Components.Mail_List_02, hasRead);
	}

	/// <summary>
	/// The parameter hides the _title property; every call here passes _title itself. The gift and
	/// lock icons are set in both layouts, so they stay right after a layout switch.
	/// </summary>
	void SetNotifyIcon(IMailTitle _title)
	{
		SetActive(Components.Button_Notice_Gift_01, _title.hasAppendings);
		SetActive(Components.Button_Notice_Gift_02, _title.hasAppendings);
		SetActive(Components.Button_Notice_lock_01, _title.IsKeep);
		SetActive(Components.Button_Notice_lock_02, _title.IsKeep);
	}

	void SetSelected()
	{
		// Reads selection from the mailbox, so recycled rows show the current selection.
		SelectMail(NrTSingleton<User>.Instance.mailBox.IsSelected(_title.mailID));
	}

	void SetTitle2(string title)
	{
		SetText(Components.Label_Title_02, title);
	}

	void SetTime2(long sendTime)
	{
		SetText(Components.Label_Time_02, string.Format(NTextManager.Instance.GetText("UI_CHAT_MEASURE_TIME_COUNT"), PublicUIMethod.GetRelativePressedTime(sendTime), PublicUIMethod.GetRelativeTimeUnit(sendTime)));
	}

	void SetContents2(string summary)
	{
		SetText(Components.Label_Tittle_Content_02, summary);
	}

	void SetDeleteTime2(long delReaminTime)
	{
		if (PublicUIMethod.GetRelativeTime(delReaminTime) > Datas.ConstInfo.MailNoExpireTime)
		{
			SetText(Components.Label_Del_Time_02, NTextManager.Instance.GetText("UI_MAIL_NO_EXPIRE"));
		}
		else
		{
			SetText(Components.Label_Del_Time_02, string.Format(NTextManager.Instance.GetText("UI_MAIL_EXPIRE_TIME_FORMAT"), PublicUIMethod.GetRelativePressedTime(delReaminTime), PublicUIMethod.GetRelativeTimeUnit(delReaminTime)));
		}
	}
	#endregion

	#region ### UI Delegates ###
	void Click_List(GameObject pSender)
	{
		// In any mode other than view, a row tap opens nothing and only reaches the tutorial
		// notifications.
		if (NrTSingleton<User>.Instance.mailBox.Mode == MailBox.MAILBOX_MODE.MODE_VIEW)
		{
			OpenMail();
		}

		// Both tutorial steps are told about the tap, with the row name and the name of the tapped
		// object, whatever the mode.
		NrTSingleton<TutorialManager>.Instance.OnClear(TutorialStep.TutorialStep_Type.REPLAY_EMPIRE, this.gameObject.name, pSender.name);
		NrTSingleton<TutorialManager>.Instance.OnClear(TutorialStep.TutorialStep_Type.REPLAY_RESOURCE, this.gameObject.name, pSender.name);
	}

	void Click_Choice(GameObject pSender)
	{
		// 토벌전, 전투 로그는 일괄 수령 불가
		if (_title.CheckableItem())
		{
			// Titles rejected by CheckableItem cannot be selected.
			SelectOrDeselectMail();
		}

		NrTSingleton<TutorialManager>.Instance.OnClear(TutorialStep.TutorialStep_Type.REPLAY_EMPIRE, this.gameObject.name, pSender.name);
		NrTSingleton<TutorialManager>.Instance.OnClear(TutorialStep.TutorialStep_Type.REPLAY_RESOURCE, this.gameObject.name, pSender.name);
	}
	#endregion

	#region ### Server Interactions ###
	/// <summary>
	/// Returns the unread-layout root, whichever layout is currently shown.
	/// </summary>
	public GameObject GetMailListGameObj() { return GetGameObject(Components.Mail_List_01); }

	public void OpenMail()
	{
		// Stays true until UpdateExtentionWindow runs. That includes the time a server request is
		// pending and the case where the extension window is only toggled.
		_isOpen = true;

		AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "ui_common_click", AudioManager.ePlayType.FORCE);

		// When bmg.IsExtension is false, contents are looked up by category and ID and routed.
		// When it is true, the extension window is toggled instead.
		if (!bmg.IsExtension)
		{
			_contents = NrTSingleton<User>.Instance.mailBox.GetMailContents(_title.category, _title.mailID);
			if (_contents != null)
				UpdateExtentionWindow(_contents);
			else
				Send_Server_GetMailContents(_title.mailID);
		}
		else
		{
			ToggleExtensionWindow();
		}
	}

	void Send_Server_GetMailContents(long mailID)
	{
		var fbb = FlatBuffers.NFlatBufferBuilder.FBB;
		// Stays 0 unless the mail is a battle mail whose title is a MailTitle_Battle.
		long battleID = 0;

		// 전투 보고서일 경우엔 전투시간 정보가 메일 타이틀에 포함되어있다.
		if (ExtensionMethods.IsBattleMail(_title.mailType))
		{
			MailTitle_Battle info = _title as MailTitle_Battle;
			if (info != null)
			{
				battleID = info.titleInfo.BattleID;
			}
		}

		// Sends the mail ID together with the battle ID taken from the title.
		HttpMail.Instance.RequestMailContentsGet(mailID, battleID);
	}
	#endregion
	}
