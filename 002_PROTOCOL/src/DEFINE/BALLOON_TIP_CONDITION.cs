// Written from its callers: only the members they read.
namespace DEFINE
{
    public enum BALLOON_TIP_CONDITION
    {
        FIRST_TRACKING_END = 0,
    }
}
