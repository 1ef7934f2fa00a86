// Written from its callers, in the form of the generated tables beside it.

namespace Datas
{

public enum GuildResearchGroup : int
{
  NONE = 0,
};


}
