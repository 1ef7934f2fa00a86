// Written from its callers: only the members they read.
namespace DEFINE
{
    public enum eWORK_INFO
    {
        WORK_INFO_0 = 0,
        WORK_INFO_1 = 1,
    }
}
