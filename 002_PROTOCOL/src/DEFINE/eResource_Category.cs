// Written from its callers: only the members they read.
namespace DEFINE
{
    public enum eResource_Category
    {
        CATEGORY_BUILDING = 0,
    }
}
