// Written from its callers: only the members they read.
namespace DEFINE
{
    public enum BUILDING
    {
        CASTLE = 1,
        DOCK = 8,
    }
}
