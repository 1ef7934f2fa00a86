// Written from its callers, in the form of the generated tables beside it.

namespace Datas
{

public enum EVENT_TYPE : int
{
  EVENT_TYPE_DAILY = 0,
  EVENT_TYPE_PAYBACK = 1,
  FREE_GUILD_JOIN = 2,
  GUILD_JOIN = 3,
  EVENT_TYPE_NOTE = 4,
  EVENT_TYPE_EVERYDAY = 5,
  EVENT_TYPE_HELL = 6,
  EVENT_TYPE_RANKING_POWER = 7,
};


}
