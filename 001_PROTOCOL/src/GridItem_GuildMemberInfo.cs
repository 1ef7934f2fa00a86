/*
 * Holds the data one guild-member grid row needs: guild id, member list, rank byte, nickname, rank
 * tag and a flag that asks the row to show its rank-tag input. Both count methods read _memberList
 * directly, so it must be non-null before either is called.
 */
using System.Collections.Generic;
using DEFINE;

public class GridItem_GuildMemberInfo : InfinityGridItemInfo
{
    public byte _memberrank;
    public long _guildID;
    public List<GuildMember> _memberList;

    public string _guildNickName = string.Empty;
    public string _guildRankTag = string.Empty;

    public bool _bDisplayInput;

    public GridItem_GuildMemberInfo(long guildID, List<GuildMember> memberList, byte memberrank, string guildNickName, string guildRankTag)
    {
        _memberList = memberList;
        _memberrank = memberrank;
        _guildNickName = guildNickName;
        _guildRankTag = guildRankTag;

        // Starts false; GridItem_GuildMemberList.ShowHideInput shows the tag input only while this
        // is true.
        _bDisplayInput = false;

        _guildID = guildID;
    }

    public int GetMemberCount()
    {
        return _memberList.Count;
    }

    /// <summary>
    /// 온라인 멤버 카운터 리턴
    /// </summary>
    /// <returns></returns>
    public int GetOnlineUserCount()
    {
        int iUserCount = 0;

        for(int i=0; i< _memberList.Count; ++i)
        {
            // A member counts as online only when m_i8IsOnline is exactly 1; any other value
            // counts as offline.
            if(_memberList[i].m_i8IsOnline == 1)
            {
                iUserCount++;
            }
        }
        return iUserCount;
    }
}
