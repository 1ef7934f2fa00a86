/*
 * Reads and writes a guild skill list notification: an int Result and a vector of GUILD_SKILL_INFO
 * tables. Writers end every skill table, pass their offsets to CreateSkillsVector, and then call
 * Create with the returned VectorOffset; readers index GetSkills from 0 to SkillsLength minus one.
 */
namespace PROTOCOL.FLATBUFFERS
{
using FlatBuffers;

public sealed class GS_GUILD_SKILL_LIST_NFY : Table {
  public static GS_GUILD_SKILL_LIST_NFY GetRootAsGS_GUILD_SKILL_LIST_NFY(ByteBuffer _bb) { return GetRootAsGS_GUILD_SKILL_LIST_NFY(_bb, new GS_GUILD_SKILL_LIST_NFY()); }
  public static GS_GUILD_SKILL_LIST_NFY GetRootAsGS_GUILD_SKILL_LIST_NFY(ByteBuffer _bb, GS_GUILD_SKILL_LIST_NFY obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_GUILD_SKILL_LIST_NFY __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public int Result { get { int o = __offset(4); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public GUILD_SKILL_INFO GetSkills(int j) { return GetSkills(new GUILD_SKILL_INFO(), j); }
  /// <summary>
  /// Element j is the 4-byte offset at j*4 past the vector start, followed by __indirect to the
  /// skill table; the index is not checked against SkillsLength, and null comes back only when the
  /// whole vector is absent.
  /// </summary>
  public GUILD_SKILL_INFO GetSkills(GUILD_SKILL_INFO obj, int j) { int o = __offset(6); return o != 0 ? obj.__init(__indirect(__vector(o) + j * 4), bb) : null; }
  public int SkillsLength { get { int o = __offset(6); return o != 0 ? __vector_len(o) : 0; } }

  public static Offset<GS_GUILD_SKILL_LIST_NFY> CreateGS_GUILD_SKILL_LIST_NFY(FlatBufferBuilder builder,
      int Result = 0,
      VectorOffset SkillsOffset = default(VectorOffset)) {
    // The 4-byte vector offset and the int Result share a size, so their order here has no effect
    // on padding; slot numbers 1 and 0 in the Add calls decide where a reader finds them.
    builder.StartObject(2);
    GS_GUILD_SKILL_LIST_NFY.AddSkills(builder, SkillsOffset);
    GS_GUILD_SKILL_LIST_NFY.AddResult(builder, Result);
    return GS_GUILD_SKILL_LIST_NFY.EndGS_GUILD_SKILL_LIST_NFY(builder);
  }

  public static void StartGS_GUILD_SKILL_LIST_NFY(FlatBufferBuilder builder) { builder.StartObject(2); }
  public static void AddResult(FlatBufferBuilder builder, int Result) { builder.AddInt(0, Result, 0); }
  public static void AddSkills(FlatBufferBuilder builder, VectorOffset SkillsOffset) { builder.AddOffset(1, SkillsOffset.Value, 0); }
  public static VectorOffset CreateSkillsVector(FlatBufferBuilder builder, Offset<GUILD_SKILL_INFO>[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddOffset(data[i].Value); return builder.EndVector(); }
  public static void StartSkillsVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(4, numElems, 4); }
  public static Offset<GS_GUILD_SKILL_LIST_NFY> EndGS_GUILD_SKILL_LIST_NFY(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_GUILD_SKILL_LIST_NFY>(o);
  }
  public static void FinishGS_GUILD_SKILL_LIST_NFYBuffer(FlatBufferBuilder builder, Offset<GS_GUILD_SKILL_LIST_NFY> offset) { builder.Finish(offset.Value); }
};


}
