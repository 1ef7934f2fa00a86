/*
 * Builds the menu for a picked fortress object and runs its actions: detail info, fleet support
 * for the player's own guild, and attack, rally attack and scouting against others.
 * SetButtonEvents chooses among five menu layouts by guild ownership, a uid of 999 or less, and
 * level. Attack, rally and scout all go through CheckShieldAndExcuteFunc, which adds a
 * confirmation box when the shield is up outside PEACEGROUND. Rally attack ends in a coroutine
 * that waits 0.2 seconds before opening the assemble-time dialog. Most handlers read
 * FieldObject.CurFieldObject rather than the stored selection.
 */
using DEFINE;
using FlatBuffers;
using ValtaNix;
using PROTOCOL.GAME.ID;
using System;
using System.Collections;
using UnityEngine;
using GameField = GameLogic.Field;

public class MainFieldSelector_Fotress : MainFieldSelectDlg.MainFieldSelector
{
	/// <summary>
	/// Set in Open and read by the menu layout choice. It is also handed to the attack organization
	/// dialog.
	/// </summary>
	private FieldObject _selectFieldObj;

	public MainFieldSelector_Fotress(MainFieldSelectDlg i_dlg) : base(i_dlg)
	{
	}

	public override void BindUIEvents()
	{
		base.BindUIEvents();
	}

