/// <summary>
/// Shows a reusable warning dialog with a title, a body, OK and Cancel captions, and optional
/// callbacks. OpenWarningPopup fetches the form, opens it, then calls Set, which forwards to
/// SetType to write the texts and store the three callbacks. OK and Cancel play a click, close the
/// dialog, then run their callback. The close button runs its callback before the click and Close.
/// A tap on the background only closes, with no sound and no callback. SetCloseDelegate must be
/// called after OpenWarningPopup, because Set overwrites the close callback.
/// </summary>
public class Popup_Warning : UIForm
{
    public enum Components
    {
		// UIButton
		Back_Collider,

		// UILabel
		Label_Title,
		Label_Contents,

		// UIButton
		Btn_OK,
		Btn_Cancel,
		Btn_Close
	}

    public delegate bool CloseDelegate();
	public delegate void VoidDelegate();

	/// <summary>
	/// A null callback means the button only closes the dialog.
	/// </summary>
	VoidDelegate _onOk = null;
	VoidDelegate _onCancel = null;
	VoidDelegate _onClose = null;

    UILabel _labelTitle;
    UILabel _labelContents;

    UIButton _buttonOK;
    UIButton _buttonCancel;
    UIButton _buttonClose;

	public Popup_Warning()
	{
	}

    public override void BindUIControls()
    {
        base.BindUIControls();

        this.BindControl<Components>();

        // References are cached once here and then written directly by SetType and HideExitButton.
        _labelTitle = this.GetControl<UILabel>(Components.Label_Title);

        _buttonOK = this.GetControl<UIButton>(Components.Btn_OK);
        _buttonCancel = this.GetControl<UIButton>(Components.Btn_Cancel);
        _buttonClose = this.GetControl<UIButton>(Components.Btn_Close);
        _labelContents = this.GetControl<UILabel>(Components.Label_Contents);
    }

    public override void BindUIEvents()
    {
        this.BindEvent<UIButton>(Components.Btn_OK, new EventDelegate.Callback(this.OnClick_ButtonOK));
        this.BindEvent<UIButton>(Components.Btn_Cancel, new EventDelegate.Callback(this.OnClick_ButtonCancel));
        this.BindEvent<UIButton>(Components.Btn_Close, new EventDelegate.Callback(this.OnClick_ButtonClose));
        this.BindEvent<UIButton>(Components.Back_Collider, new EventDelegate.Callback(this.OnClick_EmptySpace));
    }

    // 함수가 두개인 이유는 기존 코드 형식을 맞추기 위함이다.
    void Set(string title, string contents, string btnOK, string btnCancel, VoidDelegate onOK = null, VoidDelegate onCancel = null, VoidDelegate onClose = null)
    {
        // Reorders the arguments into SetType's layout, where each caption is followed by its
        // callback.
        SetType(title, contents, btnOK, onOK, btnCancel, onCancel, onClose);
    }

    void SetType(string title, string contents, string btnOK, VoidDelegate onOK, string btnCancel, VoidDelegate onCancel, VoidDelegate onClose)
    {
        _labelTitle.text = title;
        _labelContents.text = contents;

		// A caption is written to the child named "Label" under each button. If that child is
		// missing, the caption is left as it was.
		UILabel childLabelOK = NkUtil.GetChild<UILabel>(GetGameObject(Components.Btn_OK), "Label");
        if (childLabelOK != null)
        {
            childLabelOK.text = btnOK;
        }

		UILabel childLabelCancel = NkUtil.GetChild<UILabel>(GetGameObject(Components.Btn_Cancel), "Label");
        if (childLabelCancel != null)
        {
            childLabelCancel.text = btnCancel;
        }

        // All three are assigned even when null, so callbacks from an earlier Set do not carry
        // over to this one.
        _onOk = onOK;
        _onCancel = onCancel;
        _onClose = onClose;
    }

    /// <summary>
    /// Replaces only the close callback. Calling it before OpenWarningPopup has no lasting effect,
    /// because Set assigns _onClose again.
    /// </summary>
    public void SetCloseDelegate(VoidDelegate onClose)
    {
        _onClose = onClose;
    }


    /// <summary>
    /// Hides the close button object. Nothing in this class turns it back on.
    /// </summary>
    public void HideExitButton()
    {
        _buttonClose.gameObject.SetActive(false);
    }

    void OnClick_ButtonOK()
    {
        PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);

        // The dialog closes before the callback runs, so the callback sees it already closed.
        Close();

        if (_onOk != null)
        {
            _onOk();
        }
    }

    void OnClick_ButtonCancel()
    {
        PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);

        Close();

        if (_onCancel != null)
        {
            _onCancel();
        }
    }

    void OnClick_ButtonClose()
    {
		// Unlike OK and Cancel, the callback runs before the sound and before Close.
		if(_onClose != null){
			_onClose();
		}

		PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);

        Close();
    }

	/// <summary>
	/// The background tap closes without a sound and skips every callback, including the close
	/// callback.
	/// </summary>
	void OnClick_EmptySpace()
	{
		Close();
	}

    public override void Close()
    {
        base.Close();
    }

	/// <summary>
	/// Returns null without opening anything when the form cannot be fetched. Open is called before
	/// Set, so the texts and callbacks are applied to an already opened dialog.
	/// </summary>
	public static Popup_Warning OpenWarningPopup(string title, string contents, string btnOK, string btnCancel, VoidDelegate onOK = null, VoidDelegate onCancel = null, VoidDelegate onExit = null)
	{
		Popup_Warning warningDlg = UIFormManager.Instance.GetUIForm<Popup_Warning>("Popup_Warning", "UI Root");
		if(warningDlg != null)
		{
			warningDlg.Open();
			warningDlg.Set(title, contents, btnOK, btnCancel, onOK, onCancel, onExit);

			return warningDlg;
		}

		return null;
	}
}
