/*
 * Shows a paged tutorial card for the manual battle, with a title, picture and description per
 * page and left/right buttons to move between pages. InitManualBattleTutorialDlg selects a
 * tutorial kind and draws page 0. GetDlgText supplies the text keys and sprite names for that
 * kind, and SetTutorialUI applies the current page and hides the buttons at either end.
 * m_DicMaxPageCount, filled in Init, holds the page count per kind and must contain the current
 * kind. UIUpdate watches the current tutorial guide step and refreshes when it differs from the
 * recorded one; closing resets the kind to 0.
 */
using UnityEngine;
using System.Collections.Generic;

public class ManualBattleTutorialDlg : UIForm
{	
	System.Text.StringBuilder localstr = new System.Text.StringBuilder(32);
	public enum Components   	{
		Sprite_Desc = 0,
		Label_Title,
		Label_Contents1,
		Label_Contents2,
		Label_Contents3,
		Back_Collider,
		Button_Left,
		Button_Right,
		Button_Exit
	}
	
	public int m_iTutorialKind = 0;

	UILabel lbl_title = null;
	UILabel lbl_desc = null;

	UIButton btn_prev = null;
	UIButton btn_next = null;

	protected int m_iCurPageIndex = 0;
	protected bool m_indexChanged = true;
	private int m_iCurTutoStepIndex = -1;

	/// <summary>
	/// Static, so every instance shares it. The keys are the four kinds handled in GetDlgText, and
	/// the values are their page counts: 25 and 77 have 1, and 76 and 70003 have 2.
	/// </summary>
	private static Dictionary<int, int> m_DicMaxPageCount = new Dictionary<int, int>();

    public override void Init()
	{
		base.Init();

		// Cleared before adding because Dictionary.Add throws on a key that is already present,
		// which a second Init would otherwise hit.
		m_DicMaxPageCount.Clear();
		m_DicMaxPageCount.Add(25, 1);
		m_DicMaxPageCount.Add(76, 2);
		m_DicMaxPageCount.Add(70003, 2);
		m_DicMaxPageCount.Add(77, 1);

		_closeFunc = CloseFunc;
	}
	public override void BindUIControls()
	{
		base.BindUIControls();

		BindControl< Components >();

		lbl_title = GetControl<UILabel>(Components.Label_Title);
		lbl_desc = GetControl<UILabel>(Components.Label_Contents1);
		SetActive(Components.Label_Contents2, false);
		SetActive(Components.Label_Contents3, false);
		btn_prev = GetControl<UIButton>(Components.Button_Left);
		btn_next = GetControl<UIButton>(Components.Button_Right);
	}
	
	public override void BindUIEvents()
	{
		base.BindUIEvents();

		BindEvent<UIButton>(Components.Button_Left,	Click_Prev);
		BindEvent<UIButton>(Components.Button_Right, Click_Next);
		BindEvent<UIButton>(Components.Button_Exit,	Click_Close);

		BindEvent<UIButton>(Components.Back_Collider, OnClick_EmptySpace);
	}
	
	public override void Open()
	{
		base.Open();
	}

	public override void Close()
	{
		base.Close();
	}

	public void CloseFunc()
	{
		// Resetting the kind lets a later InitManualBattleTutorialDlg with the same kind pass its
		// early-return check and redraw from page 0.
		m_iTutorialKind = 0;
	}

	public override void UIUpdate()
	{
		base.UIUpdate();

		TutorialGuide guide = NrTSingleton<TutorialManager>.Instance.CurrentGuide;

		// Only the kind 76 branch of GetDlgText records m_iCurTutoStepIndex. For other kinds, the
		// recorded value stays as it was, and Refresh runs on every update while the guide's step
		// differs from it.
		if (guide != null && m_iCurTutoStepIndex != guide.GetCurrentStep().Index)
		{
			Refresh();
		}
	}

	public void SetTutorialUI()
	{
		// Returns early while hidden, so nothing is drawn until the form is visible.
		if (!Visible)
		{
			return;
		}

		string strSubject = null;
		List<string> spriteNames = new List<string>();
		List<string> descTexts = new List<string>();

		GetDlgText(ref strSubject, ref spriteNames, ref descTexts);


		// 페이지 버튼
		// 좌우버튼 초기화
		btn_prev.SetActive(true);
		// Both buttons start visible, then the page count and current page decide which to hide.
		// For a two-page kind, page 0 keeps only Right and page 1 only Left; a one-page kind hides
		// both.
		btn_next.SetActive(true);
		
		// 페이지가 하나인 경우
		if (m_DicMaxPageCount[m_iTutorialKind] == 1)
		{
			btn_prev.SetActive(false);
			btn_next.SetActive(false);
		}
		else
		{
			// 첫화면
			if (m_iCurPageIndex == 0)
			{
				btn_prev.SetActive(false);
			}

			// 마지막화면
			if (m_iCurPageIndex ==  m_DicMaxPageCount[m_iTutorialKind] - 1)
			{
				btn_next.SetActive(false);
			}
		}

		lbl_title.text = ValtaNix.NTextManager.Instance.GetText(strSubject);
		// Both lists are indexed by the current page, so their lengths in GetDlgText must match
		// the page count for the kind.
		SetSprite(Components.Sprite_Desc, spriteNames[ m_iCurPageIndex]);
		lbl_desc.text = ValtaNix.NTextManager.Instance.GetText(descTexts[ m_iCurPageIndex]);
	}

