// Written from its callers: only the members they read.
namespace DEFINE
{
    public enum eVIP_LEVEL
    {
        VIP3 = 3,
    }
}
