// Written from its callers: only the members they read.
namespace DEFINE
{
    /// <summary>Bits of an isle status.</summary>
    public static class ISLE_STATUS
    {
        public const int SHIELD = 1;
        public const int ASSAULT = 2;
        public const int SHIELD_SYSTEM = 4;
    }
}
