// Written from its callers: only the members they read.
namespace DEFINE
{
    public enum DEF_BUILDING
    {
        DEF_01 = 1,
    }
}
