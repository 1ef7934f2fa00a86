// Written from its callers: only the members they read.
namespace DEFINE
{
    public enum eRESOURCE_PAY_KIND
    {
        RESOURCE_PAY_KIND_NO = 0,
    }
}
