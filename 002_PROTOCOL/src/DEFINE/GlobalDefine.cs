// Written from its callers: only the members they read.
namespace DEFINE
{
    public static class GlobalDefine
    {
        public enum eBUILDING_ASSET
        {
            GUILD_OCC_ISLE = 0,
            ISLE = 1,
            BASE = 2,
            RESOURCE = 3,
            GUILDMIN = 4,
            GUILD_OCC_BULIDING = 5,
            MONSTERHOUSE = 6,
        }

        public enum eWORK_MOVE_TYPE
        {
            CAPSULE = 0,
        }
    }
}
