// Written from its callers: only the members they read.
namespace DEFINE
{
    public enum eCOMMAND_TYPE_ID
    {
        SQUADRON_PRODUCTION = 0,
    }
}
