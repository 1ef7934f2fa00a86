/*
 * Shows the guild attendance dialog, which has a scrolling grid of reward tiers and a scrolling
 * grid of members. Set_listMembersGridItem takes a GS_GUILD_ATTENDANCETIME_GET_ACK and splits the
 * members into attended and absent. It sorts and numbers them, rebuilds the reward tiers through
 * Set_AttendanceList, stores the reset time and works out both scroll targets.
 * Update_GuildAttendanceList then copies those stored lists and indices into the grids and sets up
 * the buttons, so it must run after the Set method. On every UI update, UpdateTime either shows a
 * countdown to the reset time or, once that time has passed, asks for fresh data.
 */
using System.Collections.Generic;
using System;
using ValtaNix;
using UnityEngine;


public class GuildAttendanceDlg : UIForm
{
	/// <summary>
	/// Control names that BindControl&lt;Components&gt;() binds; GetControl, SetText and BindEvent
	/// then look controls up by these values.
	/// </summary>
	public enum Components
	{
		Label_Title,
		Button_Return,
		Button_Request,
		Label_Request,
		Button_Attendance,
		Label_Attendance,
		Label_Reset,
		Grid_AttendanceList,
		Grid_Members,
		Label_AttendanceList,
		Label_Members,
	}

	/// <summary>
	/// Reward-tier grid; its rows come from _listAttendanceListGridItem and hold
	/// GridItem_AttendanceListInfo objects.
	/// </summary>
	private ScrollGrid.InfinityGrid	_gridAttendanceList;
	/// <summary>
	/// Member grid; its rows come from _listMembersGridItem and hold GridItem_MembersInfo objects.
	/// </summary>
	private ScrollGrid.InfinityGrid	_gridMembers;

	/// <summary>
	/// Backing lists passed to each grid's Init. The Set_ methods rebuild them, and the Update_
	/// grid methods copy them into the grids.
	/// </summary>
	private List<object> _listAttendanceListGridItem = new List<object>();
	private List<object> _listMembersGridItem = new List<object>();

	private UILabel _resetTime;
	// 길드 출석부 초기화 시간
	private long _attendanceResetTime;

	/// <summary>
	/// Row index in the reward grid to scroll to, worked out in Set_AttendanceList.
	/// </summary>
	private int 	_jumpAttendanceMemberNum;
	/// <summary>
	/// Row index in the member grid to scroll to, worked out in Set_listMembersGridItem.
	/// </summary>
	private int 	_jumpAttendanceMyPosition;


	/// <summary>
	/// Set to true when the local user's entry counts as attended. Setting_UI then grays the
	/// attendance button instead of binding its click.
	/// </summary>
	private bool	_isAttendance = false;



	/// <summary>
	/// Per-update hook; both the countdown label and the refresh request are driven from here.
	/// </summary>
	public override void UIUpdate( )
	{
		UpdateTime();
	}

	/// <summary>
	/// Init dereferences the two grid fields cached here, so this binding must already have run.
	/// </summary>
	public override void BindUIControls()
	{
		base.BindUIControls();
		this.BindControl<Components>();

		_gridAttendanceList	= GetControl<ScrollGrid.InfinityGrid>(Components.Grid_AttendanceList);
		_gridMembers = GetControl<ScrollGrid.InfinityGrid>(Components.Grid_Members);
		_resetTime = GetControl<UILabel>(Components.Label_Reset);
	}

	public override void BindUIEvents()
	{
		base.BindUIEvents();
		this.BindEvent<UIButton>(Components.Button_Return, Click_Close);
	}

	/// <summary>
	/// For each grid, sets up the template row: renames it, attaches the row component, hides the
	/// template, then initialises the grid with its backing list.
	/// </summary>
	public override void Init()
	{
		base.Init();

		// ---------------출석 보상 리스트-------------------
		_gridAttendanceList._serializeInfo.item.name 		= "GridItem_AttendanceList";
		_gridAttendanceList._serializeInfo.item.AddComponent<GridItem_AttendanceList>();
		_gridAttendanceList._serializeInfo.item.SetActive(false);

		_gridAttendanceList.Init(_listAttendanceListGridItem, _gridAttendanceList._serializeInfo.item, new Type[0]);


		// ---------------길드원 출석 리스트-------------------
		_gridMembers._serializeInfo.item.name 		= "GridItem_Members";
		_gridMembers._serializeInfo.item.AddComponent<GridItem_Members>();

		_gridMembers._serializeInfo.item.SetActive(false);
		_gridMembers.Init( _listMembersGridItem , _gridMembers._serializeInfo.item, new Type[0] );
	}

