using System;
using FlatBuffers;
using PROTOCOL.GAME.ID;
using UnityEngine;
using ValtaNix;

/// <summary>
/// Action menu for a guild radar of the region opening system: its detail asks the server for the
/// radar's information (GS_GUILD_BUILD_RADAR_INFO_ACK shows it), as the buoy's detail does.
/// </summary>
public class MainFieldSelector_Radar : MainFieldSelectDlg.MainFieldSelector
{
	public MainFieldSelector_Radar(MainFieldSelectDlg i_dlg) : base(i_dlg)
	{
	}

	public override void Open()
	{
		base.Open();

		string[] array = new string[]
		{
			string.Empty,
			string.Empty,
			string.Empty,
			string.Empty,
			NTextManager.Instance.GetText("UI_COMMON_DETAIL_INFO")
		};
		_dlg.BindEvent<UIButton>(MainFieldSelectDlg.Components.Button_Menu5, new UIEventListener.VoidDelegate(OnClickButtonDetailinfo));
		_dlg.SetSprite(MainFieldSelectDlg.Components.Sprite_Menu5, "icon_detail");
		_dlg.SetButtonActive(false, -1, new string[0]);
		_dlg.SetButtonActive(true, array.Length, array);
	}

	public void OnClickButtonDetailinfo(GameObject pSender)
	{
		PublicSoundMethod.Play_SelectIcon(AudioManager.ePlayType.FORCE);
		Func<object> createPacket = () => PROTOCOL.FLATBUFFERS.GS_GUILD_BUILD_RADAR_INFO_REQ.CreateGS_GUILD_BUILD_RADAR_INFO_REQ(NFlatBufferBuilder.FBB, FieldObject.CurFieldObject.foBuild.x, FieldObject.CurFieldObject.foBuild.y);
		NFlatBufferBuilder.SendBytes<PROTOCOL.FLATBUFFERS.GS_GUILD_BUILD_RADAR_INFO_REQ>(ePACKET_ID.GS_GUILD_BUILD_RADAR_INFO_REQ, ePACKET_ID.GS_GUILD_BUILD_RADAR_INFO_ACK, createPacket, false);
		UIFormManager.Instance.CloseUIForm<MainFieldSelectDlg>("MainFieldSelectDlg");
	}
}
