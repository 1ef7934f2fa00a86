/*
 * Shows one mail's text in a popup and handles the actions available on it. Call one of the
 * Set*Mail methods before use. Each stores the title and contents in _title and _contents, hides
 * the optional sections, sets the lock buttons, and then fills the title, sender, explanation and
 * button panels for that mail kind. The panel 01 and 02 buttons run delegates that the Set methods
 * assign. Delete, lock, attachment retrieval and sharing each send a server request built from
 * _title.
 */
using PROTOCOL;
using PROTOCOL.GAME;
using System.Collections.Generic;
using DEFINE;
using static DEFINE.GameDefine;
using ValtaNix;
using UserProfile;
using System;

/// <summary>
/// 메일 텍스트 팝업창
/// </summary>
public class Mail_TextPopupDlg : UIForm
{
	/// <summary>
	/// These are the controls that BindControl binds and that every SetActive, SetText and
	/// BindEvent call in this class addresses. Values start at 0 and follow declaration order.
	/// </summary>
	public enum Components
	{
		Back_Collider = 0,
		Label_MainTitle,
		Button_X,
		Mail_Button,
		Button_Wastebasket,
		Button_Share,
		Button_Lock,
		Button_Unlock,
		Mail_Sender,
		Label_Sender_Name,
		Texture_Sender_Image,
		Sprite_Sender_Image,
		Bonus_Time,
		Label_Bonus_Time,
		Text_Explanation,
		Label_Explanation,
		/// <summary>
		/// This class binds no click events to the panel 00 buttons; setActiveAllComponents only
		/// hides the panel.
		/// </summary>
		Menu_Button_00,
		Button_Left_00,
		Button_Middle_00,
		Button_Right_00,
		Label_Left_00,
		Label_Middle_00,
		Label_Right_00,
		/// <summary>
		/// Only SetSystemMail shows this panel, and only for durability-low mail. It holds a single
		/// middle button.
		/// </summary>
		Menu_Button_01,
		Button_Middle_01,
		Label_Middle_01,
		/// <summary>
		/// Only SetPersonalMail shows this panel. Its left button blocks the sender and its right
		/// button replies.
		/// </summary>
		Menu_Button_02,
		Button_Left_02,
		Button_Right_02,
		Label_Left_02,
		Label_Right_02,
	}

	/// <summary>
	/// Every Set method assigns this, and the click handlers read it without a null check. A Set
	/// method must therefore run before the dialog takes clicks.
	/// </summary>
	public IMailTitle _title { get; set; }
	public IMailContents _contents { get; set; }

	/// <summary>
	/// Only the "get gift" choice in Click_Wastebasket sets this to true, after the attachment
	/// request is sent. Nothing in this class resets it.
	/// </summary>
	private bool _bDeleteMailAfterAppending = false;
	public bool DeleteMailAfterAppending { get { return _bDeleteMailAfterAppending; } }

	/*---------------------------------------------------------
	* 프리팹에서 가져오는 버튼 콜백 함수 리스트
	*---------------------------------------------------------*/
	private EventDelegate.Callback _onFunction_Middle_01 = null;
	/// <summary>
	/// These hold the actions for the generic buttons. Only SetSystemMail assigns Middle_01, for
	/// durability-low mail. Only SetPersonalMail assigns Left_02 and Right_02. A button whose
	/// delegate is null just plays the click sound.
	/// </summary>
	private EventDelegate.Callback _onFunction_Left_02 = null;
	private EventDelegate.Callback _onFunction_Right_02 = null;

	public override void BindUIControls()
	{
		base.BindUIControls();
		this.BindControl<Components>();
	}

	public override void BindUIEvents()
	{
		base.BindUIEvents();
		this.BindEvent<UIButton>(Components.Back_Collider, OnClick_EmptySpace);
		this.BindEvent<UIButton>(Components.Button_X, Click_Exit);
		this.BindEvent<UIButton>(Components.Button_Wastebasket, Click_Wastebasket);
		this.BindEvent<UIButton>(Components.Button_Share, Click_Share);
		// Lock and Unlock share one handler because Click_Lock toggles the state; SetLockButton
		// keeps just one of the pair visible.
		this.BindEvent<UIButton>(Components.Button_Lock, Click_Lock);
		this.BindEvent<UIButton>(Components.Button_Unlock, Click_Lock);

		// These buttons are bound to dispatchers instead of fixed actions, so each Set method can
		// change what they do without rebinding.
		this.BindEvent<UIButton>(Components.Button_Middle_01, Click_Function_Middle_01);
		this.BindEvent<UIButton>(Components.Button_Left_02, Click_Function_Left_02);
		this.BindEvent<UIButton>(Components.Button_Right_02, Click_Function_Right_02);
	}

	/// <summary>
	/// Each lifecycle override only forwards to UIForm.
	/// </summary>
	public override void Open()
	{
		base.Open();
	}


	public override void Init()
	{
		base.Init();
	}

	public override void Show()
	{
		base.Show();
	}

