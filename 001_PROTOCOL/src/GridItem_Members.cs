using UnityEngine;
using ValtaNix;
using DEFINE;

/// <summary>
/// Row data of GridItem_Members: one guild member of the attendance book, whether the member
/// checked in today (and when), the member's place in the list and guild rank.
/// </summary>
public class GridItem_MembersInfo : InfinityGridItemInfo
{
	public string _name;
	public long _attendanceTime;
	public bool _isAttendance;
	public int _attendanceNumber;
	public int _guildRank;

	public GridItem_MembersInfo(string name, long attendanceTime, bool isAttendance, int attendanceNumber, int guildRank)
	{
		_name = name;
		_attendanceTime = attendanceTime;
		_isAttendance = isAttendance;
		_attendanceNumber = attendanceNumber;
		_guildRank = guildRank;
	}
}

/// <summary>
/// A member row of the attendance book: number, rank icon, name, and for a member who checked
/// in the check mark and how long ago.
/// </summary>
public class GridItem_Members : InfinityGridItem
{
	public enum Components
	{
		Label_Number,
		Sprite_Rank,
		Label_Name,
		Sprite_Attendance,
		Label_Time,
	}

	private GridItem_MembersInfo _info = null;

	public override void BindControls()
	{
		base.BindControls();

		this.BindControl<Components>();
	}

	public override void SetGridData(object[] obj)
	{
		base.SetGridData(obj);

		_info = obj[1] as GridItem_MembersInfo;
		if (null == _info)
			return;

		SetText(Components.Label_Number, _info._attendanceNumber.ToString());
		SetSprite(Components.Sprite_Rank, ((GuildDefine.eGUILD_MEMBER_RANK)_info._guildRank).GetSpriteName(), false);
		SetText(Components.Label_Name, _info._name);

		SetActive(Components.Sprite_Attendance, _info._isAttendance);
		SetText(Components.Label_Time, _info._isAttendance ? PublicUIMethod.GetRelativeTimeString(_info._attendanceTime) : string.Empty);
	}
}
