/*
 * Sets up a fixed two-button menu: Button_01 opens the corps status dialog and Button_02 opens the
 * underground bunker dialog. All bindings, sprites and labels are applied in Open. Each click
 * handler closes the menu once its dialog is requested.
 */
using ValtaNix;

public class MainBuildSelector_MilitaryState : MainBuildSelectDlg.MainBuildSelector
{
	public MainBuildSelector_MilitaryState(MainBuildSelectDlg i_dlg)
		: base(i_dlg)
	{
	}

	public override int GetButtonCount()
	{
		return 2;
	}

	public override void Open()
	{
		base.Open();

		_mainBuildSelectDlg.BindEvent<UIButton>(MainBuildSelectDlg.Components.Button_01, Click_Button);
		_mainBuildSelectDlg.GetControl<UIButton>(MainBuildSelectDlg.Components.Button_01).gameObject.SetActive(true);
		_mainBuildSelectDlg.GetControl<UILabel>(MainBuildSelectDlg.Components.Label_01).text = NTextManager.Instance.GetText("UI_REVIEWINGSTAND_CURRENT_TITLE");

		// 지하 요새상세보기 버튼
		_mainBuildSelectDlg.BindEvent<UIButton>(MainBuildSelectDlg.Components.Button_02, Click_UnderBunker);
		_mainBuildSelectDlg.SetActive(MainBuildSelectDlg.Components.Button_02, true);
		_mainBuildSelectDlg.SetSprite(MainBuildSelectDlg.Components.Sprite_02, "icon_bunker");
		_mainBuildSelectDlg.SetText(MainBuildSelectDlg.Components.Label_02, NTextManager.Instance.GetText("BUILDING_KIND_63_NAME"));

		AttachQuestEffect();
	}

	private void Click_Button(UnityEngine.GameObject pSender)
	{
		CorpsStatusDlg.OpenCorpsStatusDlg();

		N3DBuildingNameDlg.TurnOffLastNameDlg(null);
		Close();
	}

	/// <summary>
	/// Close runs whether or not the bunker form is found, so a failed lookup still dismisses the
	/// menu.
	/// </summary>
	private void Click_UnderBunker(UnityEngine.GameObject pSender)
	{
		PublicSoundMethod.Play_SelectIcon(AudioManager.ePlayType.FORCE);

		UnderBunkerDlg dlg = UIFormManager.Instance.GetUIForm<UnderBunkerDlg>("UnderBunkerDlg", "UI Root");

		if (dlg != null)
		{
			dlg.Open();
		}

		Close();
	}
}
