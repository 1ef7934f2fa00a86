/*
 * Single-button ring menu whose button opens the apron dialog listing air-defense squadrons; Open
 * and SetTextForLanguageChanged write the same title to Label_01, so the two must stay in step.
 */
using UnityEngine;
using ValtaNix;

public class MainBuildSelector_AirportApron : MainBuildSelectDlg.MainBuildSelector
{
	public MainBuildSelector_AirportApron(MainBuildSelectDlg i_dlg) : base(i_dlg) { }

	public override int GetButtonCount() { return 1; }

	public override void BindUIEvents ()
	{
		base.BindUIEvents();
		_mainBuildSelectDlg.BindEvent<UIButton>( MainBuildSelectDlg.Components.Button_01, Click_AirportApron );
	}

	public override void Open()
	{
		base.Open();
		AttachQuestEffect();

		_mainBuildSelectDlg.GetControl<UILabel>( MainBuildSelectDlg.Components.Label_01 ).text = NTextManager.Instance.GetText( "UI_AIRDEFENSE_RINGMENU_BUTTON_TITLE" );
	}

	void Click_AirportApron(GameObject pSender)
	{
		PublicSoundMethod.Play_SelectIcon(AudioManager.ePlayType.FORCE);
		// The list is initialized for the AIR defense type only when the dialog opened, and the
		// selector closes either way.
		AirportApronDlg pDlg = UIFormManager.Instance.OpenUIForm<AirportApronDlg>("AirportApronDlg");
		if(pDlg != null)
			pDlg.InitList(DEFINE.GameDefine.eSQUADRON_DEFENSE_TYPE.AIR);
		Close();
	}

	public override void SetTextForLanguageChanged()
	{
		_mainBuildSelectDlg.GetControl<UILabel>( MainBuildSelectDlg.Components.Label_01 ).text = NTextManager.Instance.GetText( "UI_AIRDEFENSE_RINGMENU_BUTTON_TITLE" );
	}
}
