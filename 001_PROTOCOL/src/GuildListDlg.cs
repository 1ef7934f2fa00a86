/*
 * Shows a paged, searchable list of guilds in an infinite-scroll grid. Init prepares the grid's
 * row template and hooks its scroll-limit callbacks. SetGuildInfoList appends one page of rows,
 * and SetGuildDetailInfo replaces the whole grid with a result set. Scrolling past the last row
 * sends GS_GUILD_LIST_REQ for the next page with empty name filters, while the search button asks
 * for page 1 filtered by the input text. _curPage and _maxPage are shared by the list setters and
 * the scroll callback, and are reset when the form closes.
 */
using UnityEngine;
using System;
using ScrollGrid;
using FlatBuffers;
using PROTOCOL;
using PROTOCOL.GAME;
using PROTOCOL.GAME.ID;
using PROTOCOL.FLATBUFFERS;
using System.Collections.Generic;

public class GuildListDlg : UIForm
{
	#region Variable

    public enum Components
    {
        Label_Input = 0,
        Button_Return,
        Button_Search,
        Button_GuildMake,
        Label_GoldNum,
        Label_free,
        Grid_GuildList,
        ScrollView_GuildList,
    }

    /// <summary>
    /// Backing list handed to _grid.Init; rows are added and removed afterwards only through the
    /// grid's InsertRange and RemoveRange.
    /// </summary>
    List<object> ObjectList = new List<object>();

    UIPanel _panel;

    ScrollGrid.InfinityGrid _grid;

    /// <summary>
    /// Last page received, set by SetGuildInfoList and advanced by RearOverCallback; 0 means no
    /// paged data is loaded, as after a close or a detail result.
    /// </summary>
    short _curPage = 0;
    short _maxPage = 0;

	#endregion

	#region MonoBehaviour 
	public override void BindUIControls()
	{
		base.BindUIControls();

		this.BindControl<Components>();

        _grid = GetControl<ScrollGrid.InfinityGrid>(Components.Grid_GuildList);

        _panel = GetControl<UIPanel>(Components.ScrollView_GuildList);
	} 

	public override void BindUIEvents()
	{
		base.BindUIEvents();

        BindEvent<UIButton>(Components.Button_Return, Click_Exit);
        BindEvent<UIButton>(Components.Button_Search, Click_Search);
        BindEvent<UIButton>(Components.Button_GuildMake, Click_GuildMake);
	}
	#endregion
	
	 public override void Init()
	 {
         base.Init();

         // The template is named, given its row component and deactivated before _grid.Init
         // receives it, so the template object itself stays hidden.
         _grid._serializeInfo.item.name = "GridItem_GuildList";

	     _grid._serializeInfo.item.AddComponent<GridItem_GuildList>();
	     _grid._serializeInfo.item.SetActive(false);

		 _grid.Init(ObjectList, _grid._serializeInfo.item);
         _grid.SetLimitOverCallback(FrontOverCallback, RearOverCallback);

         GetControl<UILabel>(Components.Label_Input).text = string.Empty;

         // The create-guild button is shown only while the user's GUILDID is 0; the same check
         // runs again after each list update.
         GetControl<UIButton>(Components.Button_GuildMake).gameObject.SetActive(NrTSingleton<User>.Instance.GUILDID == 0);
	 }
	
	 public override void Open()
	 {
		 // When the previous form is still open, the open tween is skipped.
		 if (UIFormManager.IsPrevUIFormOpen(this))
		 {
			 IsPlayTweenOpenClose = ePlayTween.SkipTween;
		 }
		 
		 base.Open();
		 
		 // A positive founding cost shows the gold amount; 0 or a negative cost shows the free
		 // label instead.
		 int AllianceFoundationCost = Datas.ConstInfo.AllianceFoundationCost;
		 if(AllianceFoundationCost > 0)
		 {
			 SetActive(Components.Label_free, false);
			 SetActive(Components.Label_GoldNum, true);
			 SetText(Components.Label_GoldNum, AllianceFoundationCost.ToString());
		 }
		 else
		 {
			 SetActive(Components.Label_free, true);
			 SetActive(Components.Label_GoldNum, false);
		 }

			// Chat stays hidden while this form is open, and Close_End shows it again.
			PublicUIMethod.ShowHideUIForm(UIFormManager.Instance.FindUIForm<ChatSystemDlg>("ChatSystemDlg"), false);
	 }
	
