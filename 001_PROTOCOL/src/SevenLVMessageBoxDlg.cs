/*
 * Message box with a title, a message and a confirm label, all filled by Set. Confirm plays the
 * click sound, closes the box, then runs the callback given to Set. Exit plays the sound and
 * closes without running it. Before closing, Exit reactivates the level flag tween of the current
 * territory building controller when there is one.
 */
using UnityEngine;

public class SevenLVMessageBoxDlg : UIForm
{
	public enum Components
	{
		Label_Message,
		Label_Title,
		Button_Exit,
		Button_Confirm,
		Label_Confirm,
	}

	public delegate void VoidDelegate();

	/// <summary>
	/// Called only by Click_Confirm, after the dialog has closed.
	/// </summary>
	private SevenLVMessageBoxDlg.VoidDelegate _onOk;

	private UILabel _labelTitle;

	private UILabel _labelMessage;

	private UILabel _labelConfirm;

	public override void BindUIControls()
	{
		base.BindUIControls();
		base.BindControl<Components>();
		this._labelTitle = this.GetControl<UILabel>(Components.Label_Title);
		this._labelMessage = this.GetControl<UILabel>(Components.Label_Message);
		this._labelConfirm = this.GetControl<UILabel>(Components.Label_Confirm);
	}

	public override void BindUIEvents()
	{
		base.BindEvent<UIButton>(Components.Button_Confirm, Click_Confirm);
		base.BindEvent<UIButton>(Components.Button_Exit, Click_Exit);
	}

	public override void Close()
	{
		base.Close();
	}

	public void Set(string title, string contents, string buttonYes, SevenLVMessageBoxDlg.VoidDelegate onOK)
	{
		// The labels are bound in BindUIControls, so Set must be called after binding.
		this._labelTitle.text = title;
		this._labelMessage.text = contents;
		this._labelConfirm.text = buttonYes;
		// A null onOK clears the callback from an earlier Set, so a reused dialog runs no earlier
		// action.
		this._onOk = null;
		if (onOK != null)
		{
			this._onOk = onOK;
		}
	}

	public void Click_Confirm()
	{
		PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);
		// Close runs before the callback, so the callback runs with the dialog already closed.
		this.Close();
		if (this._onOk != null)
		{
			this._onOk();
		}
	}

	public void Click_Exit()
	{
		PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);
		// Exit never runs _onOk.
		TerritoryBuildingController curBuildingController = TerritoryBuildingController.CurBuildingController;
		if (curBuildingController != null && curBuildingController.LevelFlagDlg != null)
		{
			TerritoryBuildingController.CurBuildingController.LevelFlagDlg.ActiveTween(true);
		}
		this.Close();
	}
}
