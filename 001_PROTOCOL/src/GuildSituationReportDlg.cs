/*
 * Lists the guild's battle reports in an infinite scroll grid. Open calls Refresh, which rebuilds
 * the grid from the guild's whole battle list and leaves out reports for which leftUTCDueDay of
 * CompleteTime is zero or less. When scrolling passes the end, RearOverCallback moves _curPage
 * forward and, while it is below _maxPage, sends a battle report request for that page.
 * SetBattleReportList then appends that page's slice of the guild list. Init and CloseProcess set
 * both page counters back to 0.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 길드 상황 보고서 화면 ...!
/// </summary>
public class GuildSituationReportDlg : UIForm
{
	public enum Components
	{
		Label_Title,
		Button_Return,
		Grid_SituationReport,
	}

	ScrollGrid.InfinityGrid _grid = null;
	
	/// <summary>
	/// The same list is given to _grid.Init and is cleared and filled again by each Refresh.
	/// </summary>
	List<object>	listGridItem = new List<object>();
	short			_curPage;
	short			_maxPage;

    public override void BindUIControls()
    {
        base.BindUIControls();
        this.BindControl<Components>();
		
		_grid = GetControl<ScrollGrid.InfinityGrid>((int)Components.Grid_SituationReport);
    }

    public override void BindUIEvents()
    {
        base.BindUIEvents();
		BindEvent<UIButton>(Components.Button_Return, Click_Exit);
    }

    public override void Init()
    {
        base.Init();

		_curPage	= 0;
		_maxPage	= 0;

		_grid._serializeInfo.item.name = "GridItem_GuildBattleList";
		_grid._serializeInfo.item.AddComponent<GridItem_GuildBattleList>();
		// The template is hidden, so only the row copies made by the grid appear.
		_grid._serializeInfo.item.SetActive(false);

		_grid.Init(listGridItem, _grid._serializeInfo.item);

		// Only the rear callback does anything. Reaching the front of the list has no effect.
		_grid.SetLimitOverCallback(FrontOverCallback, RearOverCallback);

	}

    public override void Open()
    {
        base.Open();
		Refresh();
	}

    public override void Refresh()
    {
		base.Refresh();

		// Both the local list and the grid's data are emptied before the refill, so rows are not
		// duplicated.
		listGridItem.Clear();
		_grid.RemoveRange (0, _grid._dataManager._TotalDataCount);

		List<GuildBattleReport> shortList = NrTSingleton<GuildManager>.Instance.GetGuild().GetGuildBattleList();
		for( int i = 0; i < shortList.Count; ++i ) {
			// Reports with zero or fewer days left are left out of the grid.
			if( PublicMethod.leftUTCDueDay( shortList[i].CompleteTime ) <= 0 ) {
				continue;
			}
			
			listGridItem.Add( new GridItem_GuildBattleInfo( shortList[i], this ) );
		}

		_grid.InsertRange(0,listGridItem);
		// The panel is updated before ResetPosition, so the scroll resets against the newly
		// inserted rows.
		_grid.GetUIPanel().Update();
		_grid.GetUIScrollViewEx().ResetPosition();
	}

    public override void CloseProcess()
    {
		base.CloseProcess();

		_grid.RemoveRange(0, _grid._dataManager._TotalDataCount);
		_curPage	= 0;
		_maxPage	= 0;
    }

	/// <summary>
	/// Appends after the rows already in the grid. Only list indices from i_curPage ×
	/// GuildBattleReportPagerMax up to, but not including, the next page's start are used. For
	/// example, with a pager max of 10 and page 2, that is indices 20 to 29. Expired reports in
	/// that range are skipped.
	/// </summary>
	public void SetBattleReportList( short i_curPage, short i_maxPage, short i_ReportCout )
	{
		int index = _grid._dataManager._TotalDataCount;

		_curPage	= i_curPage;
		_maxPage	= i_maxPage;
		
		List<object> addList = new List<object>();

		List<GuildBattleReport> battleReports = NrTSingleton<GuildManager>.Instance.GetGuild().GetGuildBattleList();
		for(int i = 0; i < battleReports.Count; ++i)
		{
			if(i < i_curPage * Datas.ConstInfo.GuildBattleReportPagerMax)
			{
				continue;
			}

			if(i >= (i_curPage + 1) * Datas.ConstInfo.GuildBattleReportPagerMax)
			{
				break;
			}
			
			if( PublicMethod.leftUTCDueDay( battleReports[i].CompleteTime ) <= 0 ) {
				continue;
			}
			
			addList.Add(new GridItem_GuildBattleInfo(battleReports[i], this));
		}

		_grid.InsertRange(index, addList);		
	}

	public void FrontOverCallback()
	{
	}

	public void SetMaxPage(short maxPage)
	{
		_maxPage    = maxPage;
	}

	public void RearOverCallback()
	{
		// The page is advanced before the check. With _maxPage 3, moving from page 2 to page 3
		// sends nothing, and _curPage stays at 3.
		++_curPage;
		// 마지막 페이지
		if(_maxPage <= _curPage)
		{
			return;
		}

		// 요청
		System.Func<object> funcRequest = () =>
		{
			// The lambda reads _curPage and GUILDID when it is invoked, and builds the request for
			// that page.
			object byteRequest = PROTOCOL.FLATBUFFERS.GS_GUILD_BATTLE_REPORT_REQ.CreateGS_GUILD_BATTLE_REPORT_REQ(FlatBuffers.NFlatBufferBuilder.FBB, _curPage, NrTSingleton<User>.Instance.GUILDID);
			return byteRequest;
		};

		// Sends GS_GUILD_BATTLE_REPORT_REQ and waits for GS_GUILD_BATTLE_REPORT_ACK, using the
		// bytes that funcRequest builds.
		FlatBuffers.NFlatBufferBuilder.SendBytes<PROTOCOL.FLATBUFFERS.GS_GUILD_BATTLE_REPORT_REQ>(PROTOCOL.GAME.ID.ePACKET_ID.GS_GUILD_BATTLE_REPORT_REQ, PROTOCOL.GAME.ID.ePACKET_ID.GS_GUILD_BATTLE_REPORT_ACK, funcRequest, true);
	}

	/** 이벤트 핸들러 */
	void Click_Exit()
	{
		//* 작은 버튼 클릭 음..
		PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);

		// Closes this dialog by its form name. Its CloseProcess clears the grid and the page
		// counters.
		UIFormManager.Instance.CloseUIForm<GuildSituationReportDlg>("GuildSituationReportDlg");
	}

}
