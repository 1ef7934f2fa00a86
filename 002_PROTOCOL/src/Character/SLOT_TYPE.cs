// Written from its callers: equipment slots are 1-based in the Head, Body, Hand, Foot, Weapon,
// Accessory order, and SLOT_CAPTAIN is the last slot a lord holds.
namespace Character
{
    public enum SLOT_TYPE
    {
        HEAD = 1,
        BODY = 2,
        HAND = 3,
        FOOT = 4,
        WEAPON = 5,
        ACCESSORY = 6,
        SLOT_CAPTAIN = ACCESSORY,
    }
}