	public override void Close()
	{
		base.Close();
	}

	public override void Close_End()
	{
		base.Close_End();
	}

	/// <summary>
	/// 시스템 등급 메일 (세팅)
	/// </summary>
	public void SetSystemMail(MailContents_System contents, MailTitle_System title)
	{
		_contents = contents;
		_title = title;

		// Every section starts hidden, so each Set method only has to turn on the sections its
		// mail kind uses.
		setActiveAllComponents(false);
		SetLockButton(_title.IsKeep);

		SetText(Components.Label_MainTitle, _title.title);

		string strExplanation = String.Empty;
		switch (title.mailType)
		{
			case eMAIL_TYPE.USE_DURALBILITY_LOW_FINISH:
				if (contents.info != null)
				{
					// The looked-up text goes through Format with no arguments. It must contain no
					// placeholder such as {0}, or Format throws a FormatException. A doubled brace
					// becomes a single one.
					strExplanation = string.Format(NTextManager.Instance.GetText(contents.info.Text), new object[0]);
				}
				break;
			default:
				{
					if (contents.info == null)
					{
						// With no info block, the mail's raw Contents string is shown as is.
						strExplanation = contents.Contents;
					}
					else
					{
						// IsTextKey 0 =서버에서 줌, 1=로컬 키값, 100(특수 무역 id)<= :제외 
						if (contents.info.IsTextKey == 0)
						{
							// Here the server text is itself the format string, and Params fills
							// its placeholders in order.
							strExplanation = string.Format(contents.info.Text, contents.info.Params.ToArray());
						}
						else if (contents.info.IsTextKey == 1)
						{
							// Here Text is a local key. The localized string it names is used as
							// the format string, filled from Params.
							strExplanation = string.Format(NTextManager.Instance.GetText(contents.info.Text), contents.info.Params.ToArray());
						}
						else if (contents.info.IsTextKey > 100)
						{
							// Subtracting 100 gives the trade-city record id; for example,
							// IsTextKey 105 looks up record 5. If there is no record, the method
							// returns here, and the explanation, sender, date and button sections
							// stay hidden from the reset. IsTextKey values 2 to 100 match no
							// branch and leave the explanation empty.
							var data = Datas.TradecityInfo.Find(contents.info.IsTextKey - 100);
							if (data == null)
								return;
							
							strExplanation = string.Format(NTextManager.Instance.GetText(contents.info.Text), NTextManager.Instance.GetText(data.Name));
						}
					}
				}
				break;
		}

		SetActive(Components.Text_Explanation, true);
		SetText(Components.Label_Explanation, strExplanation);

		// The sender section appears only when info exists and the summary is empty or equals one
		// of the two localized names. Otherwise Mail_Sender stays hidden.
		if (contents.info != null)
		{
			// "마리골드" 인 경우
			if (string.IsNullOrEmpty(title.summary) || title.summary.Equals(NTextManager.Instance.GetText("UI_QUEST_NPC_NAME_MARYGOLD")) || title.summary.Equals(NTextManager.Instance.GetText("SYSTEM_MAIL_FROM_MARIGOLD")))
			{
				// This portrait is a fixed atlas sprite, so the texture control is hidden and the
				// sprite control is used.
				SetActive(Components.Texture_Sender_Image, false);
				SetActive(Components.Sprite_Sender_Image, true);
				SetSprite(Components.Sprite_Sender_Image, "MariGold_pic");
				SetText(Components.Label_Sender_Name, NTextManager.Instance.GetText("UI_QUEST_NPC_NAME_MARYGOLD"));

				SetActive(Components.Mail_Sender, true);
			}
		}

		// A Time of 0 means no date line. Any other value is formatted into the localized date
		// template, and the Bonus_Time section is shown.
		if ((contents.info != null) && contents.info.Time != 0)
		{
			string strDate = string.Format(NTextManager.Instance.GetText("UI_MONTHLYBONUC_MAIL_DATE"), contents.info.Time);
			SetActive(Components.Bonus_Time, true);
			SetText(Components.Label_Bonus_Time, strDate);
		}

		// Durability-low mail swaps to the single-button panel. If Params has an entry, the first
		// one is taken as a text key for the button label. Otherwise the default teleport prompt
		// key is used.
		if (title.mailType == eMAIL_TYPE.USE_DURALBILITY_LOW_FINISH)
		{
			SetActive(Components.Menu_Button_02, false);
			SetActive(Components.Menu_Button_01, true);

			if (contents.info != null)
			{
				if (contents.info.Params.Count != 0)
				{
					SetText(Components.Label_Middle_01, string.Format(NTextManager.Instance.GetText(contents.info.Params[0].ToString()), new object[0]));
				}
				else
				{
					// 마을 재건으로 텔레포트 유도문
					SetText(Components.Label_Middle_01, string.Format(NTextManager.Instance.GetText("SYSTEM_MAIL_TELEPORT_MYCITY_BUTTON"), new object[0]));
				}
			}

			// The callback is assigned even when info is null, so the button works even if its
			// label was not set above.
			_onFunction_Middle_01 = View_Castle_Durability;
		}
	}

