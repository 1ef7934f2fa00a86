// Written from its callers, in the form of the generated tables beside it.

namespace Datas
{

public enum RoyalsocietyGroup : int
{
  NONE = 0,
  AMMOTION = 1,
  ARMAMENTS = 2,
  BATTLE = 3,
  Battle = 4,
  Battleship = 5,
  CRAFT = 6,
  ECONOMY = 7,
  Environment = 8,
  Logistics = 9,
  MANAGE = 10,
  Military = 11,
  MILITARY = 12,
  MUNITIONS = 13,
  REIGN = 14,
  Reign = 15,
  RESOURCE = 16,
  SHIP = 17,
  TROOP = 18,
  WAR = 19,
};


}
