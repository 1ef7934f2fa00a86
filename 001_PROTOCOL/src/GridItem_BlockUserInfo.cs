/*
 * Holds one blocked user's id, name, guild, level, portrait id and selection flag.
 */
using UnityEngine;

public class GridItem_BlockUserInfo : InfinityGridItemInfo
{
	public bool _bSelect;
	public long _userID;
	public string _lordName = string.Empty;
	public string _guildNickname = string.Empty;
	public int _level;
	public int _ImageID;

	public GridItem_BlockUserInfo(bool bSelect, long userID, string lordName, string guildnickname, int level, int imageid)
	{
		_bSelect = bSelect;
		_userID = userID;
		_ImageID = imageid;
		_level = level;
		_guildNickname = guildnickname;
		_lordName = lordName;
	}

	/// <summary>
	/// Builds the info from a block list member, which always starts unselected.
	/// </summary>
	public GridItem_BlockUserInfo(BlockList.BlockMember member)
	{
		_bSelect = false;
		_ImageID = member.imageID;
		_userID = member.userID;
		_lordName = member.lordName;
		_guildNickname = member.guildName;
		_level = member.level;
	}
}
