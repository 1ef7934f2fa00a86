// Written from its callers: only the members they read.
namespace DEFINE
{
    public enum eBUILD_STATE
    {
        GUILD_CHECK_ON = 0,
    }
}
