/*
 * A three-field FlatBuffers table for a skill-upgrade request: SkillCategory, SkillKind and
 * SkillPointCnt. Getters look up each field through the vtable and return 0 when it is absent.
 * Build it with Create, or with Start, the Add methods, End and Finish in that order.
 */
namespace PROTOCOL.FLATBUFFERS
{
using FlatBuffers;

/// REQ
public sealed class GS_LORD_SKILLUPGRADE_REQ : Table {
  public static GS_LORD_SKILLUPGRADE_REQ GetRootAsGS_LORD_SKILLUPGRADE_REQ(ByteBuffer _bb) { return GetRootAsGS_LORD_SKILLUPGRADE_REQ(_bb, new GS_LORD_SKILLUPGRADE_REQ()); }
  public static GS_LORD_SKILLUPGRADE_REQ GetRootAsGS_LORD_SKILLUPGRADE_REQ(ByteBuffer _bb, GS_LORD_SKILLUPGRADE_REQ obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_LORD_SKILLUPGRADE_REQ __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  /// SKILL_CATEGORY_TAG
  public byte SkillCategory { get { int o = __offset(4); return o != 0 ? bb.Get(o + bb_pos) : (byte)0; } }
  /// SK_GROUP_SHIELD, SK_GROUP_WEAPON, SK_GROUP_PROTECT, SK_GROUP_ATTACK, SK_GROUP_CURE, SK_GROUP_BUFF_C, SK_GROUP_BUFF_D, ...
  public int SkillKind { get { int o = __offset(6); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  /// <summary>
  /// SkillPointCnt is field 2, so its vtable offset is 4 + 2*2 = 8.
  /// </summary>
  public short SkillPointCnt { get { int o = __offset(8); return o != 0 ? bb.GetShort(o + bb_pos) : (short)0; } }

  public static Offset<GS_LORD_SKILLUPGRADE_REQ> CreateGS_LORD_SKILLUPGRADE_REQ(FlatBufferBuilder builder,
      byte SkillCategory = 0,
      int SkillKind = 0,
      short SkillPointCnt = 0) {
    builder.StartObject(3);
    // Adds the int first, then the short, then the byte, largest to smallest. The slot each value
    // lands in is fixed by its Add method, not by this order.
    GS_LORD_SKILLUPGRADE_REQ.AddSkillKind(builder, SkillKind);
    GS_LORD_SKILLUPGRADE_REQ.AddSkillPointCnt(builder, SkillPointCnt);
    GS_LORD_SKILLUPGRADE_REQ.AddSkillCategory(builder, SkillCategory);
    return GS_LORD_SKILLUPGRADE_REQ.EndGS_LORD_SKILLUPGRADE_REQ(builder);
  }

  public static void StartGS_LORD_SKILLUPGRADE_REQ(FlatBufferBuilder builder) { builder.StartObject(3); }
  /// <summary>
  /// Slot numbers here differ from GS_LORD_SKILLUPGRADE_ACK. SkillCategory is slot 0 in this table
  /// but slot 1 in the ack, so a buffer has to be read with the class that built it.
  /// </summary>
  public static void AddSkillCategory(FlatBufferBuilder builder, byte SkillCategory) { builder.AddByte(0, SkillCategory, 0); }
  public static void AddSkillKind(FlatBufferBuilder builder, int SkillKind) { builder.AddInt(1, SkillKind, 0); }
  public static void AddSkillPointCnt(FlatBufferBuilder builder, short SkillPointCnt) { builder.AddShort(2, SkillPointCnt, 0); }
  public static Offset<GS_LORD_SKILLUPGRADE_REQ> EndGS_LORD_SKILLUPGRADE_REQ(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_LORD_SKILLUPGRADE_REQ>(o);
  }
  public static void FinishGS_LORD_SKILLUPGRADE_REQBuffer(FlatBufferBuilder builder, Offset<GS_LORD_SKILLUPGRADE_REQ> offset) { builder.Finish(offset.Value); }
};


}
