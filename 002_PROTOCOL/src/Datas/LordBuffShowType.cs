// Written from its callers, in the form of the generated tables beside it.

namespace Datas
{

public enum LordBuffShowType : int
{
  Both = 0,
  DEF = 1,
  RATE = 2,
  VALUE = 3,
  VALUE_DEF_RATE = 4,
};


}
