// Written from its callers: only the members they read.
namespace DEFINE
{
    public enum GUILD_GRADE
    {
        MANAGE = GuildDefine.eGUILD_MEMBER_RANK.eGUILD_MEMBER_RANK_OFFICER,
    }
}
