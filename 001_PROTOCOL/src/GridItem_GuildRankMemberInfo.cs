/*
 * Holds one guild ranking row for a grid: member name, ranking, uid, image id, profile path,
 * member rank, contribution and rate. The constructor sets all of them, and they stay as public
 * fields.
 */
using DEFINE;

public class GridItem_GuildRankMemberInfo : InfinityGridItemInfo
{
    public string _userName;
    public int _ranking;
    public long _uid;
    public short _imgID;
    public string _profilePath;
    public GuildDefine.eGUILD_MEMBER_RANK _memberRank;
    public long _contribute;
    public double _rate;

    public GridItem_GuildRankMemberInfo(string userName, int ranking, long uid, short imgID, string profilePath, GuildDefine.eGUILD_MEMBER_RANK rank, long contribute, double rate)
    {
        _userName = userName;
        _ranking = ranking;
        _uid = uid;
        _imgID = imgID;
        _profilePath = profilePath;
        _memberRank = rank;
        _contribute = contribute;
        _rate = rate;
    }
}
