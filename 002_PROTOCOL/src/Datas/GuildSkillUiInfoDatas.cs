// automatically generated, do not modify

namespace Datas
{
using FlatBuffers;

public sealed class GuildSkillUiInfoDatas : Table {
  public GuildSkillUiInfoDatas() {}
  public static GuildSkillUiInfoDatas GetRootAsGuildSkillUiInfoDatas(ByteBuffer _bb) { return GetRootAsGuildSkillUiInfoDatas(_bb, new GuildSkillUiInfoDatas()); }
  /// <summary>
  /// Finds the root table by adding the offset stored at the buffer's Position to that Position.
  /// Reading is lazy: fields are decoded only when asked for.
  /// </summary>
  public static GuildSkillUiInfoDatas GetRootAsGuildSkillUiInfoDatas(ByteBuffer _bb, GuildSkillUiInfoDatas obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GuildSkillUiInfoDatas __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public GuildSkillUiInfoData GetGuildSkillUiInfos(int j) { return GetGuildSkillUiInfos(new GuildSkillUiInfoData(), j); }
  /// <summary>
  /// Vector slots hold offsets, not tables, so the slot at start + j × 4 is dereferenced with
  /// __indirect. Without the field this returns null. j beyond Length-1 is not checked here.
  /// </summary>
  public GuildSkillUiInfoData GetGuildSkillUiInfos(GuildSkillUiInfoData obj, int j) { int o = __offset(4); return o != 0 ? obj.__init(__indirect(__vector(o) + j * 4), bb) : null; }
  /// <summary>
  /// Returns 0 if the list was not written; that is also the length of an empty list.
  /// </summary>
  public int GuildSkillUiInfosLength { get { int o = __offset(4); return o != 0 ? __vector_len(o) : 0; } }

  public static Offset<GuildSkillUiInfoDatas> CreateGuildSkillUiInfoDatas(FlatBufferBuilder builder,
      VectorOffset guildSkillUiInfosOffset = default(VectorOffset)) {
    // Open object: the vector passed in must have been created and ended before this.
    builder.StartObject(1);
    GuildSkillUiInfoDatas.AddGuildSkillUiInfos(builder, guildSkillUiInfosOffset);
    return GuildSkillUiInfoDatas.EndGuildSkillUiInfoDatas(builder);
  }

  public static void StartGuildSkillUiInfoDatas(FlatBufferBuilder builder) { builder.StartObject(1); }
  public static void AddGuildSkillUiInfos(FlatBufferBuilder builder, VectorOffset guildSkillUiInfosOffset) { builder.AddOffset(0, guildSkillUiInfosOffset.Value, 0); }
  /// <summary>
  /// Reverse loop because the builder grows toward lower addresses. Reading index 0 afterwards
  /// gives data[0].
  /// </summary>
  public static VectorOffset CreateGuildSkillUiInfosVector(FlatBufferBuilder builder, Offset<GuildSkillUiInfoData>[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddOffset(data[i].Value); return builder.EndVector(); }
  /// <summary>
  /// Manual alternative to the Create helper: after this, add numElems table offsets with AddOffset
  /// in reverse order, then call EndVector before starting the root table.
  /// </summary>
  public static void StartGuildSkillUiInfosVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(4, numElems, 4); }
  public static Offset<GuildSkillUiInfoDatas> EndGuildSkillUiInfoDatas(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GuildSkillUiInfoDatas>(o);
  }
  /// <summary>
  /// Records the root so a reader's GetRootAsGuildSkillUiInfoDatas can locate it. Call it once, as
  /// the last step.
  /// </summary>
  public static void FinishGuildSkillUiInfoDatasBuffer(FlatBufferBuilder builder, Offset<GuildSkillUiInfoDatas> offset) { builder.Finish(offset.Value); }
};


}
