/*
 * Builds the menu for building kind 14 with an open action that shows the intelligence agency
 * form. From level 24 the action sits in Button_02; below it, the action sits in Button_03 and
 * Button_02 gets the build-upgrade hook. Open places these buttons without checking _canWork.
 */
using DEFINE;
using ValtaNix;

public class MainBuildSelector_Repositorium : MainBuildSelectDlg.MainBuildSelector
{
	private MainPubDlg _pubDlg;

	public MainBuildSelector_Repositorium(MainBuildSelectDlg i_dlg)
		: base(i_dlg)
	{
	}

	/// <summary>
	/// Returns 2 when _canWork fails or kind 14 is at level 24 or more, and 3 only below 24 with
	/// work allowed.
	/// </summary>
	public override int GetButtonCount()
	{
		if (!_canWork())
		{
			return 2;
		}
		if (Territory.Instance.GetBuildLevelFromKind(14) >= 24)
		{
			return 2;
		}
		return 3;
	}

	public override void BindUIEvents()
	{
		base.BindUIEvents();
		_mainBuildSelectDlg.BindEvent<UIButton>(MainBuildSelectDlg.Components.Button_03, Click_Button3);
	}

	public override void Open()
	{
		if (null != _pubDlg)
		{
			_pubDlg.Hide();
		}

		base.Open();

		if (Territory.Instance.GetBuildLevelFromKind(14) >= 24)
		{
			_mainBuildSelectDlg.BindEvent<UIButton>(MainBuildSelectDlg.Components.Button_02, Click_Button3);
			_mainBuildSelectDlg.GetControl<UIButton>(MainBuildSelectDlg.Components.Button_02).gameObject.SetActive(true);
			_mainBuildSelectDlg.GetControl<UISprite>(MainBuildSelectDlg.Components.Sprite_02).spriteName = "Pic_OpenResource";
			_mainBuildSelectDlg.GetControl<UILabel>(MainBuildSelectDlg.Components.Label_02).text = NTextManager.Instance.GetText("UI_BUILDING_MENU_REPOSITORIUM_OPEN");
		}
		else
		{
			_mainBuildSelectDlg.GetControl<UIButton>(MainBuildSelectDlg.Components.Button_03).gameObject.SetActive(true);
			_mainBuildSelectDlg.GetControl<UISprite>(MainBuildSelectDlg.Components.Sprite_03).spriteName = "Pic_OpenResource";
			_mainBuildSelectDlg.GetControl<UILabel>(MainBuildSelectDlg.Components.Label_03).text = NTextManager.Instance.GetText("UI_BUILDING_MENU_REPOSITORIUM_OPEN");
			AttachBuildUpgrade((int)GameDefine.eBUILDING_KIND.REPOSITORIUM, MainBuildSelectDlg.Components.Button_02);
		}

		AttachQuestEffect();
	}


	/// <summary>
	/// Clears the tutorial click step first. It then plays both the select-icon sound and the
	/// common click sound before opening the form and closing the menu.
	/// </summary>
	private void Click_Button3(UnityEngine.GameObject pSender)
	{
		NrTSingleton<TutorialManager>.Instance.OnClear(TutorialStep.TutorialStep_Type.DLGCLICK, _mainBuildSelectDlg.name, pSender.name);
		PublicSoundMethod.Play_SelectIcon(AudioManager.ePlayType.FORCE);
		AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "ui_common_click", AudioManager.ePlayType.FORCE, 0f, 0f, 1f);
		UIFormManager.Instance.OpenUIForm<IntelligenceAgencyMainDlg>("IntelligenceAgencyMainDlg", "UI Root");
		Close();
	}

	public override void SetTextForLanguageChanged()
	{
		_mainBuildSelectDlg.GetControl<UILabel>(MainBuildSelectDlg.Components.Label_03).text = NTextManager.Instance.GetText("UI_BUILDING_MENU_REPOSITORIUM_OPEN");
	}
}
