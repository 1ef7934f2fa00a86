// Written from its callers, in the form of the generated tables beside it.

namespace Datas
{

public enum ENUM_UNIT_TYPE : int
{
  eUNIT_NONE = 0,
};


}
