/*
 * Minimal dialog whose single close button is bound to Click_Close, which closes the form.
 */
using UnityEngine;

public class PlunderQuestionDlg : UIForm
{
	public enum Components
    {
		Button_Close,
	}

	public PlunderQuestionDlg() { }

	public override void BindUIControls()
	{
		base.BindUIControls();

		BindControl<Components>();
	}

	public override void BindUIEvents()
	{
		base.BindUIEvents();

		BindEvent<UIButton>(Components.Button_Close, Click_Close);
	}

	public override void Init()
	{
		base.Init();
	}

    public override void Open()
    {
        base.Open();
    }
    public override void Close()
    {
        base.Close();
    }

	
	/// <summary>
	/// Unlike the sibling dialogs, this closes without playing a click sound.
	/// </summary>
	private void Click_Close()
    {
		Close();
    }
}
