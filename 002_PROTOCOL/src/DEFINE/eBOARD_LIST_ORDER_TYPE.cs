// Written from its callers: only the members they read.
namespace DEFINE
{
    public enum eBOARD_LIST_ORDER_TYPE
    {
        eBOARD_LIST_ORDER_OLD = 0,
        eBOARD_LIST_ORDER_NEW = 1,
    }
}
