// Written from its callers: only the members they read.
namespace DEFINE
{
    public enum eERROR_APPLICATION
    {
        ACK_FAIL_NOT_COMPLETE_RESEARCH = 0,
        ACK_FAIL_NO_EMPTY_PLATE = 1,
    }
}
