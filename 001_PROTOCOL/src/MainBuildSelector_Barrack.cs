/*
 * Ring menu for building kind 6 whose production button opens the barrack dialog. Open picks the
 * slot: at level 24 or above while work is allowed, production moves to Button_02; otherwise it
 * stays on Button_03, which BindUIEvents always binds. GetButtonCount follows that choice, and
 * while work is in progress it returns 2 during a building upgrade and 3 otherwise. Running work
 * shows the accelerate hint instead of the upgrade and quest effects.
 */
using UnityEngine;
using ValtaNix;

public class MainBuildSelector_Barrack : MainBuildSelectDlg.MainBuildSelector
{
	private MainBarrackDlg _barrackDlg;

	public MainBuildSelector_Barrack(MainBuildSelectDlg i_dlg) : base(i_dlg) { }

	public override int GetButtonCount()
	{
		if(!_canWork())
		{
			return _isBuildingUpgrade() ? 2 : 3;
		}

		if(NrTSingleton<Territory>.Instance.GetBuildLevelFromKind(6) >= 24)
			return 2;

		return 3;
	}

	public override void BindUIEvents ()
	{
		base.BindUIEvents();
		_mainBuildSelectDlg.BindEvent<UIButton>( MainBuildSelectDlg.Components.Button_03, Click_Button3 );
	}

	public override void Open()
	{
		// 기존 돌격대 팩토리 닫기
		if( null != _barrackDlg )
			_barrackDlg.Hide();

		base.Open();

		if(NrTSingleton<Territory>.Instance.GetBuildLevelFromKind(6) >= 24 && _canWork())
		{
			_mainBuildSelectDlg.BindEvent<UIButton>( MainBuildSelectDlg.Components.Button_02, Click_Button3 );
			_mainBuildSelectDlg.GetControl<UIButton>(MainBuildSelectDlg.Components.Button_02).gameObject.SetActive(true);
			_mainBuildSelectDlg.GetControl<UISprite>(MainBuildSelectDlg.Components.Sprite_02).spriteName = "icon_Hire";
			_mainBuildSelectDlg.GetControl<UILabel>(MainBuildSelectDlg.Components.Label_02).text = NTextManager.Instance.GetText( "UI_BUILDING_MENU_ARMORY_PRODUCTION" );
		}
		else
		{
			_mainBuildSelectDlg.GetControl<UIButton>(MainBuildSelectDlg.Components.Button_03).gameObject.SetActive(true);
			_mainBuildSelectDlg.GetControl<UISprite>(MainBuildSelectDlg.Components.Sprite_03).spriteName = "icon_Hire";
			_mainBuildSelectDlg.GetControl<UILabel>(MainBuildSelectDlg.Components.Label_03).text = NTextManager.Instance.GetText( "UI_BUILDING_MENU_ARMORY_PRODUCTION" );
		}

		if( _canWork() == false )
		{
			AttachAccEffect();
			return;
		}

		// The upgrade effect on Button_02 is added only below level 24, because at 24 and above
		// that slot carries production.
		if(NrTSingleton<Territory>.Instance.GetBuildLevelFromKind(6) < 24)
			AttachBuildUpgrade(6, MainBuildSelectDlg.Components.Button_02);

		AttachQuestEffect();
	}

	//이벤트 함수
	void Click_Button3(GameObject pSender)
	{
		//관련 튜토리얼 인터셉트
		NrTSingleton<TutorialManager>.Instance.OnClear(TutorialStep.TutorialStep_Type.DLGCLICK, _mainBuildSelectDlg.gameObject.name, pSender.name);
		PublicSoundMethod.Play_SelectIcon(AudioManager.ePlayType.FORCE);
		// Opens MainBarrackDlg through the form name "MainFactoryDlg_2", after the tutorial step
		// has been cleared with this dialog's and the clicked button's names, then closes the
		// selector.
		UIFormManager.Instance.OpenUIForm<MainBarrackDlg>("MainFactoryDlg_2");
		
		Close();
	}

	/// <summary>
	/// Accelerate hint tied to command type 5, with the same rules as the other selectors: kind 1
	/// at level 4 or below, a matching first work and 60 or more seconds left.
	/// </summary>
	void AttachAccEffect()
	{
		// 건설소 4레벨 까지만
		if(NrTSingleton<Territory>.Instance.GetBuildLevelFromKind(1) > 4)
			return;

		if (_mainBuildSelectDlg.CurWorkID.Count <= 0)
			return;

		PROTOCOL.COMMON.WORK_INFO workInfo = NrTSingleton<Territory>.Instance.GetWorkInfo(_mainBuildSelectDlg.CurWorkID[0]);
		if (workInfo == null)
			return;

		if(workInfo.COMMANDTYPE != 5)
			return;

		// 1분 이상 남았으면...
		if(workInfo.COMPLETETIME - PublicMethod.GetUTCDueDay(0) >= 60)
			_mainBuildSelectDlg.AttachButtonEffect(MainBuildSelectDlg.Components.Button_02);
	}

	public override void SetTextForLanguageChanged()
	{
		_mainBuildSelectDlg.GetControl<UILabel>(MainBuildSelectDlg.Components.Label_03).text = NTextManager.Instance.GetText("UI_BUILDING_MENU_BARRACK_TRAIN_TROOP");
	}
}
