// Written from its callers: only the members they read.
namespace DEFINE
{
    public enum BUILDTYPE
    {
        fortress_fence = 7,
    }
}