	 public override void Close()
	 {
		 if(UIFormManager.IsPrevUIFormOpen(this))
		 {
			 IsPlayTweenOpenClose = ePlayTween.SkipTween;
		 }
		 else
		 {
			// The main UI is restored only when no previous form is open underneath.
			PublicUIMethod.MainUI(true, true, PublicUIMethod.MAIN_UI_STATE.FREE);
		 }
		 
		 base.Close();
	 }

     public override void Show()
     {
         base.Show();

         // If GuildInfoDlg_new is visible when this form is shown, this form hides itself straight
         // away.
         UIForm guildListDlg = UIFormManager.Instance.FindUIForm<GuildInfoDlg>("GuildInfoDlg_new");

         if (null != guildListDlg && guildListDlg.Visible == true)
         {
             Hide();
         }
     }
	
	 public override void Close_End()
	 {
		 base.Close_End();

         // After closing, GuildManageDlg is shown again if it exists.
         GuildManageDlg dlg = UIFormManager.Instance.FindUIForm<GuildManageDlg>("GuildManageDlg");

         if (null != dlg)
         {
             dlg.Show();
         }

		 PublicUIMethod.ShowHideUIForm( UIFormManager.Instance.FindUIForm<ChatSystemDlg>("ChatSystemDlg"), true );
	 }
	
	 public override void CloseProcess()
	 {
		 base.CloseProcess();

         // Empties the grid and zeroes the page counters, so the next scroll past the end starts
         // again from page 1.
         _grid.RemoveRange(0, _grid._dataManager._TotalDataCount);

         _curPage = 0;
         _maxPage = 0;
	 }

     /// <summary>
     /// Inserts a page of rows at (i_curPage - 1) * 6, so page 3 lands at index 12. An empty list
     /// opens the no-result popup but still updates the page counters and inserts nothing.
     /// i_guildCout is only logged.
     /// </summary>
     public void SetGuildInfoList(short i_curPage, short i_maxPage, short i_guildCout, List<object> i_list)
     {
         Debug.LogFormat("SetGuildInfoList {0}, {1}, {2}", i_curPage, i_maxPage, i_guildCout);

         if (i_list.Count == 0)
         {
             PopUpAlarmDlg dlg = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>("PopUpAlarmDlg", "UI Root");
             dlg.Set(ValtaNix.NTextManager.Instance.GetText("ERROR_SEARCH_NO_RESULT"), "Round_Alarm", UICom_AlarmInfo.ALARM_TYPE.NONE, "Atlas_Common");
         }

         _curPage = i_curPage;
         _maxPage = i_maxPage;

         int start = (i_curPage - 1) * 6;
         this._grid.InsertRange(start, i_list);
         this._panel.Update();
         // The panel is refreshed before the scroll position is reset to the start.
         this._grid.GetUIScrollViewEx().ResetPosition();

         GetControl<UIButton>(Components.Button_GuildMake).gameObject.SetActive(NrTSingleton<User>.Instance.GUILDID == 0);
     }

