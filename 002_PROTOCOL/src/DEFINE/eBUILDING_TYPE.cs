// Written from its callers: only the members they read.
namespace DEFINE
{
    public enum eBUILDING_TYPE
    {
        IB_RS = 0,
    }
}
