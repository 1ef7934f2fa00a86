// Written from its callers: the ranking set kinds, in the order of the ranking tabs (rankTap).
namespace RANKING
{
    public enum RANK_TYPE
    {
        RANK_GUILD_BATTLEPOWER = 0,
        RANK_GUILD_UNITKILL = 1,
        RANK_GUILD_UNITKILL_EMPRIE = 2,
        RANK_GUILD_OCCUPATIONPOINT = 3,
        RANK_LORD_BATTLEPOWER = 4,
        RANK_LORD_BATTLEPOWER_EQUIPMENT = 5,
        RANK_LORD_UNITKILL = 6,
        RANK_LORD_UNITKILL_EMPIRE = 7,
        RANK_LORD_CASTLELEVEL = 8,
        RANK_LORD_LEVEL = 9,
        RANK_LORD_TRADEPRICE = 10,
    }
}
