// Written from its callers: only the members they read.
namespace DEFINE
{
    public enum eITEM_USETYPE_ADDVIPPOINT
    {
        ADDVIPPOINT = 0,
    }
}
