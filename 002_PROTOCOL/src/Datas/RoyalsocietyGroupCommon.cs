// Written from its callers, in the form of the generated tables beside it.

namespace Datas
{

public enum RoyalsocietyGroupCommon : int
{
  NONE = 0,
  None = 1,
  BATTLE = 2,
  Battle = 3,
  Battleship = 4,
  ECONOMY = 5,
  Environment = 6,
  Logistics = 7,
  MILITARY = 8,
  Military = 9,
  MUNITIONS = 10,
  REIGN = 11,
  Reign = 12,
  SHIP = 13,
};


}