	/// <summary>
	/// 나에게 온 편지 (세팅)
	/// </summary>
	public void SetPersonalMail(MailContents_Personal mailContents_Personal, MailTitle_Personal title)
	{
		this._contents = mailContents_Personal;
		this._title = title;

		setActiveAllComponents(false);
		SetLockButton(_title.IsKeep);

		SetText(Components.Label_MainTitle, _title.title);

		string strExplanation = string.Empty;

		// The sender image comes from the contents' profile path and lord image id. See
		// SetProfileImage_00 for how path and id are chosen.
		SetProfileImage_00(_contents.profilePath, _contents.LordImageID);

		if (title != null)
		{
			// The label is the level string and the merged guild/lord name, joined by one space.
			SetText(Components.Label_Sender_Name, string.Format("{0} {1}", PublicUIMethod.GetLevelString(title.titleInfo.LordLevel), PublicUIMethod.MergeGuildAndLordName(title.titleInfo.GuildNickname, title.titleInfo.LordName)));
		}

		SetActive(Components.Mail_Sender, true);

		SetText(Components.Label_Explanation, mailContents_Personal.contentsinfo.Contents);

		SetActive(Components.Text_Explanation, true);

		SetActive(Components.Menu_Button_01, false);
		SetActive(Components.Menu_Button_02, true);
		SetText(Components.Label_Left_02, NTextManager.Instance.GetText("UI_CHAT_BLOCK_MESSAGE_TAG"));
		SetText(Components.Label_Right_02, NTextManager.Instance.GetText("UI_MAIL_RECIVE_FORM_BUTTON"));
		SetSprite(Components.Button_Left_02, "Button_Bule_05");
		SetSprite(Components.Button_Right_02, "Button_Bule_04");

		// A nonzero result means the sender is already blocked. The left button is then greyed and
		// its action cleared, so a click only plays the sound.
		if (NrTSingleton<BlockList>.Instance.FindBlockID(mailContents_Personal.contentsinfo.UserID) != 0)
		{
			GetControl<UISprite>(Components.Button_Left_02).gray = true;
			_onFunction_Left_02 = null;
		}
		else
		{
			GetControl<UISprite>(Components.Button_Left_02).gray = false;
			_onFunction_Left_02 = Click_BlockUser;
		}

		// Reply is always available, whatever the block state.
		_onFunction_Right_02 = Click_ReplyMail;
	}

	/// <summary>
	/// 정찰 메일 - 정찰 하는 사람 (세팅)
	/// </summary>
	public void SetReconMail_Target(MailContents_Recon contents, MailTitle_Recon title)
	{

		_contents = contents;
		_title = title;

		setActiveAllComponents(false);
		SetLockButton(_title.IsKeep);

		SetText(Components.Label_MainTitle, _title.title);

		// The target's lord name goes through AiNameInfo.Parse before it is merged with the guild
		// name for display.
		JsonBattle.RECON_USER target = contents.reconInfo.User;
		string name = target.GuildName;
		string lord = Datas.AiNameInfo.Parse(target.LordName);

		SetActive(Components.Mail_Sender, true);
		SetProfileImage_00(title.titleInfo.ProfilePath, title.titleInfo.LordImage);

		SetText(Components.Label_Sender_Name, string.Format("{0} {1}", PublicUIMethod.GetLevelString(title.titleInfo.CastleLevel), PublicUIMethod.MergeGuildAndLordName(name, lord)));

		// The mail type picks the explanation template first. Other types fall back to the
		// building kind of the scouted target.
		if (_title.mailType == eMAIL_TYPE.RESOURCE_SCOUTED_SUCCESS)
		{
			SetText(Components.Label_Explanation, string.Format(NTextManager.Instance.GetText("UI_MAIL_SCOUT_SCOUTED_CONTENTS_RESOURCE"), PublicUIMethod.MergeGuildAndLordName(name, lord)));
		}
		else if (_title.mailType == eMAIL_TYPE.SCOUT_CARRIER)
		{
			SetText(Components.Label_Explanation, string.Format(NTextManager.Instance.GetText("UI_MAIL_SCOUT_SCOUTED_CONTENTS_CARRIER"), PublicUIMethod.MergeGuildAndLordName(name, lord)));
		}
		else
		{
			// A kind of 0 or below uses the city template. Only the two kinds listed below have
			// their own templates. Any other positive kind sets no explanation text.
			int buildKind = title.titleInfo.GuildBuildKind;
			if (buildKind <= 0) // CITY
			{
				SetText(Components.Label_Explanation, string.Format(NTextManager.Instance.GetText("UI_MAIL_SCOUT_SCOUTED_CONTENTS_CITY"), PublicUIMethod.MergeGuildAndLordName(name, lord)));
			}
			else if (buildKind == 1401) // UNIONBASE
			{
				SetText(Components.Label_Explanation, string.Format(NTextManager.Instance.GetText("UI_MAIL_SCOUT_SCOUTED_CONTENTS_UNION_BASE"), PublicUIMethod.MergeGuildAndLordName(name, lord)));
			}
			else if (buildKind == 1431) // ADVANCEDUNIONBASE
			{
				SetText(Components.Label_Explanation, string.Format(NTextManager.Instance.GetText("UI_MAIL_SCOUT_SCOUTED_CONTENTS_UNION_ADVANCED_BASE"), PublicUIMethod.MergeGuildAndLordName(name, lord)));
			}
		}

		SetActive(Components.Text_Explanation, true);


	}

