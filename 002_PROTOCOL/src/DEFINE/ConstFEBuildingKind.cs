// Written from its callers: only the members they read.
namespace DEFINE
{
    public static class ConstFEBuildingKind
    {
        public const int HEADQUARTERS = 1;
    }
}
