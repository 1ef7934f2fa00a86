// Written from its callers: only the members they read.
namespace DEFINE
{
    public enum ARRANGE
    {
        DOCK = 0,
        BUNKER = 1,
    }
}
