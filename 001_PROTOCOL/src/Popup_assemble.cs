/*
 * Generic confirm popup: SetContent fills the title, body and button labels and stores an optional
 * callback. Confirm plays the click sound, attaches the callback to _closeFunc and closes. The X
 * button closes with the sound and the backdrop without it, and neither runs the callback.
 */
using UnityEngine;

public class Popup_assemble : UIForm
{
	public enum Components
    {
		Back_Collider,
		Label_Title,
		Button_x,
		Label_contents,
		Button_Confirm,
		Label_Confirm,
	}

    public delegate void VoidDelegate();

    VoidDelegate _onOk;

	public Popup_assemble() { }

	public override void BindUIControls()
	{
		base.BindUIControls();

		BindControl<Components>();
	}

	public override void BindUIEvents()
	{
		BindEvent<UIButton>(Components.Back_Collider, OnClick_EmptySpace);
		BindEvent<UIButton>(Components.Button_x, OnClick_Exit);
		BindEvent<UIButton>(Components.Button_Confirm, ButtonConfirm);
	}

    public override void Open()
    {
        base.Open();
    }
    public override void Close()
    {
        base.Close();
    }

	public void SetContent(string title, string contents, string buttonOK, VoidDelegate onOK = null)
	{
		SetText(Components.Label_Title, title);
		SetText(Components.Label_contents, contents);
		SetText(Components.Label_Confirm, buttonOK);

		// A null onOK turns confirm into a plain close.
		_onOk = onOK;
	}

	private void OnClick_Exit()
    {
        PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);
        Close();
    }

	private void OnClick_EmptySpace()
    {
        Close();
    }

    private void ButtonConfirm()
    {
        PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);
        if (_onOk != null)
        {
            // The lambda reads _onOk when it runs, so a later SetContent changes what a queued
            // confirm calls.
            _closeFunc += () => { _onOk(); };
        }
        Close();
    }
}
