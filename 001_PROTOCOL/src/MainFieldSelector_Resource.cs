using ValtaNix;
using UnityEngine;

/// <summary>
/// Action menu for a resource island: occupy it (the gathering fleet set-up) or see its
/// details.
/// </summary>
public class MainFieldSelector_Resource : MainFieldSelectDlg.MainFieldSelector
{
	public MainFieldSelector_Resource(MainFieldSelectDlg i_dlg) : base(i_dlg)
	{
	}

	public override void Open()
	{
		base.Open();

		// Slot i labels Button_Menu(i+1); empty slots stay hidden.
		string[] array = new string[]
		{
			string.Empty,
			NTextManager.Instance.GetText("UI_FIELD_MENU_OCCUPY"),
			string.Empty,
			string.Empty,
			NTextManager.Instance.GetText("UI_COMMON_DETAIL_INFO")
		};
		_dlg.BindEvent<UIButton>(MainFieldSelectDlg.Components.Button_Menu2, _dlg.OnClickButtonGoOccupation);
		_dlg.BindEvent<UIButton>(MainFieldSelectDlg.Components.Button_Menu5, _dlg.OnClickButtonDetailinfo);
		_dlg.SetSprite(MainFieldSelectDlg.Components.Sprite_Menu2, "icon_Occupy");
		_dlg.SetSprite(MainFieldSelectDlg.Components.Sprite_Menu5, "icon_detail");

		_dlg.SetButtonActive(false);
		_dlg.SetButtonActive(true, array.Length, array);

		AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "select_F_field", AudioManager.ePlayType.FORCE);
	}
}
