// Written from its callers: only the members they read.
namespace DEFINE
{
    public enum BATTLE_TYPE
    {
        BATTLE_TYPE_GUILD_BUILDING = GameDefine.eBATTLE_TYPE.GUILD_BUILDING_ATTACK,
    }
}
