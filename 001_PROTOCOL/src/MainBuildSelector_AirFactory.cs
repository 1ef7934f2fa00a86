/*
 * Builds the ring-menu buttons for building kind 21: a production button that opens the air
 * factory dialog and, while the user has a squadron waiting for its launching ceremony, a button
 * that sends the launching request. GetButtonCount, BindUIEvents and Open all branch on the same
 * two checks, a build level of at least 24 and whether a waiting squadron exists, so a change to
 * one must be mirrored in the others. Open places buttons by integer slot and records each slot in
 * a field so SetTextForLanguageChanged can relabel the same slots later. When the building cannot
 * work, Open attaches the accelerate hint instead of the quest effect.
 */
using UnityEngine;
using ValtaNix;

public class MainBuildSelector_AirFactory : MainBuildSelectDlg.MainBuildSelector
{
	/// <summary>
	/// Slot of the production button, written by SetAirFactoryButton and read when relabeling after
	/// a language change.
	/// </summary>
	private int m_iAirFactoryIndex = 2;
	/// <summary>
	/// Slot of the launching button, written by SetLaunchingButton; until that runs it keeps 3, and
	/// SetTextForLanguageChanged relabels this slot whenever it is above zero.
	/// </summary>
	private int m_iLaunchingIndex = 3;

	public MainBuildSelector_AirFactory(MainBuildSelectDlg i_dlg) : base(i_dlg) { }

	int BuildLevelMax
	{
		get
		{
			// Current build level of building kind 21; every layout decision in this class
			// compares it against 24.
			return NrTSingleton<Territory>.Instance.GetBuildLevelFromKind(21);
		}
	}
	/// <summary>
	/// A waiting squadron gives three buttons even at level 24 or above; otherwise level 24 and up
	/// gives two and lower levels give three.
	/// </summary>
	public override int GetButtonCount()
	{
		// 진수식 대기 병력이 있을때 버튼 1개 추가
		if (NrTSingleton<User>.Instance.GetLaunchingCeremonySquadron() != null)
			return 3;
		if (BuildLevelMax >= 24)
			return 2;

		return 3;
	}

	public override void BindUIEvents()
	{
		base.BindUIEvents();

		MainBuildSelectDlg.Components productionButton = MainBuildSelectDlg.Components.Button_03;	// 기본 - 항공기 생산
		if( BuildLevelMax >= 24 && NrTSingleton<User>.Instance.GetLaunchingCeremonySquadron() == null && _canWork() )	// 24레벨 이고 진수식 대기 부대가 없으면 앞 버튼 사용
			productionButton = MainBuildSelectDlg.Components.Button_02;
		_mainBuildSelectDlg.BindEvent<UIButton>( productionButton, Click_AirFactory );

		if ( NrTSingleton<User>.Instance.GetLaunchingCeremonySquadron() != null )	// 진수식 대기 부대 있을때
		{
			// When a squadron waits, production stays on Button_03 because the condition above
			// requires no waiting squadron, which leaves Button_02 for the launching ceremony.
			_mainBuildSelectDlg.BindEvent<UIButton>( MainBuildSelectDlg.Components.Button_02, OnClick_LaunchingCeremony );
		}
	}

	public override void Open()
	{
		base.Open();		

		int nOpenButtonIndex = 2;	// 기본 - 항공기 생산

		// Production moves forward to slot 1 only at level 24 or above with no waiting squadron
		// and the building free to work; for example level 24, no squadron and _canWork true give
		// nOpenButtonIndex 1.
		if( BuildLevelMax >= 24 )
		{
			if( NrTSingleton<User>.Instance.GetLaunchingCeremonySquadron() == null &&
				_canWork())
				nOpenButtonIndex = 1;
		}

		if ( NrTSingleton<User>.Instance.GetLaunchingCeremonySquadron() != null )	// 진수식 대기 부대 있을때
			SetLaunchingButton( 1 );

		SetAirFactoryButton( nOpenButtonIndex );

		// Hides slots from nOpenButtonIndex + 2 up to 4: with index 2 only slot 4 is hidden, with
		// index 1 slots 3 and 4 are hidden.
		for (int i = nOpenButtonIndex + 2; i < 5; i++)
			_mainBuildSelectDlg.SetActive((MainBuildSelectDlg.Components)i, false);
		
		// While work is running the accelerate hint replaces the quest effect, and the early
		// return keeps both from attaching.
		if (_canWork() == false)
		{
			AttachAccEffect();
			return;
		}

		AttachQuestEffect();
	}

	void SetAirFactoryButton( int iIndex )
	{
		m_iAirFactoryIndex = iIndex;
		_mainBuildSelectDlg.SetActive( (MainBuildSelectDlg.Components)iIndex, true );
		// Sprite and label controls are reached by adding 11 and 6 to the button's enum value, so
		// this relies on that fixed spacing in MainBuildSelectDlg.Components.
		_mainBuildSelectDlg.SetSprite( (MainBuildSelectDlg.Components)(11 + iIndex), "icon_hangar_produce" );
		_mainBuildSelectDlg.SetText( (MainBuildSelectDlg.Components)(6 + iIndex), NTextManager.Instance.GetText( "UI_BUILDING_MENU_HANGAR_PRODUCTION" ) );

		_mainBuildSelectDlg.BindEvent<UIButton>( (MainBuildSelectDlg.Components)iIndex, Click_AirFactory );
	}

