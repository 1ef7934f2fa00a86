using ValtaNix;
using UnityEngine;

/// <summary>
/// Action menu for a monster: attack opens the monster's page, where the ticket, auto battle and
/// fleet set-up are chosen.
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
			NTextManager.Instance.GetText("UI_FIELD_MENU_ATTACK"),
			string.Empty,
			string.Empty,
			string.Empty
		};
		_dlg.BindEvent<UIButton>(MainFieldSelectDlg.Components.Button_Menu2, OnClickAttack);
		_dlg.SetSprite(MainFieldSelectDlg.Components.Sprite_Menu2, "icon_Attcak");

		_dlg.SetButtonActive(false);
		_dlg.SetButtonActive(true, array.Length, array);
	}

	/// <summary>The monster page reads FieldObject.CurFieldObject, the monster picked.</summary>
	public void OnClickAttack(GameObject pSender)
	{
		PublicSoundMethod.Play_SelectIcon(AudioManager.ePlayType.FORCE);
		if (FieldObject.CurFieldObject == null)
			return;

		UIFormManager.Instance.OpenUIForm<MonsterInfoDlg>("MonsterInfoDlg", "UI Root", true);
		UIFormManager.Instance.CloseUIForm<MainFieldSelectDlg>("MainFieldSelectDlg");
	}
}
