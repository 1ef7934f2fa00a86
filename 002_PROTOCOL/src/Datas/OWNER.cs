// Written from its callers, in the form of the generated tables beside it.

namespace Datas
{

public enum OWNER : int
{
  BUILDING = 0,
  CARRIER_ANCHOR = 1,
  CITY = 2,
  EQUIPMENT_ENCHANT = 3,
  GUILD_RESEARCH = 4,
  GUILD_SKILL_ACTIVE = 5,
  GUILD_TERRITORY = 6,
  ITEM_EQUIPMENT = 7,
  ITEM_INVENTORY = 8,
  LORD_SKILL_PASSIVE = 9,
  MASTER = 10,
  RESEARCH = 11,
  SHIP_DECOMMISSION = 12,
  SHIP_UPGRADE = 13,
  STANDING_ORDERS = 14,
  SYSTEM = 15,
  TREASURE_SKILL_ACTIVE = 16,
  VIP = 17,
};


}
