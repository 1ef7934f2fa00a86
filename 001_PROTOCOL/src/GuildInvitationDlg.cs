/*
 * Lists users for guild invitation in an infinity scroll grid fed from ObjectList.
 * SetGuildInfoList appends each arriving page, while SetGuildDetailInfo replaces the whole list
 * and resets paging. Reaching the end of the scroll calls RearOverCallback, which requests the
 * next page. SetInvitedUser marks matching rows, and CloseProcess empties the grid and the paging.
 */
using System.Collections.Generic;

public class GuildInvitationDlg : UIForm
{
	public enum Components
	{
		Button_Return,
		Grid_UserList,
		ScrollView_UserList
	}

	private ScrollGrid.InfinityGrid _grid;

	private short _curPage;

	private short _maxPage;

	private List<object> ObjectList = new List<object>();

	public override void BindUIControls()
	{
		base.BindUIControls();
		BindControl<Components>();
		_grid = GetControl<ScrollGrid.InfinityGrid>(Components.Grid_UserList);
	}

	public override void BindUIEvents()
	{
		base.BindUIEvents();
		BindEvent<UIButton>(Components.Button_Return, Click_Exit);
	}

	public override void Init()
	{
		base.Init();
		// The template row is named, given its row component and hidden before the grid uses it;
		// the panel is updated once after setup.
		_grid._serializeInfo.item.name = "GridItem_GuildInviteUserList";
		_grid._serializeInfo.item.AddComponent<GridItem_GuildInviteUserList>();
		_grid._serializeInfo.item.SetActive(value: false);
		_grid.Init(ObjectList, _grid._serializeInfo.item);
		_grid.SetLimitOverCallback(FrontOverCallback, RearOverCallback);
		GetControl<UIPanel>(Components.ScrollView_UserList).Update();
	}

	public override void Open()
	{
		base.Open();
	}

	public override void CloseProcess()
	{
		base.CloseProcess();
		_grid.RemoveRange(0, _grid._dataManager._TotalDataCount);
		_curPage = 0;
		_maxPage = 0;
	}

	public void SetGuildInfoList(short i_curPage, short i_maxPage, short i_userCount, List<object> i_list)
	{
		// An empty page shows a no-result popup, but the page numbers are still stored and the
		// empty list appended.
		if (i_list.Count == 0)
		{
			PopUpAlarmDlg alarmDlg = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>("PopUpAlarmDlg");
			alarmDlg.Set(ValtaNix.NTextManager.Instance.GetText("ERROR_SEARCH_NO_RESULT"), "Round_Alarm", UICom_AlarmInfo.ALARM_TYPE.NONE, "Atlas_Common", string.Empty);
		}
		int totalDataCount = _grid._dataManager._TotalDataCount;
		_curPage = i_curPage;
		_maxPage = i_maxPage;
		// New users go after the rows already present, so pages build up in order.
		_grid.InsertRange(totalDataCount, i_list);
	}

	public void SetInvitedUser(long TUserID)
	{
		// Only rows currently held by rolling objects are checked; each one whose user info has a
		// matching _uid is marked invited.
		foreach (ScrollGrid.RollingObject rollingObj in _grid._rollingObjManager.RollingObjList)
		{
			GridItem_GuildInviteUserList userRow = rollingObj._obj.GetComponent<GridItem_GuildInviteUserList>();
			if (!(userRow == null) && userRow._gridUserinfo != null && userRow._gridUserinfo._uid == TUserID)
			{
				userRow.SetInvited();
			}
		}
	}

	public void SetGuildDetailInfo(List<object> i_list)
	{
		_curPage = 0;
		_maxPage = 0;
		// Clears all rows and paging, inserts the given list from the start and resets the scroll
		// position.
		_grid.RemoveRange(0, _grid._dataManager._TotalDataCount);
		_grid.InsertRange(0, i_list);
		UIUpdate();
		_grid.GetUIScrollViewEx().ResetPosition();
	}

	public void FrontOverCallback()
	{
	}

	public void RearOverCallback()
	{
		// The page number advances first and is requested only while it does not pass _maxPage.
		// With _curPage 2 and _maxPage 3, page 3 is requested; at the next call 4 exceeds 3 and
		// nothing is sent.
		_curPage++;
		if (_maxPage >= _curPage)
		{
			System.Func<object> createPacket = () => PROTOCOL.FLATBUFFERS.GS_GUILD_INVITE_USER_LIST_REQ.CreateGS_GUILD_INVITE_USER_LIST_REQ(FlatBuffers.NFlatBufferBuilder.FBB, _curPage, 0, default(FlatBuffers.VectorOffset));
			FlatBuffers.NFlatBufferBuilder.SendBytes<PROTOCOL.FLATBUFFERS.GS_GUILD_INVITE_USER_LIST_REQ>(PROTOCOL.GAME.ID.ePACKET_ID.GS_GUILD_INVITE_USER_LIST_REQ, PROTOCOL.GAME.ID.ePACKET_ID.GS_GUILD_INVITE_USER_LIST_ACK, createPacket, true);
		}
	}

	private void Click_Exit()
	{
		Close();
	}

	private void Click_Search()
	{
	}
}
