using UnityEngine;
using ValtaNix;

/// <summary>
/// Action menu for a monster: its detail opens the monster's dialog (MonsterInfoDlg), which shows
/// the monster and its rewards and starts the attack.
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
		UIFormManager.Instance.OpenUIForm<MonsterInfoDlg>("MonsterInfoDlg", "UI Root", true);
		UIFormManager.Instance.CloseUIForm<MainFieldSelectDlg>("MainFieldSelectDlg");
	}
}
