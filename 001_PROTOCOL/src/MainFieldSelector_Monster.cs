using System;
using FlatBuffers;
using PROTOCOL.FLATBUFFERS;
using PROTOCOL.GAME.ID;
using ValtaNix;
using UnityEngine;

/// <summary>
/// Action menu for a monster house: attack asks the server for the house (level, cell, withdraw
/// time); its answer (GS_MONSTER_HOUSE_INFO_ACK) opens MonsterInfo_Dlg, where the fleet is set up,
/// and closes this menu.
/// </summary>
public class MainFieldSelector_Monster : MainFieldSelectDlg.MainFieldSelector
{
	public MainFieldSelector_Monster(MainFieldSelectDlg i_dlg) : base(i_dlg)
	{
	}

	public override void Open()
	{
		base.Open();

		string[] array = new string[]
		{
			string.Empty,
			NTextManager.Instance.GetText("UI_FIELD_MENU_ATTACK"),
			string.Empty,
			string.Empty,
			string.Empty
		};
		_dlg.BindEvent<UIButton>(MainFieldSelectDlg.Components.Button_Menu2, OnClickAttack);
		_dlg.SetSprite(MainFieldSelectDlg.Components.Sprite_Menu2, "icon_Attcak");

		_dlg.SetButtonActive(false);
		_dlg.SetButtonActive(true, array.Length, array);

		AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "select_F_monster01", AudioManager.ePlayType.FORCE);
	}

	public void OnClickAttack(GameObject pSender)
	{
		PublicSoundMethod.Play_SelectIcon(AudioManager.ePlayType.FORCE);
		NrTSingleton<TutorialManager>.Instance.OnClear(TutorialStep.TutorialStep_Type.DLGCLICK, _dlg.name, pSender.name);
		if (FieldObject.CurFieldObject == null)
			return;

		Func<object> createPacket = () => GS_MONSTER_HOUSE_INFO_REQ.CreateGS_MONSTER_HOUSE_INFO_REQ(NFlatBufferBuilder.FBB, FieldObject.CurFieldObject.foBuild.x, FieldObject.CurFieldObject.foBuild.y);
		NFlatBufferBuilder.SendBytes<GS_MONSTER_HOUSE_INFO_REQ>(ePACKET_ID.GS_MONSTER_HOUSE_INFO_REQ, ePACKET_ID.GS_MONSTER_HOUSE_INFO_ACK, createPacket, false);
	}
}
