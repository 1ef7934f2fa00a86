// Written from its callers, in the form of the generated tables beside it.

namespace Datas
{

public enum LordBuffGroup : int
{
  None = 0,
  POINTING = 1,
  WAR = 2,
  MAX = 3,
};


}
