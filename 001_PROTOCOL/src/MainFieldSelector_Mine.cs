/*
 * Builds the field action menu for a guild mine and sends the request for its details. Open reads
 * the picked object's FieldObject, compares its foBuild.uid with the player's GUILDID, and fills
 * the five menu slots: a mine of the player's own guild gets only the detail slot, any other also
 * gets attack. Attack reuses the buoy selector's handler, and detail sends the position of
 * FieldObject.CurFieldObject, then closes the menu.
 */
using System;
using FlatBuffers;
using PROTOCOL.FLATBUFFERS;
using PROTOCOL.GAME.ID;
using ValtaNix;
using UnityEngine;

/// <summary>
/// Action menu for a guild mine. The player's own guild gets its details (GuildMineDlg); any other guild's is
/// attacked as a guild object, the same attack as a buoy's, or looked at.
/// </summary>
public class MainFieldSelector_Mine : MainFieldSelectDlg.MainFieldSelector
{
	/// <summary>
	/// Set on each Open from the picked game object, and read there only to choose between the two
	/// menu layouts.
	/// </summary>
	private FieldObject _selectFieldObj;

	public MainFieldSelector_Mine(MainFieldSelectDlg i_dlg) : base(i_dlg)
	{
	}

	public override void Open()
	{
		base.Open();
		_selectFieldObj = UIFormManager.Instance.GetPickedGameObject().GetComponent<FieldObject>();

		string[] array;
		// On a match only slot index 4, which labels Button_Menu5, gets text, so no attack button
		// is bound.
		if (_selectFieldObj.foBuild.uid == NrTSingleton<User>.Instance.GUILDID)
		{
			array = new string[] { string.Empty, string.Empty, string.Empty, string.Empty, NTextManager.Instance.GetText("UI_COMMON_DETAIL_INFO") };
		}
		else
		{
			array = new string[] { string.Empty, NTextManager.Instance.GetText("UI_FIELD_MENU_ATTACK"), string.Empty, string.Empty, NTextManager.Instance.GetText("UI_COMMON_DETAIL_INFO") };
			// The dialog hands back its buoy selector by the Selector index, so attacking a mine
			// runs the same code path as attacking a buoy.
			MainFieldSelector_Buoy buoy = _dlg.GetFieldSelector<MainFieldSelector_Buoy>((int)MainFieldSelectDlg.Selector.Buoy);
			_dlg.BindEvent<UIButton>(MainFieldSelectDlg.Components.Button_Menu2, buoy.OnClickAttack);
			_dlg.SetSprite(MainFieldSelectDlg.Components.Sprite_Menu2, "icon_Attcak");
		}
		_dlg.BindEvent<UIButton>(MainFieldSelectDlg.Components.Button_Menu5, OnClickButtonDetailinfo);
		_dlg.SetSprite(MainFieldSelectDlg.Components.Sprite_Menu5, "icon_detail");

		// All buttons are switched off first, then the five labels of array are applied.
		_dlg.SetButtonActive(false);
		_dlg.SetButtonActive(true, array.Length, array);

		AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "select_F_Castle", AudioManager.ePlayType.FORCE, 0f, 0f, 1f);
	}

	/// <summary>Asks the server for the details; its answer opens GuildMineDlg.</summary>
	public void OnClickButtonDetailinfo(GameObject pSender)
	{
		PublicSoundMethod.Play_SelectIcon(AudioManager.ePlayType.FORCE);
		// The packet lambda reads x and y from FieldObject.CurFieldObject, not from
		// _selectFieldObj.
		Func<object> createPacket = () => GS_GUILD_BUILD_MINE_INFO_REQ.CreateGS_GUILD_BUILD_MINE_INFO_REQ(NFlatBufferBuilder.FBB, FieldObject.CurFieldObject.foBuild.x, FieldObject.CurFieldObject.foBuild.y);
		NFlatBufferBuilder.SendBytes<GS_GUILD_BUILD_MINE_INFO_REQ>(ePACKET_ID.GS_GUILD_BUILD_MINE_INFO_REQ, ePACKET_ID.GS_GUILD_BUILD_MINE_INFO_ACK, createPacket, false);
		// The menu closes right after the request is sent, without waiting for the ACK.
		UIFormManager.Instance.CloseUIForm<MainFieldSelectDlg>("MainFieldSelectDlg");
	}
}