	void Click_Close()
	{
		PublicSoundMethod.PlayClickCommon();

		Close();
	}
	
	void Click_Prev()
	{
		// Decrements first, then clamps: on page 0 the index briefly becomes -1, is reset to 0,
		// and the click returns without sound or refresh.
		if (--m_iCurPageIndex < 0)
		{
			m_iCurPageIndex = 0;
			return;
		}

		PublicSoundMethod.PlayClickCommon();
		m_indexChanged |= true;
		Refresh();
	}

	void OnClick_EmptySpace()
	{
		// Only the targeting tutorial (kind 25) closes on a background tap, and it reports the tap
		// to TutorialManager as a click on Button_Exit.
		if (m_iTutorialKind == 25)
		{
			Close();

			NrTSingleton<TutorialManager>.Instance.OnClear(TutorialStep.TutorialStep_Type. DLGCLICK, "ManualBattleTutorialDlg", "Button_Exit");
		}
	}

	void Click_Next()
	{
		// Example with kind 76 (2 pages): from page 1 the index goes to 2, which is not below 2,
		// so it is set back to 1 and nothing else happens.
		if (++m_iCurPageIndex >= m_DicMaxPageCount[m_iTutorialKind])
		{
			m_iCurPageIndex =  m_DicMaxPageCount[m_iTutorialKind] - 1;
			return;
		}

		PublicSoundMethod.PlayClickCommon();
		m_indexChanged |= true;
		Refresh();
	}

	public void InitManualBattleTutorialDlg(int iKind)
	{
		// The same kind returns at once, keeping the current page.
		if (m_iTutorialKind == iKind)
		{
			return;
		}
		m_iCurPageIndex = 0;

		m_iTutorialKind = iKind;

		// 튜토리얼별 UI
		SetTutorialUI();
		SetCallBack(SetTutorialUI);
	}

	// 튜토리얼 텍스트
	void GetDlgText(ref string subject, ref List<string> spriteNames, ref List<string> descTexts)
	{
		// Only descTexts is cleared here; SetTutorialUI passes a new spriteNames list on each
		// call.
		descTexts.Clear();
		
		switch( m_iTutorialKind)
		{
		case 25:		// 타게팅
			{
				subject = "TUTORIAL_TARGETTING_TITLE";
				spriteNames.Add("Tuto_Img01");
				descTexts.Add("TUTORIAL_TARGETTING_DESC");
			}
			break;

			
		case 76:		// 함선의 삼각형관계
			{
				subject = "TUTORIAL_SHIP_TRIANGLE_TITLE";
				spriteNames.Add("Tuto_Img02");
				spriteNames.Add("Tuto_Img03");
				
				descTexts.Add("TUTORIAL_SHIP_TRIANGLE_DESC");
				descTexts.Add("TUTORIAL_SHIP_TRIANGLE_DESC2");
				


				TutorialGuide guide = NrTSingleton<TutorialManager>.Instance.CurrentGuide;

				// The exit button is hidden while the guide's current step index is 0, and shown
				// otherwise, including when there is no guide.
				if (guide != null && guide.GetCurrentStep().Index == 0)
				{
					SetActive(Components.Button_Exit, false);
				}
				else
				{
					SetActive(Components.Button_Exit, true);
				}

				if (guide != null)
				{
					m_iCurTutoStepIndex = guide.GetCurrentStep().Index;
				}
			}
			break;

		case  70003:	// 스킬
			{
				subject = "TUTORIAL_SKILL_TITLE";
				spriteNames.Add("Tuto_Img04");
				spriteNames.Add("Tuto_Img05");
				
				descTexts.Add("TUTORIAL_SKILL_DESC");
				descTexts.Add("TUTORIAL_SKILL_DESC2");


				TutorialGuide guide = NrTSingleton<TutorialManager>.Instance.CurrentGuide;

				if (guide != null && guide.GetCurrentStep().Index == 0)
				{
					SetActive(Components.Button_Exit, false);
				}
				else
				{
					SetActive(Components.Button_Exit, true);
				}
			}
			break;

		case 77:		// 함선 그룹
			{
				subject = "TUTORIAL_SHIP_GROUP_TITLE";
				spriteNames.Add("Tuto_Img06");
				
				descTexts.Add("TUTORIAL_SHIP_GROUP_DESC");
			}
			break;
		}
	}
}
