// Written from its callers: only the members they read.
namespace DEFINE
{
    public enum ConstFEBuildingKind
    {
        HEADQUARTERS = 1,
    }
}
