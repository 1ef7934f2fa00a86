/*
 * Gives a picked intro fortress a two-slot menu whose only action is an attack button in slot 2.
 * Open stores the picked object and builds the menu. The attack handler plays the select sound and
 * closes the selector without opening anything else.
 */
using DEFINE;
using ValtaNix;
using UnityEngine;

public class MainFieldSelector_IntroFotress : MainFieldSelectDlg.MainFieldSelector
{
	private FieldObject _selectFieldObj;

	public MainFieldSelector_IntroFotress(MainFieldSelectDlg i_dlg) : base(i_dlg)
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
		string[] array = null;
		// Index 1 maps to Button_Menu2, the one slot bound here. The array is never null, so the
		// true call always runs.
		array = new string[]
		{
			string.Empty,
			NTextManager.Instance.GetText("UI_FIELD_MENU_ATTACK")
		};
		_dlg.BindEvent<UIButton>(MainFieldSelectDlg.Components.Button_Menu2, new UIEventListener.VoidDelegate(this.OnClickAttack));
		_dlg.SetSprite(MainFieldSelectDlg.Components.Sprite_Menu2, "icon_Attcak");
		_dlg.SetButtonActive(false, -1, new string[0]);
		if (array != null)
		{
			_dlg.SetButtonActive(true, array.Length, array);
		}
	}

	public void OnClickAttack(GameObject pSender)
	{
		PublicSoundMethod.Play_SelectIcon(AudioManager.ePlayType.FORCE);
		UIFormManager.Instance.CloseUIForm<MainFieldSelectDlg>("MainFieldSelectDlg");
	}
}
