/*
 * Runs the mailbox dialog: a tabbed list of mail titles kept by the user's mailBox, shown through
 * an InfinityGrid that holds the full data list in _TotalDataList and the built row objects in
 * RollingObjList. Tab clicks and Open go through ChangeCategory, which copies the category into
 * the mailbox and rebuilds the grid through RenewGrid. Server replies and notices (AckMailList,
 * AckMailContents, AckMailDelete, NfyNewMail, SetKeep) patch the grid in place only when they
 * concern the category on screen. A select mode, switched through the mailbox, shows a bottom bar
 * for claiming or deleting checked mail, and _selectAll keeps later-loaded rows selected. Tutorial
 * helpers pick a won battle mail and scroll it into view.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using ValtaNix;
using NDream;
using ScrollGrid;
using SimpleJSON;
using Assets.Scripts.Network.WAS;

public class MailboxDlg : UIForm
{
	public enum Components
	{
		Button_Return,				// 돌아가기

		New,
		Report,
		Message,
		Notice,
		Button_CheckBar,
		Button_writing,				// 글쓰기 버튼
		Button_GuildBoard,

		/// <summary>
		/// EnableButton, EnableAllButton, GrayAllText and WhiteText reach these by adding 0 to 3 to
		/// New_On, New_Off and Label_New_00, so each group of four must stay consecutive and in the
		/// same order.
		/// </summary>
		New_On,
		Report_On,
		Message_On,
		Notice_On,

		New_Off,
		Report_Off,
		Message_Off,
		Notice_Off,

		Sprite_New_Back_00,         // [신규] 버튼 위 패치 이미지
		Label_Number_00,			// 신규 메일 개수 텍스트
		Label_News_00,				
		Label_New_00,
		Label_Report_00,
		Label_Message_00,
		Label_Notice_00,

		Notice_Number,

		// 리스트

		Grid_MailboxDlg_New,				// 메일 리스트 그리드
		ScrollView_MailboxDlg_New,
		// 관리 메뉴

		Mail_Bottom,				// 하단 메뉴 (전체 선택, 일괄 수령, 휴지통 비활성화)

		Button_Present,			// 일괄 수령 (체크된 메일)
		Button_Wastebasket,		// 휴지통 (체크된 메일)

		Sprite_Bar_Inert,		// 전체 선택 버튼
		Sprite_Bar_choice,		// 전체 선택 버튼의 체크

		Sprite_Back_Bg_Selected,	// 메뉴바 내 배경 (선택시)
	}

	#region Tutorial

	/// <summary>
	/// Bound in BindUIControls; every grid operation below goes through it, and InitGrid returns
	/// early if binding failed.
	/// </summary>
	private InfinityGrid			_mailGrid;
	/// <summary>
	/// Select-all flag; while set, Click_Present, Click_Wastebasket and UpdateSelectAll re-select
	/// everything so rows loaded after the toggle are included.
	/// </summary>
	private	bool					_selectAll			= false;
	
	public bool					SelectAll
	{
		get { return _selectAll; }
	}

	/// <summary>
	/// Set by SetTutorialMailID and read by SpringToPanel and GetFindMailListObject; Close resets
	/// it to -1.
	/// </summary>
	private long tutorialMailID;

	/// <summary>
	/// One-shot hook run by ExecuteFunctionAfterGetAppending and then cleared.
	/// </summary>
	public EventDelegate.Callback onFunctionAfterGetAppending;

	/// <summary>
	/// Category shown on screen; ChangeCategory returns early when asked for this same value, so
	/// Open and Close set it to NEW to force the switch to ALL.
	/// </summary>
	public DEFINE.GameDefine.eMAIL_CATEGORY Category = DEFINE.GameDefine.eMAIL_CATEGORY.NEW;

	public void OnEnable()
	{
		// Paired with OnDisable so the mailbox's OnClear event closes this dialog only while it is
		// enabled.
		NrTSingleton<User>.Instance.mailBox.OnClear += OnClear;
	}

	public void OnDisable()
	{
		NrTSingleton<User>.Instance.mailBox.OnClear -= OnClear;
	}

    /// <summary>
    /// Searches the whole data list (not just built rows) for tutorialMailID and springs the grid
    /// to that index; when no match is found the callback is run at once so a tutorial step waiting
    /// on it still moves on.
    /// </summary>
    public void SpringToPanel(TutorialStep.TutorialStep_Type replayType, SpringPanel.OnFinished callback = null)
    {
        bool bSpring = false;
        for (int i = 0; i < _mailGrid._dataManager._TotalDataList.Count; i++)
        {
            GridItem_Mail_New_Info info = _mailGrid._dataManager._TotalDataList[i] as GridItem_Mail_New_Info;
            if (info == null)
                continue;
            if (info.Title.mailID == tutorialMailID)
            {
                _mailGrid.SpringTarget(i, callback);
                bSpring = true;
                break;
            }
        }
        // Covers both an empty list and a tutorialMailID of -1 after Close.
        if (bSpring == false)
        {
            if (callback != null)
                callback();
        }
    }

    /// <summary>
    /// Picks the first NORMAL-type title that is a MailTitle_Battle with IsWin true and BattleType
    /// 0, stores its ID and returns true; returns false and leaves tutorialMailID unchanged when
    /// none qualifies. Must run before SpringToPanel or GetFindMailListObject.
    /// </summary>
    public bool SetTutorialMailID()
    {
        bool bReturn = false;

        for (int i = 0; i < _mailGrid._dataManager._TotalDataList.Count; i++)
        {
            GridItem_Mail_New_Info info = _mailGrid._dataManager._TotalDataList[i] as GridItem_Mail_New_Info;
            if (info == null || info.Title == null)
				continue;
            if (info.Title.mailType == DEFINE.GameDefine.eMAIL_TYPE.NORMAL)
            {
                MailTitle_Battle temp = info.Title as MailTitle_Battle;
                if (temp == null)
                    continue;
                if (temp.titleInfo.IsWin == true && temp.titleInfo.BattleType == 0)
                {
                    tutorialMailID = temp.mailID;
                    bReturn = true;
                    break;
                }
            }
        }
            
        return bReturn;
    }

    /// <summary>
    /// Only looks at rows that are currently built, so the mail must already be scrolled into view,
    /// for example with SpringToPanel; returns null otherwise.
    /// </summary>
    public GameObject GetFindMailListObject(TutorialStep.TutorialStep_Type replayType )
    {
        GameObject finded = null;
        for (int i = 0; i < _mailGrid._rollingObjManager.RollingObjList.Count; ++i)
        {
            if (_mailGrid._rollingObjManager.RollingObjList[i]._idx == -1)
                continue;
            if (_mailGrid._rollingObjManager.RollingObjList[i] == null)
                continue;
            GridItem_Mail_New mailRow = _mailGrid._rollingObjManager.RollingObjList[i]._obj.GetComponent<GridItem_Mail_New>();
            if (mailRow == null)
				continue;
            if (mailRow._title == null)
				continue;
            if (tutorialMailID == mailRow._title.mailID)
            {
                finded = mailRow.GetMailListGameObj();
                break;
            }

        }
        return finded;
    }
    public GameObject GetFindReplayObject(TutorialStep.TutorialStep_Type replayType )
    {
        return null;
    }
    /// <summary>
    /// Moves the scroll view's spring target by two row heights; with cellHeight 100 the target's y
    /// grows by 200.
    /// </summary>
    public void MovePanel_Tutorial()
    {
        GameObject scrollobj = GetGameObject(Components.ScrollView_MailboxDlg_New);
        GameObject gridobj = GetGameObject(Components.Grid_MailboxDlg_New);
        if (scrollobj != null && gridobj != null)
        {
            SpringPanel springPanel = scrollobj.GetComponent<SpringPanel>();
            InfinityGrid infinityGrid = gridobj.GetComponent<InfinityGrid>();
            if (springPanel != null && infinityGrid != null)
            {
                Vector3 offset = springPanel.target;
                offset.y += infinityGrid._serializeInfo.cellHeight * 2;
                SpringPanel.Begin(springPanel.gameObject, offset, springPanel.strength);
            }
        }
    }
    public void TutorialModeSet()
    {
        _mailGrid._serializeInfo.autoExtWndHeight = false;
    }

	#endregion

	#region Override

	/// <summary>
	/// Binding must finish before Init, since InitGrid works on _mailGrid; a missing grid is only
	/// logged here.
	/// </summary>
	public override void BindUIControls()
	{
		base.BindUIControls();

		BindControl<Components>();

		_mailGrid = GetControl<InfinityGrid>(Components.Grid_MailboxDlg_New);
		if ( null == _mailGrid )
		{
			WDebug.FLogErrorFormat("InfinityGrid does not exists : {0}", name);
		}

		// 2013. 11. 11 (월). 초기 하단, 비활성화로 띄우기
		GetGameObject(Components.Mail_Bottom).SetActive(false);
	}

	public override void BindUIEvents()
	{
		base.BindUIEvents();

		BindEvent<UIButton>(Components.Button_Return, Click_Return);

		BindEvent<UIButton>(Components.New, Click_New);
		BindEvent<UIButton>(Components.Report, Click_Report);
		BindEvent<UIButton>(Components.Message, Click_Message);
		BindEvent<UIButton>(Components.Notice, Click_Notice);
		BindEvent<UIButton>(Components.Button_GuildBoard, Click_GuildBoard);

		// 2013. 11. 15 (금)
		BindEvent<UIButton>(Components.Button_CheckBar, Click_CheckBar);
		BindEvent<UIButton>(Components.Button_Present, Click_Present);
		BindEvent<UIButton>(Components.Button_Wastebasket, Click_Wastebasket);
		BindEvent<UIButton>(Components.Sprite_Bar_Inert, Click_SelectAll);
		
		BindEvent<UIButton>(Components.Button_writing, Click_Writing);
	}

	// 1회만 초기화 시키는 코드를 넣는 곳
	public override void Init()
	{
		base.Init();

		InitGrid();
	}

	public override void Show()
	{
		base.Show();
				
	}
    
    /// <summary>
    /// Hidden before base.Open; Category is forced to NEW so the following ChangeCategory(ALL) is
    /// not skipped as "same category" and actually loads the list and tab visuals.
    /// </summary>
    public override void Open()
	{
		Visible = false;
		base.Open();
		Category = DEFINE.GameDefine.eMAIL_CATEGORY.NEW;
		ChangeCategory(DEFINE.GameDefine.eMAIL_CATEGORY.ALL);
	}

	/// <summary>
	/// Resets both this dialog's and the mailbox's category and clears selected mail; the early
	/// return on a missing user skips only the mailbox part.
	/// </summary>
	public override void Close()
	{
		base.Close();

		// 상태 초기화 2013. 11. 18 (월)
		
		Category = DEFINE.GameDefine.eMAIL_CATEGORY.NEW;
		tutorialMailID = -1;
		if (NrTSingleton<User>.Instance == null)
			return;
		NrTSingleton<User>.Instance.mailBox.Category = DEFINE.GameDefine.eMAIL_CATEGORY.NEW;
		NrTSingleton<User>.Instance.mailBox.ClearSelectedMail();
	}

	/// <summary>
	/// Runs after closing finishes: leaves select mode through the mailbox, drops select-all and
	/// its check mark, hides the bottom bar and empties the grid before asking whether the main UI
	/// should show again.
	/// </summary>
	public override void Close_End()
	{
		base.Close_End();

		// 모드 초기화
		if ( NrTSingleton<User>.Instance.mailBox.Mode == MailBox.MAILBOX_MODE.MODE_SELECT )
		{
			NrTSingleton<User>.Instance.mailBox.ToggleMode();
		}

		_selectAll			= false;

		SetActive(Components.Sprite_Bar_choice, false);

		ShowManagementMenu(false);

		_mailGrid.Clear();

		PublicUIMethod.CheckShowMainUI(this);
	}

	public override void Refresh() 
	{
		base.Refresh();

		RenewGrid();
	}

	public override void RefreshResources()
	{

	}
	#endregion

	/// <summary>
	/// The callback is cleared after it runs, so one registration fires at most once.
	/// </summary>
	public void ExecuteFunctionAfterGetAppending()
	{
		if (onFunctionAfterGetAppending != null)
		{
			onFunctionAfterGetAppending();
		}

		onFunctionAfterGetAppending = null;
	}

	/// <summary>
	/// Only built, active rows with _idx of 0 or more are checked; the first row whose MailID
	/// matches gets its extension window refreshed, and a mail not on screen is left as is.
	/// </summary>
	public void UpdateMailContents(IMailContents contents)
	{
		foreach (RollingObject item in _mailGrid._rollingObjManager.RollingObjList)
		{
			if (item._idx < 0)
			{
				// 행 하나 들어간 것(보상 등을 위해 들어간 것)은 넘어간다. 
				continue;
			}
			else
			{
				if (item._obj == null || item._obj.activeInHierarchy == false)
				{
					continue;
				}
			}

			GridItem_Mail_New mailRow = item._obj.GetComponent<GridItem_Mail_New>();
			if (mailRow != null && mailRow.MailID() == contents.MailID)
			{
				mailRow.UpdateExtentionWindow(contents);
				break;
			}
		}
	}


    /// <summary>
    /// When the matching row's data entry has IsExtension false the whole dialog is refreshed and
    /// the method returns; otherwise only the storage and new-mail counts are redrawn. Nothing
    /// happens if the mail is not on a built row.
    /// </summary>
    public void RefeshSelfBillingMail(long mailID, bool isBilling)
    {
        foreach (RollingObject item in _mailGrid._rollingObjManager.RollingObjList)
        {
            if (item._idx < 0)
            {
                // 행 하나 들어간 것(보상 등을 위해 들어간 것)은 넘어간다. 
                continue;
            }
            else
            {
                if (item._obj == null || item._obj.activeInHierarchy == false)
                {
                    continue;
                }
            }

            GridItem_Mail_New mailRow = item._obj.GetComponent<GridItem_Mail_New>();
            if (mailRow != null && mailRow.MailID() == mailID)
            {
                // Bounds check on _idx before indexing the data list.
                if (_mailGrid._dataManager != null && _mailGrid._dataManager._TotalDataList != null && (_mailGrid._dataManager._TotalDataList.Count > item._idx))
                {
                    GridItem_Mail_New_Info info = _mailGrid._dataManager._TotalDataList[item._idx] as GridItem_Mail_New_Info;
                    if (info != null && info.IsExtension == false)
                    {
                        //이미 지워진 메일이다.
                        Refresh();
                        return;
                    }
                }

                UpdateMailCount();
                UpdateNewMailCount();
                break;
            }
        }
    }

    /// <summary>
    /// Same lookup and outcome as the two-argument overload.
    /// </summary>
    public void RefeshSelfBillingMail(long mailID)
    {
        foreach (RollingObject item in _mailGrid._rollingObjManager.RollingObjList)
        {
            if (item._idx < 0)
            {
                // 행 하나 들어간 것(보상 등을 위해 들어간 것)은 넘어간다. 
                continue;
            }
            else
            {
                if (item._obj == null || item._obj.activeInHierarchy == false)
                {
                    continue;
                }
            }

            GridItem_Mail_New mailRow = item._obj.GetComponent<GridItem_Mail_New>();
            if (mailRow != null && mailRow.MailID() == mailID)
            {
                if (_mailGrid._dataManager != null && _mailGrid._dataManager._TotalDataList != null && (_mailGrid._dataManager._TotalDataList.Count > item._idx))
                {
                    GridItem_Mail_New_Info info = _mailGrid._dataManager._TotalDataList[item._idx] as GridItem_Mail_New_Info;
                    if (info != null && info.IsExtension == false)
                    {
                        //이미 지워진 메일이다.
                        Refresh();
                        return;
                    }
                }

                UpdateMailCount();
                UpdateNewMailCount();
                break;
            }
        }
    }

	/// <summary>
	/// Reloads title and contents from the mailbox and does nothing if either is missing; the
	/// matching row is cleared and given the new data. With checkDelete set and the row's
	/// DeleteMailAfterAppending true, the row keeps the new data but is not redrawn.
	/// </summary>
	public void RefreshMail(DEFINE.GameDefine.eMAIL_CATEGORY category, long mailID, bool checkDelete = false)
	{
		IMailTitle title = NrTSingleton<User>.Instance.mailBox.GetMailTitle(category, mailID);
		if (title == null)
			return;

		IMailContents contents = NrTSingleton<User>.Instance.mailBox.GetMailContents(category, mailID);
		if (contents == null)
			return;

		foreach (RollingObject item in _mailGrid._rollingObjManager.RollingObjList)
		{
			if (item == null || item._idx == -1 || item._obj == null)
				continue;

			GridItem_Mail_New mailRow = item._obj.GetComponent<GridItem_Mail_New>();
			if (mailRow == null)
				continue;

			if (mailRow.MailID() == mailID)
			{
				mailRow.OnClear();
				mailRow._title = title;
				mailRow._contents = contents;

				if (checkDelete && mailRow.DeleteMailAfterAppending)
				{
					break;
				}

				mailRow.RefreshTitle();
				mailRow.UpdateExtentionWindow(contents);

				break;
			}
		}
	}

	public void CloseMail()
	{
		if (null == _mailGrid || _mailGrid._rollingObjManager == null || _mailGrid._rollingObjManager.RollingObjList == null)
		{
			return;
		}

		for (int i = 0; i < _mailGrid._rollingObjManager.RollingObjList.Count; i++)
		{
			if (null == _mailGrid._rollingObjManager.RollingObjList[i])
			{
				continue;
			}

			if (null == _mailGrid._rollingObjManager.RollingObjList[i]._obj)
			{
				continue;
			}

			GridItem_Mail_New mailRow = _mailGrid._rollingObjManager.RollingObjList[i]._obj.GetComponent<GridItem_Mail_New>();
			if (null == mailRow)
			{
				continue;
			}
		}
	}

	/// <summary>
	/// Ignored unless the list is for the category on screen. If the mailbox's newest ID is above
	/// the first row's ID (say 520 against 500) the grid is rebuilt; otherwise titles are appended
	/// after the last row.
	/// </summary>
	public void AckMailList(DEFINE.GameDefine.eMAIL_CATEGORY category, List<IMailTitle> titles)
	{
		if (Category == category)
		{
			long newID = 0L;
			long startID = 0L;
			if (_mailGrid._dataManager._TotalDataCount > 0)
			{
				GridItem_Mail_New_Info firstInfo = _mailGrid._dataManager._TotalDataList[0] as GridItem_Mail_New_Info;
				if (firstInfo != null && firstInfo.Title != null)
				{
					startID = firstInfo.Title.mailID;
				}

				if (NrTSingleton<User>.Instance.mailBox.GetNewestID(category) > startID)
				{
					// 시간이 다르므로 갱신
					RenewGrid();
					return;
				}
			}

			// newID stays 0 for an empty grid, which is treated as the first load and appends
			// every given title.
			if (_mailGrid._dataManager._TotalDataCount > 0)
			{
				object infoObject = _mailGrid._dataManager._TotalDataList[_mailGrid._dataManager._TotalDataList.Count - 1];
				if (infoObject != null)
				{
					GridItem_Mail_New_Info lastInfo = infoObject as GridItem_Mail_New_Info;
					if (lastInfo != null && lastInfo.Title != null)
					{
						newID = lastInfo.Title.mailID;
					}
				}
			}

			List<IMailTitle> newTitles = null;
			// 최초 진입.
			if (newID == 0L)
			{
				AddGridItem(titles);
			}
			else if (NrTSingleton<User>.Instance.mailBox.GetRecentMail(category, newID, out newTitles) == true)
			{
				AddGridItem(newTitles);
			}

			// Keeps select-all in force for the rows just added.
			UpdateSelectAll();
		}
	}

	/// <summary>
	/// Shop mail needs package info before its row can be drawn: a cached entry from the mailbox is
	/// used directly, otherwise it is fetched over HTTP behind a loading spinner.
	/// </summary>
	public void AckMailContents(IMailContents contents)
	{
		if (contents is MailContents_Shop)
		{
			MailContents_Shop shopContents = contents as MailContents_Shop;
			MailPackageInfoResponse info = NrTSingleton<User>.Instance.mailBox.GetMailPackageInfo(shopContents.CashPackKind);
			if (info == null)
			{
				PublicUIMethod.ShowLoadingSpin(true);
				HttpRequest.Instance.RequestMailPackageInfo(
					shopContents.CashPackKind.ToString(),
					// 오류 처리
					(string responseText, WebRequestError error) =>
					{
						// Error.
						PublicUIMethod.ShowLoadingSpin(false);
					},
					// 완료 처리
					(string responseText) =>
					{
						PublicUIMethod.ShowLoadingSpin(false);
						// The fetched info is cached in the mailbox so the next shop mail of this
						// CashPackKind skips the request, then attached to the contents before the
						// row is updated.
						MailPackageInfoResponse newInfo = MiniJsonHelper.Deserialize<MailPackageInfoResponse>(responseText);
						// 추가
						NrTSingleton<User>.Instance.mailBox.AddMailPackageInfo(shopContents.CashPackKind, newInfo);
						shopContents.mailPackageInfo = newInfo;

						// 데이터 업데이트
						UpdateMailContents(contents);
						UpdateNewMailCount();
					}
				);
			}
			else
			{
				shopContents.mailPackageInfo = info;

				// 데이터 업데이트
				UpdateMailContents(contents);
				UpdateNewMailCount();
			}
		}
		else
		{
			// 데이터 업데이트
			UpdateMailContents(contents);
			UpdateNewMailCount();
		}
	}

	/// <summary>
	/// Also applies while the ALL tab is shown, since that list can hold mail of any category.
	/// </summary>
	public void AckMailDelete(DEFINE.GameDefine.eMAIL_CATEGORY category, long mailID)
	{
		if (Category == DEFINE.GameDefine.eMAIL_CATEGORY.ALL || Category == category)
		{
			RemoveGridItem(mailID);
			UpdateMailCount();
		}
	}

	/// <summary>
	/// Inserted at the top only when the dialog is visible and the title's category equals the one
	/// on screen exactly.
	/// </summary>
	public void NfyNewMail(IMailTitle title)
	{
		if (Visible == true && Category == title.category)
		{
			InsertGridItem(title);
		}
	}

	/// <summary>
	/// Unlike the other row lookups this does not stop at the first match, so every built row with
	/// the ID is updated.
	/// </summary>
	public void SetKeep(DEFINE.GameDefine.eMAIL_CATEGORY category, long mailID, bool keep)
	{
		if (Visible == false)
		{
			return;
		}

		if (Category != category && Category != DEFINE.GameDefine.eMAIL_CATEGORY.ALL)
		{
			return;
		}

		foreach (RollingObject item in _mailGrid._rollingObjManager.RollingObjList)
		{
			GridItem_Mail_New mailRow = item._obj.GetComponent<GridItem_Mail_New>();
			if (mailRow != null && mailRow.MailID() == mailID)
			{
				mailRow.SetKeep(keep);
			}
		}
	}

	/// <summary>
	/// Opens on the ALL tab first, then switches and passes userID on to OpenMail, which treats it
	/// as a mail ID.
	/// </summary>
	public void Open(DEFINE.GameDefine.eMAIL_CATEGORY category, long userID)
	{
		Open();

		ChangeCategory(category);
		
		OpenMail(userID);
	}

	public void AutoReplay(DEFINE.GameDefine.eMAIL_CATEGORY category, long userID)
	{
	}
	
	// 전체 선택 활성화
	public bool ToggleSelectAll()
	{
		_selectAll			= !_selectAll;

		SetActive(Components.Sprite_Bar_choice, _selectAll);

		return _selectAll;
	}


	#region UI Messages

	private void Click_Return()
	{
		PublicSoundMethod.PlayClickCommon( AudioManager.ePlayType.FORCE );

		Close();
	}

	private void Click_New()
	{
		PublicSoundMethod.PlayClickCommon( AudioManager.ePlayType.FORCE );

		ChangeCategory(DEFINE.GameDefine.eMAIL_CATEGORY.ALL);
	}

	/// <summary>
	/// Reports the click to the tutorial manager with this dialog's and the button's names before
	/// switching.
	/// </summary>
	private void Click_Report( GameObject pSender )
	{
		PublicSoundMethod.PlayClickCommon( AudioManager.ePlayType.FORCE );

		NrTSingleton<TutorialManager>.Instance.OnClear(TutorialStep.TutorialStep_Type.DLGCLICK, this.name, pSender.name);
		ChangeCategory(DEFINE.GameDefine.eMAIL_CATEGORY.REPORT);
	}

	private void Click_Message()
	{
		PublicSoundMethod.PlayClickCommon( AudioManager.ePlayType.FORCE );

		ChangeCategory(DEFINE.GameDefine.eMAIL_CATEGORY.MSG);
	}

	private void Click_Notice()
	{
		PublicSoundMethod.PlayClickCommon( AudioManager.ePlayType.FORCE );

		ChangeCategory(DEFINE.GameDefine.eMAIL_CATEGORY.NOTICE);
	}
	
	private void Click_GuildBoard()
	{
		PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);

		ChangeCategory(DEFINE.GameDefine.eMAIL_CATEGORY.GUILD);
	}
	
	private void OnFrontOver()
	{
		UIPanel panel = _mailGrid.GetUIScrollViewEx().GetComponent<UIPanel>();
		if (panel.clipOffset.y > 0)
		{
			NrTSingleton<User>.Instance.mailBox.QueryGetMoreMail(Category);
		}
	}

	/// <summary>
	/// Registered in InitGrid as the rear-limit callback, so scrolling past the end of the list
	/// asks the mailbox for more mail of the current category.
	/// </summary>
	private void OnRearOver()
	{
		NrTSingleton<User>.Instance.mailBox.QueryGetMoreMail(Category);
	}

	/// <summary>
	/// ToggleMode returns the mode after toggling; the bar follows it and the check sprite is
	/// re-synced with _selectAll.
	/// </summary>
	private void Click_CheckBar()
	{
		ToggleBoxMenu(NrTSingleton<User>.Instance.mailBox.ToggleMode());

		SetActive(Components.Sprite_Bar_choice, _selectAll);
	}

	/// <summary>
	/// With select-all on, everything is re-selected first so rows loaded since the toggle are
	/// claimed too.
	/// </summary>
	private void Click_Present()
	{
		PublicSoundMethod.PlayClickCommon( AudioManager.ePlayType.FORCE );

		if ( true == _selectAll )
		{
			SetMailSelect_All(true);
		}

		NrTSingleton<User>.Instance.mailBox.Send_MailAppendingGet(Category);
	}

	/// <summary>
	/// Same re-selection as Click_Present before deleting the selected mail.
	/// </summary>
	private void Click_Wastebasket()
	{
		PublicSoundMethod.PlayClickCommon( AudioManager.ePlayType.FORCE );

		if ( true == _selectAll )
		{
			SetMailSelect_All(true);
		}

		NrTSingleton<User>.Instance.mailBox.DeleteSelectedMail();
	}

	private void Click_SelectAll()
	{
		bool select = ToggleSelectAll();

		SetMailSelect_All(select);
	}

	/// <summary>
	/// Marks the whole category in the mailbox data first, then updates built rows whose title
	/// reports CheckableItem, so rows built later take their state from the mailbox.
	/// </summary>
	private void SetMailSelect_All(bool bSelect)
	{
		NrTSingleton<User>.Instance.mailBox.SelectAll(Category, bSelect);

		foreach (RollingObject item in _mailGrid._rollingObjManager.RollingObjList)
		{
			if (item == null || item._idx == -1 || item._obj == null )
				continue;
			
			GridItem_Mail_New mailRow = item._obj.GetComponent<GridItem_Mail_New>();
			if (mailRow == null)
			{
				continue;
			}

			if ( true == mailRow._title.CheckableItem() )
			{
				mailRow.SelectMail(bSelect);
			}
		}
	}

	/// <summary>
	/// Reapplies the current select-all state to the mailbox, then clears the check on built rows
	/// holding shop mail.
	/// </summary>
	public void UnSelectShopMail()
	{
		NrTSingleton<User>.Instance.mailBox.SelectAll(Category, SelectAll);
		
		foreach (RollingObject item in _mailGrid._rollingObjManager.RollingObjList)
		{
			if (item == null || item._idx == -1 || item._obj == null)
				continue;

			GridItem_Mail_New mailRow = item._obj.GetComponent<GridItem_Mail_New>();
			if (mailRow == null)
			{
				continue;
			}

			if (mailRow._title is MailTitle_Shop)
			{
				mailRow.SelectMail(false);
			}
		}
	}

	private void Click_Writing()
	{
		PublicSoundMethod.PlayClickCommon( AudioManager.ePlayType.FORCE );

		UIFormManager.Instance.OpenUIForm<LetterWriteDlg>("LetterWriteDlg", "UI Root", true);
	}

	/// <summary>
	/// Handler for the mailbox's OnClear event; closes only if the dialog is showing.
	/// </summary>
	private void OnClear()
	{
		if (Visible == true)
		{
			Close();
		}
	}
	#endregion

	#region Logics

	// 카테고리 변경. 2013. 11. 18 (월)
	private void ChangeCategory(DEFINE.GameDefine.eMAIL_CATEGORY nextCategory)
	{
		if ( Category == nextCategory )
		{
			return;
		}

		NrTSingleton<User>.Instance.mailBox.ClearSelectedMail();
		NrTSingleton<User>.Instance.mailBox.Category = nextCategory;
		Category = nextCategory;


		NrTSingleton<User>.Instance.mailBox.OnChangeCategory( nextCategory );

		TurnOnButton((int)Category);

		RenewGrid();
	}

	// 지정된 아이디의 메일을 연다. 2013. 12. 17 (화)
	private void OpenMail(long mailid)
	{
		StartCoroutine(CoOpenMail(mailid));
	}

	/// <summary>
	/// FindIndexFromGrid returns 0 for an unknown ID, so the grid jumps to the top in that case.
	/// </summary>
	private IEnumerator CoOpenMail(long mailid)
	{
		int mailindex = FindIndexFromGrid(mailid);
		
		_mailGrid.JumpOnTarget(mailindex, true, true);

		foreach (RollingObject item in _mailGrid._rollingObjManager.RollingObjList)
		{
			GridItem_Mail_New mailRow = item._obj.GetComponent<GridItem_Mail_New>();

			if (mailRow != null && mailRow.MailID() == mailid)
			{
				break;
			}
		}
		
		yield return null;
	}

	/// <summary>
	/// Linear search of the data list; returns the first matching index or 0 when nothing matches.
	/// </summary>
	private int FindIndexFromGrid(long mailid)
	{
		int findindex = 0;

		for (int i = 0; i < _mailGrid._dataManager._TotalDataList.Count; i++)
		{
			GridItem_Mail_New_Info info = _mailGrid._dataManager._TotalDataList[i] as GridItem_Mail_New_Info;
			if (info == null || info.Title == null)
			{
				continue;
			}

			if (info.Title.mailID == mailid)
			{
				findindex = i;
				break;
			}
		}
		
		return findindex;
	}

	private void ToggleCheckBar()
	{
	}

	/// 그리드 초기화
	private void InitGrid()
	{
		if (null == _mailGrid)
		{
			return;
		}

		// 에디터에서 셋팅된 object 이름을 받아와서 쓰기 때문에, 에디터에서 이름을 바뀌어도 검학나다.
		_mailGrid._serializeInfo.item.name = "GridItem_Mail_New";
		_mailGrid._serializeInfo.item.AddComponent<GridItem_Mail_New>();
		_mailGrid._serializeInfo.item.SetActive(false);

		_mailGrid.Init(new List<object>(), _mailGrid._serializeInfo.item, new Type[] { } );
		_mailGrid.SetLimitOverCallback(null, OnRearOver);
	}

	/// <summary>
	/// Full rebuild: empty the grid, reload titles, redraw both counts, then reapply select-all to
	/// the new rows.
	/// </summary>
	private void RenewGrid()
	{
		ClearGrid();
		UpdateGrid();
		UpdateMailCount();
		UpdateNewMailCount();
		UpdateSelectAll();
	}

    public override InfinityGrid GetInfinityGrid()
    {
        return _mailGrid;
    }

    private void ClearGrid()
	{
		// Removes every entry from index 0; with an empty grid the count is 0.
		_mailGrid.RemoveRange(0, _mailGrid._dataManager._TotalDataCount);
	}

	/// <summary>
	/// An empty category returns before the jump; otherwise titles are wrapped with their
	/// extension-window index, inserted at the top in mailbox order, and the view jumps to the
	/// first row.
	/// </summary>
	private void UpdateGrid()
	{
		List<IMailTitle> titles = NrTSingleton<User>.Instance.mailBox.GetTitles(Category);
		if (titles.Count == 0)
		{
			return;
		}

		List<object> infos = new List<object>();
		foreach (IMailTitle title in titles)
		{
			int extIndex = MatchExtWndIndex(title.mailType, title.subtype);
			infos.Add(new GridItem_Mail_New_Info(title, extIndex));
		}

		_mailGrid.InsertRange(0, infos);

		_mailGrid.JumpOnTarget(0, true, true);
	}

	private void UpdateMailCount()
	{
		// Storage label shows the count for the category on screen, while UpdateNewMailCount
		// always uses the ALL count for the badge.
		SetText(Components.Label_News_00, string.Format(NTextManager.Instance.GetText("UI_MAIL_INFO_STORAGE"), NrTSingleton<User>.Instance.mailBox.MailCount(Category)));
	}

	private void UpdateNewMailCount()
	{
		SetNewMailCount(NrTSingleton<User>.Instance.mailBox.MailCount(DEFINE.GameDefine.eMAIL_CATEGORY.ALL));
	}

	private void UpdateSelectAll()
	{
		if (_selectAll == true)
		{
			// selectAll 이였다면, 로드된 메일들도 선택처리
			NrTSingleton<User>.Instance.mailBox.SelectAll(Category, true);

			for (int i = 0; i < _mailGrid._rollingObjManager.RollingObjList.Count; i++)
			{
				if (null == _mailGrid._rollingObjManager.RollingObjList[i] || null == _mailGrid._rollingObjManager.RollingObjList[i]._obj)
				{
					continue;
				}

				GridItem_Mail_New mailRow = _mailGrid._rollingObjManager.RollingObjList[i]._obj.GetComponent<GridItem_Mail_New>();
				if (null == mailRow)
				{
					continue;
				}

				if (null != mailRow._title && false == mailRow._title.CheckableItem())
				{
					continue;
				}

				mailRow.SelectMail(true);
			}
		}
	}

	/// <summary>
	/// Maps a mail type to an extension-window index: NORMAL, VIDEO, SYSTEM and TOWERSTAGECLEAR
	/// give 1; BATTLE and SPY give 0 when the subtype, read as a battle type, passes
	/// IsReconTypeTarget and 2 otherwise; GUILD, MSG and any other type give 0.
	/// </summary>
	private int MatchExtWndIndex(DEFINE.GameDefine.eMAIL_TYPE type, int subtype)
	{
		switch (type)
		{
			case DEFINE.GameDefine.eMAIL_TYPE.NORMAL:
			case DEFINE.GameDefine.eMAIL_TYPE.VIDEO:
			case DEFINE.GameDefine.eMAIL_TYPE.SYSTEM:
            case DEFINE.GameDefine.eMAIL_TYPE.TOWERSTAGECLEAR:
                return 1;
            case DEFINE.GameDefine.eMAIL_TYPE.BATTLE:
			case DEFINE.GameDefine.eMAIL_TYPE.SPY:
				if (((DEFINE.GameDefine.eBATTLE_TYPE)subtype).IsReconTypeTarget() == true)
				{
					return 0;
				}
				else
				{
					return 2;
				}
			case DEFINE.GameDefine.eMAIL_TYPE.GUILD:
			case DEFINE.GameDefine.eMAIL_TYPE.MSG:
				return 0;

			
		}

		return 0;
	}
	
	/// <summary>
	/// Gets the category cast to int; 4 turns every tab to its off state and shows the shared
	/// selected background, while other values (expected 0 to 3) turn on that tab and whiten its
	/// label.
	/// </summary>
	private void TurnOnButton(int index)
	{
		if  ( index == 4 )
		{
			EnableAllButton(false);
			SetActive(Components.Sprite_Back_Bg_Selected, true);
			GrayAllText();
		}
		else
		{
			EnableAllButton(false);

			EnableButton(index, true);
			GrayAllText();
			WhiteText(index);

			SetActive(Components.Sprite_Back_Bg_Selected, false);
		}


		

		
	}

	/// <summary>
	/// Index 2, for example, turns on Message_On and turns off Message_Off through the enum order.
	/// </summary>
	private void EnableButton(int index, bool enable)
	{
		GetGameObject(Components.New_On + index).SetActive(enable);
		GetGameObject(Components.New_Off + index).SetActive(!enable);
	}

	private void EnableAllButton(bool enable)
	{
		for (int i = 0; i < 4; ++i)
		{
			GetGameObject(Components.New_On + i).SetActive(enable);
			GetGameObject(Components.New_Off + i).SetActive(!enable);
		}
	}
	
    /// <summary>
    /// Sets the four tab labels to equal RGB of 155/255 each, keeping their alpha.
    /// </summary>
    private void GrayAllText()
	{
		for (int i = 0; i < 4; ++i)
		{
			UILabel pLabel = GetControl<UILabel>(Components.Label_New_00 + i);
			Color color = pLabel.color;
			color.r = 155.0f / 255.0f;
			color.g = 155.0f / 255.0f;
			color.b = 155.0f / 255.0f;

			pLabel.color = color;
		}
	}

	/// <summary>
	/// Sets one tab label to equal RGB of 232/255, keeping alpha, so the active tab stands out from
	/// GrayAllText's grey.
	/// </summary>
	private void WhiteText(int index)
	{
		UILabel pLabel = GetControl<UILabel>(Components.Label_New_00 + index);
		Color color = pLabel.color;
		color.r = 232.0f / 255.0f;
		color.g = 232.0f / 255.0f;
		color.b = 232.0f / 255.0f;

		pLabel.color = color;
	}

	/// <summary>
	/// A count of 150 shows "99+", 5 shows "5", and 0 or less hides both the badge back and its
	/// number.
	/// </summary>
	private void SetNewMailCount(int count)
	{
		if ( count > 0 )
		{
			GetGameObject(Components.Sprite_New_Back_00).SetActive(true);
			GetGameObject(Components.Label_Number_00).SetActive(true);
			if ( count > 99 )
			{
				SetText(Components.Label_Number_00, string.Format("{0}+", 99));
			}
			else
			{
				SetText(Components.Label_Number_00, count.ToString());
			}

		}
		else
		{
			GetGameObject(Components.Sprite_New_Back_00).SetActive(false);
			GetGameObject(Components.Label_Number_00).SetActive(false);
		}
	}

	/// <summary>
	/// Walks the data list in step with an index and removes the first entry with the mail ID; if
	/// none matches nothing is removed.
	/// </summary>
	private void RemoveGridItem(long mailID)
	{
		List<object>.Enumerator iter = _mailGrid._dataManager._TotalDataList.GetEnumerator();

		int index = 0;
		while (iter.MoveNext() == true)
		{
			GridItem_Mail_New_Info info = iter.Current as GridItem_Mail_New_Info;
			if (info.Title.mailID == mailID)
			{
				_mailGrid.RemoveRange(index, 1);
				return;
			}

			index++;
		}
	}

	/// <summary>
	/// New mail goes to index 0, the top of the list, while AddGridItem appends at the end.
	/// </summary>
	private void InsertGridItem(IMailTitle title)
	{
		List<object> infos = new List<object>();
		int extIndex = MatchExtWndIndex(title.mailType, title.subtype);
		infos.Add(new GridItem_Mail_New_Info(title, extIndex));

		_mailGrid.InsertRange(0, infos);
	}

	private void AddGridItem(List<IMailTitle> titles)
	{
		List<object> infos = new List<object>();
		foreach (IMailTitle title in titles)
		{
			int extIndex = MatchExtWndIndex(title.mailType, title.subtype);
			infos.Add(new GridItem_Mail_New_Info(title, extIndex));
		}

		_mailGrid.InsertRange(_mailGrid._dataManager._TotalDataCount, infos);
	}

	// 일괄수령 & 휴지통 활성화 2013. 11. 13 (수)
	private void ToggleBoxMenu(MailBox.MAILBOX_MODE mode)
	{
		if ( mode == MailBox.MAILBOX_MODE.MODE_OPEN )
		{
			OnOpenMode();
		}
		else
		{
			OnSelectMode();
		}
	}

	private void OnOpenMode()
	{
		// 관리 메뉴 비활성화
		ShowManagementMenu(false);
		ChangeSelectMode(false);
	}

	private void OnSelectMode()
	{
		// 관리 메뉴 활성화
		ShowManagementMenu(true);
		ChangeSelectMode(true);
	}
	
	/// args		관리메뉴(하단바) 활성화
	/// return		없음
	/// user		OnOpenMode / OnSelectMode 함수 통해서. 2013. 11. 13 (수)
	/// description 일괄 수령, 휴지통, 나타나는 하단바.
	private void ShowManagementMenu(bool enable)
	{
		SetActive(Components.Mail_Bottom, enable);
	}
	
	private void ChangeSelectMode(bool enable)
	{
		foreach (RollingObject item in _mailGrid._rollingObjManager.RollingObjList)
		{
			if (item == null || item._idx == -1 || item._obj == null )
				continue;
			
			GridItem_Mail_New mailRow = item._obj.GetComponent<GridItem_Mail_New>();
			if (mailRow == null)
			{
				continue;
			}
		}
	}
	#endregion
}
