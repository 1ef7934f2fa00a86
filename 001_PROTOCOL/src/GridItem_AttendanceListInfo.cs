/*
 * Holds one attendance row: the caller's item list (replacing the empty default), a member count
 * and a completion flag.
 */
using Datas;
using System.Collections.Generic;

public class GridItem_AttendanceListInfo : InfinityGridItemInfo
{
	public List<Item> _attendanceListItems = new List<Item>();
	public int _memberNum;
	public bool _isComplete;

	public GridItem_AttendanceListInfo(List<Item> attendanceListItem, int memberNum, bool isComplete)
	{
		_memberNum = memberNum;
		_isComplete = isComplete;
		_attendanceListItems = attendanceListItem;
	}
}
