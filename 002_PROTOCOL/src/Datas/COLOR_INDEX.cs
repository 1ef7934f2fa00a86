// Written from its callers, in the form of the generated tables beside it.

namespace Datas
{

/// <summary>
/// Values run without gaps from 0 to 34 in declaration order on an int base. Casting any other int
/// to COLOR_INDEX still succeeds in C# but matches no named member.
/// </summary>
public enum COLOR_INDEX : int
{
  A = 0,
  ARMY_LEVEL_1 = 1,
  ATTACK_BTN_ABLE = 2,
  ATTACK_BTN_DISABLE = 3,
  B = 4,
  BAR_DANGER = 5,
  BAR_NORMAL = 6,
  BG_BLACK = 7,
  BG_ORANGE = 8,
  COLOR_0008 = 9,
  COLOR_0009 = 10,
  COLOR_0011 = 11,
  COLOR_0012 = 12,
  COLOR_GREEN = 13,
  COLOR_RED = 14,
  DISABLE = 15,
  ENEMY_COLOR = 16,
  GRAY = 17,
  GREEN_ORA = 18,
  GUAGE_BLUE = 19,
  GUAGE_RED = 20,
  GUILD_COLOR = 21,
  HP_BG = 22,
  HP_OK = 23,
  HP_WARNING = 24,
  MY = 25,
  PLUS = 26,
  Red = 27,
  RED_ORA = 28,
  SHIP_DURWILL_COLOR_R = 29,
  SHIP_DURWILL_COLOR_W = 30,
  STRING_DEFAULT_20 = 31,
  STRING_NONE = 32,
  WHITE = 33,
  Yellow = 34,
};


}
