// Written from its callers, in the form of the generated tables beside it.

namespace Datas
{

public enum CROWD_CONTROL_CASTING_TYPE : int
{
  ALL = 0,
  ONLY_ONE = 1,
};


}