	/// <summary>
	/// 정찰 메일 - 정찰 실패 (세팅)
	/// </summary>
	public void SetReconFailMail(MailContents_System contents, MailTitle_System title)
	{
		_contents = contents;
		_title = title;

		setActiveAllComponents(false);
		SetLockButton(_title.IsKeep);

		SetText(Components.Label_MainTitle, _title.title);

		string strExplanation = string.Empty;

		// Each of the three recon failure types maps to a fixed localized text. Any other type
		// leaves the explanation empty.
		switch (title.mailType)
		{
			case eMAIL_TYPE.RECON_FAIL:	// 정찰 실패
				strExplanation = NTextManager.Instance.GetText("UI_MAIL_SCOUT_BLOCKED_SHIELD_CONTENTS");
				break;
			case eMAIL_TYPE.RECON_TARGET_NOUSER:	// 정찰 대상 없음
				strExplanation = NTextManager.Instance.GetText("UI_MAIL_SCOUT_BLOCKED_EMPTY_CONTENTS");
				break;
			case eMAIL_TYPE.DEFENCE_FAIL_RECON:
				strExplanation = NTextManager.Instance.GetText("UI_MAIL_SCOUT_BLOCKED_CONTENTS");
				break;
		}

		SetActive(Components.Text_Explanation, true);
		SetText(Components.Label_Explanation, strExplanation);

		// Unlike SetSystemMail, this shows the sender section whenever info exists. The portrait
		// and name are filled only when the summary matches.
		if (contents.info != null)
		{
			SetActive(Components.Mail_Sender, true);

			//"마리골드" 인 경우
			if (string.IsNullOrEmpty(title.summary) || title.summary.Equals(NTextManager.Instance.GetText("UI_QUEST_NPC_NAME_MARYGOLD")) || title.summary.Equals(NTextManager.Instance.GetText("SYSTEM_MAIL_FROM_MARIGOLD")))
			{
				SetActive(Components.Texture_Sender_Image, false);
				SetActive(Components.Sprite_Sender_Image, true);
				SetSprite(Components.Sprite_Sender_Image, "MariGold_pic");
				SetText(Components.Label_Sender_Name, NTextManager.Instance.GetText("UI_QUEST_NPC_NAME_MARYGOLD"));
			}
		}
	}

	/// <summary>
	/// 정찰 성공 (세팅)
	/// </summary>
	public void SetReconBlockSucessMail(MailContents_Recon contents, MailTitle_Recon title)
	{
		_contents = contents;
		_title = title;

		setActiveAllComponents(false);
		SetLockButton(_title.IsKeep);

		SetText(Components.Label_MainTitle, _title.title);

		JsonBattle.RECON_USER target = contents.reconInfo.User;
		string name = target.GuildName;
		string lord = Datas.AiNameInfo.Parse(target.LordName);

		SetActive(Components.Mail_Sender, true);
		SetProfileImage_00(title.titleInfo.ProfilePath, title.titleInfo.LordImage);

		SetText(Components.Label_Sender_Name, string.Format("{0} {1}", PublicUIMethod.GetLevelString(title.titleInfo.CastleLevel), PublicUIMethod.MergeGuildAndLordName(name, lord)));

		// BattleType picks the template. Values other than the two checked set no explanation
		// text.
		if (title.titleInfo.BattleType == 5)	// 베이스 정찰
		{
			SetText(Components.Label_Explanation, string.Format(NTextManager.Instance.GetText("UI_MAIL_SCOUT_BLOCK_CONTENTS_BASE"), PublicUIMethod.MergeGuildAndLordName(name, lord)));

		}
		else if (title.titleInfo.BattleType == 28)	// carrier정찰
		{
			SetText(Components.Label_Explanation, string.Format(NTextManager.Instance.GetText("UI_MAIL_SCOUT_BLOCK_CONTENTS_CARRIER"), PublicUIMethod.MergeGuildAndLordName(name, lord)));
		}

		SetActive(Components.Text_Explanation, true);

	}

