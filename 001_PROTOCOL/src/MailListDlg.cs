/*
 * Shows the player's mailbox as a scrolling list, one tab per mail category, and keeps that list
 * in step with the shared mailbox on the User singleton. Tab clicks go through ChangeCategory,
 * which sets the category on both this dialog and the mailbox and then rebuilds the InfinityGrid
 * from the mailbox titles. The mailbox reports server results back through the Ack and Nfy
 * methods, which add, remove or redraw rows. The grid holds one GridItem_Mail_New_Info per mail in
 * its data list, and only a few recycled rolling objects are drawn on screen at a time.
 * Select-all, bulk receive and bulk delete act on the mailbox selection for the current category,
 * and the tutorial helpers at the end find one won battle mail and scroll to it.
 */
using NDream;
using ScrollGrid;
using System;
using System.Collections.Generic;
using UnityEngine;
using System.Collections;

public class MailListDlg : UIForm
{
	/// <summary>
	/// The order of these members is used in arithmetic. EnableButton adds an offset to Battle_On
	/// and Battle_Off, and SetNewMailCount adds 1 to 4 to Notice_Number and Label_Number. So each
	/// On, Off, Notice_Number and Label_Number block must keep the order Battle, Message, Notice,
	/// GuildBoard.
	/// </summary>
	public enum Components
	{                                                                    //UIButton
		Button_Return,		                                             // "Button_Return"
		Battle,		                                                     // "Battle"
		Message,		                                                 // "Message"
		Notice,		                                                     // "Notice"
		GuildBoard,		                                                 // "GuildBoard"
		Button_writing,		                                             // "Button_writing"
															
		Battle_On,		                                                 // "Battle_On"
		Message_On,		                                                 // "Message_On"
		Notice_On,		                                                 // "Notice_On"
		GuildBoard_On,		                                             // "GuildBoard_On"
		Battle_Off,		                                                 // "Battle_Off"
		Message_Off,		                                             // "Message_Off"
		Notice_Off,		                                                 // "Notice_Off"
		GuildBoard_Off,		                                             // "GuildBoard_Off"

		Notice_Number,		                                             // "Notice_Number"
		Notice_Number_Battle,		                                     // "Notice_Number_Battle"
		Notice_Number_Message,		                                     // "Notice_Number_Message"
		Notice_Number_Notice,		                                     // "Notice_Number_Notice"
		Notice_Number_GuildBoard,		                                 // "Notice_Number_GuildBoard"

		Label_Number,		                                             // "Label_Number"
		Label_Number_Battle,		                                     // "Label_Number_Battle"
		Label_Number_Message,		                                     // "Label_Number_Message"
		Label_Number_Notice,		                                     // "Label_Number_Notice"
		Label_Number_GuildBoard,		                                 // "Label_Number_GuildBoard"

		Label_Battle,		                                             // "Label_Battle"
		Label_Message,		                                             // "Label_Message"
		Label_Notice,		                                             // "Label_Notice"
		Label_GuildBoard,		                                         // "Label_GuildBoard"

		Grid_MailboxDlg_New,                                             // "Grid_MailboxDlg_New"
		ScrollView_MailboxDlg_New,		                                 // "ScrollView_MailboxDlg_New"

		Mail_Bottom,	                                                 // "Mail_Bottom"
		Button_Present,		                                             // "Button_Present"
		Button_Wastebasket,		                                         // "Button_Wastebasket"

		Sprite_Bar_Inert,		                                         // "Sprite_Bar_Inert"
		Sprite_Bar_choice,		                                         // "Sprite_Bar_choice"
	}
	
	/// <summary>
	/// This is the tab that is showing now. MAXCOUNT means no tab is chosen; Open and Close set it
	/// so that the next ChangeCategory call always rebuilds.
	/// </summary>
	public DEFINE.GameDefine.eMAIL_CATEGORY Category = DEFINE.GameDefine.eMAIL_CATEGORY.MAXCOUNT;
	
	private InfinityGrid	_mailGrid	= null;
	private bool		_selectAll	= false;
	public bool SelectAll		{get { return _selectAll; }}

    /// <summary>
    /// This is the mail ID picked by SetTutorialMailID; the other tutorial helpers look for it in
    /// the grid rows. Close sets it to -1.
    /// </summary>
    private Int64 tutorialMailID = 0;

	public void OnEnable()
	{		
		// This subscribes while the dialog is enabled, so that a cleared mailbox closes it.
		// OnDisable removes the same handler, so the mailbox never calls into a disabled dialog.
		NrTSingleton<User>.Instance.mailBox.OnClear += OnClear;
	}
	
	public void OnDisable()
	{
		NrTSingleton<User>.Instance.mailBox.OnClear -= OnClear;
	}
	
	public override void BindUIControls()
	{
		base.BindUIControls();
		
		this.BindControl<Components>();
		// The grid comes from the bound controls, so this must run before Init calls InitGrid.
		_mailGrid     = GetControl<InfinityGrid>	(Components.Grid_MailboxDlg_New);

		if (_mailGrid == null)
		{
			WDebug.FLogErrorFormat("InfinityGrid does not exists : {0}", new object[] { name });
		}
	}
	
