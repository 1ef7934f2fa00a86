// Written from its callers, in the form of the generated tables beside it.

namespace PROTOCOL.FLATBUFFERS
{

using global::System;
using global::FlatBuffers;

public sealed class GS_ACTIVE_SKILL_USE_ACK : Table {
  public static GS_ACTIVE_SKILL_USE_ACK GetRootAsGS_ACTIVE_SKILL_USE_ACK(ByteBuffer _bb) { return GetRootAsGS_ACTIVE_SKILL_USE_ACK(_bb, new GS_ACTIVE_SKILL_USE_ACK()); }
  public static GS_ACTIVE_SKILL_USE_ACK GetRootAsGS_ACTIVE_SKILL_USE_ACK(ByteBuffer _bb, GS_ACTIVE_SKILL_USE_ACK obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_ACTIVE_SKILL_USE_ACK __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public int Result { get { int o = __offset(4); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  /// <summary>
  /// Allocates a new accessor on every read. Passing an existing object to GetSkillBase avoids that
  /// inside a loop.
  /// </summary>
  public ACTIVE_SKILL_BASE SkillBase { get { return GetSkillBase(new ACTIVE_SKILL_BASE()); } }
  /// <summary>
  /// Field 1 lives in slot 6. When present, its stored relative offset is followed to the nested
  /// table. Otherwise null comes back and obj is left untouched.
  /// </summary>
  public ACTIVE_SKILL_BASE GetSkillBase(ACTIVE_SKILL_BASE obj) { int o = __offset(6); return o != 0 ? obj.__init(__indirect(o + bb_pos), bb) : null; }

  public static Offset<GS_ACTIVE_SKILL_USE_ACK> CreateGS_ACTIVE_SKILL_USE_ACK(FlatBufferBuilder builder,
      int Result = 0,
      Offset<ACTIVE_SKILL_BASE> SkillBaseOffset = default(Offset<ACTIVE_SKILL_BASE>)) {
    // The skill offset is added before Result. Both are 4 bytes, and the Add order does not change
    // which slot each fills. SkillBaseOffset must be completed beforehand on this builder, and a
    // default value leaves SkillBase null on the reading side.
    builder.StartObject(2);
    GS_ACTIVE_SKILL_USE_ACK.AddSkillBase(builder, SkillBaseOffset);
    GS_ACTIVE_SKILL_USE_ACK.AddResult(builder, Result);
    return GS_ACTIVE_SKILL_USE_ACK.EndGS_ACTIVE_SKILL_USE_ACK(builder);
  }

  public static void StartGS_ACTIVE_SKILL_USE_ACK(FlatBufferBuilder builder) { builder.StartObject(2); }
  public static void AddResult(FlatBufferBuilder builder, int Result) { builder.AddInt(0, Result, 0); }
  public static void AddSkillBase(FlatBufferBuilder builder, Offset<ACTIVE_SKILL_BASE> SkillBaseOffset) { builder.AddOffset(1, SkillBaseOffset.Value, 0); }
  public static Offset<GS_ACTIVE_SKILL_USE_ACK> EndGS_ACTIVE_SKILL_USE_ACK(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_ACTIVE_SKILL_USE_ACK>(o);
  }
  public static void FinishGS_ACTIVE_SKILL_USE_ACKBuffer(FlatBufferBuilder builder, Offset<GS_ACTIVE_SKILL_USE_ACK> offset) { builder.Finish(offset.Value); }
};


}