	/// <summary>
	/// 프로필 이미지 (세팅)
	/// </summary>
	private void SetProfileImage_00(string path, int imageID)
	{
		// Both image controls start hidden, so only the branch that actually gets an image makes
		// one visible.
		SetActive(Components.Sprite_Sender_Image, false);
		SetActive(Components.Texture_Sender_Image, false);

		// An empty path means no custom image, so the atlas sprite for the image id is used
		// straight away. A null path is not equal to string.Empty and goes to the loader.
		if (path == string.Empty)
		{
			SetSprite(Components.Sprite_Sender_Image, Common.GetSmallImageName2(imageID));
			SetActive(Components.Sprite_Sender_Image, true);
			return;
		}
		// The loader's callback decides which control to show. A loaded texture goes to the
		// texture control; with no texture, the sprite for the returned id is used. A returned
		// imageID of 0 leaves both controls hidden.
		ProfileImageManager profileMgr = new ProfileImageManager();
		ProfileImage profile = new ProfileImage(path, imageID, null);

		profileMgr.GetOtherProfileImage(profile, (img) =>
		{

			if (img.imageID != 0)
			{
				if (img.profileTexutre == null)
				{
					SetSprite(Components.Sprite_Sender_Image, Common.GetSmallImageName2(img.imageID));
					SetActive(Components.Sprite_Sender_Image, true);
				}
				else
				{
					GetControl<UITexture>(Components.Texture_Sender_Image).mainTexture = img.profileTexutre;
					SetActive(Components.Texture_Sender_Image, true);
				}
			}
		});
	}

