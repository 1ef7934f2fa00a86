/*
 * Ring menu for building kind 64 whose production button opens the carrier shipyard dialog. At
 * level 24 or above production sits on Button_02 and GetButtonCount reports 2; below that it sits
 * on Button_03, Button_02 receives the build-upgrade effect and 3 buttons are reported. Open then
 * shows the accelerate hint when the building cannot work, and the quest effect otherwise. The
 * launching handler sends its request only after a shipyard check passes.
 */
using UnityEngine;
using ValtaNix;

public class MainBuildSelector_CarriersShipyard : MainBuildSelectDlg.MainBuildSelector
{
	public MainBuildSelector_CarriersShipyard(MainBuildSelectDlg i_dlg) : base(i_dlg) { }

	private bool IsBuildingLevelMax()
	{
		int nCurBarracklevel = NrTSingleton<Territory>.Instance.GetBuildLevelFromKind(64);
		// Level 24 counts as the cap for kind 64, and it decides both the button count and the
		// production slot.
		return nCurBarracklevel >= 24;
	}

	public override int GetButtonCount()
	{
		if (IsBuildingLevelMax())
			return 2;
		return 3;
	}

	public override void BindUIEvents()
	{
		base.BindUIEvents();
	}

	public override void Open()
	{
		base.Open();

		if(IsBuildingLevelMax())
		{
			_mainBuildSelectDlg.BindEvent<UIButton>(MainBuildSelectDlg.Components.Button_02, Click_CarrierList);
			_mainBuildSelectDlg.GetControl<UIButton>(MainBuildSelectDlg.Components.Button_02).gameObject.SetActive(true);
			_mainBuildSelectDlg.GetControl<UISprite>(MainBuildSelectDlg.Components.Sprite_02).spriteName = "icon_ShipBuild";
			_mainBuildSelectDlg.GetControl<UILabel>(MainBuildSelectDlg.Components.Label_02).text = NTextManager.Instance.GetText("UI_CARRIERSSHIPYARD_BUTTON_PRODUCTION");
		}
		else
		{
			// Both branches set up Button_03 the same way, so the upgrade state does not change
			// the production button.
			if (_isBuildingUpgrade() == false )
			{
				_mainBuildSelectDlg.BindEvent<UIButton>(MainBuildSelectDlg.Components.Button_03, Click_CarrierList);
				_mainBuildSelectDlg.GetControl<UIButton>(MainBuildSelectDlg.Components.Button_03).gameObject.SetActive(true);
				_mainBuildSelectDlg.GetControl<UISprite>(MainBuildSelectDlg.Components.Sprite_03).spriteName = "icon_ShipBuild";
				_mainBuildSelectDlg.GetControl<UILabel>(MainBuildSelectDlg.Components.Label_03).text = NTextManager.Instance.GetText("UI_CARRIERSSHIPYARD_BUTTON_PRODUCTION");
			}
			else
			{
				_mainBuildSelectDlg.BindEvent<UIButton>(MainBuildSelectDlg.Components.Button_03, Click_CarrierList);
				_mainBuildSelectDlg.GetControl<UIButton>(MainBuildSelectDlg.Components.Button_03).gameObject.SetActive(true);
				_mainBuildSelectDlg.GetControl<UISprite>(MainBuildSelectDlg.Components.Sprite_03).spriteName = "icon_ShipBuild";
				_mainBuildSelectDlg.GetControl<UILabel>(MainBuildSelectDlg.Components.Label_03).text = NTextManager.Instance.GetText("UI_CARRIERSSHIPYARD_BUTTON_PRODUCTION");
			}
			// Added below level 24 whatever the upgrade state, and before the work check.
			AttachBuildUpgrade(64, MainBuildSelectDlg.Components.Button_02);
		}
		
		if (_canWork() == false)
		{
			AttachAccEffect();
			return;
		}
		
		AttachQuestEffect();
	}

	// 이벤트 함수
	void Click_CarrierList(GameObject pSender)
	{
		NrTSingleton<TutorialManager>.Instance.OnClear(TutorialStep.TutorialStep_Type.DLGCLICK, _mainBuildSelectDlg.gameObject.name, pSender.name);
		PublicSoundMethod.Play_SelectIcon(AudioManager.ePlayType.FORCE);

		// Opens the form named "MainFactoryCarrierDlg", after the tutorial step has been cleared
		// with this dialog's and the sender's names, then closes the selector.
		CarriersShipyardDlg pDlg = UIFormManager.Instance.OpenUIForm<CarriersShipyardDlg>("MainFactoryCarrierDlg");

		Close();
	}
	//이벤트 함수
	void Click_CarrierRepair(GameObject pSender)
	{
		//관련 튜토리얼 인터셉트
		NrTSingleton<TutorialManager>.Instance.OnClear(TutorialStep.TutorialStep_Type.DLGCLICK, _mainBuildSelectDlg.gameObject.name, pSender.name);
		PublicSoundMethod.Play_SelectIcon(AudioManager.ePlayType.FORCE);

		// Opens the repair dialog on its ship list, then closes the selector.
		RepairDlg pDlg = UIFormManager.Instance.OpenUIForm<RepairDlg>("RepairDlg");
		if (pDlg != null)
		{
			pDlg.OpenRepairList(BaseGridDlg.ShowState.SHIP);
		}
		Close();
	}

	/// <summary>
	/// Accelerate hint for command type 6; unlike the other selectors, it also requires the dialog
	/// to be active and enabled before attaching to Button_02.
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

		if(workInfo.COMMANDTYPE != 6)
			return;

		// 1분 이상 남았으면...
		if(workInfo.COMPLETETIME - PublicMethod.GetUTCDueDay(0) >= 60)
		{
			if(_mainBuildSelectDlg.isActiveAndEnabled)
				_mainBuildSelectDlg.AttachButtonEffect(MainBuildSelectDlg.Components.Button_02);
		}
			
	}

	public override void SetTextForLanguageChanged()
	{
		_mainBuildSelectDlg.GetControl<UILabel>(MainBuildSelectDlg.Components.Label_03).text = NTextManager.Instance.GetText("UI_BUILDING_MENU_SHIPYARD_BUILD_SHIP");
	}

	// 진수식 요청
	void OnClick_LaunchingCeremony(GameObject pSender)
	{
		// tutorial
		TutorialGuide curGuide = NrTSingleton<TutorialManager>.Instance.CurrentGuide;
		// The request is skipped only during a kind-21 guide that is not running and is not at
		// step index 3.
		if (curGuide != null)
		{
			if (curGuide.Kind == 21 &&
				curGuide.State != TutorialGuide.TutorialState.RUNNING && curGuide.currentStepIndex != 3)
			{
				return;
			}
		}

		// If CheckMakeableShip(1) fails, a popup shows the required-shipyard error and no request
		// is sent, and the selector stays open in that case.
		if (NrTSingleton<User>.Instance.CheckMakeableShip(1) == false)
		{
			PopUpAlarmDlg dlg = UIFormManager.Instance.GetUIForm<PopUpAlarmDlg>("PopUpAlarmDlg");
			if (dlg != null)
			{
				dlg.Set(string.Format(NTextManager.Instance.GetText("ERROR_SHIPYARD_REQUIRE_SHIPYARD")), "Round_Alarm", UICom_AlarmInfo.ALARM_TYPE.NONE, "Atlas_Common", string.Empty);
			}
			return;
		}

		// Sends the ship launching request, then closes the selector.
		NrTSingleton<User>.Instance.Send_GS_SHIP_LAUNCHING_REQ();	// 진수식

		Close();
	}
}
