// Written from its callers: only the members they read.
namespace DEFINE
{
    public enum eITEMUSE_TYPE
    {
        USETYPE_WEAPON = 0,
        USETYPE_HEAD = 1,
        USETYPE_ARMOR = 2,
        USETYPE_CANON = 1003,
    }
}
