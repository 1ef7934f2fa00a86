/*
 * Lets the player choose how the bunker's ship list or squadron list is sorted, applies that
 * choice on the bunker dialog, shows a confirmation alarm and closes. InitPopUp or SetPopUpContent
 * must run before any click, because it records the mode in m_eType and sets the labels and
 * visible buttons for that mode. BindUIEvents routes all four type buttons to OnClick_Button and
 * looks up the bunker dialog once. OnClick_Button turns the pressed button's object name into an
 * eButtonType index and calls one sort method, which saves the type on the bunker dialog, re-sorts
 * it and opens the alarm.
 */
using UnityEngine;
using ValtaNix;

/// <summary>
/// 함선 분류 방식 변경과 기동분대 분류 방식 변경을 하는 팝업 창의 Dialog 클래스 입니다.
/// </summary>
public class UnderbunkerArrayDlg : UIForm
{
	/// <summary>
	/// The four Btn_Type names are repeated as strings in OnClick_Button, so renaming one here
	/// means changing that array too.
	/// </summary>
	public enum Components
	{
		Label_Title,
		Label_SubTitle_01,
		Label_DetailInfo,
		Btn_Type01,
		Btn_Type02,
		Btn_Type03,
		Btn_Type04,
		Label_Btn_Name_01,
		Label_Btn_Name_02,
		Label_Btn_Name_03,
		Label_Btn_Name_04,
		Btn_Return,
	}

	/// <summary>
	/// Values 0 to 3 equal the position of the pressed button in OnClick_Button's name array and
	/// are the values saved on the bunker dialog; 1 and 2 serve both modes, as destroyer/grade and
	/// frigate/level.
	/// </summary>
	public enum eButtonType
	{
		eButton_None = -1,
		eButton_Tier = 0,
		eButton_Destroyer_Grade = 1,
		eButton_Frigate_Level = 2,
		eButton_Submarine = 3,
		eButtonTypeMax = 4,
	}

	/// <summary>
	/// Selects which list the popup sorts; SetPopUpContent has no case for eTypeMax, so that value
	/// sets no labels or buttons.
	/// </summary>
	public enum eCurrentType
	{
		eKindShip = 0,
		eKindSquadron = 1,

		eTypeMax = 2,
	}

	/// <summary>
	/// Found in BindUIEvents and dereferenced by every sort method, so it must be set before any
	/// button is clicked.
	/// </summary>
	private UnderBunkerDlg m_BunkerDlg = null;
	/// <summary>
	/// Written only by SetPopUpContent and read by OnClick_Button; if never set it keeps its
	/// default, eKindShip.
	/// </summary>
	UnderbunkerArrayDlg.eCurrentType m_eType;

	/// <summary> 생성자 </summary>
	public UnderbunkerArrayDlg()
	{
	}

	public override void	Init()
	{
		base.Init();
	}

	public override void	BindUIControls()
	{
		base.BindUIControls();
		BindControl<Components>();
	}

	public override void	BindUIEvents()
	{
		base.BindUIEvents();

		BindEvent<UIButton>(Components.Btn_Type01,	OnClick_Button);
		BindEvent<UIButton>(Components.Btn_Type02,	OnClick_Button);
		BindEvent<UIButton>(Components.Btn_Type03, OnClick_Button);
		BindEvent<UIButton>(Components.Btn_Type04,	OnClick_Button);

		BindEvent<UIButton>(Components.Btn_Return,	OnClick_Return);

		// Looked up only while null, so binding again keeps the reference already found.
		if(null == m_BunkerDlg)
		{
			m_BunkerDlg = UIFormManager.Instance.GetUIForm<UnderBunkerDlg>("UnderBunkerDlg", "UI Root");
		}
	}

	public override void	Open()
	{
		base.Open();
	}

	public override void	Show()
	{
		base.Show();
	}

	public override void	Close()
	{
		base.Close();
	}

	public override void	Close_End()
	{
		base.Close_End();
	}

	public override void	CloseProcess()
	{
		base.CloseProcess();
	}

	public override void	UIUpdate()
	{
		base.UIUpdate();
	}

	public override void	Refresh()
	{
		base.Refresh();
	}

	public void CloseUI( )
	{
		UIFormManager.Instance.CloseUIForm<UnderbunkerArrayDlg>("UnderbunkerArrayDlg");
	}

	/// <summary>
	/// Only forwards to SetPopUpContent.
	/// </summary>
	public void InitPopUp(UnderbunkerArrayDlg.eCurrentType eCurType)
	{
		SetPopUpContent(eCurType);
	}

