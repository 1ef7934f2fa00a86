// Written from its callers: only the members they read.
namespace DEFINE
{
    public enum eCOMMAND_CATEGORY
    {
        SQUADRON_CREATE = 0,
        MISSILE_CREATE = 1,
    }
}
