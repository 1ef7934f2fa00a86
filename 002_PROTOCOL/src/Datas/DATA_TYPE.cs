// Written from its callers, in the form of the generated tables beside it.

namespace Datas
{

public enum DATA_TYPE : int
{
  BPVALUE = 0,
  PERCENT = 1,
  PERMYRIAD = 2,
  VALUE = 3,
};


}
