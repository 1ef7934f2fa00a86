// Written from its callers: only the members they read.
namespace DEFINE
{
    public enum eBUILDING_KIND
    {
        BUNKER = 63,
        SHIP_YARD = 7,
        RECRUIT = 100,
    }
}