	public override void Open()
	{
		base.Open();
		_selectFieldObj = UIFormManager.Instance.GetPickedGameObject().GetComponent<FieldObject>();
		this.SetButtonEvents(_selectFieldObj);
		AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "select_F_Castle", AudioManager.ePlayType.FORCE, 0f, 0f, 1f);
	}

	private void SetButtonEvents(FieldObject pFieldObject)
	{
		string[] buttonTexts = null;
		// Ownership is checked before the uid <= 999 rule, so an own-guild fortress always gets an
		// own-guild layout. Within those, level 0 gives detail only and any other level adds fleet
		// support in slot 2.
		if (_selectFieldObj.foBuild.uid == NrTSingleton<User>.Instance.GUILDID)
		{
			if (_selectFieldObj.foBuild.level == 0)
			{
				buttonTexts = new string[]
				{
					string.Empty,
					string.Empty,
					string.Empty,
					string.Empty,
					NTextManager.Instance.GetText("UI_COMMON_DETAIL_INFO")
				};
				_dlg.BindEvent<UIButton>(MainFieldSelectDlg.Components.Button_Menu5, new UIEventListener.VoidDelegate(this.OnClickButtonDetailinfo));
				_dlg.SetSprite(MainFieldSelectDlg.Components.Sprite_Menu5, "icon_detail");
			}
			else
			{
				buttonTexts = new string[]
				{
					string.Empty,
					NTextManager.Instance.GetText("UI_FIELD_MENU_CITY_SUPPORT_FLEET"),
					string.Empty,
					string.Empty,
					NTextManager.Instance.GetText("UI_COMMON_DETAIL_INFO")
				};
				_dlg.BindEvent<UIButton>(MainFieldSelectDlg.Components.Button_Menu5, new UIEventListener.VoidDelegate(this.OnClickButtonDetailinfo));
				_dlg.BindEvent<UIButton>(MainFieldSelectDlg.Components.Button_Menu2, new UIEventListener.VoidDelegate(this.OnClickButtonFleetSupport));
				_dlg.SetSprite(MainFieldSelectDlg.Components.Sprite_Menu5, "icon_detail");
				_dlg.SetSprite(MainFieldSelectDlg.Components.Sprite_Menu2, "icon_SupportShip");
			}
		}
		else if (_selectFieldObj.foBuild.uid <= 999L)
		{
			buttonTexts = new string[]
			{
				string.Empty,
				string.Empty,
				string.Empty,
				string.Empty,
				NTextManager.Instance.GetText("UI_COMMON_DETAIL_INFO")
			};
			_dlg.BindEvent<UIButton>(MainFieldSelectDlg.Components.Button_Menu5, new UIEventListener.VoidDelegate(this.OnClickButtonDetailinfo));
			_dlg.SetSprite(MainFieldSelectDlg.Components.Sprite_Menu5, "icon_detail");
		}
		else if (_selectFieldObj.foBuild.level == 0)
		{
			buttonTexts = new string[]
			{
				string.Empty,
				NTextManager.Instance.GetText("UI_FIELD_MENU_ATTACK"),
				NTextManager.Instance.GetText("UI_FIELD_MENU_ATTACK_RALLY"),
				string.Empty,
				NTextManager.Instance.GetText("UI_COMMON_DETAIL_INFO")
			};
			_dlg.BindEvent<UIButton>(MainFieldSelectDlg.Components.Button_Menu2, new UIEventListener.VoidDelegate(this.OnClickAttack));
			_dlg.BindEvent<UIButton>(MainFieldSelectDlg.Components.Button_Menu3, new UIEventListener.VoidDelegate(this.OnClickButtonRallyAttack));
			_dlg.BindEvent<UIButton>(MainFieldSelectDlg.Components.Button_Menu5, new UIEventListener.VoidDelegate(this.OnClickButtonDetailinfo));
			_dlg.SetSprite(MainFieldSelectDlg.Components.Sprite_Menu2, "icon_Attcak");
			_dlg.SetSprite(MainFieldSelectDlg.Components.Sprite_Menu3, "icon_AssembleAttack");
			_dlg.SetSprite(MainFieldSelectDlg.Components.Sprite_Menu5, "icon_detail");
		}
		else
		{
			buttonTexts = new string[]
			{
				string.Empty,
				NTextManager.Instance.GetText("UI_FIELD_MENU_ATTACK"),
				NTextManager.Instance.GetText("UI_FIELD_MENU_ATTACK_RALLY"),
				NTextManager.Instance.GetText("UI_FIELD_MENU_SCOUT"),
				NTextManager.Instance.GetText("UI_COMMON_DETAIL_INFO")
			};
			_dlg.BindEvent<UIButton>(MainFieldSelectDlg.Components.Button_Menu2, new UIEventListener.VoidDelegate(this.OnClickAttack));
			_dlg.BindEvent<UIButton>(MainFieldSelectDlg.Components.Button_Menu3, new UIEventListener.VoidDelegate(this.OnClickButtonRallyAttack));
			_dlg.BindEvent<UIButton>(MainFieldSelectDlg.Components.Button_Menu4, new UIEventListener.VoidDelegate(this.OnClickButtonGoRecon));
			_dlg.BindEvent<UIButton>(MainFieldSelectDlg.Components.Button_Menu5, new UIEventListener.VoidDelegate(this.OnClickButtonDetailinfo));
			_dlg.SetSprite(MainFieldSelectDlg.Components.Sprite_Menu2, "icon_Attcak");
			_dlg.SetSprite(MainFieldSelectDlg.Components.Sprite_Menu3, "icon_AssembleAttack");
			_dlg.SetSprite(MainFieldSelectDlg.Components.Sprite_Menu4, "icon_Scout");
			_dlg.SetSprite(MainFieldSelectDlg.Components.Sprite_Menu5, "icon_detail");
		}
		// buttonTexts is assigned on every branch, so the true call below always runs with a
		// five-entry array.
		_dlg.SetButtonActive(false, -1, new string[0]);
		if (buttonTexts != null)
		{
			_dlg.SetButtonActive(true, buttonTexts.Length, buttonTexts);
		}
	}

	public void OnClickButtonFleetSupport(GameObject pSender)
	{
		PublicSoundMethod.Play_SelectIcon(AudioManager.ePlayType.FORCE);
		FleetSupportDlg supportDlg = UIFormManager.Instance.GetUIForm<FleetSupportDlg>("FleetSupportDlg", "UI Root");
		// Targets are set only if both the dialog and the current object exist; the selector
		// closes either way.
		if (null != supportDlg && null != FieldObject.CurFieldObject)
		{
			supportDlg.TargetUID = FieldObject.CurFieldObject.foBuild.uid;
			supportDlg.TargetCellX = FieldObject.CurFieldObject.foBuild.x;
			supportDlg.TargetCellY = FieldObject.CurFieldObject.foBuild.y;
			// The target field type is fixed to NATION rather than taken from the object.
			supportDlg.TargetFieldType = GameField.FieldType.NATION;
			supportDlg.isNotShowArmy = true;
			supportDlg.Open();
		}
		UIFormManager.Instance.CloseUIForm<MainFieldSelectDlg>("MainFieldSelectDlg");
	}

	public void OnClickGuildBuff(GameObject pSender)
	{
		PublicSoundMethod.Play_SelectIcon(AudioManager.ePlayType.FORCE);
		GuildFortBuffDlg buffDlg = UIFormManager.Instance.GetUIForm<GuildFortBuffDlg>("GuildFortBuffDlg", "UI Root");
		if (null != buffDlg)
		{
			// Looks up the object at the same cell on the map of the object's own field type. The
			// buff dialog opens only when that lookup finds one, and the selector is not closed
			// here.
			GameField.FieldType fieldType = FieldObject.CurFieldObject.foBuild.fieldType;
			FieldObject fieldObject = FieldMapManager.Get(fieldType).fManager.GetFieldObject(FieldObject.CurFieldObject.foBuild.x, FieldObject.CurFieldObject.foBuild.y);
			if (null != fieldObject)
			{
				buffDlg.SetGuildFortLevel(FieldObject.CurFieldObject.foBuild.level, FieldObject.CurFieldObject.foBuild.x, FieldObject.CurFieldObject.foBuild.y);
				buffDlg.Open();
			}
		}
	}

	public void OnClickButtonDetailinfo(GameObject pSender)
	{
		PublicSoundMethod.Play_SelectIcon(AudioManager.ePlayType.FORCE);
		Func<object> createPacket = () => PROTOCOL.FLATBUFFERS.GS_GUILD_BUILD_FORTRESS_INFO_REQ.CreateGS_GUILD_BUILD_FORTRESS_INFO_REQ(NFlatBufferBuilder.FBB, FieldObject.CurFieldObject.foBuild.x, FieldObject.CurFieldObject.foBuild.y);
		NFlatBufferBuilder.SendBytes<PROTOCOL.FLATBUFFERS.GS_GUILD_BUILD_FORTRESS_INFO_REQ>(ePACKET_ID.GS_GUILD_BUILD_FORTRESS_INFO_REQ, ePACKET_ID.GS_GUILD_BUILD_FORTRESS_INFO_ACK, createPacket, false);
		UIFormManager.Instance.CloseUIForm<MainFieldSelectDlg>("MainFieldSelectDlg");
	}

	public void OnClickAttack(GameObject pSender)
	{
		// The fleet check runs first, and failing it stops the action before any shield prompt.
		if (!MessageBoxDlg.Check_CreateFleet())
		{
			return;
		}
		this.CheckShieldAndExcuteFunc(delegate
		{
			AttackOrganizationDlg.OpenUI(delegate(GameDefine.eDEPARTURE_SIDE side, AttackOrganizationData data)
			{
				AttackOrganizationDlg_GuildObject attackOrganizationDlg_GuildObject = UIFormManager.Instance.OpenUIForm<AttackOrganizationDlg_GuildObject>("AttackOrganizationDlg", "UI Root", true);
				if (attackOrganizationDlg_GuildObject)
				{
					attackOrganizationDlg_GuildObject.SetUI_GuildObject(_selectFieldObj, data, side);
				}
				// The selector closes inside the OpenUI callback, so it stays open until that
				// callback runs.
				UIFormManager.Instance.CloseUIForm<MainFieldSelectDlg>("MainFieldSelectDlg");
			}, new AttackOrganizationData(Datas.eATTACK_MODE.EMPIRE_OBJ));
		});
	}

	private void NextStep_Rally()
	{
		// Hands Step_Rally to GameMain. The caller closes the selector right after, and the dialog
		// opens once the delay ends.
		GameMain.Instance.UpdateCoroutine(this.Step_Rally());
	}

	private IEnumerator Step_Rally()
	{
		yield return YieldInstructionCache.WaitForSeconds(0.2f);
		// The current object is read again after the wait, and the step ends without a dialog if
		// it is null by then.
		if (null == FieldObject.CurFieldObject)
		{
			yield break;
		}
		// For an empire NPC target, the dialog is fetched, given the NPC flag and the target's
		// level, then opened. Any other target opens the dialog with no target info set here.
		if (FieldObject.CurFieldObject.foBuild.IsEmpireNPC)
		{
			AssembleTimeDlg assembleTimeDlg = UIFormManager.Instance.GetUIForm<AssembleTimeDlg>("AssembleTimeDlg", "UI Root");
			assembleTimeDlg.targetinfo = new AssembleTimeDlg.TargetInfo(true, FieldObject.CurFieldObject.foBuild.level);
			assembleTimeDlg.Open();
		}
		else
		{
			UIFormManager.Instance.OpenUIForm<AssembleTimeDlg>("AssembleTimeDlg", "UI Root", true);
		}
		yield break;
	}

	public void OnClickButtonRallyAttack(GameObject pSender)
	{
		PublicSoundMethod.Play_SelectIcon(AudioManager.ePlayType.FORCE);
		// Checks run in order: guild membership (error 6026 otherwise), fleet creation, stamina
		// for NPC rallies only, then the shield prompt. Any failure stops the rally.
		if (!NrTSingleton<User>.Instance.HasGuild())
		{
			ErrorNetworkHandler.OnError(6026);
			return;
		}
		if (!MessageBoxDlg.Check_CreateFleet())
		{
			return;
		}
		if (FieldObject.CurFieldObject.foBuild.IsEmpireNPC)
		{
			if (!MessageBoxDlg.Check_Stamina_NPCRallying())
			{
				return;
			}
		}
		this.CheckShieldAndExcuteFunc(delegate
		{
			// At castle level 5 or below, a scouting reminder appears unless a recon mail for this
			// cell exists, looked up with 1800 and AUTO_RECON_CITY. Above level 5 the rally step
			// starts directly.
			if (NrTSingleton<Territory>.Instance.GetCastleLevel() <= 5)
			{
				IMailTitle reconMail = NrTSingleton<User>.Instance.mailBox.GetReconMail(FieldObject.CurFieldObject.foBuild.x, FieldObject.CurFieldObject.foBuild.y, 1800L, GameDefine.eMAIL_TYPE.AUTO_RECON_CITY);
				if (reconMail == null)
				{
					MessageBoxDlg messageBox = UIFormManager.Instance.GetUIForm<MessageBoxDlg>("MessageBoxDlg", "UI Root");
					// The Attack button continues to the rally step; the Scout button opens the
					// scout dialog instead.
					messageBox.Set(NTextManager.Instance.GetText("UI_COMMON_WARNING"), NTextManager.Instance.GetText("UI_SHIP_ORGANIZATION_ALERT_SCOUT"), NTextManager.Instance.GetText("UI_FIELD_MENU_ATTACK"), new MessageBoxDlg.VoidDelegate(this.NextStep_Rally), NTextManager.Instance.GetText("UI_FIELD_MENU_SCOUT"), delegate
					{
						UIFormManager.Instance.OpenUIForm<FieldScoutDlg>("FieldScoutDlg_2", "UI Root", true);
					}, MessageBoxDlg.DlgTypeFlag.NoButtonGray | MessageBoxDlg.DlgTypeFlag.YesButtonRed, null);
					// The box was fetched with GetUIForm, so it is opened explicitly after Set.
					messageBox.Open();
				}
				else
				{
					this.NextStep_Rally();
				}
			}
			else
			{
				this.NextStep_Rally();
			}
			// Runs on every branch right after the rally step or the box is started, so the
			// selector is closed before the 0.2 second delay ends.
			UIFormManager.Instance.CloseUIForm<MainFieldSelectDlg>("MainFieldSelectDlg");
		});
	}

	public void OnClickButtonGoRecon(GameObject pSender)
	{
		PublicSoundMethod.Play_SelectIcon(AudioManager.ePlayType.FORCE);
		// Scouting proceeds only for CASTLE occupancy; any other target returns silently.
		if (FieldObject.CurFieldObject.occupancy != GameField.Field.Occupancy.CASTLE)
		{
			return;
		}
		this.CheckShieldAndExcuteFunc(delegate
		{
			UIFormManager.Instance.OpenUIForm<FieldScoutDlg>("FieldScoutDlg_2", "UI Root", true);
			UIFormManager.Instance.CloseUIForm<MainFieldSelectDlg>("MainFieldSelectDlg");
		});
	}

	/// <summary>
	/// Runs the action at once unless the target is not PEACEGROUND and the shield is up. In that
	/// case it runs only on confirm, since cancel has no callback. For example, CASTLE with the
	/// shield up prompts, while PEACEGROUND never prompts.
	/// </summary>
	private void CheckShieldAndExcuteFunc(Action fucn)
	{
		if (FieldObject.CurFieldObject.occupancy != GameField.Field.Occupancy.PEACEGROUND && NrTSingleton<Territory>.Instance.IsleStateShield())
		{
			MessageBoxDlg messageBox = UIFormManager.Instance.OpenUIForm<MessageBoxDlg>("MessageBoxDlg", "UI Root", true);
			messageBox.Set(NTextManager.Instance.GetText("UI_COMMON_NOTICE"), NTextManager.Instance.GetText("UI_ITEM_PROTECT_CONFIRM_CLEAR_ALERT"), NTextManager.Instance.GetText("UI_COMMON_CONFIRM_CHECK"), delegate
			{
				fucn();
			}, NTextManager.Instance.GetText("UI_COMMON_CONFIRM_CANCEL"), null, MessageBoxDlg.DlgTypeFlag.NoButtonBlue, null);
			return;
		}
		fucn();
	}
}
