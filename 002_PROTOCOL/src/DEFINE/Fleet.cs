// Written from its callers: the slot counts of one fleet (ship group), the same as the ship group maxima.
namespace DEFINE
{
    public static class Fleet
    {
        public const int SHIP_TOTAL = GameDefine.SHIPGROUP_SHIP_NUM_MAX;
        public const int SQUADRON_MAX = GameDefine.SHIPGROUP_SQUADRON_NUM_MAX;
    }
}
