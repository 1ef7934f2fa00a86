/*
 * A guild-management menu whose buttons lead to settings, the flag editor, guild info, the guild
 * list, join applications, and disbanding or leaving. Refresh runs on each Open: ControlSetting
 * grays out the actions that the user's guild rank may not use and shows either the disband or the
 * withdraw button, and the guild flag background and symbol are then drawn. Graying is only
 * visual. The setting and flag handlers check rank again and show an alarm popup, while the list,
 * application and withdraw handlers send requests or open dialogs without a rank check. Network
 * actions go through NFlatBufferBuilder.SendBytes with a lambda that builds the FlatBuffers
 * request. Disbanding and leaving first pass rally and city-occupation checks, then ask for
 * confirmation.
 */
using DEFINE;
using FlatBuffers;
using ValtaNix;
using PROTOCOL;
using PROTOCOL.FLATBUFFERS;
using PROTOCOL.GAME.ID;
using System.Collections.Generic;
using UnityEngine;

public class GuildManageDlg : UIForm
{
	public enum Components
	{
		Button_Return,
		Button_GuildSetting,
		Sprite_icon_GuildSetting,
		Label_GuildSetting,
		Button_GuildFlagInfo,
		Button_GuildEtc,
		Button_GuildInfo,
		Button_GuildRank,
		Button_GuildChatPermission,
		Button_GuildBreak,
		Button_GuildWithdraw,
		Button_GuildInvitation,
		Sprite_GuildMark,
		Sprite_icon_GuildFlagInfo,
		Label_GuildFlagInfo,
		Sprite_Guild_Symbol,
		Sprite_icon_GuildBreak,
		Sprite_icon_GuildWithdraw,
        Button_Recommend,
        Sprite_icon_Recommend,
        Label_Recommend,
    }

	public GuildManageDlg()
	{
	}

	public override void Init()
	{
		base.Init();
	}

	public override void BindUIControls()
	{
		base.BindUIControls();

		BindControl<GuildManageDlg.Components>();
	}

	public override void BindUIEvents()
	{
		base.BindUIEvents();

		BindEvent<UIButton>(GuildManageDlg.Components.Button_Return, Click_Exit);
		BindEvent<UIButton>(GuildManageDlg.Components.Button_GuildSetting, Click_GuildSetting);
		BindEvent<UIButton>(GuildManageDlg.Components.Button_GuildFlagInfo, Click_GuildFlagInfo);
		BindEvent<UIButton>(GuildManageDlg.Components.Button_GuildEtc, Click_GuildEtc);
		BindEvent<UIButton>(GuildManageDlg.Components.Button_GuildInfo, Click_GuildInfo);
		BindEvent<UIButton>(GuildManageDlg.Components.Button_GuildInvitation, Click_GuildInvitation);
		BindEvent<UIButton>(GuildManageDlg.Components.Button_GuildChatPermission, Click_GuildChatPermission);
		BindEvent<UIButton>(GuildManageDlg.Components.Button_GuildBreak, Click_Button_GuildBreak);
		BindEvent<UIButton>(GuildManageDlg.Components.Button_GuildWithdraw, Click_Button_GuildWithdraw);
        BindEvent<UIButton>(GuildManageDlg.Components.Button_Recommend, Click_Button_MemberRecommned);
    }

	public override void Open()
	{
		base.Open();
		Refresh();
	}

	public override void Refresh()
	{
		ControlSetting();
		// Reads the guild from GuildManager on every refresh, so a flag changed elsewhere shows up
		// the next time this dialog opens.
		short sBGIndex = GuildManager.Instance.GetGuild().GetGuildFlagBG();
		Datas.GuildFlagData guildFlagData = Datas.GuildFlag.Find(sBGIndex);
        if (guildFlagData != null)
        {
            SetSprite(GuildManageDlg.Components.Sprite_GuildMark, guildFlagData.SprName);
        }
        else
        {
            // A flag background index that is not in the table falls back to the default
            // "Flag_Guild" sprite.
            SetSprite(GuildManageDlg.Components.Sprite_GuildMark, "Flag_Guild");
        }

		// A symbol with no fallback: if the lookup fails, the sprite keeps whatever it showed
		// before.
		Datas.GuildFlagSymbolData guildFlagSymbolData = Datas.GuildFlagSymbol.Find(GuildManager.Instance.GetGuild().GetGuildSymbol());
		if (guildFlagSymbolData != null)
		{
			SetSprite(GuildManageDlg.Components.Sprite_Guild_Symbol, guildFlagSymbolData.SprName);
		}
	}

