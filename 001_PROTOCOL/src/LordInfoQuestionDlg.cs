/*
 * A help popup that shows a localized pillage-point description and closes on either the close
 * button or a tap on the background collider. ShowPaybackHelpDesc switches between two scroll
 * sections, and Close_End resets it to the default section, so every later open starts on that
 * section however it was last shown.
 */
using FlatBuffers;
using ICSharpCode.SharpZipLib.Zip;
using ValtaNix;
using PROTOCOL;
using PROTOCOL.FLATBUFFERS;
using PROTOCOL.GAME.ID;
using RSG;
using System;
using UnityEngine;
using UserProfile;
using Object = UnityEngine.Object;
using Random = UnityEngine.Random;

public class LordInfoQuestionDlg : UIForm
{
	public enum Components
	{
		Button_Close,
		Back_Collider,
		Label_Info_Explanation_3,
		Scroll_Position,
		Scroll_TransferPointPosition,
	}

	public LordInfoQuestionDlg()
	{
	}

	public override void BindUIControls()
	{
		base.BindUIControls();
		base.BindControl<LordInfoQuestionDlg.Components>();
	}

	public override void BindUIEvents()
	{
		base.BindUIEvents();
		base.BindEvent<UIButton>(LordInfoQuestionDlg.Components.Button_Close, new EventDelegate.Callback(this.OnClick_Close));
		base.BindEvent<UIButton>(LordInfoQuestionDlg.Components.Back_Collider, new EventDelegate.Callback(this.OnClick_EmptySpace));
	}

	public override void Init()
	{
		base.Init();
		// The format call gets an empty argument array, so the localized text is shown as is
		// except that doubled braces become single ones.
		this.SetText(LordInfoQuestionDlg.Components.Label_Info_Explanation_3, string.Format(NTextManager.Instance.GetText("UI_PILLAGE_POINT_DESC"), new object[0]));
	}

	public override void Open()
	{
		base.Open();
	}

	public override void Close()
	{
		base.Close();
	}

	public override void Close_End()
	{
		// Runs before the base close-end so the default section is restored while the dialog is
		// still set up.
		this.ShowPaybackHelpDesc(false);
		base.Close_End();
	}

	private void OnClick_Close()
	{
		PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);
		this.Close();
	}

	private void OnClick_EmptySpace()
	{
		this.Close();
	}

	public void ShowPaybackHelpDesc(bool bShow)
	{
		// Passing true shows the transfer-point scroll and hides the position scroll, and false
		// does the reverse, so exactly one of the two is active.
		this.SetActive(LordInfoQuestionDlg.Components.Scroll_Position, !bShow);
		this.SetActive(LordInfoQuestionDlg.Components.Scroll_TransferPointPosition, bShow);
	}
}
