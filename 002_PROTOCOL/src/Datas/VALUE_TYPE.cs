// Written from its callers, in the form of the generated tables beside it.

namespace Datas
{

public enum VALUE_TYPE : int
{
  DIRECT_NUMBER = 0,
  PERCENT = 1,
  Percent = 2,
  percent = 3,
  prize = 4,
  VALUE = 5,
  Value = 6,
};


}