	/// <summary>
	/// 방어력이 낮아서 왔어요! 유도 송송
	/// </summary>
	void View_Castle_Durability()
	{
		MainBottomDlg dlg = UIFormManager.Instance.GetUIForm<MainBottomDlg>("MainBottomDlg", "UI Root");

		// if in battle stage ; change stage to territory stage 
		if (GameMain.Instance.mainStage.Equals("FieldStage"))
		{
			GameMain.Instance.ChangeStage(typeof(TerritoryStage));
		}

		// The handler is set before the stage change so that it is in place when the territory
		// reports its buildings complete. It clears itself at the end, so it runs for one
		// completion only.
		TerritoryController.onCompleteBuilding = () =>
		{
			// 성
			TerritoryBuildingController taritoryByKind = TerritoryController.Instance.GetBuildingController_ByKind(1);
			// Building kind 1 is looked up; if no controller exists, the camera and dialog steps
			// are skipped, but the UI is still popped and the popup closed.
			if (taritoryByKind != null)
			{
				// 성 항목이 잠겨있지 않았다면 쭉 인트로 이끌기
				if (taritoryByKind.BuildingData.status != TerritoryBuilding.Status.LOCK)
				{
					// Touch Effect
					taritoryByKind.OnClick();

					// An existing build-select form is reused; GetUIForm is the fallback when none
					// is found.
					MainBuildSelectDlg mbsd = UIFormManager.Instance.FindUIForm<MainBuildSelectDlg>("MainBuildSelectDlg");
					if (null == mbsd)
						mbsd = UIFormManager.Instance.GetUIForm<MainBuildSelectDlg>("MainBuildSelectDlg", "UI Root");
					mbsd.openAttacthBtnEffect_Castle();

				}
				else
				{
					// 객체로 팬잉
					GameCameraController.Instance.SetTargetPos(taritoryByKind.transform.position, true, true);
				}
			}

			TerritoryController.onCompleteBuilding = null;

			// All stacked UI is popped and this popup closed once the camera or building step is
			// done.
			UIFormManager.Instance.Pop_UI_All();
			this.Close();
		};
		GameMain.Instance.ChangeStage(typeof(TerritoryStage));



	}
	/// <summary>
	/// Only plays the forced click sound.
	/// </summary>
	void MemberRecommend_MoveTo()
	{
		PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);
	}

	/// <summary>
	/// This hides only the optional sections. The lock pair is handled by SetLockButton, and label
	/// texts are not cleared.
	/// </summary>
	private void setActiveAllComponents(bool state = false)
	{
		SetActive(Components.Button_Share, state);
		SetActive(Components.Mail_Sender, state);
		SetActive(Components.Text_Explanation, state);
		SetActive(Components.Bonus_Time, state);
		SetActive(Components.Menu_Button_00, state);
		SetActive(Components.Menu_Button_01, state);
		SetActive(Components.Menu_Button_02, state);
	}

	/// <summary>
	/// IsKeep true shows Button_Lock and hides Button_Unlock; false does the reverse.
	/// </summary>
	private void SetLockButton(bool isKeep)
	{
		SetActive(Components.Button_Lock, isKeep);
		SetActive(Components.Button_Unlock, !isKeep);
	}

	private void Click_BlockUser()
	{
		PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);

		// Both casts must succeed, which happens only after SetPersonalMail. Otherwise the method
		// returns after the sound without sending anything.
		MailContents_Personal contents = _contents as MailContents_Personal;

		if (contents == null)
		{
			return;
		}

		MailTitle_Personal title = _title as MailTitle_Personal;

		if (title == null)
		{
			return;
		}

		// The block entry is built from the contents' user id and names plus the level from the
		// title. The popup closes right after the request is sent.
		NrTSingleton<BlockList>.Instance.Send_GS_BLOCKUSER_SET_REQ(new BlockList.BlockMember(contents.contentsinfo.UserID,
			contents.GuildName, contents.LordName, contents.LordImageID, title.titleInfo.LordLevel));
		Close();
	}

	private void Click_ReplyMail()
	{
		PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);

		MailContents_Personal contents = _contents as MailContents_Personal;

		if (contents == null)
		{
			return;
		}

		// The reply form opens addressed to the sender's user id and lord name. This popup stays
		// open.
		LetterWriteDlg letterWriteDlg = UIFormManager.Instance.OpenUIForm<LetterWriteDlg>("LetterWriteDlg", "UI Root", true);
		if (null != letterWriteDlg)
			letterWriteDlg.SetReceiver(new LetterReceiverInfo(contents.contentsinfo.UserID, contents.LordName, false));
	}

	private void OnClick_EmptySpace()
	{
		this.Close();
	}
	
	private void Click_Exit()
	{
		PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);

		this.Close();
	}

	private void Click_Wastebasket()
	{
		// Mail with attachments gets a two-button warning. "Yes" deletes it directly. The gift
		// button requests the attachments and sets the flag that other code can read through
		// DeleteMailAfterAppending.
		if (_title.hasAppendings)
		{
			PublicUIMethod.SetMessageBox(
				NTextManager.Instance.GetText("UI_COMMON_WARNING"),
				NTextManager.Instance.GetText("UI_MAIL_DELETE_GIFT_CONFIRM_MESSAGE"),
				NTextManager.Instance.GetText("UI_COMMON_CONFIRM_YES"), Send_Server_DeleteMail,
				NTextManager.Instance.GetText("UI_FACEBOOK_BUTTON_GET_GIFT"),
				() =>
				{
					Send_Server_GetMailAppendings();
					_bDeleteMailAfterAppending = true;
				},
				MessageBoxDlg.DlgTypeFlag.TwoButton);
			return;
		}

		// Kept mail needs one more confirmation through PopupDeleteBox. Any other mail is deleted
		// at once.
		if (_title.IsKeep)
		{
			PopupDeleteBox();
			return;
		}

		Send_Server_DeleteMail();
	}

	private void Click_Share()
	{
		PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);

		// Only mail in the CONTACT_PERSON category can be shared; anything else returns silently
		// after the sound.
		if (_title.category != eMAIL_CATEGORY.CONTACT_PERSON)
		{
			return;
		}

		if (!NrTSingleton<User>.Instance.HasGuild())
		{
			// With no guild, the message box offers a single button that opens the guild list
			// instead.
			PublicUIMethod.SetMessageBox(
				NTextManager.Instance.GetText("UI_MAIL_SHARE_FAIL_TITLE"),
				NTextManager.Instance.GetText("UI_MAIL_SHARE_FAIL_NOT_JOIN_GUILD"),
				NTextManager.Instance.GetText("UI_GUILD_CHAT_JOIN_GUILD"),
				Click_FindGuildList,
				null,
				null,
				MessageBoxDlg.DlgTypeFlag.OneButton);
			return;
		}

		switch (_title.mailType)
		{
			// The three recon-failure types are never shared, and no message is shown for them.
			case eMAIL_TYPE.RECON_FAIL:
			case eMAIL_TYPE.RECON_TARGET_NOUSER:
			case eMAIL_TYPE.DEFENCE_FAIL_RECON:
				break;
			default:
				PublicUIMethod.SetMessageBox(
					NTextManager.Instance.GetText("UI_COMMON_CONFIRM_CHECK"),
					NTextManager.Instance.GetText("UI_MAIL_SHARE_CONFIRM_MESSAGE"),
					NTextManager.Instance.GetText("UI_COMMON_CONFIRM_CHECK"), SendChat_ShareMail,
					NTextManager.Instance.GetText("UI_COMMON_CONFIRM_CANCEL"),
					null,
					MessageBoxDlg.DlgTypeFlag.TwoButton);
				break;
		}
	}

	private void Click_Lock()
	{
		// The buttons flip at once. _title.IsKeep is not changed here, so both the flip and the
		// requested value come from the current IsKeep.
		SetLockButton(!_title.IsKeep);

		FlatBuffers.FlatBufferBuilder builder = FlatBuffers.NFlatBufferBuilder.FBB;

		// The message is built inside a delegate that SendBytes runs with the request and ack ids.
		// !_title.IsKeep is read when the delegate runs.
		Func<object> messageFunction = () =>
		{
			return PROTOCOL.FLATBUFFERS.GS_MAIL_KEEP_SET_REQ.CreateGS_MAIL_KEEP_SET_REQ(builder,
				_title.mailID, !_title.IsKeep);
		};

		FlatBuffers.NFlatBufferBuilder.SendBytes<PROTOCOL.FLATBUFFERS.GS_MAIL_KEEP_SET_REQ>(
			PROTOCOL.GAME.ID.ePACKET_ID.GS_MAIL_KEEP_SET_REQ, PROTOCOL.GAME.ID.ePACKET_ID.GS_MAIL_KEEP_SET_ACK, messageFunction);
	}

	private void Click_FindGuildList()
	{
		AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "ui_bottom_guild",
			AudioManager.ePlayType.FORCE);

		PublicMethod.Find_GuildList();
	}

	/// <summary>
	/// 보상이 없는 일반 메일 삭제 요청
	/// </summary>
	private void Send_Server_DeleteMail()
	{
		// The delete request takes a list, here holding only this mail's id, with the category
		// cast to byte. The popup closes without waiting for a reply.
		List<long> mailIDs = new List<long>();
		mailIDs.Add(_title.mailID);

		HttpMail.Instance.RequestMailDeleteGet((byte)_title.category, mailIDs);

		this.Close();
	}

	private void Send_Server_GetMailAppendings()
	{
		// This checks hasAppendings again, so calling it for mail without attachments sends
		// nothing.
		if (_title.hasAppendings)
		{
			Func<object> messageFunction = () =>
			{
				// The attachment request carries a one-element vector holding this mail's id.
				long[] mailIDs = new long[] {_title.mailID};
				FlatBuffers.VectorOffset mailId_Offset =
					PROTOCOL.FLATBUFFERS.GS_MAIL_APPENDING_GET_REQ.CreateMailIDVector(FlatBuffers.NFlatBufferBuilder.FBB, mailIDs);

				return PROTOCOL.FLATBUFFERS.GS_MAIL_APPENDING_GET_REQ.CreateGS_MAIL_APPENDING_GET_REQ(
					FlatBuffers.NFlatBufferBuilder.FBB, mailId_Offset);
			};
			
			FlatBuffers.NFlatBufferBuilder.SendBytes<PROTOCOL.FLATBUFFERS.GS_MAIL_APPENDING_GET_REQ>(
				PROTOCOL.GAME.ID.ePACKET_ID.GS_MAIL_APPENDING_GET_REQ, PROTOCOL.GAME.ID.ePACKET_ID.GS_MAIL_APPENDING_GET_ACK, messageFunction);
		}
	}
	
	/// <summary>
	/// 전용 버튼 나누기
	/// </summary>
	private void Click_Function_Middle_01()
	{
		// Each dispatcher plays the click sound, then runs its delegate if a Set method assigned
		// one.
		AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "ui_common_click",
			AudioManager.ePlayType.FORCE);
		
		if (_onFunction_Middle_01 != null)
			_onFunction_Middle_01();
	}
	
	private void Click_Function_Left_02()
	{
		AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "ui_common_click",
			AudioManager.ePlayType.FORCE);

		if (_onFunction_Left_02 != null)
			_onFunction_Left_02();
	}


	private void Click_Function_Right_02()
	{
		AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "ui_common_click",
			AudioManager.ePlayType.FORCE);

		if (_onFunction_Right_02 != null)
			_onFunction_Right_02();
	}
	
	/// <summary>
	/// 전체 채팅으로 공유
	/// </summary>
	private void SendChat_ShareMail()
	{
		// A GUILDID of 0 means no guild, and nothing is sent.
		if (NrTSingleton<User>.Instance.GUILDID == 0)
		{
			return;
		}

		var shareMailBuilder = new System.Text.StringBuilder();

		// 현재 전투 또는 정찰 결과가 출력된 메일 class가 전투 | 정찰 밖에 없기 때문에 좀 어거지로 캐스팅한다.
		long battle_id = 0;
		// Only battle titles supply a battle id; every other title sends 0.
		MailTitle_Battle battleTitle = _title as MailTitle_Battle;
		if (battleTitle != null)
		{
			battle_id = battleTitle.titleInfo.BattleID;
		}

		MailTitle_Recon reconTitle = _title as MailTitle_Recon;

		bool bUsedResourceKind = false;

		// The payload is fields joined by '&': mail id, category, type, battle id, the resource
		// part, and a trailing flag. For example, mail 42, category 3, type 7, no battle, farm
		// resource gives "42&3&7&0&UI_MAIL_SHARE_SCOUT_SUCCESS_CHAT&FIELD_RESOURCE_FARM&1".
		shareMailBuilder.AppendFormat("{0}&", _title.mailID);
		shareMailBuilder.AppendFormat("{0}&", (int)_title.category);
		shareMailBuilder.AppendFormat("{0}&", (int)_title.mailType);
		shareMailBuilder.AppendFormat("{0}&", battle_id);

		var resourceStr = new System.Text.StringBuilder();

		switch (_title.mailType)
		{
			case eMAIL_TYPE.SCOUTED_SUCCESS:
			case eMAIL_TYPE.SCOUTED_RESOURCE:
			case eMAIL_TYPE.SCOUT_CARRIER:
				if (reconTitle != null)
				{
					resourceStr.AppendFormat("{0}&", "UI_MAIL_SHARE_SCOUT_SUCCESS_CHAT");
				}
				
				// A lord name that starts with '@' is appended unchanged. Any other name is merged
				// with the guild name first.
				if (reconTitle.titleInfo.LordName.IndexOf('@') == 0)
				{
					resourceStr.Append(reconTitle.titleInfo.LordName);
				}
				else
				{
					resourceStr.AppendFormat("{0}", PublicUIMethod.MergeGuildAndLordName(reconTitle.titleInfo.GuildName, reconTitle.titleInfo.LordName));
				}
				break;
			case eMAIL_TYPE.RESOURCE_SCOUTED_SUCCESS:
				// 정찰 성공한 내용이 리소스에 대한 내용인 구조
				if (reconTitle != null)
				{
					bUsedResourceKind = true;
					// Each matched resource type appends the shared chat key, then the
					// field-resource key for that type. An unmatched type appends nothing.
					switch ((eRESOURCE_TYPE)reconTitle.titleInfo.ResourceType)
					{
						case eRESOURCE_TYPE.FARM_R:
							resourceStr.AppendFormat("{0}&", "UI_MAIL_SHARE_SCOUT_SUCCESS_CHAT");
							resourceStr.AppendFormat("{0}", "FIELD_RESOURCE_FARM");
							break;
						case eRESOURCE_TYPE.ELEMENTARY_R:
							resourceStr.AppendFormat("{0}&", "UI_MAIL_SHARE_SCOUT_SUCCESS_CHAT");
							resourceStr.AppendFormat("{0}", "FIELD_RESOURCE_SAWMILL");
							break;
						case eRESOURCE_TYPE.HORNSTONE_R:
							resourceStr.AppendFormat("{0}&", "UI_MAIL_SHARE_SCOUT_SUCCESS_CHAT");
							resourceStr.AppendFormat("{0}", "FIELD_RESOURCE_IRONMINE");
							break;
						case eRESOURCE_TYPE.SILVER_R:
							resourceStr.AppendFormat("{0}&", "UI_MAIL_SHARE_SCOUT_SUCCESS_CHAT");
							resourceStr.AppendFormat("{0}", "FIELD_RESOURCE_SILVERMINE");
							break;
						case eRESOURCE_TYPE.GOLD_R:
							resourceStr.AppendFormat("{0}&", "UI_MAIL_SHARE_SCOUT_SUCCESS_CHAT");
							resourceStr.AppendFormat("{0}", "FIELD_RESOURCE_GOLDMINE");
							break;
					}
				}
				break;
		}

		// The flag is 1 whenever the resource-scouted branch ran with a recon title, even if no
		// resource type matched. Otherwise it is 0.
		int isNotResourceShare = bUsedResourceKind ? 1 : 0;

		shareMailBuilder.Append(resourceStr.ToString());
		shareMailBuilder.AppendFormat("&{0}", isNotResourceShare);

		FlatBuffers.FlatBufferBuilder builder = FlatBuffers.NFlatBufferBuilder.FBB;
		Func<object> messageFunction = () =>
		{
			// The visible message vector is empty. The whole payload goes in the param vector
			// under the MAIL_SHARE chat type.
			FlatBuffers.VectorOffset message_offset =
				PROTOCOL.FLATBUFFERS.GS_CHAT_GUILD_SEND_REQ.CreateMessageVector(builder, TKString.StringBytes(string.Empty));
			FlatBuffers.VectorOffset param_offset =
				PROTOCOL.FLATBUFFERS.GS_CHAT_GUILD_SEND_REQ.CreateParamVector(builder, TKString.StringBytes(shareMailBuilder.ToString()));

			return PROTOCOL.FLATBUFFERS.GS_CHAT_GUILD_SEND_REQ.CreateGS_CHAT_GUILD_SEND_REQ(builder, (byte)DEFINE.GameDefine.eCHAT_TYPE.MAIL_SHARE,
				message_offset, param_offset);
		};
		FlatBuffers.NFlatBufferBuilder.SendBytes<PROTOCOL.FLATBUFFERS.GS_CHAT_GUILD_SEND_REQ>(PROTOCOL.GAME.ID.ePACKET_ID.GS_CHAT_GUILD_SEND_REQ,
			PROTOCOL.GAME.ID.ePACKET_ID.GS_CHAT_GUILD_SEND_ACK, messageFunction);
	}

	private void PopupDeleteBox()
	{
		// If the message box form cannot be obtained, nothing is shown and the mail is not
		// deleted. "Yes" deletes the mail, and "No" has no action.
		MessageBoxDlg box = UIFormManager.Instance.GetUIForm<MessageBoxDlg>("MessageBoxDlg", "UI Root");
		if (null != box)
		{
			box.Set(NTextManager.Instance.GetText("UI_COMMON_WARNING"),
			        NTextManager.Instance.GetText("UI_MAIL_CONFIRM_DELETE"),
			        NTextManager.Instance.GetText("UI_COMMON_CONFIRM_YES"), Send_Server_DeleteMail,
					NTextManager.Instance.GetText("UI_COMMON_CONFIRM_NO"), null,
					MessageBoxDlg.DlgTypeFlag.None);

			box.Open();
		}
	}
}