     /// <summary>
     /// Replaces every row with i_list. An empty list shows the no-result popup and returns,
     /// leaving the existing rows and counters untouched. Both counters are zeroed, so when
     /// RearOverCallback advances _curPage to 1 it exceeds _maxPage of 0 and no page request is
     /// sent.
     /// </summary>
     public void SetGuildDetailInfo(List<object> i_list)
     {
         GetControl<UIButton>(Components.Button_GuildMake).gameObject.SetActive(NrTSingleton<User>.Instance.GUILDID == 0);

         if (i_list.Count == 0)
         {
             PopUpAlarmDlg dlg = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>("PopUpAlarmDlg", "UI Root");
             dlg.Set(ValtaNix.NTextManager.Instance.GetText("ERROR_SEARCH_NO_RESULT"), "Round_Alarm", UICom_AlarmInfo.ALARM_TYPE.NONE, "Atlas_Common");
             return;
         }

         this._curPage = 0;
         this._maxPage = 0;
         this._grid.RemoveRange(0, _grid._dataManager._TotalDataCount);

         this._grid.InsertRange(0, i_list);

         this._grid.GetUIScrollViewEx().ResetPosition();
     }

     #region FrontOverCallback/RearOverCallback
     public void FrontOverCallback()
     {}
     public void RearOverCallback()
     {
         // _curPage is advanced before the bound check. With cur 2 and max 3, page 3 is requested;
         // the next call makes cur 4, which is over 3, so nothing is sent.
         _curPage++;

         if (_maxPage < _curPage)
         {
             return;
         }

         // Empty strings act as the master and guild name filters, so this is an unfiltered
         // request for the page in _curPage.
         System.Func<object> func = () =>
         {
             VectorOffset MasterNameOffsetArr = GS_GUILD_LIST_REQ.CreateMasterNameVector(NFlatBufferBuilder.FBB, TKString.StringBytes(string.Empty));
             VectorOffset GuildNameOffsetArr  = GS_GUILD_LIST_REQ.CreateGuildNameVector (NFlatBufferBuilder.FBB, TKString.StringBytes(string.Empty));

             return GS_GUILD_LIST_REQ.CreateGS_GUILD_LIST_REQ(NFlatBufferBuilder.FBB,
                                                              _curPage,
                                                              MasterNameOffsetArr,
                                                              GuildNameOffsetArr,
                                                              0,
                                                              0);
         };
         NFlatBufferBuilder.SendBytes<GS_GUILD_LIST_REQ>(ePACKET_ID.GS_GUILD_LIST_REQ, ePACKET_ID.GS_GUILD_LIST_REQ, func);
     }
     #endregion

	 private void Click_Exit()
	 {
		 AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject,	"ui_common_click", AudioManager.ePlayType.FORCE, 0.0f, 0.0f, 1.0f);
		 UIFormManager.Instance.CloseUIForm<GuildListDlg>("GuildListDlg");
	 }

     private void Click_Search()
     {
         AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "ui_common_click", AudioManager.ePlayType.FORCE, 0.0f, 0.0f, 1.0f);
         // The same input text is sent as both the master name and the guild name, always for page
         // 1.
         string searchguildname = GetControl<UILabel>(Components.Label_Input).text;

         System.Func<object> func = () =>
         {
             VectorOffset MasterNameOffsetArr = GS_GUILD_LIST_REQ.CreateMasterNameVector(NFlatBufferBuilder.FBB, TKString.StringBytes(searchguildname));
             VectorOffset GuildNameOffsetArr  = GS_GUILD_LIST_REQ.CreateGuildNameVector(NFlatBufferBuilder.FBB, TKString.StringBytes(searchguildname));


             return GS_GUILD_LIST_REQ.CreateGS_GUILD_LIST_REQ(NFlatBufferBuilder.FBB,
                                                             1, 
                                                             MasterNameOffsetArr, 
                                                             GuildNameOffsetArr,
                                                             0,
                                                             0);
         };
         NFlatBufferBuilder.SendBytes<GS_GUILD_LIST_REQ>(ePACKET_ID.GS_GUILD_LIST_REQ, ePACKET_ID.GS_GUILD_LIST_REQ, func);
     }

     private void Click_GuildMake()
     {
         AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "ui_common_click", AudioManager.ePlayType.FORCE, 0.0f, 0.0f, 1.0f);
         UIFormManager.Instance.OpenUIForm<GuildMakeDlg>("GuildMakeDlg", "UI Root");
     }
}
