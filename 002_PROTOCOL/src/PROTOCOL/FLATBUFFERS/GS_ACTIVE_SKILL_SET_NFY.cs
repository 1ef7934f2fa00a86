// Written from its callers, in the form of the generated tables beside it.

namespace PROTOCOL.FLATBUFFERS
{

using global::System;
using global::FlatBuffers;

public sealed class GS_ACTIVE_SKILL_SET_NFY : Table {
  public static GS_ACTIVE_SKILL_SET_NFY GetRootAsGS_ACTIVE_SKILL_SET_NFY(ByteBuffer _bb) { return GetRootAsGS_ACTIVE_SKILL_SET_NFY(_bb, new GS_ACTIVE_SKILL_SET_NFY()); }
  public static GS_ACTIVE_SKILL_SET_NFY GetRootAsGS_ACTIVE_SKILL_SET_NFY(ByteBuffer _bb, GS_ACTIVE_SKILL_SET_NFY obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_ACTIVE_SKILL_SET_NFY __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  /// <summary>
  /// Follows the stored offset to a nested ACTIVE_SKILL_BASE table, allocating a new accessor on
  /// each read. Returns null when no skill was written.
  /// </summary>
  public ACTIVE_SKILL_BASE Skill { get { int o = __offset(4); return o != 0 ? new ACTIVE_SKILL_BASE().__init(__indirect(o + bb_pos), bb) : null; } }

  public static Offset<GS_ACTIVE_SKILL_SET_NFY> CreateGS_ACTIVE_SKILL_SET_NFY(FlatBufferBuilder builder,
      Offset<ACTIVE_SKILL_BASE> SkillOffset = default(Offset<ACTIVE_SKILL_BASE>)) {
    builder.StartObject(1);
    GS_ACTIVE_SKILL_SET_NFY.AddSkill(builder, SkillOffset);
    return GS_ACTIVE_SKILL_SET_NFY.EndGS_ACTIVE_SKILL_SET_NFY(builder);
  }

  public static void StartGS_ACTIVE_SKILL_SET_NFY(FlatBufferBuilder builder) { builder.StartObject(1); }
  public static void AddSkill(FlatBufferBuilder builder, Offset<ACTIVE_SKILL_BASE> SkillOffset) { builder.AddOffset(0, SkillOffset.Value, 0); }
  public static Offset<GS_ACTIVE_SKILL_SET_NFY> EndGS_ACTIVE_SKILL_SET_NFY(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_ACTIVE_SKILL_SET_NFY>(o);
  }
  public static void FinishGS_ACTIVE_SKILL_SET_NFYBuffer(FlatBufferBuilder builder, Offset<GS_ACTIVE_SKILL_SET_NFY> offset) { builder.Finish(offset.Value); }
};


}