	public override void BindUIEvents()
	{
		base.BindUIEvents();

		this.BindEvent<UIButton>(Components.Button_Return			, new EventDelegate.Callback(Click_Return));
		// This is the only tab bound with a VoidDelegate, because Click_Battle needs the sender's
		// name for the tutorial report.
		this.BindEvent<UIButton>(Components.Battle					, new UIEventListener.VoidDelegate(Click_Battle));
		this.BindEvent<UIButton>(Components.Message					, new EventDelegate.Callback(Click_Message));
		this.BindEvent<UIButton>(Components.Notice					, new EventDelegate.Callback(Click_Notice));
		this.BindEvent<UIButton>(Components.GuildBoard				, new EventDelegate.Callback(Click_GuildBoard));
		this.BindEvent<UIButton>(Components.Button_Present			, new EventDelegate.Callback(Click_Present));
		this.BindEvent<UIButton>(Components.Button_Wastebasket		, new EventDelegate.Callback(Click_Wastebasket));
		this.BindEvent<UIButton>(Components.Sprite_Bar_Inert		, new EventDelegate.Callback(Click_SelectAll));
		this.BindEvent<UIButton>(Components.Button_writing			, new EventDelegate.Callback(Click_Writing));
	}
	
	public override void Init()
	{
		base.Init();
		InitGrid();
	}
	
	public override void Show()
	{
		base.Show();
	}
	
	public override void Open()
	{
		// Category goes back to MAXCOUNT so that the ChangeCategory(BATTLE) below is never skipped
		// by its same-category check. The dialog therefore always opens on the Battle tab with a
		// new list.
		Visible = false;
		
		base.Open();

		Category = DEFINE.GameDefine.eMAIL_CATEGORY.MAXCOUNT;
		ChangeCategory(DEFINE.GameDefine.eMAIL_CATEGORY.BATTLE);
	}
	
	public override void Close()
	{
		base.Close();

		Category = DEFINE.GameDefine.eMAIL_CATEGORY.MAXCOUNT;
        // The mailbox's category and selection are reset as well, so no selection made here is
        // still there after the dialog closes.
        tutorialMailID = -1;

		if (null == NrTSingleton<User>.Instance)
		{
			return;
		}
		NrTSingleton<User>.Instance.mailBox.Category = DEFINE.GameDefine.eMAIL_CATEGORY.MAXCOUNT;
		NrTSingleton<User>.Instance.mailBox.ClearSelectedMail();
	}
	
	/// <summary>
	/// This runs after closing finishes. It leaves select mode, turns off select-all and its
	/// sprite, and empties the grid, so the next Open starts clean.
	/// </summary>
	public override void Close_End()
	{
		base.Close_End();
		if (NrTSingleton<User>.Instance.mailBox.Mode == MailBox.MAILBOX_MODE.MODE_SELECT)
		{
			NrTSingleton<User>.Instance.mailBox.ToggleMode();
		}
		
		_selectAll = false;
		SetActive(Components.Sprite_Bar_choice, false);
		_mailGrid.Clear();
        PublicUIMethod.CheckShowMainUI(this);
	}

	public override void	Refresh()
	{
		base.Refresh();
		RenewGrid();
	}
	
	public override void RefreshResources(){
	}
	
	/// <summary>
	/// This is a one-shot callback. It is cleared after each call, so it runs at most once each
	/// time it is set.
	/// </summary>
	public EventDelegate.Callback onFunctionAfterGetAppending = null;
	public void ExecuteFunctionAfterGetAppending()
	{
		if (null != onFunctionAfterGetAppending)
			onFunctionAfterGetAppending();
		onFunctionAfterGetAppending = null;
	}
	
	/// <summary>
	/// Only rolling objects that are bound to a data row (_idx of 0 or more) and active are
	/// checked. The first row whose mail ID matches redraws its expansion window from the contents;
	/// rows that are not drawn are left as they are.
	/// </summary>
	public void UpdateMailContents(IMailContents contents)
	{
		foreach (RollingObject rollingObject in _mailGrid._rollingObjManager.RollingObjList)
		{
			if( rollingObject._idx < 0 )
			{
			}
			else
			{
				if (rollingObject._obj == null || !rollingObject._obj.activeInHierarchy)
				{
					continue;
				}
				GridItem_Mail_New mailItem = rollingObject._obj.GetComponent<GridItem_Mail_New>();
				if (mailItem != null && mailItem.MailID() == contents.MailID)
				{
					mailItem.UpdateExtentionWindow(contents);
					break;
				}
			}
		}
	}
	
