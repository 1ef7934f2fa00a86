// Written from its callers: only the members they read.
namespace DEFINE
{
    /// <summary>Bits of a carrier status, the same as those of an isle.</summary>
    public static class CARRIER_STATUS
    {
        public const int SHIELD = ISLE_STATUS.SHIELD;
        public const int ASSAULT = ISLE_STATUS.ASSAULT;
        public const int SHIELD_SYSTEM = ISLE_STATUS.SHIELD_SYSTEM;
    }
}
