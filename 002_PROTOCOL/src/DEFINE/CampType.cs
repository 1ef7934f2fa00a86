// Written from its callers: only the members they read.
namespace DEFINE
{
    public enum CampType
    {
        DEFENDER = 0,
        ATTACKER = 1,
    }
}