	void SetLaunchingButton( int iIndex )
	{
		m_iLaunchingIndex = iIndex;
		_mainBuildSelectDlg.SetActive( (MainBuildSelectDlg.Components)iIndex, true );
		_mainBuildSelectDlg.SetSprite( (MainBuildSelectDlg.Components)(11 + iIndex), "icon_AirFactory" );
		_mainBuildSelectDlg.SetText( (MainBuildSelectDlg.Components)(6 + iIndex), NTextManager.Instance.GetText( "UI_COMMON_WORK_GET" ) );

		_mainBuildSelectDlg.BindEvent<UIButton>( (MainBuildSelectDlg.Components)iIndex, OnClick_LaunchingCeremony );
	}

	// 	항공기 생산 버튼 선택
	void Click_AirFactory(GameObject pSender)
	{
		PublicSoundMethod.Play_SelectIcon(AudioManager.ePlayType.FORCE);

		PublicUIMethod.MainUI(false, true, PublicUIMethod.MAIN_UI_STATE.FREE);

		// Opens the air factory dialog under "UI Root"; if the kind-21 building and its info row
		// for the current level are both found, it fills the dialog and jumps to the target read
		// from value 3 of that row, and the selector closes in every case.
		MainAirFactoryDlg pDlg = UIFormManager.Instance.OpenUIForm<MainAirFactoryDlg>(typeof(MainAirFactoryDlg).Name, "UI Root");

		if (null != pDlg)
		{
			TerritoryBuildingController ButildingController = TerritoryController.Instance.GetBuildingController_ByKind(21);

			if (ButildingController != null)
			{
                Datas.BuildingInfoData InfoData = Datas.BuildingInfo.Find(ButildingController.BuildingData.kind, ButildingController.BuildingData.Level);

                if (InfoData != null)
				{
					pDlg.SetAirFactoryAllInfo(0, true);
                    pDlg.SetJumpOnTarget((int)InfoData.GetValue(3));
                }
			}
		}

		Close();
	}

	/// <summary>
	/// Attaches an effect on Button_02 only while kind 1 is at level 4 or below, the first current
	/// work has command type 11 and at least 60 seconds remain; for example COMPLETETIME 1000
	/// against a current 930 leaves 70, so the effect attaches, while 50 left would not.
	/// </summary>
	void AttachAccEffect()
	{
		// 건설소 4레벨 까지만
		if (NrTSingleton<Territory>.Instance.GetBuildLevelFromKind(1) > 4)
			return;

		// Only the first entry of CurWorkID is inspected, and an empty list means there is nothing
		// to highlight.
		if (_mainBuildSelectDlg.CurWorkID.Count <= 0)
			return;

		PROTOCOL.COMMON.WORK_INFO workInfo = NrTSingleton<Territory>.Instance.GetWorkInfo(_mainBuildSelectDlg.CurWorkID[0]);
		if (workInfo == null)
			return;

		if (workInfo.COMMANDTYPE != 11)
			return;

		// 1분 이상 남았으면...
		if (workInfo.COMPLETETIME - PublicMethod.GetUTCDueDay(0) >= 60)
			_mainBuildSelectDlg.AttachButtonEffect(MainBuildSelectDlg.Components.Button_02);
	}

	public override void SetTextForLanguageChanged()
	{
		_mainBuildSelectDlg.SetText( (MainBuildSelectDlg.Components)(6 + m_iAirFactoryIndex), NTextManager.Instance.GetText( "UI_BUILDING_MENU_HANGAR_PRODUCTION" ) );
		if( m_iLaunchingIndex > 0)
			_mainBuildSelectDlg.SetText( (MainBuildSelectDlg.Components)(6 + m_iLaunchingIndex), NTextManager.Instance.GetText( "UI_COMMON_WORK_GET" ) );
	}

	// 진수식 요청
	void OnClick_LaunchingCeremony( GameObject pSender)
	{
		// tutorial
		TutorialGuide curGuide = NrTSingleton<TutorialManager>.Instance.CurrentGuide;
		// The request is held back only during a kind-21 guide that is not running and whose step
		// index is not 3; with no guide or any other guide it goes through.
		if (curGuide != null)
		{
			if (curGuide.Kind == 21 &&
				curGuide.State != TutorialGuide.TutorialState.RUNNING && curGuide.currentStepIndex != 3)
			{
				return;
			}
		}
		
		// Sends the squadron launching request, then closes the selector.
		NrTSingleton<User>.Instance.Send_GS_SQUADRON_LAUNCHING_REQ();

		Close();
	}
}
