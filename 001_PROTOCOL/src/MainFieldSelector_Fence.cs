/*
 * Builds the menu for a picked fence object. Objects owned by the player's guild, or with a uid of
 * 999 or less, get only a detail button; any other gets attack plus detail. The detail handler
 * sends a fence info request built from the current field object's coordinates. The attack handler
 * may first ask for confirmation, then opens fleet organization against the stored selection.
 */
using DEFINE;
using FlatBuffers;
using ValtaNix;
using PROTOCOL.GAME.ID;
using System;
using UnityEngine;
using GameField = GameLogic.Field;

public class MainFieldSelector_Fence : MainFieldSelectDlg.MainFieldSelector
{
	/// <summary>
	/// Set in Open. The attack callbacks pass this object, not FieldObject.CurFieldObject, to the
	/// organization dialog.
	/// </summary>
	private FieldObject _selectFieldObj;

	public MainFieldSelector_Fence(MainFieldSelectDlg i_dlg) : base(i_dlg)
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
		string[] buttonLabels = null;
		// Either condition is enough for the detail-only menu: a uid matching the guild, or any
		// uid up to 999. For example, uid 500 from another guild still gets no attack button.
		if (_selectFieldObj.foBuild.uid == NrTSingleton<User>.Instance.GUILDID || _selectFieldObj.foBuild.uid <= 999L)
		{
			buttonLabels = new string[]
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
			// Index 1 maps to Button_Menu2 (attack) and index 4 to Button_Menu5 (detail).
			buttonLabels = new string[]
			{
				string.Empty,
				NTextManager.Instance.GetText("UI_FIELD_MENU_ATTACK"),
				string.Empty,
				string.Empty,
				NTextManager.Instance.GetText("UI_COMMON_DETAIL_INFO")
			};
			_dlg.BindEvent<UIButton>(MainFieldSelectDlg.Components.Button_Menu2, new UIEventListener.VoidDelegate(this.OnClickAttack));
			_dlg.BindEvent<UIButton>(MainFieldSelectDlg.Components.Button_Menu5, new UIEventListener.VoidDelegate(this.OnClickButtonDetailinfo));
			_dlg.SetSprite(MainFieldSelectDlg.Components.Sprite_Menu2, "icon_Attcak");
			_dlg.SetSprite(MainFieldSelectDlg.Components.Sprite_Menu5, "icon_detail");
		}
		// buttonLabels is assigned on both branches, so the true call below always runs.
		_dlg.SetButtonActive(false, -1, new string[0]);
		if (buttonLabels != null)
		{
			_dlg.SetButtonActive(true, buttonLabels.Length, buttonLabels);
		}
	}

	public void OnClickButtonDetailinfo(GameObject pSender)
	{
		PublicSoundMethod.Play_SelectIcon(AudioManager.ePlayType.FORCE);
		Func<object> createPacket = () => PROTOCOL.FLATBUFFERS.GS_GUILD_BUILD_FENCE_INFO_REQ.CreateGS_GUILD_BUILD_FENCE_INFO_REQ(NFlatBufferBuilder.FBB, FieldObject.CurFieldObject.foBuild.x, FieldObject.CurFieldObject.foBuild.y);
		NFlatBufferBuilder.SendBytes<PROTOCOL.FLATBUFFERS.GS_GUILD_BUILD_FENCE_INFO_REQ>(ePACKET_ID.GS_GUILD_BUILD_FENCE_INFO_REQ, ePACKET_ID.GS_GUILD_BUILD_FENCE_INFO_ACK, createPacket, false);
		UIFormManager.Instance.CloseUIForm<MainFieldSelectDlg>("MainFieldSelectDlg");
	}

	public void OnClickAttack(GameObject pSender)
	{
		PublicSoundMethod.Play_SelectIcon(AudioManager.ePlayType.FORCE);
		if (!MessageBoxDlg.Check_CreateFleet())
		{
			return;
		}
		// Confirmation is needed only when the fence is not on PEACEGROUND and the territory
		// shield is up. For example, with the shield up on PEACEGROUND it goes straight to
		// organization.
		if (FieldObject.CurFieldObject.occupancy != GameField.Field.Occupancy.PEACEGROUND && NrTSingleton<Territory>.Instance.IsleStateShield())
		{
			MessageBoxDlg messageBox = UIFormManager.Instance.OpenUIForm<MessageBoxDlg>("MessageBoxDlg", "UI Root", true);
			// Cancel passes null, so cancelling starts nothing and leaves the selector open. The
			// confirm callback repeats the direct path below.
			messageBox.Set(NTextManager.Instance.GetText("UI_COMMON_NOTICE"), NTextManager.Instance.GetText("UI_ITEM_PROTECT_CONFIRM_CLEAR_ALERT"), NTextManager.Instance.GetText("UI_COMMON_CONFIRM_CHECK"), delegate
			{
				AttackOrganizationDlg.OpenUI(delegate(GameDefine.eDEPARTURE_SIDE side, AttackOrganizationData data)
				{
					AttackOrganizationDlg_GuildObject attackOrganizationDlg_GuildObject = UIFormManager.Instance.OpenUIForm<AttackOrganizationDlg_GuildObject>("AttackOrganizationDlg", "UI Root", true);
					// The OpenUIForm result is null-checked before the selection and the chosen
					// side are passed on.
					if (attackOrganizationDlg_GuildObject != null)
					{
						attackOrganizationDlg_GuildObject.SetUI_GuildObject(_selectFieldObj, data, side);
					}
				}, new AttackOrganizationData(Datas.eATTACK_MODE.EMPIRE_OBJ));
				UIFormManager.Instance.CloseUIForm<MainFieldSelectDlg>("MainFieldSelectDlg");
			}, NTextManager.Instance.GetText("UI_COMMON_CONFIRM_CANCEL"), null, MessageBoxDlg.DlgTypeFlag.NoButtonBlue, null);
			return;
		}
		AttackOrganizationDlg.OpenUI(delegate(GameDefine.eDEPARTURE_SIDE side, AttackOrganizationData data)
		{
			AttackOrganizationDlg_GuildObject attackOrganizationDlg_GuildObject = UIFormManager.Instance.OpenUIForm<AttackOrganizationDlg_GuildObject>("AttackOrganizationDlg", "UI Root", true);
			if (attackOrganizationDlg_GuildObject != null)
			{
				attackOrganizationDlg_GuildObject.SetUI_GuildObject(_selectFieldObj, data, side);
			}
		}, new AttackOrganizationData(Datas.eATTACK_MODE.EMPIRE_OBJ));
		// On the direct path the selector closes right after OpenUI is called, without waiting for
		// its callback.
		UIFormManager.Instance.CloseUIForm<MainFieldSelectDlg>("MainFieldSelectDlg");
	}
}
