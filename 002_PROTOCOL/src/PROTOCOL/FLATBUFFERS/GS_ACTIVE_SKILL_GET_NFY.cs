// Written from its callers, in the form of the generated tables beside it.

namespace PROTOCOL.FLATBUFFERS
{

using global::System;
using global::FlatBuffers;

public sealed class GS_ACTIVE_SKILL_GET_NFY : Table {
  public static GS_ACTIVE_SKILL_GET_NFY GetRootAsGS_ACTIVE_SKILL_GET_NFY(ByteBuffer _bb) { return GetRootAsGS_ACTIVE_SKILL_GET_NFY(_bb, new GS_ACTIVE_SKILL_GET_NFY()); }
  public static GS_ACTIVE_SKILL_GET_NFY GetRootAsGS_ACTIVE_SKILL_GET_NFY(ByteBuffer _bb, GS_ACTIVE_SKILL_GET_NFY obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_ACTIVE_SKILL_GET_NFY __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  /// <summary>
  /// Counts the offsets in the skills vector, giving 0 when the field is absent.
  /// </summary>
  public int SkillsLength { get { int o = __offset(4); return o != 0 ? __vector_len(o) : 0; } }
  /// <summary>
  /// Allocates a fresh accessor on every call. The overload that takes obj lets a loop reuse a
  /// single accessor.
  /// </summary>
  public ACTIVE_SKILL_BASE GetSkills(int j) { return GetSkills(new ACTIVE_SKILL_BASE(), j); }
  /// <summary>
  /// Each vector entry is a 4-byte relative offset. __indirect follows entry j to the
  /// ACTIVE_SKILL_BASE table it points at, and obj is pointed there and returned. With no vector
  /// the result is null, and j is not range-checked.
  /// </summary>
  public ACTIVE_SKILL_BASE GetSkills(ACTIVE_SKILL_BASE obj, int j) { int o = __offset(4); return o != 0 ? obj.__init(__indirect(__vector(o) + j * 4), bb) : null; }

  public static Offset<GS_ACTIVE_SKILL_GET_NFY> CreateGS_ACTIVE_SKILL_GET_NFY(FlatBufferBuilder builder,
      VectorOffset SkillsOffset = default(VectorOffset)) {
    builder.StartObject(1);
    GS_ACTIVE_SKILL_GET_NFY.AddSkills(builder, SkillsOffset);
    return GS_ACTIVE_SKILL_GET_NFY.EndGS_ACTIVE_SKILL_GET_NFY(builder);
  }

  public static void StartGS_ACTIVE_SKILL_GET_NFY(FlatBufferBuilder builder) { builder.StartObject(1); }
  public static void AddSkills(FlatBufferBuilder builder, VectorOffset SkillsOffset) { builder.AddOffset(0, SkillsOffset.Value, 0); }
  /// <summary>
  /// Every ACTIVE_SKILL_BASE offset must already be finished on this builder. Entries are added
  /// last to first because the buffer is filled from the back, which keeps their index order when
  /// read.
  /// </summary>
  public static VectorOffset CreateSkillsVector(FlatBufferBuilder builder, Offset<ACTIVE_SKILL_BASE>[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddOffset(data[i].Value); return builder.EndVector(); }
  public static void StartSkillsVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(4, numElems, 4); }
  public static Offset<GS_ACTIVE_SKILL_GET_NFY> EndGS_ACTIVE_SKILL_GET_NFY(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_ACTIVE_SKILL_GET_NFY>(o);
  }
  public static void FinishGS_ACTIVE_SKILL_GET_NFYBuffer(FlatBufferBuilder builder, Offset<GS_ACTIVE_SKILL_GET_NFY> offset) { builder.Finish(offset.Value); }
};


}