	//--Open
	public override void Open()
	{
		// Only fills the localized titles. The attendance data arrives separately through
		// Set_listMembersGridItem.
		base.Open();

		// 길드 출석부
		SetText( Components.Label_Title, NTextManager.Instance.GetText( "UI_GUILD_ATTENDANCE" ) );
		// 길드 출석 보상
		SetText( Components.Label_AttendanceList, NTextManager.Instance.GetText( "GUILD_ATTENDANCE_REWARD" ) );
		// 출석부
		SetText( Components.Label_Members, NTextManager.Instance.GetText( "GUILD_ATTENDANCE_STATE" ) );
		// 초기화
		SetText( Components.Label_Request, NTextManager.Instance.GetText( "UI_ATTENDANCE_REQUEST" ) );
		// 출석
		SetText( Components.Label_Attendance, NTextManager.Instance.GetText( "UI_ATTENDANCE" ) );
	}

	//--Close
	public override void Close()
	{
		base.Close();
	}

	public override void Refresh()
	{
		base.Refresh();
	}


	//--------------------------------Click 이벤트-----------------------
	private void Click_Close()
	{
		PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);
		Close();
	}


	/// <summary>
	/// Sends the reset request only for sub-masters and higher ranks, and drops clicks that come
	/// within the throttle window.
	/// </summary>
	private void Click_AttendanceRequest()
	{
		PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);
		// Relies on rank ordering: the sub-master (rank 4) and every higher rank may request a
		// reset.
		if ((int)DEFINE.GuildDefine.eGUILD_MEMBER_RANK.eGUILD_MEMBER_RANK_SUB_MASTER <= global::User.Instance.GuildMemberRank)
		{
			// A stored value of zero means no earlier request, so the throttle check is skipped.
			if(global::User.Instance._guildAttendanceTimeRequestLimit != 0)
			{
		
				// Time elapsed since the last request. Example: last request at 1000, now 1030,
				// limit 60: 30 < 60, so the method returns without sending.
				long newDate = PublicMethod.GetDueDay_UTC(0) - global::User.Instance._guildAttendanceTimeRequestLimit;
				//쓰로틀링 걸리는시간
				if( (newDate) < Datas.ConstInfo.GuildAttendancetimeRequsetLimit )
				{
					return;
				}
			}
			// Stamps the time before sending, so further clicks inside the window are dropped.
			global::User.Instance._guildAttendanceTimeRequestLimit = PublicMethod.GetDueDay_UTC(0);


			// Sends the reset request with the user's UID and pairs it with the matching ACK id.
			FlatBuffers.NFlatBufferBuilder.SendBytes<PROTOCOL.FLATBUFFERS.GS_GUILD_ATTENDANCETIME_REQUEST_REQ>(PROTOCOL.GAME.ID.ePACKET_ID.GS_GUILD_ATTENDANCETIME_REQUEST_REQ, 
				PROTOCOL.GAME.ID.ePACKET_ID.GS_GUILD_ATTENDANCETIME_REQUEST_ACK, 
				() => {return PROTOCOL.FLATBUFFERS.GS_GUILD_ATTENDANCETIME_REQUEST_REQ.CreateGS_GUILD_ATTENDANCETIME_REQUEST_REQ(FlatBuffers.NFlatBufferBuilder.FBB, global::User.Instance.UID);},
				false);
			/// 출석부 초기화

		}
	}

	/// <summary>
	/// Asks the server to mark attendance. Nothing local changes here; the button only grays when a
	/// later member list shows the user as attended.
	/// </summary>
	private void Click_Attendance()
	{
		PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);
		/// 출석
		
		// Network에 요청
		FlatBuffers.NFlatBufferBuilder.SendBytes<PROTOCOL.FLATBUFFERS.GS_GUILD_MEMBER_ATTENDANCETIME_SET_REQ>(PROTOCOL.GAME.ID.ePACKET_ID.GS_GUILD_MEMBER_ATTENDANCETIME_SET_REQ, 
			PROTOCOL.GAME.ID.ePACKET_ID.GS_GUILD_MEMBER_ATTENDANCETIME_SET_ACK, 
			() => {return PROTOCOL.FLATBUFFERS.GS_GUILD_MEMBER_ATTENDANCETIME_SET_REQ.CreateGS_GUILD_MEMBER_ATTENDANCETIME_SET_REQ(FlatBuffers.NFlatBufferBuilder.FBB, global::User.Instance.UID, global::User.Instance.GUILDID, 0);},
			false);
		
	}



	// 길드의 출석부 정보
	public void Update_GuildAttendanceList()
	{
		// Both grid updates read the lists and jump indices prepared by Set_listMembersGridItem.
		// Setting_UI reads _isAttendance from the same pass.
		Update_MemberGrid();
		Update_AttendanceListGrid();

		// UI 셋팅
		Setting_UI();
	}



	// 출석 보상 List 셋팅
	// currentMemberNum : 출석 멤버수
	public void Set_AttendanceList( int currentMemberNum )
	{
		// Builds one row per reward table entry. A tier counts as reached when the attended count
		// is at least its AttendanceCheck.
		_listAttendanceListGridItem.Clear();
		List<Item> items = null;

		// Number of reward rows. It is also used below to clamp the scroll target.
		int loop = Datas.GuildAttendanceReward.Length;
		for (int i=0; i<loop; ++i)
		{
			Datas.GuildAttendanceRewardData data = Datas.GuildAttendanceReward.Get(i);

			// A fresh list for each row, so each info object has its own item list.
			items = new List<Item>();

			// 조건
			int memberNum = data.AttendanceCheck;

			// 보상
			for( int j = 0, Count = data.ItemKindLength ; j < Count ; ++j )
			{
				int itemKId 	= data.GetItemKind( j );
				int itemCount 	= data.GetItemCount( j );
				
				items.Add( new Item( itemKId, itemCount) );
			}

			// Example: threshold 10 with 10 attended gives true; with 9 attended it gives false.
			if (currentMemberNum >= memberNum)
			{
				_listAttendanceListGridItem.Add(new GridItem_AttendanceListInfo(items, memberNum, true));
			}
			else
			{
				_listAttendanceListGridItem.Add(new GridItem_AttendanceListInfo(items, memberNum, false));
			}
		}

		// 스크롤 위치 계산
		int maxNum = _listAttendanceListGridItem.Count;
		// Finds the first row whose threshold is at least the current count, targets the row
		// before it and clamps that to 0. With more than 3 rows it also caps the target at loop-3.
		// Example with thresholds 5,10,15,20,25 and 24 attended: index 4 becomes 3, then is capped
		// to 2. With 12 attended: index 2 becomes 1. If no row qualifies, the target keeps its
		// earlier value.
		for (int i = 0; i < maxNum; i++)
		{
			if ((_listAttendanceListGridItem[i] as GridItem_AttendanceListInfo)._memberNum >= currentMemberNum)
			{
				_jumpAttendanceMemberNum = i - 1;
				
				if(_jumpAttendanceMemberNum < 0)
				{	
					_jumpAttendanceMemberNum = 0;
				}
				
				// 출석부 바닥에 대면 위치가 맞지 않음 
				// 출석부 바닥과 현재 스크롤 대상이 보이는 위치가 2칸 이내
				if( loop > 3 && (loop - 3 < _jumpAttendanceMemberNum ))
				{
					_jumpAttendanceMemberNum = loop -3;
				}
				
				break;
			}
		}
	}

	// 길드원 길드 출석부 정보 받았을때..
	public void Set_listMembersGridItem(PROTOCOL.FLATBUFFERS.GS_GUILD_ATTENDANCETIME_GET_ACK ack)
	{
		// Rebuilds the member list from the ack. Unknown users and null entries are skipped.
		_listMembersGridItem.Clear();

		List<object> attendanceListInInfo = new List<object>();

		// 출석부에 없는 길드원
		List<object> attendanceListOutInfo = new List<object>();


		int maxNum = ack.GuildMemberAttendanceTimeLength;
		Int64 guildID = ack.GuildID;

		// 길드원 정보
		Guild guild = GuildManager.Instance.GetGuild();

		// With no guild, the member list stays empty and the reward list is not rebuilt. The reset
		// time and scroll steps below still run.
		if( guild != null )
		{
			for (int i = 0; i < maxNum; ++i)
			{
				// 패킷 데이터
				PROTOCOL.FLATBUFFERS.GUILDMEMBER_ATTENDANCETIME item = ack.GetGuildMemberAttendanceTime(i);
				
				if (null == item )
				{
					continue;
				}
				
				// 길드원 인포메이션
				GuildMember member = guild.GetMemberInfoFromPersonID((int)item.UserID);
				
				if (null == member)
				{
					continue;
				}
				
				// 출석부에 존재하는 길드원
				if( item.AttendanceTime > ack.StandardAttendanceTime )
				{
					// Reached only when AttendanceTime is strictly after
					// ack.StandardAttendanceTime; an equal time goes to the absent list. A match
					// on the local UID marks _isAttendance.
					if( item.UserID == global::User.Instance.UID )
					{
						_isAttendance = true;
					}

					// Stores the name, the attendance time, the attended flag and the rank as an
					// int.
					attendanceListInInfo.Add(new GridItem_MembersInfo(member.GetCharName(),
					                                                  item.AttendanceTime,
					                                                  true, 0,
					                                                  (int)member.GetRank() ));
				}
				else
				{
					attendanceListOutInfo.Add(new GridItem_MembersInfo(member.GetCharName(),
					                                                   item.AttendanceTime,
					                                                   false, 0, 
					                                                   (int)member.GetRank() ) );

				}
			}

			// 시간 순 정렬
			attendanceListInInfo.Sort(
				delegate(object first, object second)
				{
					// Attended members are ordered ascending by attendance time, earliest first.
					return (first as GridItem_MembersInfo)._attendanceTime.CompareTo((second as GridItem_MembersInfo)._attendanceTime);
				}
			);

			attendanceListOutInfo.Sort(
				delegate(object first, object second)
				{
					// Absent members are ordered descending by rank value because of the negation.
					// Example: ranks 4 and 1 give 4 first.
					return -(first as GridItem_MembersInfo)._guildRank.CompareTo((second as GridItem_MembersInfo)._guildRank);
				}
			);

			// _memberList에 넣는다
			_listMembersGridItem.AddRange(attendanceListInInfo);
			// Attended rows come first, then absent rows.
			_listMembersGridItem.AddRange(attendanceListOutInfo);


			// 넘버링 다시 셋팅
			int membersNum = _listMembersGridItem.Count;
			// Numbers are 1-based across the combined list, so absent members follow on after the
			// attended count.
			for( int i = 0; i < membersNum; i++)
			{
				if( _listMembersGridItem[i] is GridItem_MembersInfo )
				{
					( _listMembersGridItem[i] as GridItem_MembersInfo)._attendanceNumber = i + 1;
				}
			}


			// 출석 보상 List 셋팅
			Set_AttendanceList(attendanceListInInfo.Count);
		}



		// 길드 출석부 초기화 시간
		_attendanceResetTime = ack.UpdateAttendanceTime;

		// 스크롤 위치 계산
		int Count = _listMembersGridItem.Count;
		// Only with more than 6 rows: targets the last attended index, moves it back by (6 -
		// absent count) when fewer than 6 are absent, and clamps it at 0. Example: 10 attended and
		// 2 absent gives 9 - 4 = 5. Otherwise the earlier target is kept.
		if(Count > 6)
		{
			int length = attendanceListInInfo.Count;
			_jumpAttendanceMyPosition = length - 1;

			int testNum = attendanceListOutInfo.Count;

			if( testNum < 6 )
			{
				_jumpAttendanceMyPosition = _jumpAttendanceMyPosition - (6 - testNum);
			}

			if( _jumpAttendanceMyPosition < 0 )
			{
				_jumpAttendanceMyPosition = 0;
			}
		}
	}


	/// <summary>
	/// Replaces every grid row with the current member list, then scrolls to the stored position.
	/// </summary>
	private void Update_MemberGrid()
	{
		_gridMembers.RemoveRange( 0, _gridMembers._dataManager._TotalDataCount );

		List<object>	dataList = new List<object>();
		
		for (int i=0;i<_listMembersGridItem.Count;i++)
		{
			dataList.Add(_listMembersGridItem[i]);
		}
		
		_gridMembers.InsertRange( 0, dataList );

		_gridMembers.JumpOnTarget( _jumpAttendanceMyPosition );
	}

	
	/// <summary>
	/// Same replace-and-jump as the member grid, using the reward rows and their jump index.
	/// </summary>
	private void Update_AttendanceListGrid()
	{
		_gridAttendanceList.RemoveRange( 0, _gridAttendanceList._dataManager._TotalDataCount );
		
		List<object>	dataList = new List<object>();

		for (int i=0; i<_listAttendanceListGridItem.Count; ++i)
		{
			dataList.Add(_listAttendanceListGridItem[i]);
		}
		_gridAttendanceList.InsertRange( 0, dataList );

		_gridAttendanceList.JumpOnTarget( _jumpAttendanceMemberNum);
	}
	
	
	
	/// <summary>
	/// Does nothing until Label_Reset is bound. While the reset time has passed, a GET request goes
	/// out on every update, until a new ack moves _attendanceResetTime forward. Otherwise it shows
	/// the time left.
	/// </summary>
	private void UpdateTime()
	{
		if (null != _resetTime)
		{
			// 요청시간 이후이면 갱신
			if (_attendanceResetTime < PublicMethod.GetDueDay_UTC(0))
			{
				// Network에 요청
				FlatBuffers.NFlatBufferBuilder.SendBytes<PROTOCOL.FLATBUFFERS.GS_GUILD_ATTENDANCETIME_GET_REQ>(PROTOCOL.GAME.ID.ePACKET_ID.GS_GUILD_ATTENDANCETIME_GET_REQ, 
					PROTOCOL.GAME.ID.ePACKET_ID.GS_GUILD_ATTENDANCETIME_GET_ACK, 
					() => {return PROTOCOL.FLATBUFFERS.GS_GUILD_ATTENDANCETIME_GET_REQ.CreateGS_GUILD_ATTENDANCETIME_GET_REQ(FlatBuffers.NFlatBufferBuilder.FBB, global::User.Instance.UID);},
					false);
			}
			else
			{
				// UI 표시
				string str = PublicMethod.leftUTCString(_attendanceResetTime);
				_resetTime.text = str;
			}
		}
	}

	/// <summary>
	/// Below sub-master, the reset button is hidden and the attendance button is moved to x = 0.
	/// Otherwise the reset click is bound.
	/// </summary>
	private void Setting_UI()
	{
		// 관리자 이상만 가능한 버튼
		if ((int)DEFINE.GuildDefine.eGUILD_MEMBER_RANK.eGUILD_MEMBER_RANK_SUB_MASTER <= User.Instance.GuildMemberRank)
		{
			this.BindEvent<UIButton>(Components.Button_Request, Click_AttendanceRequest);
		}
		else
		{
			// 보이지 않게
			SetActive(Components.Button_Request, false);
			
			// 위치 조정
			Vector3 pos = GetControl<UISprite>(Components.Button_Attendance).gameObject.transform.localPosition;
			pos.x = 0;
			GetControl<UISprite>(Components.Button_Attendance).gameObject.transform.localPosition = pos;
		}




		// 출석했을때
		if( _isAttendance == true )
		{
			// Already attended: the button is shown gray and no attendance click is bound here.
			GetControl<UISprite>(Components.Button_Attendance).gray = true;
		}
		else
		{
			this.BindEvent<UIButton>(Components.Button_Attendance, Click_Attendance);
		}

	}

}
