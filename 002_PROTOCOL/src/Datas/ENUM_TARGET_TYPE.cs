// Written from its callers, in the form of the generated tables beside it.

namespace Datas
{

public enum ENUM_TARGET_TYPE : int
{
  eTARGET_NONE = 0,
};


}
