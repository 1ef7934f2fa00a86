// Written from its callers, in the form of the generated tables beside it.

namespace Datas
{

public enum RoyalsocietyGroup : int
{
  NONE = 0,
  // The research screen's six categories (its pages 1 to 6, RoyalSocietyDlg's _index); the other
  // names its callers use for the same category are aliases.
  REIGN = 1,
  SHIP = 2,
  BATTLE = 3,
  ECONOMY = 4,
  ARMAMENTS = 5,
  WAR = 6,
  Reign = REIGN,
  TROOP = REIGN,
  Battleship = SHIP,
  Battle = BATTLE,
  RESOURCE = BATTLE,
  Environment = ECONOMY,
  MANAGE = ECONOMY,
  AMMOTION = ARMAMENTS,
  CRAFT = ARMAMENTS,
  Logistics = ARMAMENTS,
  MUNITIONS = ARMAMENTS,
  MILITARY = WAR,
  Military = WAR,
};


}
