/*
 * Reads and writes a FlatBuffers table that holds an int Result and an optional nested
 * ACTIVE_SKILL_BASE table. A reader calls GetRootAs on a received ByteBuffer and then uses the
 * accessors, which find each field through the table's vtable. A writer either calls Create with a
 * prebuilt SkillBase offset, or calls Start, the Add methods and End in that order, then Finish.
 * The nested table must already be complete on the same builder before this table is started.
 */
namespace PROTOCOL.FLATBUFFERS {
using global::System;
using global::FlatBuffers;

public sealed class GS_SKILL_SURVIVAL_STRATEGY_USE_ACK : Table {
  public static GS_SKILL_SURVIVAL_STRATEGY_USE_ACK GetRootAsGS_SKILL_SURVIVAL_STRATEGY_USE_ACK(ByteBuffer _bb) { return GetRootAsGS_SKILL_SURVIVAL_STRATEGY_USE_ACK(_bb, new GS_SKILL_SURVIVAL_STRATEGY_USE_ACK()); }
  /// <summary>
  /// The four bytes at Position hold the root table's offset, counted from Position. For example,
  /// Position 0 with a stored 12 puts the table at byte 12. Passing obj reuses an accessor instead
  /// of allocating a new one.
  /// </summary>
  public static GS_SKILL_SURVIVAL_STRATEGY_USE_ACK GetRootAsGS_SKILL_SURVIVAL_STRATEGY_USE_ACK(ByteBuffer _bb, GS_SKILL_SURVIVAL_STRATEGY_USE_ACK obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_SKILL_SURVIVAL_STRATEGY_USE_ACK __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  /// <summary>
  /// Slot 4 is field id 0. When that slot is empty, 0 is returned, so a missing Result reads the
  /// same as a stored 0.
  /// </summary>
  public int Result { get { int o = __offset(4); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public ACTIVE_SKILL_BASE SkillBase { get { return GetSkillBase(new ACTIVE_SKILL_BASE()); } }
  /// <summary>
  /// Returns null when field id 1 is absent. Otherwise it follows the stored relative offset to the
  /// nested table, which shares this table's buffer.
  /// </summary>
  public ACTIVE_SKILL_BASE GetSkillBase(ACTIVE_SKILL_BASE obj) { int o = __offset(6); return o != 0 ? obj.__init(__indirect(o + bb_pos), bb) : null; }

  public static Offset<GS_SKILL_SURVIVAL_STRATEGY_USE_ACK> CreateGS_SKILL_SURVIVAL_STRATEGY_USE_ACK(FlatBufferBuilder builder,
      int Result = 0,
      Offset<ACTIVE_SKILL_BASE> SkillBaseOffset = default(Offset<ACTIVE_SKILL_BASE>)) {
    builder.StartObject(2);
    // The offset is added before the int. Both are 4 bytes wide, so the order changes only the
    // layout, not the values read back.
    GS_SKILL_SURVIVAL_STRATEGY_USE_ACK.AddSkillBase(builder, SkillBaseOffset);
    GS_SKILL_SURVIVAL_STRATEGY_USE_ACK.AddResult(builder, Result);
    return GS_SKILL_SURVIVAL_STRATEGY_USE_ACK.EndGS_SKILL_SURVIVAL_STRATEGY_USE_ACK(builder);
  }

  public static void StartGS_SKILL_SURVIVAL_STRATEGY_USE_ACK(FlatBufferBuilder builder) { builder.StartObject(2); }
  public static void AddResult(FlatBufferBuilder builder, int Result) { builder.AddInt(0, Result, 0); }
  public static void AddSkillBase(FlatBufferBuilder builder, Offset<ACTIVE_SKILL_BASE> SkillBaseOffset) { builder.AddOffset(1, SkillBaseOffset.Value, 0); }
  public static Offset<GS_SKILL_SURVIVAL_STRATEGY_USE_ACK> EndGS_SKILL_SURVIVAL_STRATEGY_USE_ACK(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_SKILL_SURVIVAL_STRATEGY_USE_ACK>(o);
  }
  public static void FinishGS_SKILL_SURVIVAL_STRATEGY_USE_ACKBuffer(FlatBufferBuilder builder, Offset<GS_SKILL_SURVIVAL_STRATEGY_USE_ACK> offset) { builder.Finish(offset.Value); }
};


}
