// Written from its callers: only the members they read.
namespace DEFINE
{
    /// <summary>Equipment tiers run 0 to MAX: seven tier glows.</summary>
    public enum EQUIP_TIER
    {
        MAX = 6,
    }
}
