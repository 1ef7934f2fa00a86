/*
 * Carries the result of a skill upgrade as a five-field FlatBuffers table: Result, SkillCategory,
 * SkillKind, SkillLevel and SkillPoint. Reading goes through GetRootAs and then per-field vtable
 * lookups, which return 0 for any missing field. Building goes through Create, or through Start,
 * the Add methods, End and Finish in that order.
 */
namespace PROTOCOL.FLATBUFFERS
{
using FlatBuffers;

/// ACK
public sealed class GS_LORD_SKILLUPGRADE_ACK : Table {
  public static GS_LORD_SKILLUPGRADE_ACK GetRootAsGS_LORD_SKILLUPGRADE_ACK(ByteBuffer _bb) { return GetRootAsGS_LORD_SKILLUPGRADE_ACK(_bb, new GS_LORD_SKILLUPGRADE_ACK()); }
  public static GS_LORD_SKILLUPGRADE_ACK GetRootAsGS_LORD_SKILLUPGRADE_ACK(ByteBuffer _bb, GS_LORD_SKILLUPGRADE_ACK obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_LORD_SKILLUPGRADE_ACK __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public int Result { get { int o = __offset(4); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  /// SKILL_CATEGORY_TAG
  public byte SkillCategory { get { int o = __offset(6); return o != 0 ? bb.Get(o + bb_pos) : (byte)0; } }
  /// SK_GROUP_SHIELD, SK_GROUP_WEAPON, SK_GROUP_PROTECT, SK_GROUP_ATTACK, SK_GROUP_CURE, SK_GROUP_BUFF_C, SK_GROUP_BUFF_D, ...
  public int SkillKind { get { int o = __offset(8); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  /// <summary>
  /// SkillLevel is field 3, so its vtable offset is 4 + 2*3 = 10. SkillPoint is field 4 and sits at
  /// 12.
  /// </summary>
  public short SkillLevel { get { int o = __offset(10); return o != 0 ? bb.GetShort(o + bb_pos) : (short)0; } }
  public short SkillPoint { get { int o = __offset(12); return o != 0 ? bb.GetShort(o + bb_pos) : (short)0; } }

  public static Offset<GS_LORD_SKILLUPGRADE_ACK> CreateGS_LORD_SKILLUPGRADE_ACK(FlatBufferBuilder builder,
      int Result = 0,
      byte SkillCategory = 0,
      int SkillKind = 0,
      short SkillLevel = 0,
      short SkillPoint = 0) {
    builder.StartObject(5);
    // Fields are added largest first: the ints, then the shorts, then the byte. This keeps
    // alignment padding small. Each value still lands in the slot named by its Add method.
    GS_LORD_SKILLUPGRADE_ACK.AddSkillKind(builder, SkillKind);
    GS_LORD_SKILLUPGRADE_ACK.AddResult(builder, Result);
    GS_LORD_SKILLUPGRADE_ACK.AddSkillPoint(builder, SkillPoint);
    GS_LORD_SKILLUPGRADE_ACK.AddSkillLevel(builder, SkillLevel);
    GS_LORD_SKILLUPGRADE_ACK.AddSkillCategory(builder, SkillCategory);
    return GS_LORD_SKILLUPGRADE_ACK.EndGS_LORD_SKILLUPGRADE_ACK(builder);
  }

  /// <summary>
  /// The count 5 covers slots 0 to 4 used by the Add methods below. Adding a field means raising
  /// this count and the matching count in Create.
  /// </summary>
  public static void StartGS_LORD_SKILLUPGRADE_ACK(FlatBufferBuilder builder) { builder.StartObject(5); }
  public static void AddResult(FlatBufferBuilder builder, int Result) { builder.AddInt(0, Result, 0); }
  public static void AddSkillCategory(FlatBufferBuilder builder, byte SkillCategory) { builder.AddByte(1, SkillCategory, 0); }
  public static void AddSkillKind(FlatBufferBuilder builder, int SkillKind) { builder.AddInt(2, SkillKind, 0); }
  public static void AddSkillLevel(FlatBufferBuilder builder, short SkillLevel) { builder.AddShort(3, SkillLevel, 0); }
  public static void AddSkillPoint(FlatBufferBuilder builder, short SkillPoint) { builder.AddShort(4, SkillPoint, 0); }
  public static Offset<GS_LORD_SKILLUPGRADE_ACK> EndGS_LORD_SKILLUPGRADE_ACK(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_LORD_SKILLUPGRADE_ACK>(o);
  }
  public static void FinishGS_LORD_SKILLUPGRADE_ACKBuffer(FlatBufferBuilder builder, Offset<GS_LORD_SKILLUPGRADE_ACK> offset) { builder.Finish(offset.Value); }
};


}
