// Written from its callers: only the members they read.
namespace DEFINE
{
    public enum TIMELIMITCHECKTYPE
    {
        TIMELIMITCHECKTYPE_GUILD_JOIN = 0,
    }
}
