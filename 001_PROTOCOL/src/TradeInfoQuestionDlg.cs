/*
 * A help popup with no content logic: clicking its background collider or its close button plays
 * the common click sound and closes it.
 */
using UnityEngine;

public class TradeInfoQuestionDlg : UIForm
{
	public enum Components
	{
		Back_Collider,
		Button_Close
	}

	public TradeInfoQuestionDlg()
	{
	}

	public override void BindUIControls()
	{
		base.BindUIControls();
		BindControl<Components>();
	}

	public override void BindUIEvents()
	{
		base.BindUIEvents();
		BindEvent<UIButton>(Components.Back_Collider, OnClick_BackCollider);
		BindEvent<UIButton>(Components.Button_Close, OnClick_Close);
	}

	private void OnClick_BackCollider()
	{
		PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);
		Close();
	}

	private void OnClick_Close()
	{
		PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);
		Close();
	}
}