	public override void Close()
	{
		base.Close();

		// Restores the main UI only when the guild menu is not open, since otherwise control
		// returns to that menu.
		if (UIFormManager.Instance.FindUIForm<GuildMenuDlg_new>("GuildMenuDlg_new") == null)
			PublicUIMethod.MainUI(true, true, PublicUIMethod.MAIN_UI_STATE.FREE);
	}
	
	/// <summary>
	/// The gray checks here match the rank tests inside the click handlers, so the two must be
	/// changed together when authority rules change.
	/// </summary>
	void ControlSetting()
	{
		if (GuildManager.Instance.CheckAuthorization(GameDefine.eGUILD_RANK_AUTHORITH.CHANGE_GUILD_MARK, User.Instance.GuildMemberRank))
		{
			GetControl<UISprite>(GuildManageDlg.Components.Sprite_icon_GuildFlagInfo).gray = false;
		}
		else
		{
			GetControl<UISprite>(GuildManageDlg.Components.Sprite_icon_GuildFlagInfo).gray = true;
			GetControl<UILabel>(GuildManageDlg.Components.Label_GuildFlagInfo).color = Color.gray;
		}

		// Compares the numeric rank with SECRETARY's enum value, so it depends on higher ranks
		// having larger enum values.
		if (User.Instance.GuildMemberRank >= (int)GameDefine.eGUILD_RANK.SECRETARY) // 서기이상만 사용 가능
		{
			GetControl<UISprite>(GuildManageDlg.Components.Sprite_icon_GuildSetting).gray = false;
		}
		else
		{
			GetControl<UISprite>(GuildManageDlg.Components.Sprite_icon_GuildSetting).gray = true;
			GetControl<UILabel>(GuildManageDlg.Components.Label_GuildSetting).color = Color.gray;
		}

		// Exactly one of disband and withdraw is active: users with DISBAND authority see only
		// disband, and everyone else sees only withdraw.
		if (GuildManager.Instance.CheckAuthorization(GameDefine.eGUILD_RANK_AUTHORITH.DISBAND, User.Instance.GuildMemberRank))
		{
			SetSprite(GuildManageDlg.Components.Sprite_icon_GuildBreak, "icon_guild_Disassemble");
			GetControl<UIButton>(GuildManageDlg.Components.Button_GuildWithdraw).gameObject.SetActive(false);
			GetControl<UIButton>(GuildManageDlg.Components.Button_GuildBreak).gameObject.SetActive(true);
		}
		else
		{
            SetSprite(GuildManageDlg.Components.Sprite_icon_GuildWithdraw, "icon_DeclareWar");
            GetControl<UIButton>(GuildManageDlg.Components.Button_GuildWithdraw).gameObject.SetActive(true);
			GetControl<UIButton>(GuildManageDlg.Components.Button_GuildBreak).gameObject.SetActive(false);
		}

        // Only the icon and label are grayed; the Recommend handler itself only plays a sound.
        if (GuildManager.Instance.CheckAuthorization(GameDefine.eGUILD_RANK_AUTHORITH.CAN_MNG_COMRADESHIPID, User.Instance.GuildMemberRank))
        {
            GetControl<UISprite>(GuildManageDlg.Components.Sprite_icon_Recommend).gray = false;
        }
        else
        {
            GetControl<UISprite>(GuildManageDlg.Components.Sprite_icon_Recommend).gray = true;
            GetControl<UILabel>(GuildManageDlg.Components.Label_Recommend).color = Color.gray;
        }
    }

