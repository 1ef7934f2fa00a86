/*
 * Shows the guild log in an infinite-scroll grid that grows as the player scrolls.
 * SetGuildNoticeList copies the entries of the GuildManager's guild log list that are not yet in
 * the grid, using the grid's row count as the cursor. Reaching the end of the grid sends
 * GS_GUILD_LOG_GET_REQ with the guild ID and the last known logID. No request is sent once SetMax
 * has marked the log complete, or within a second of the last refresh. Open clears that flag and
 * CloseProcess empties the grid.
 */
using UnityEngine;
using System;
using ScrollGrid;
using PROTOCOL;
using PROTOCOL.GAME;
using PROTOCOL.GAME.ID;
using PROTOCOL.FLATBUFFERS;
using System.Collections.Generic;
using NDream;
using FlatBuffers;

public class GuildLogDlg : UIForm
{
    public enum Components
    {
        Button_GuildLog = 0,
        Grid_GuildLogExtension,
    }

	#region Variable 
    List<object> ObjectList = new List<object>();

    ScrollGrid.InfinityGrid _grid; 

    /// <summary>
    /// The list last read in SetGuildNoticeList; RearOverCallback uses its final entry as the
    /// paging pivot.
    /// </summary>
    List<GuildLog> listGuildLog;

    /// <summary>
    /// Set by SetMax and cleared by Open; while it is true, scrolling to the end sends no request.
    /// </summary>
    bool _isMax = false;

    /// <summary>
    /// Time.time of the last SetGuildNoticeList call, used to throttle RearOverCallback.
    /// </summary>
    float _refreshTime = 0;

	#endregion

	#region MonoBehaviour 
	public override void BindUIControls()
	{
		base.BindUIControls();

		this.BindControl<Components>();

        _grid = GetControl<ScrollGrid.InfinityGrid>(Components.Grid_GuildLogExtension);
	} 

	public override void BindUIEvents()
	{
		base.BindUIEvents();
        BindEvent<UIButton>(Components.Button_GuildLog, Click_Close);
	}
	#endregion
	
	 public override void Init()
	 {
         base.Init();

         // The template is set up and hidden before _grid.Init receives it.
         _grid._serializeInfo.item.name = "GridItem_GuildLog";

	     _grid._serializeInfo.item.AddComponent<GridItem_GuildLog>();
	     _grid._serializeInfo.item.SetActive(false);

		 _grid.Init(ObjectList, _grid._serializeInfo.item);
         _grid.SetLimitOverCallback(FrontOverCallback, RearOverCallback);
	 }
	
	 public override void Open()
	 {
		 base.Open();
         _isMax = false;
	 }
	
	 public override void CloseProcess()
	 {
		 base.CloseProcess();

         if (null == UIFormManager.Instance.FindUIForm<GuildMenuDlg_new>("GuildMenuDlg_new"))
         {
             // Removes every row, so the next SetGuildNoticeList starts copying from index 0 of
             // the log list.
             _grid.RemoveRange(0, _grid._dataManager._TotalDataCount);
         }
         else
         {
             _grid.RemoveRange(0, _grid._dataManager._TotalDataCount);
         }
	 }

     public void SetMax()
     {
         _isMax = true;
     }

	 /// <summary>
	 /// The grid's row count is the cursor into the log list: with 20 rows and 35 entries, entries
	 /// 20 to 34 are appended at index 20. pivotLogID and addCount are only logged. The refresh
	 /// time is stamped even when the list is empty.
	 /// </summary>
	 public void SetGuildNoticeList(long pivotLogID, int addCount)
	 {
        WDebug.FLogWarning("GuildLogDlg.SetGuildNoticeList() pivotLogID[" + pivotLogID + "] addCount[" + addCount + "]");

		 _refreshTime = Time.time;

		 List<object> objectList = new List<object>();

		 listGuildLog = NrTSingleton<GuildManager>.Instance.GetGuild().GetGuildLogList();

		 if (listGuildLog.Count < 1)
		 {
             return;
		 }

		 int cur = _grid._dataManager._TotalDataCount;

		 for (int i = cur; i < listGuildLog.Count; ++i)
		 {
			 objectList.Add(new GridItem_GuildLog_Info(listGuildLog[i]));
		 }

		 _grid.InsertRange(cur, objectList);
	 }

     #region FrontOverCallback/RearOverCallback
     public void FrontOverCallback()
     {}
     public void RearOverCallback()
     {
         if (_isMax == true)
         {
             return;
         }

         // Limits requests to at most one per second after new data arrives.
         if (Time.time - _refreshTime < 1.0f)
         {
            return;
         }

        WDebug.FLogWarning("GuildLogDlg.RearOverCallback()");

         GuildLog lastLog = null;

         if (listGuildLog.Count > 0)
         {
             lastLog = listGuildLog[listGuildLog.Count - 1];
         }

         if (lastLog == null)
         {
            WDebug.FLogError("lastLog is null.");
             return;
         }

         System.Func<object> func = () =>
         {
             // Asks for entries after the last loaded logID of the user's guild.
             return GS_GUILD_LOG_GET_REQ.CreateGS_GUILD_LOG_GET_REQ(NFlatBufferBuilder.FBB, 
                                                                    NrTSingleton<User>.Instance.GUILDID,
                                                                    lastLog.logID, 0);
         };
         NFlatBufferBuilder.SendBytes<GS_GUILD_LOG_GET_REQ>(ePACKET_ID.GS_GUILD_LOG_GET_REQ, ePACKET_ID.GS_GUILD_LOG_GET_REQ, func, true);
     }
     #endregion

     private void Click_Close()
     {
         Close();
     }

}
