// Written from its callers: only the members they read.
namespace DEFINE
{
    public enum eSHOP_ITEM_TYPE
    {
        SHOP_ITEM_TYPE_ACCELERATE = 2,
    }
}