	void Click_Exit()
	{
		PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);
		Close();
	}
	
	void Click_GuildSetting()
	{
		AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "ui_common_click", AudioManager.ePlayType.FORCE);
		// The same rank test as in ControlSetting. On success, the settings dialog opens and this
		// dialog closes, which also runs the main-UI check in Close.
		if (User.Instance.GuildMemberRank >= (int)GameDefine.eGUILD_RANK.SECRETARY)
		{
			UIFormManager.Instance.OpenUIForm<GuildSettingDlg>("GuildSettingDlg", "UI Root", true);
			UIFormManager.Instance.CloseUIForm<GuildManageDlg>("GuildManageDlg");
		}
		else
		{
			PopUpAlarmDlg popup = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>("PopUpAlarmDlg", "UI Root", true);
			popup.Set(NTextManager.Instance.GetText("ERROR_GUILD_TERRITORY_AUTHORITY_R4"), "Round_Alarm", UICom_AlarmInfo.ALARM_TYPE.NONE, "Atlas_Common");
		}
	}

	void Click_GuildFlagInfo()
	{
		AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "ui_common_click", AudioManager.ePlayType.FORCE);
		if (GuildManager.Instance.CheckAuthorization(GameDefine.eGUILD_RANK_AUTHORITH.CHANGE_GUILD_MARK, User.Instance.GuildMemberRank))
		{
			GuildMenuDlg_new menuDlg = UIFormManager.Instance.FindUIForm<GuildMenuDlg_new>("GuildMenuDlg_new");
			// OpenUIForm returns the GuildManageDlg form so that it and the guild menu can both be
			// hidden rather than closed before the flag editor opens.
			GuildManageDlg guildSettingDlg = UIFormManager.Instance.OpenUIForm<GuildManageDlg>("GuildManageDlg", "UI Root", true);

			if (null != menuDlg)
			{
				menuDlg.Hide();
			}

			if (null != guildSettingDlg)
			{
				guildSettingDlg.Hide();
			}

			UIFormManager.Instance.OpenUIForm<GuildFlagDlg_new>("GuildFlagDlg_new", "UI Root", true);
		}
		else
		{
			PopUpAlarmDlg popup = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>("PopUpAlarmDlg", "UI Root", true);
			popup.Set(NTextManager.Instance.GetText("ERROR_GUILD_TERRITORY_AUTHORITY_R4"), "Round_Alarm", UICom_AlarmInfo.ALARM_TYPE.NONE, "Atlas_Common");
		}
	}

	void Click_GuildEtc()
	{
		AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "ui_common_click", AudioManager.ePlayType.FORCE);
		// Requests the guild list with empty master and guild name filters and the literal 1;
		// nothing here handles the reply.
		NFlatBufferBuilder.SendBytes<GS_GUILD_LIST_REQ>(
			ePACKET_ID.GS_GUILD_LIST_REQ,
			ePACKET_ID.GS_GUILD_LIST_ACK,
			() =>
			{
				var mastername = GS_GUILD_LIST_REQ.CreateMasterNameVector(NFlatBufferBuilder.FBB, TKString.StringBytes(string.Empty));
				var guildname = GS_GUILD_LIST_REQ.CreateGuildNameVector(NFlatBufferBuilder.FBB, TKString.StringBytes(string.Empty));

				return GS_GUILD_LIST_REQ.CreateGS_GUILD_LIST_REQ(NFlatBufferBuilder.FBB, 1, mastername, guildname);
			}
		);
	}

	void Click_GuildInfo()
	{
		AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "ui_common_click", AudioManager.ePlayType.FORCE);
		// GetUIForm fetches the info dialog without opening it, so Set can load the current guild
		// before Open shows it.
		GuildInfoDlg guildInfo = UIFormManager.Instance.GetUIForm<GuildInfoDlg>("GuildInfoDlg_new", "UI Root");
		guildInfo.Set(GuildManager.Instance.GetGuild());
		guildInfo.Open();
	}

	void Click_GuildInvitation()
	{
		PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);
		PopUpAlarmDlg popup = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>("PopUpAlarmDlg", "UI Root", true);
		popup.Set(NTextManager.Instance.GetText("ERROR_NOT_DEVELOPMENT_CONTENTS"), "Round_Alarm", UICom_AlarmInfo.ALARM_TYPE.NONE, "Atlas_Common");
	}

	void Click_GuildChatPermission()
	{
		AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "ui_common_click", AudioManager.ePlayType.FORCE);
		// The application-list request is sent only when GUILDID is 0 or greater; otherwise the
		// click only plays a sound.
		if (User.Instance.GUILDID >= 0)
		{
			NFlatBufferBuilder.SendBytes<GS_GUILD_MEMBER_APPLYLIST_GET_REQ>(
				ePACKET_ID.GS_GUILD_MEMBER_APPLYLIST_GET_REQ,
				ePACKET_ID.GS_GUILD_MEMBER_APPLYLIST_GET_ACK,
				() =>
				{
					return GS_GUILD_MEMBER_APPLYLIST_GET_REQ.CreateGS_GUILD_MEMBER_APPLYLIST_GET_REQ(NFlatBufferBuilder.FBB, User.Instance.GUILDID);
				}

			);
		}
	}

	void Click_Button_GuildBreak()
	{
		AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "ui_common_click", AudioManager.ePlayType.FORCE);
		
		// Checks run in order: rally participation shows error 6041 and stops, then a guild
		// city-occupation trade in progress shows a one-button notice, and only otherwise is the
		// disband confirmation shown.
		if (NrTSingleton<Territory>.Instance.IsRallyUser())
		{
			ErrorNetworkHandler.OnError(6041);
			return;
		}
		else if (User.Instance.CheckGuildProgressTradeCityOccupation(User.Instance.GUILDID))
		{
			PublicUIMethod.SetMessageBox(
				NTextManager.Instance.GetText("UI_COMMON_NOTICE"),
				NTextManager.Instance.GetText("UI_POPUP_WARN_CANNOT_CLOSEUP_UNION"),
				NTextManager.Instance.GetText("UI_COMMON_CONFIRM_CHECK"),
				null, null, null,
				MessageBoxDlg.DlgTypeFlag.OneButton
			);
		}
		// 길드 해체
		else
		{
			// Disband runs only from the confirm callback, so cancelling sends nothing.
			MessageBoxDlg messageBoxDlg = UIFormManager.Instance.OpenUIForm<MessageBoxDlg>("MessageBoxDlg", "UI Root", true);
			messageBoxDlg.Set(
				NTextManager.Instance.GetText("UI_COMMON_NOTICE"),
				NTextManager.Instance.GetText("UI_GUILD_CONFIRM_DISBAND"),
				NTextManager.Instance.GetText("UI_COMMON_CONFIRM_CHECK"),
				() =>
				{
					AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "TWork_complete_skill", AudioManager.ePlayType.FORCE);
					Disband();
				},
				NTextManager.Instance.GetText("UI_COMMON_CONFIRM_CANCEL")
			);
		}
	}

	void Click_Button_GuildWithdraw()
	{
		AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "ui_common_click", AudioManager.ePlayType.FORCE);
		
		// The rally check runs first and stops the whole withdraw flow when it fails.
		if (CheckRallyAttackAndShoErrorMessage() == true)
		{
			return;
		}

		// CheckDisband_OccupyCityErrorMessage() 이게 체크에서 에러 메시지를 뱉는거지만
		if (GuildManager.Instance.IsMaster(User.Instance.UID) && CheckDisband_OccupyCityErrorMessage() == true)
		{
			// Reached only by a guild master whose guild holds at least one city. Because &&
			// short-circuits, a non-master never runs the city check.
			return;
		}

		string message = string.Empty;
		// The integer division truncates: a value of 3600 gives 60, and 90 gives 1.
		int iLimit = (int)(Datas.ConstInfo.GuildLeaveLimitTime / 60);

		// When the castle-level check passes, the plain leave message is used, with the user's
		// name filled in. Otherwise the message also includes iLimit.
		if (GuildManager.Instance.CheckGuildLimitLevel(Territory.Instance.GetCastleLevel()))
		{
			message = string.Format(NTextManager.Instance.GetText("UI_GUILD_CONFIRM_LEAVE"), User.Instance.LORD.GetName());
			
			// 개척지
			bool bRes = false;
			// A single field work whose moveType is FASTMOVE is enough; the loop stops at the
			// first match.
			foreach (KeyValuePair<long, FieldWorkInfo> pair in Territory.Instance.FieldWorkDic)
			{
				FieldWorkInfo fieldInfo = pair.Value;
				if (fieldInfo.moveType == (int)DEFINE.GameDefine.eFIELD_WORK_TYPE.FASTMOVE)
				{
					bRes = true;
					break;
				}
			}

			if (bRes)
			{
				// Appended to the formatted text, so the resource warning follows the leave
				// confirmation in one message.
				message += NTextManager.Instance.GetText("UI_POPUP_UNION_QUIT_RESOURCE_CONTENT");
			}
		}
		else
		{
			message = string.Format(NTextManager.Instance.GetText("UI_GUILD_CONFIRM_LEAVE_LIMIT_TIME"), User.Instance.LORD.GetName(), iLimit);
		}

		// GuildLeave runs only from the confirm callback.
		MessageBoxDlg messageBoxDlg = UIFormManager.Instance.OpenUIForm<MessageBoxDlg>("MessageBoxDlg", "UI Root", true);
		messageBoxDlg.Set(
			NTextManager.Instance.GetText("UI_COMMON_NOTICE"),
			message,
			NTextManager.Instance.GetText("UI_COMMON_CONFIRM_CHECK"),
			() =>
			{
				GuildLeave();
			},
			NTextManager.Instance.GetText("UI_COMMON_CONFIRM_CANCEL")
		);
	}

    void Click_Button_MemberRecommned()
    {
        PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);
    }

	void GuildLeave()
	{
		AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "TWork_complete_skill", AudioManager.ePlayType.FORCE);
		// Sends the current GUILDID and UID, read when the builder lambda runs.
		NFlatBufferBuilder.SendBytes<GS_GUILD_MEMBER_LEAVE_REQ>(
			ePACKET_ID.GS_GUILD_MEMBER_LEAVE_REQ,
			ePACKET_ID.GS_GUILD_MEMBER_LEAVE_ACK,
			() =>
			{
				return GS_GUILD_MEMBER_LEAVE_REQ.CreateGS_GUILD_MEMBER_LEAVE_REQ(NFlatBufferBuilder.FBB, User.Instance.GUILDID, User.Instance.UID);
			}

		);
	}

	void Disband()
	{
		NFlatBufferBuilder.SendBytes<GS_GUILD_DELETE_REQ>(
			ePACKET_ID.GS_GUILD_DELETE_REQ,
			ePACKET_ID.GS_GUILD_DELETE_ACK,
			() =>
			{
				// The disband request carries the literal 0 and no guild id of its own.
				return GS_GUILD_DELETE_REQ.CreateGS_GUILD_DELETE_REQ(NFlatBufferBuilder.FBB, 0);
			}
		);
	}

	/// <summary>
	/// Returns true after showing error 6041 when the user is in a rally. Callers stop on true.
	/// </summary>
	bool CheckRallyAttackAndShoErrorMessage()
	{
		AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "ui_common_click", AudioManager.ePlayType.FORCE);

		if (NrTSingleton<Territory>.Instance.IsRallyUser())
		{
			ErrorNetworkHandler.OnError(6041);
			return true;
		}

		return false;
	}

	/// <summary>
	/// Returns true after showing error 6050 when the guild holds one or more cities. Zero cities
	/// returns false with no message.
	/// </summary>
	bool CheckDisband_OccupyCityErrorMessage()
	{
		AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "ui_common_click", AudioManager.ePlayType.FORCE);

		if (GuildManager.Instance.GetGuild().GetOccupationCityNum() > 0)
		{
			ErrorNetworkHandler.OnError(6050);
			return true;
		}

		return false;
	}
}
