using UnityEngine;
using ValtaNix;

/// <summary>
/// Action menu for a resource island: its detail opens the gathering dialog (MultipleGatherDlg),
/// zoomed in on the island, which offers gathering, occupying, recalling or scouting by the
/// island's state.
/// </summary>
public class MainFieldSelector_Resource : MainFieldSelectDlg.MainFieldSelector
{
	public MainFieldSelector_Resource(MainFieldSelectDlg i_dlg) : base(i_dlg)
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

		MultipleGatherDlg dlg = UIFormManager.Instance.GetUIForm<MultipleGatherDlg>("MultipleGatherDlg", "UI Root");
		if (dlg != null)
		{
			dlg.SetCam_ResoucesIsle(true);
			dlg.Open();
		}
		UIFormManager.Instance.CloseUIForm<MainFieldSelectDlg>("MainFieldSelectDlg");
	}
}