	public void SetPopUpContent(UnderbunkerArrayDlg.eCurrentType eCurType)
	{
		m_eType = eCurType;
		switch ( eCurType)
		{
			case eCurrentType.eKindShip:
				{
					SetContentShip();	//팝업창 텍스트 세팅

					SetActive(Components.Btn_Type01, true);	//버튼 활성화
					SetActive(Components.Btn_Type02, true);	//버튼 활성화
					SetActive(Components.Btn_Type03, true);	//버튼 활성화
					SetActive(Components.Btn_Type04, true);	//버튼 활성화
				}
				break;

			// Only the second and third buttons have squadron sorts (grade, level), so the first
			// and fourth are hidden and their labels are not rewritten.
			case eCurrentType.eKindSquadron:
				{
					SetContentSquadron();

					SetActive(Components.Btn_Type01, false);
					SetActive(Components.Btn_Type02, true);
					SetActive(Components.Btn_Type03, true);
					SetActive(Components.Btn_Type04, false);
				}
				break;
		}
	}

	/// <summary>
	/// 닫기 버튼.
	/// </summary>
	/// <param name="sender"></param>
	public void	OnClick_Return(GameObject sender)
	{
		// Plays the click sound before closing.
		PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);
		Close();
	}

	/// <summary>
	/// 버튼 이벤트.
	/// </summary>
	/// <param name="sender"></param>
	public void OnClick_Button(GameObject sender)
	{
		PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);
		// Starts at -1 so a sender whose name matches none of the four leaves the method early
		// without sorting or closing.
		var btnType = -1;
		string[] zButtonName = { "Btn_Type01"
											, "Btn_Type02"
											, "Btn_Type03"
											, "Btn_Type04" };
		for ( var ii = 0; ii < zButtonName.Length; ++ii )
		{
			if ( string.Equals(sender.name, zButtonName[ ii ]) )
			{
				btnType = ii;
				break;
			}
		}

		if ( btnType < 0 )
			return;

		// Example: Btn_Type03 gives index 2, eButton_Frigate_Level, which calls ShipSortByFrigate
		// in ship mode and SquadronSortByLevel in squadron mode.
		switch ( (eButtonType)btnType )
		{
		case eButtonType.eButton_Tier:
			ShipSortByTier( );
			break;
		case eButtonType.eButton_Destroyer_Grade:
			if ( m_eType == eCurrentType.eKindShip )
				ShipSortByDestroyer( );
			else
				SquadronSortByGrade( );
			break;
		case eButtonType.eButton_Frigate_Level:
			if ( m_eType == eCurrentType.eKindShip )
				ShipSortByFrigate( );
			else
				SquadronSortByLevel( );
			break;
		case eButtonType.eButton_Submarine:
			ShipSortBySubmarine( );
			break;
		}
		// Reached after any matched button, so the popup closes once a sort is applied.
		Close();
	}

	/// <summary>
	/// 선박 부분
	/// </summary>
	public void SetContentShip()
	{
		SetText(Components.Label_SubTitle_01, NTextManager.Instance.GetText("ROYALSOCIETY_CATEGORY_SHIP"));

		SetText(Components.Label_Btn_Name_01, NTextManager.Instance.GetText("UI_BUNKER_SORT_TIER"));
		SetText(Components.Label_Btn_Name_02, NTextManager.Instance.GetText("UI_SHIP_CLASS_KIND_1"));
		SetText(Components.Label_Btn_Name_03, NTextManager.Instance.GetText("UI_SHIP_CLASS_KIND_2"));
		SetText(Components.Label_Btn_Name_04, NTextManager.Instance.GetText("UI_SHIP_CLASS_KIND_3"));
	}

	/// <summary>
	/// 기동분대 부분
	/// </summary>
	public void SetContentSquadron()
	{
		 // Neither content method sets Label_Title or Label_DetailInfo; only the subtitle and the
		 // second and third button labels change here.
		 SetText(Components.Label_SubTitle_01, NTextManager.Instance.GetText("UI_BUNKER_AIRCRAFT_TAP_LABEL"));
		 SetText(Components.Label_Btn_Name_02, NTextManager.Instance.GetText("UI_BUNKER_SORT_GRADE"));
		SetText(Components.Label_Btn_Name_03, NTextManager.Instance.GetText("UI_BUNKER_SORT_LEVEL"));
	}

	/// <summary>
	/// 선박 분류방식 티어
	/// </summary>
	public void ShipSortByTier()
	{
		// Saves the chosen type on the bunker dialog before asking it to re-sort; every sort
		// method then opens the same alarm with the shared sort message.
		m_BunkerDlg.SaveShipSortType(UnderbunkerArrayDlg.eButtonType.eButton_Tier);
		m_BunkerDlg.Sorting_Ship();
		PopUpAlarmDlg sAlram = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>("PopUpAlarmDlg", "UI Root", true);

		// If the alarm form fails to open, no message is shown but the sort already applied stays.
		if ( sAlram != null )
			sAlram.Set( NTextManager.Instance.GetText("UI_BUNKER_SORT_MESSAGE"), "Round_Alarm", UICom_AlarmInfo.ALARM_TYPE.NONE, "Atlas_Common", string.Empty );
	}

	/// <summary>
	/// 선박 분류방식 구축함
	/// </summary>
	public void ShipSortByDestroyer()
	{
		m_BunkerDlg.SaveShipSortType(UnderbunkerArrayDlg.eButtonType.eButton_Destroyer_Grade);
		m_BunkerDlg.Sorting_Ship();
		PopUpAlarmDlg sAlram = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>("PopUpAlarmDlg", "UI Root", true);

		if ( sAlram != null )
			sAlram.Set( NTextManager.Instance.GetText("UI_BUNKER_SORT_MESSAGE"), "Round_Alarm", UICom_AlarmInfo.ALARM_TYPE.NONE, "Atlas_Common", string.Empty );
	}

	/// <summary>
	/// 선박 분류방식 호위함
	/// </summary>
	public void ShipSortByFrigate()
	{
		m_BunkerDlg.SaveShipSortType(UnderbunkerArrayDlg.eButtonType.eButton_Frigate_Level);
		m_BunkerDlg.Sorting_Ship();
		PopUpAlarmDlg sAlram = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>("PopUpAlarmDlg", "UI Root", true);

		if ( sAlram != null )
			sAlram.Set( NTextManager.Instance.GetText("UI_BUNKER_SORT_MESSAGE"), "Round_Alarm", UICom_AlarmInfo.ALARM_TYPE.NONE, "Atlas_Common", string.Empty );
	}

	/// <summary>
	/// 선박 분류방식 잠수함
	/// </summary>
	public void ShipSortBySubmarine()
	{
		m_BunkerDlg.SaveShipSortType(UnderbunkerArrayDlg.eButtonType.eButton_Submarine);
		m_BunkerDlg.Sorting_Ship();
		PopUpAlarmDlg sAlram = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>("PopUpAlarmDlg", "UI Root", true);

		if ( sAlram != null )
			sAlram.Set( NTextManager.Instance.GetText("UI_BUNKER_SORT_MESSAGE"), "Round_Alarm", UICom_AlarmInfo.ALARM_TYPE.NONE, "Atlas_Common", string.Empty );
	}

	/// <summary>
	/// 기동분대 분류방식 등급
	/// </summary>
	public void SquadronSortByGrade()
	{
		// Squadron sorts reuse values 1 and 2 of eButtonType but store them through
		// SaveSquadronSortType, apart from the ship setting.
		m_BunkerDlg.SaveSquadronSortType(UnderbunkerArrayDlg.eButtonType.eButton_Destroyer_Grade);
		m_BunkerDlg.Sorting_Squadron();
		PopUpAlarmDlg sAlram = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>("PopUpAlarmDlg", "UI Root", true);

		if ( sAlram != null )
			sAlram.Set( NTextManager.Instance.GetText("UI_BUNKER_SORT_MESSAGE"), "Round_Alarm", UICom_AlarmInfo.ALARM_TYPE.NONE, "Atlas_Common", string.Empty );
	}

	/// <summary>
	/// 기동분대 분류방식 레벨
	/// </summary>
	public void SquadronSortByLevel()
	{
		m_BunkerDlg.SaveSquadronSortType(UnderbunkerArrayDlg.eButtonType.eButton_Frigate_Level);
		m_BunkerDlg.Sorting_Squadron();
		PopUpAlarmDlg sAlram = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>("PopUpAlarmDlg", "UI Root", true);

		if ( sAlram != null )
			sAlram.Set( NTextManager.Instance.GetText("UI_BUNKER_SORT_MESSAGE"), "Round_Alarm", UICom_AlarmInfo.ALARM_TYPE.NONE, "Atlas_Common", string.Empty );
	}
}