	/// <summary>
	/// If the matching row's data entry is not expanded, the whole grid is rebuilt through Refresh.
	/// Otherwise only the counters are updated. The isBilling argument is never read.
	/// </summary>
	public void RefeshSelfBillingMail(Int64 mailID, bool isBilling)
	{
		foreach (RollingObject rollingObject in _mailGrid._rollingObjManager.RollingObjList)
		{
			if( rollingObject._idx < 0 )
			{
			}
			else
			{
				if (rollingObject._obj == null || !rollingObject._obj.activeInHierarchy)
				{
					continue;
				}
				GridItem_Mail_New mailItem = rollingObject._obj.GetComponent<GridItem_Mail_New>();
				if (mailItem != null && mailItem.MailID() == mailID)
				{
						// The bounds check keeps a rolling object whose _idx is beyond the data
						// list from indexing past its end.
						if (_mailGrid._dataManager != null && _mailGrid._dataManager._TotalDataList != null
							&& _mailGrid._dataManager._TotalDataList.Count > rollingObject._idx)
						{
							GridItem_Mail_New_Info newItemInfo = _mailGrid._dataManager._TotalDataList[rollingObject._idx] as GridItem_Mail_New_Info;
							if (newItemInfo != null && !newItemInfo.IsExtension)
							{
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
	}

	/// <summary>
	/// This works the same way as the two-argument overload: a full Refresh when the matching row
	/// is not expanded, otherwise only the counters.
	/// </summary>
	public void RefeshSelfBillingMail(Int64 mailID)
	{
		foreach (RollingObject rollingObject in _mailGrid._rollingObjManager.RollingObjList)
		{
			if( rollingObject._idx < 0 )
			{
			}
			else
			{
				if (rollingObject._obj == null || !rollingObject._obj.activeInHierarchy)
				{
					continue;
				}
				GridItem_Mail_New mailItem = rollingObject._obj.GetComponent<GridItem_Mail_New>();
				if (mailItem != null && mailItem.MailID() == mailID)
				{
						if (_mailGrid._dataManager != null && _mailGrid._dataManager._TotalDataList != null
							&& _mailGrid._dataManager._TotalDataList.Count > rollingObject._idx)
						{
							GridItem_Mail_New_Info newItemInfo = _mailGrid._dataManager._TotalDataList[rollingObject._idx] as GridItem_Mail_New_Info;
							if (newItemInfo != null && !newItemInfo.IsExtension)
							{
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
	}
	
	/// <summary>
	/// Both the title and the contents must exist in the mailbox; if either is missing nothing
	/// changes. The matching visible row is cleared and given the new data, then redrawn. With
	/// checkDelete set, a row marked DeleteMailAfterAppending is left without a redraw.
	/// </summary>
	public void RefreshMail(DEFINE.GameDefine.eMAIL_CATEGORY category, Int64 mailID, bool checkDelete = false )
	{
		IMailTitle title = NrTSingleton<User>.Instance.mailBox.GetMailTitle(category, mailID);
		if (title == null)
			return;
		IMailContents contents = NrTSingleton<User>.Instance.mailBox.GetMailContents(category, mailID);
		if (contents == null)
			return;

		foreach (RollingObject rollingObject in _mailGrid._rollingObjManager.RollingObjList)
		{
			if ( rollingObject == null || rollingObject._idx == -1 || rollingObject._obj == null )
				continue;

			GridItem_Mail_New mailItem = rollingObject._obj.GetComponent<GridItem_Mail_New>();
			if ( mailItem == null )
				continue;
			
			if( mailItem.MailID() == mailID)
			{
				mailItem.OnClear();
				mailItem._title = title;
				mailItem._contents = contents;
				if ( checkDelete )
				{
					if (mailItem.DeleteMailAfterAppending)
					{
						break;
					}
				}
				mailItem.RefreshTitle();
				mailItem.UpdateExtentionWindow(contents);
				break;
			}
		}
	}
	
	public void CloseMail()
	{
		if( null == _mailGrid ||
		    _mailGrid._rollingObjManager == null ||
		    _mailGrid._rollingObjManager.RollingObjList == null )
			return;

		for (int i=0 ; i< _mailGrid._rollingObjManager.RollingObjList.Count; ++i)
		{
			if (_mailGrid._rollingObjManager.RollingObjList[i] == null)
				continue;	
						
			if (null == _mailGrid._rollingObjManager.RollingObjList[i]._obj )
				continue;
			GridItem_Mail_New mailItem = _mailGrid._rollingObjManager.RollingObjList[i]._obj.GetComponent<GridItem_Mail_New>();
			if (null == mailItem)
				continue;
		}
	}
	
	/// <summary>
	/// Replies for any category other than the one showing are ignored. If the mailbox's newest ID
	/// is greater than the first row's ID, the whole grid is rebuilt; for example, a first row of
	/// 500 and a newest ID of 520 triggers RenewGrid. Otherwise new rows are appended after the
	/// last row's ID.
	/// </summary>
	public void AckMailList(DEFINE.GameDefine.eMAIL_CATEGORY category, List<IMailTitle> titles)
	{
		if (Category == category)
		{
			Int64 lastMailId = 0;
			Int64 firstMailId = 0;
			
			if (_mailGrid._dataManager._TotalDataCount > 0)
			{
				GridItem_Mail_New_Info firstInfo = _mailGrid._dataManager._TotalDataList[0] as GridItem_Mail_New_Info;
				if (firstInfo != null && firstInfo.Title != null)
				{
					firstMailId = firstInfo.Title.mailID;
				}
				if (NrTSingleton<User>.Instance.mailBox.GetNewestID(category) > firstMailId)
				{
					RenewGrid();
					return;
				}
			}

			if (_mailGrid._dataManager._TotalDataCount > 0)
			{
				object lastData			= _mailGrid._dataManager._TotalDataList[_mailGrid._dataManager._TotalDataList.Count - 1];
				if (lastData != null)
				{
					GridItem_Mail_New_Info	lastInfo = (lastData as GridItem_Mail_New_Info);
					if (lastInfo != null && lastInfo.Title != null)
					{
						lastMailId = lastInfo.Title.mailID;
					}
				}
			}
			
			List<IMailTitle> ret = null;
			// A last ID of 0 means the grid was empty, so the reply's titles are appended as they
			// are. Otherwise the mailbox gives the mails after lastMailId, and only those are
			// appended, which avoids duplicate rows.
			if (lastMailId == 0)
			{
				AddGridItem(titles);
			}
			else if (NrTSingleton<User>.Instance.mailBox.GetRecentMail(category, lastMailId, out ret))
			{
				AddGridItem(ret);
			}

			// Rows added while select-all is on must be selected too.
			UpdateSelectAll();
		}
	}
	
	public void AckMailContents(IMailContents contents)
	{
		// A shop mail needs its package info before it can be drawn. The info is taken from the
		// mailbox cache, or fetched over HTTP once and then stored in the cache. While the request
		// is running a loading spinner is shown.
		if (contents is MailContents_Shop)
		{
			MailContents_Shop shopContents = contents as MailContents_Shop;
			Assets.Scripts.Network.WAS.MailPackageInfoResponse mailPackageInfo = NrTSingleton<User>.Instance.mailBox.GetMailPackageInfo(shopContents.CashPackKind);
			if (mailPackageInfo == null)
			{
				PublicUIMethod.ShowLoadingSpin(true);
				HttpRequest.Instance.RequestMailPackageInfo(shopContents.CashPackKind.ToString(),
					delegate (string str, Assets.Scripts.Network.WAS.WebRequestError error)
					{
						// On a failed request only the spinner is hidden; the row stays without
						// package info.
						PublicUIMethod.ShowLoadingSpin(false);
					}
					,
					delegate (string str)
                    {
						PublicUIMethod.ShowLoadingSpin(false);
						Assets.Scripts.Network.WAS.MailPackageInfoResponse mpr = Assets.Scripts.Network.WAS.MiniJsonHelper.Deserialize<Assets.Scripts.Network.WAS.MailPackageInfoResponse>(str);
						NrTSingleton<User>.Instance.mailBox.AddMailPackageInfo(shopContents.CashPackKind, mpr);
						shopContents.mailPackageInfo = mpr;
						UpdateMailContents(contents);
						UpdateNewMailCount();
					}
				);
			}
			else
			{
				shopContents.mailPackageInfo = mailPackageInfo;
				UpdateMailContents(contents);
				UpdateNewMailCount();
			}
		}
		else
		{
			UpdateMailContents(contents);
			UpdateNewMailCount();
		}
	}

	public void AckMailDelete(DEFINE.GameDefine.eMAIL_CATEGORY category, Int64 mailID)
	{
		// A category of ALL shows every category, so a delete in any category affects it.
		if (Category == DEFINE.GameDefine.eMAIL_CATEGORY.ALL || Category == category)
		{
			RemoveGridItem(mailID);
			UpdateMailCount();
		}
	}
	
	public void NfyNewMail(IMailTitle title)
	{
		if (Visible && Category == title.category)
		{
			// New mail is put at index 0, so the newest mail is at the top of the list.
			InsertGridItem(title);
		}
	}
	
	public void SetKeep(DEFINE.GameDefine.eMAIL_CATEGORY category, Int64 mailID, bool keep)
	{
		if (Visible == true)
		{
			if (Category == category || Category == DEFINE.GameDefine.eMAIL_CATEGORY.ALL)
			{
				foreach (RollingObject rollingObject in _mailGrid._rollingObjManager.RollingObjList)
				{
					GridItem_Mail_New mailItem = rollingObject._obj.GetComponent<GridItem_Mail_New>();
					if (mailItem != null && mailItem.MailID() == mailID)
					{
						mailItem.SetKeep(keep);
					}
				}
			}
		}
	}
	
	/// <summary>
	/// The userID value is passed to OpenMail as the mail ID to look up. Open() has already chosen
	/// Battle, so ChangeCategory rebuilds only if the category given is different.
	/// </summary>
	public void Open(DEFINE.GameDefine.eMAIL_CATEGORY category, Int64 userID)
	{
		Open();
		ChangeCategory(category);
		OpenMail(userID);
	}
	
	public void AutoReplay(DEFINE.GameDefine.eMAIL_CATEGORY category, Int64 userID)
	{
	}
	
	public		bool		ToggleSelectAll()
	{
		_selectAll = !_selectAll;
		SetActive(Components.Sprite_Bar_choice, _selectAll);
		return _selectAll;
	}

	void Click_Return()
	{
		PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);
		Close();
	}
	
	void Click_Battle(GameObject pSender)
	{
		PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);

        // This tells the tutorial manager which dialog and button were clicked, so that a tutorial
        // step waiting on that click can advance.
        NrTSingleton<TutorialManager>.Instance.OnClear(TutorialStep.TutorialStep_Type.DLGCLICK, gameObject.name, pSender.name);

		ChangeCategory(DEFINE.GameDefine.eMAIL_CATEGORY.BATTLE);
	}

	void Click_Message()
	{
		PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);
		ChangeCategory(DEFINE.GameDefine.eMAIL_CATEGORY.MESSAGE);
	}
	
	void Click_Notice()
	{
		PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);
		// The Notice tab shows the SHOP category and the GuildBoard tab shows SYSTEM.
		ChangeCategory(DEFINE.GameDefine.eMAIL_CATEGORY.SHOP);
	}
	
	void Click_GuildBoard()
	{
		PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);
		ChangeCategory(DEFINE.GameDefine.eMAIL_CATEGORY.SYSTEM);
	}

	void OnFrontOver()
	{
        UIPanel scrollViewPanel = _mailGrid.GetUIScrollViewEx().GetComponent<UIPanel>();

        // More mail is asked for only when the panel's clip offset y is positive.
        if ( scrollViewPanel.clipOffset.y > 0.0f )
        {
            NrTSingleton<User>.Instance.mailBox.QueryGetMoreMail(Category);
        }
	}
	
	void OnRearOver()
	{
		// This is registered in InitGrid as the grid's rear-over callback. Scrolling past the last
		// row asks the mailbox for the next page of the current category.
		NrTSingleton<User>.Instance.mailBox.QueryGetMoreMail(Category);
	}
	
	void Click_Present()
	{
		PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);

		// With select-all on, the whole category is selected again in the mailbox just before the
		// request. This makes the request cover rows that were loaded after select-all was turned
		// on.
		if (_selectAll)
		{
			SetMailSelect_All(true);
		}
		
		NrTSingleton<User>.Instance.mailBox.Send_MailAppendingGet(Category);
	}
	
	void Click_Wastebasket()
	{
		PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);

		if (_selectAll)
		{
			SetMailSelect_All(true);
		}

		NrTSingleton<User>.Instance.mailBox.DeleteSelectedMail();
	}
	
	void Click_SelectAll()
	{
		bool selectAll = ToggleSelectAll();
		SetMailSelect_All(selectAll);
	}
	
	/// <summary>
	/// The mailbox holds the real selection for every mail in the category. The loop only updates
	/// the tick on rows being drawn, and it skips titles whose CheckableItem is false.
	/// </summary>
	void SetMailSelect_All(bool bSelect)
	{
		NrTSingleton<User>.Instance.mailBox.SelectAll(Category, bSelect);

		foreach (RollingObject rollingObject in _mailGrid._rollingObjManager.RollingObjList)
		{
			if ( rollingObject == null || rollingObject._idx == -1 || rollingObject._obj == null )
				continue;

			GridItem_Mail_New mailItem = rollingObject._obj.GetComponent<GridItem_Mail_New>();
			
			if ( mailItem == null )
				continue;
			if ( mailItem._title.CheckableItem() )
			{
				mailItem.SelectMail(bSelect);
			}
		}
	}

	/// <summary>
	/// The mailbox selection is set again from the select-all flag. Then the tick is cleared on
	/// every drawn row whose title is a shop mail.
	/// </summary>
	public void UnSelectShopMail()
	{
		NrTSingleton<User>.Instance.mailBox.SelectAll(Category, SelectAll);

		foreach (RollingObject rollingObject in _mailGrid._rollingObjManager.RollingObjList)
		{
			if ( rollingObject == null || rollingObject._idx == -1 || rollingObject._obj == null )
				continue;

			GridItem_Mail_New mailItem = rollingObject._obj.GetComponent<GridItem_Mail_New>();

			if (mailItem == null)
				continue;

			if (mailItem._title is MailTitle_Shop)
			{
				mailItem.SelectMail(false);
			}
		}
	}
	
	void Click_Writing()
	{
		PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);
		UIFormManager.Instance.OpenUIForm<LetterWriteDlg>("LetterWriteDlg", "UI Root", true);
	}
	
	void OnClear()
	{
		if (Visible)
		{
			Close();
		}
	}
	
	void ChangeCategory(DEFINE.GameDefine.eMAIL_CATEGORY nextCategory)
	{
		// This early return is why Open and Close reset Category to MAXCOUNT first.
		if (Category == nextCategory)
		{
			return;
		}
		
		// The selection is cleared before the switch, so mails chosen under one tab are not acted
		// on under another. The mailbox category is set before OnChangeCategory is called.
		NrTSingleton<User>.Instance.mailBox.ClearSelectedMail();
		NrTSingleton<User>.Instance.mailBox.Category = nextCategory;
		Category = nextCategory;
		NrTSingleton<User>.Instance.mailBox.OnChangeCategory(nextCategory);
		
		TurnOnButton((int)Category);
		RenewGrid();
	}
	
	void OpenMail(Int64 mailid)
	{
		StartCoroutine(CoOpenMail(mailid));
	}
	
	/// <summary>
	/// The grid jumps to the mail's row first, so that a rolling object is bound to it. Then that
	/// object is looked up and opened. A mail ID that is not found gives index 0, so the list jumps
	/// to the top.
	/// </summary>
	private IEnumerator CoOpenMail(Int64 mailid)
	{
		// find mail's index
		int mailindex = FindIndexFromGrid(mailid);
		
		// jump
		_mailGrid.JumpOnTarget(mailindex, true, true);
		
		foreach (RollingObject rollingObject in _mailGrid._rollingObjManager.RollingObjList)
		{
			GridItem_Mail_New mailItem = rollingObject._obj.GetComponent<GridItem_Mail_New>();
			if (mailItem != null && mailItem.MailID() == mailid)
			{
				mailItem.OpenMail();
				break;
			}
		}
		
		yield return null;
	}
	
	/// <summary>
	/// This returns the first data row with a matching mail ID, or 0 when there is none. That
	/// result cannot be told apart from a match on the first row.
	/// </summary>
	private int FindIndexFromGrid(Int64 mailid)
	{
		int idx = 0;
		for (int i = 0; i < _mailGrid._dataManager._TotalDataList.Count; i++)
		{
			GridItem_Mail_New_Info info = _mailGrid._dataManager._TotalDataList[i] as GridItem_Mail_New_Info;

			if (info == null || info.Title == null)
				continue;

			if (info.Title.mailID == mailid)
			{
				idx = i;
				break;
			}
		}
		
		return idx;
	}

	void ToggleCheckBar()
	{
	}

	void InitGrid()
	{
		if (_mailGrid == null)
		{
			return;
		}

		// The template item is given its item component and made inactive before Init, so the grid
		// builds its recycled rows from it. The grid starts with an empty data list.
		_mailGrid._serializeInfo.item.name = "GridItem_Mail_New";
		_mailGrid._serializeInfo.item.AddComponent<GridItem_Mail_New>();

		_mailGrid._serializeInfo.item.SetActive(false);
		
		_mailGrid.Init(new List<object>(), _mailGrid._serializeInfo.item, new Type[] { } );
		// Only the rear (end of list) callback is set; the front callback is null.
		_mailGrid.SetLimitOverCallback(null, OnRearOver);
	}
	
	/// <summary>
	/// The grid is cleared before the rows are filled. The counters and select-all state are then
	/// applied to the new rows.
	/// </summary>
	void RenewGrid()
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

	/// <summary>
	/// itemKind is not read. This returns the index of the first row whose ExtWndIndex is 1, with 2
	/// as the second value if that mail is read and 1 if not. If there is no such row it returns
	/// (-1, -1).
	/// </summary>
	public override KeyValuePair<int, int> GetInfinityGridItemIndexByKind(InfinityGrid infinityGrid, int itemKind)
	{
		if (infinityGrid == null)
		{
			return new KeyValuePair<int, int>(-1, -1);
		}

		for (int i = 0; i < infinityGrid._dataManager._TotalDataList.Count; i++)
		{
			GridItem_Mail_New_Info newItemInfo = infinityGrid._dataManager._TotalDataList[i] as GridItem_Mail_New_Info;
			if (newItemInfo == null)
				continue;

			if (newItemInfo.ExtWndIndex == 1)
			{
				return new KeyValuePair<int, int>(i, (newItemInfo.Title.IsRead ? 2 : 1));
			}
		}

		return new KeyValuePair<int, int>(-1, -1);
	}

	void ClearGrid()
	{
		_mailGrid.RemoveRange(0, _mailGrid._dataManager._TotalDataCount);
	}

	void UpdateGrid()
	{
		List<IMailTitle> titles = NrTSingleton<User>.Instance.mailBox.GetTitles(Category);
		// If there are no titles, the grid stays empty, since ClearGrid already ran.
		if (titles.Count == 0)
		{
			return;
		}

		List<object> newInfoList = new List<object>();
		foreach (IMailTitle item in titles)
		{
			int extWndIndex = MatchExtWndIndex(item.mailType, item.subtype);
			newInfoList.Add(new GridItem_Mail_New_Info(item, extWndIndex));
		}

		_mailGrid.InsertRange(0, newInfoList);
		// After the rows are inserted, the list jumps to the first row and the scroll view's
		// position is reset, so a new tab always starts at the top.
		_mailGrid.JumpOnTarget(0, true, true);

		_mailGrid.GetUIScrollViewEx().ResetPosition();
	}

	void UpdateMailCount()
	{
	}

	void UpdateNewMailCount()
	{
		// The second argument is the badge offset from Notice_Number and Label_Number: 1 Battle, 2
		// Message, 3 Notice (SHOP), 4 GuildBoard (SYSTEM).
		SetNewMailCount(NrTSingleton<User>.Instance.mailBox.GetUnreadCount(DEFINE.GameDefine.eMAIL_CATEGORY.BATTLE), 1);
		SetNewMailCount(NrTSingleton<User>.Instance.mailBox.GetUnreadCount(DEFINE.GameDefine.eMAIL_CATEGORY.MESSAGE), 2);
		SetNewMailCount(NrTSingleton<User>.Instance.mailBox.GetUnreadCount(DEFINE.GameDefine.eMAIL_CATEGORY.SHOP), 3);
		SetNewMailCount(NrTSingleton<User>.Instance.mailBox.GetUnreadCount(DEFINE.GameDefine.eMAIL_CATEGORY.SYSTEM), 4);
	}
	
	/// <summary>
	/// This runs only while select-all is on. A row whose title is null is still selected, because
	/// only rows whose title is present and not checkable are skipped.
	/// </summary>
	void UpdateSelectAll()
	{
		if (_selectAll != true)
		{
			return;
		}

		NrTSingleton<User>.Instance.mailBox.SelectAll(Category, true);
		
		for (int i = 0; i < _mailGrid._rollingObjManager.RollingObjList.Count; i++)
		{
			if ( _mailGrid._rollingObjManager.RollingObjList[i] == null || _mailGrid._rollingObjManager.RollingObjList[i]._obj == null )
				continue;
			GridItem_Mail_New mailItem = _mailGrid._rollingObjManager.RollingObjList[i]._obj.GetComponent<GridItem_Mail_New>();
			
			if (null == mailItem)
			{
				continue;
			}
			
			if (mailItem._title != null && mailItem._title.CheckableItem() != true)
			{
				continue;
			}

			mailItem.SelectMail(true);
		}
	}

	/// <summary>
	/// This picks the expansion window kind for each row: 1 for battle and shop mails, 0 for friend
	/// mails and any other type. Tutorial, photo and recon types give 2, unless the subtype, read
	/// as a battle type, passes IsReconTypeTarget; then they give 0.
	/// </summary>
	int MatchExtWndIndex(DEFINE.GameDefine.eMAIL_TYPE type, int subtype)
	{
		switch (type)
		{
			case DEFINE.GameDefine.eMAIL_TYPE.BATTLE:
			case DEFINE.GameDefine.eMAIL_TYPE.SHOP_MEMBERSHIP_FREE:
			case DEFINE.GameDefine.eMAIL_TYPE.SHOP_MEMBERSHIP_FINISH:
			case DEFINE.GameDefine.eMAIL_TYPE.SHOP:
			{
				return 1;
			}

			case DEFINE.GameDefine.eMAIL_TYPE.TUTORIAL:
			case DEFINE.GameDefine.eMAIL_TYPE.PHOTO:
			case DEFINE.GameDefine.eMAIL_TYPE.RESURRECTION_RECON:
			case DEFINE.GameDefine.eMAIL_TYPE.RESURRECTION_RECON_TEST:
			{
				if ( ExtensionMethods.IsReconTypeTarget((DEFINE.GameDefine.eBATTLE_TYPE)subtype) )
				{
					return 0;
				}
				return 2;
			}

			case DEFINE.GameDefine.eMAIL_TYPE.FRIEND:
			case DEFINE.GameDefine.eMAIL_TYPE.FRIEND_DELIVERY:
			{
				return 0;
			}
		}
		return 0;
	}

	/// <summary>
	/// The offset is the category value minus one. For example, a category with value 1 turns on
	/// Battle_On and turns off Battle_Off, and all other tabs show their Off state.
	/// </summary>
	void TurnOnButton(int index)
	{
		EnableAllButton(false);
		EnableButton(index - 1, true);
	}

	void EnableButton(int index, bool enable)
	{
		GetGameObject(Components.Battle_On + index).SetActive(enable);
		GetGameObject(Components.Battle_Off + index).SetActive(!enable);
	}

	void EnableAllButton(bool enable)
	{
		// This loops over MAXCOUNT - 1 tab pairs, counting up from Battle_On and Battle_Off.
		for (int i = 0; i < (int)DEFINE.GameDefine.eMAIL_CATEGORY.MAXCOUNT - 1; ++i)
		{
			GetGameObject(Components.Battle_On + i).SetActive(enable);
			GetGameObject(Components.Battle_Off + i).SetActive(!enable);
		}
	}
	
	/// <summary>
	/// A count of 0 or less hides the badge. A count from 1 to 99 is shown as it is, and anything
	/// above 99 is capped; for example, 150 shows "99+".
	/// </summary>
	void SetNewMailCount(int count, int mailType)
	{
		if (count > 0)
		{
			GetGameObject(Components.Notice_Number + mailType).SetActive(true);

			if (count > 99)
			{
				SetText(Components.Label_Number + mailType, string.Format("{0}+", 99));

			}
			else
			{
				SetText(Components.Label_Number + mailType, count.ToString());
			}
		}
		else
		{
			GetGameObject(Components.Notice_Number + mailType).SetActive(false);
		}
	}

	/// <summary>
	/// Only the first data row with the mail ID is removed. If no row matches, nothing happens.
	/// </summary>
	void RemoveGridItem(Int64 mailID)
	{
		int idx = 0;
		foreach (object obj in _mailGrid._dataManager._TotalDataList)
		{
			GridItem_Mail_New_Info info = obj as GridItem_Mail_New_Info;
			if (info.Title.mailID == mailID)
			{
				_mailGrid.RemoveRange(idx, 1);
				return;
			}
			idx++;
		}
	}

	void InsertGridItem(IMailTitle title)
	{
		List<object> newInfoList = new List<object>();

		newInfoList.Add(new GridItem_Mail_New_Info(title, MatchExtWndIndex(title.mailType, title.subtype)));

		_mailGrid.InsertRange(0, newInfoList);
	}

	void AddGridItem(List<IMailTitle> titles)
	{
		List<object> newInfoList = new List<object>();

		foreach (IMailTitle item in titles)
		{
			newInfoList.Add(new GridItem_Mail_New_Info(item, MatchExtWndIndex(item.mailType, item.subtype)));
		}

		// The rows are put at the end of the data list, after every row already there, so older
		// pages go below.
		_mailGrid.InsertRange(_mailGrid._dataManager._TotalDataCount, newInfoList);
	}
	
	void ToggleBoxMenu(MailBox.MAILBOX_MODE mode)
	{
	}

	void OnSelectMode()
	{
	}
	
	void ShowManagementMenu(bool enable)
	{
	}

    /// <summary>
    /// This scrolls the grid to the row with tutorialMailID. If no row matches, the callback runs
    /// at once, so the caller's steps still go on.
    /// </summary>
    public void SpringToPanel(TutorialStep.TutorialStep_Type replayType, SpringPanel.OnFinished callback = null)
    {
        bool found = false;
        for (int i = 0; i < _mailGrid._dataManager._TotalDataList.Count; i++)
        {
            GridItem_Mail_New_Info mailInfo = _mailGrid._dataManager._TotalDataList[i] as GridItem_Mail_New_Info;
            if (mailInfo == null)
                continue;

            if (mailInfo.Title.mailID == tutorialMailID)
            {
                _mailGrid.SpringTarget(i, callback);
                found = true;
                break;
            }
        }

        if (!found && callback != null)
            callback();
    }

    /// <summary>
    /// This picks the first battle mail whose title info shows a win with BattleType 0, and returns
    /// whether one was found. If none is found, tutorialMailID is left unchanged.
    /// </summary>
    public bool SetTutorialMailID()
    {
        bool found = false;
        for (int i = 0; i < _mailGrid._dataManager._TotalDataList.Count; i++)
        {
            GridItem_Mail_New_Info mailInfo = _mailGrid._dataManager._TotalDataList[i] as GridItem_Mail_New_Info;
            if (mailInfo == null || mailInfo.Title == null)
                continue;

            if (mailInfo.Title.mailType == DEFINE.GameDefine.eMAIL_TYPE.BATTLE)
            {
                MailTitle_Battle mailTitle = mailInfo.Title as MailTitle_Battle;
                if (mailTitle == null)
                    continue;

                if (mailTitle.titleInfo.IsWin == true && mailTitle.titleInfo.BattleType == 0)
                {
                    tutorialMailID = mailTitle.mailID;
                    found = true;
                    break;
                }
            }
        }
        return found;
    }

    /// <summary>
    /// Only rows being drawn are searched, so this returns null when the tutorial mail has been
    /// scrolled out of view.
    /// </summary>
    public GameObject GetFindMailListObject(TutorialStep.TutorialStep_Type replayType)
    {
        GameObject findObject = null;
        for (int i = 0; i < _mailGrid._rollingObjManager.RollingObjList.Count; i++)
        {
            if (_mailGrid._rollingObjManager.RollingObjList[i]._idx == -1)
                continue;

            if (_mailGrid._rollingObjManager.RollingObjList[i] == null)
                continue;
            GridItem_Mail_New mailItem = _mailGrid._rollingObjManager.RollingObjList[i]._obj.GetComponent<GridItem_Mail_New>();

            if (mailItem == null)
                continue;

            if (mailItem._title == null)
                continue;

            if (tutorialMailID == mailItem._title.mailID)
            {
                findObject = mailItem.GetMailListGameObj();
                break;
            }
        }

        return findObject;
    }

    public GameObject GetFindReplayObject(TutorialStep.TutorialStep_Type replayType)
    {
        return null;
    }

    /// <summary>
    /// The spring target is moved up by two cell heights with the same strength. For example, a
    /// cellHeight of 120 raises target.y by 240.
    /// </summary>
    public void MovePanel_Tutorial()
    {
        GameObject scrollViewObject = GetGameObject(Components.ScrollView_MailboxDlg_New);
        GameObject gridObject = GetGameObject(Components.Grid_MailboxDlg_New);
        if (scrollViewObject != null && gridObject != null)
        {
            SpringPanel springPanel = scrollViewObject.GetComponent<SpringPanel>();
            InfinityGrid infinityGrid = gridObject.GetComponent<InfinityGrid>();
            if (springPanel != null && infinityGrid != null)
            {
                Vector3 target = springPanel.target;
                target.y += infinityGrid._serializeInfo.cellHeight * 2f;
                SpringPanel.Begin(springPanel.gameObject, target, springPanel.strength);
            }
        }
    }

    /// <summary>
    /// This turns off the grid's automatic height for expansion windows while the tutorial runs.
    /// </summary>
    public void TutorialModeSet()
    {
        _mailGrid._serializeInfo.autoExtWndHeight = false;
    }
}
