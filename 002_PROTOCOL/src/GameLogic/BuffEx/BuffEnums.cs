/*
 * Declares int-backed buff enums; several members are aliases that share another member's value.
 */
namespace GameLogic.BuffEx
{
    public enum eBUFF_HOLDER : int
    {
        SYSTEM = 0,
        GUILD = 1,
        USER = 2,
        SHIP = 3,
        CARRIER = 4,
        SQUADRON = 5,
        /// <summary>
        /// These five names alias USER, SHIP, CARRIER and SQUADRON and add no values.
        /// </summary>
        HOLDER_USER = USER, BH_USER = USER, BH_SHIP = SHIP, BH_CARRIER = CARRIER, BH_SQUDRON = SQUADRON,
    };
    public enum eBUFF_SITUATION : int
    {
        /// <summary>
        /// NONE starts at 1, not 0, and each member through FROM_CARRIER (32768) is a distinct
        /// single bit, so those members can be OR-combined.
        /// </summary>
        NONE = 1,
        ATTACKING_TERRITORY = 2,
        DEFENDING_TERRITORY = 4,
        ATTACKING_RESOURCES = 8,
        HUNTING = 16,
        TRADING = 32,
        ATTACKING_EMPIRE = 64,
        ATTACKING_CARRIER = 128,
        DEFENDING_CARRIER = 256,
        ATTACKING_GUILD_BUILDING = 512,
        DEFENDING_GUILD_BUILDING = 1024,
        ASSAMBLE = 2048,
        SUPPORT = 4096,
        STRIKE_ATTACKING = 8192,
        STRIKE_DEFENDING = 16384,
        FROM_CARRIER = 32768,
        /// <summary>
        /// BUFF_SITUATION_MAX (16) equals the count of single-bit members but shares its value with
        /// HUNTING.
        /// </summary>
        BUFF_SITUATION_MAX = 16,
        SITUATION_STRIKE = STRIKE_ATTACKING,
        /// <summary>
        /// From 32769 on, values are sequential rather than single bits. 32769 has the bits of both
        /// FROM_CARRIER (32768) and NONE (1), so compare these as whole values rather than masking
        /// them.
        /// </summary>
        SITUATION_ABYSS = 32769,
        SITUATION_ERA = 32770,
        SITUATION_ISLAND = 32771,
        SITUATION_MANNED = 32772,
        SITUATION_MONSTER = 32773,
        SITUATION_MOUNTAIN = 32774,
        SITUATION_RAID = 32775,
        SITUATION_SHALLOWS = 32776,
    };
    public enum eBUFF_TARGET : int
    {
        OWNER = 0,
        ENEMY = 1,
        ALLIENCE = 2,
        TARGET_FRIENDLY = OWNER, TARGET_DEBUFF = ENEMY,
    };
    public enum eBUFF_TYPE : int
    {
        BUFF = 0,
        DEBUFF = 1,
        TOTAL = 2,
        /// <summary>
        /// __COUNT__ (3) is one above TOTAL (2).
        /// </summary>
        __COUNT__ = 3,
    };
}
