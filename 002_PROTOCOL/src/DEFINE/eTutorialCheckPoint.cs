// Written from its callers: only the members they read.
namespace DEFINE
{
    public enum eTutorialCheckPoint
    {
        OPEN_CACHE_COMPLETE = 0,
        PACKAGE_OPEN_COMPLETE = 1,
    }
}
