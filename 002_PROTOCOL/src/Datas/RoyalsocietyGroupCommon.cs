// Written from its callers, in the form of the generated tables beside it.

namespace Datas
{

public enum RoyalsocietyGroupCommon : int
{
  // The same categories as RoyalsocietyGroup, by the same numbers; None is no category.
  NONE = 0,
  REIGN = 1,
  SHIP = 2,
  BATTLE = 3,
  ECONOMY = 4,
  MUNITIONS = 5,
  MILITARY = 6,
  None = NONE,
  Reign = REIGN,
  Battleship = SHIP,
  Battle = BATTLE,
  Environment = ECONOMY,
  Logistics = MUNITIONS,
  Military = MILITARY,
};


}
