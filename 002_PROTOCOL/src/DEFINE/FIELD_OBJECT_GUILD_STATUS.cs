// Written from its callers: only the members they read.
namespace DEFINE
{
    public enum FIELD_OBJECT_GUILD_STATUS
    {
        COMPLETE = 0,
        NO_LOCATION = 1,
        WAIT = 2,
    }
}
