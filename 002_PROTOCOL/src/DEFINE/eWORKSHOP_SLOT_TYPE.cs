// Written from its callers: the workshop slot kinds, in the order the workshop opens them.
namespace DEFINE
{
    public enum eWORKSHOP_SLOT_TYPE
    {
        SPACE = 0,
        METAL = 1,
        CHEMICAL = 2,
        PARTS = 3,
        FIREARMS = 4,
        MISSILE = 5,
    }
}
