// Written from its callers, in the form of the generated tables beside it.

namespace Datas
{

using global::System;
using global::FlatBuffers;

/// <summary>
/// The root table of a buffer holding a vector of GuildBuildingConditionInfoData tables. Because
/// those elements are built step by step around an inline struct, each must be ended before its
/// offset is passed to CreateGuildBuildingConditionInfosVector. The vector is then wrapped by
/// CreateGuildBuildingConditionInfoDatas and sealed with
/// FinishGuildBuildingConditionInfoDatasBuffer. Readers find the root with
/// GetRootAsGuildBuildingConditionInfoDatas and visit indexes below
/// GuildBuildingConditionInfosLength.
/// </summary>
public sealed class GuildBuildingConditionInfoDatas : Table {
  public static GuildBuildingConditionInfoDatas GetRootAsGuildBuildingConditionInfoDatas(ByteBuffer _bb) { return GetRootAsGuildBuildingConditionInfoDatas(_bb, new GuildBuildingConditionInfoDatas()); }
  /// <summary>
  /// Adds the buffer position to the stored root offset. The buffer's position must therefore be
  /// where the finished data begins.
  /// </summary>
  public static GuildBuildingConditionInfoDatas GetRootAsGuildBuildingConditionInfoDatas(ByteBuffer _bb, GuildBuildingConditionInfoDatas obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GuildBuildingConditionInfoDatas __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  /// <summary>
  /// Returns 0 if the vector was not written.
  /// </summary>
  public int GuildBuildingConditionInfosLength { get { int o = __offset(4); return o != 0 ? __vector_len(o) : 0; } }
  public GuildBuildingConditionInfoData GetGuildBuildingConditionInfos(int j) { return GetGuildBuildingConditionInfos(new GuildBuildingConditionInfoData(), j); }
  /// <summary>
  /// Each 4-byte vector entry is an offset to its own table, resolved by __indirect. The method
  /// returns null only when the whole vector is missing, and does not check j against the length.
  /// </summary>
  public GuildBuildingConditionInfoData GetGuildBuildingConditionInfos(GuildBuildingConditionInfoData obj, int j) { int o = __offset(4); return o != 0 ? obj.__init(__indirect(__vector(o) + j * 4), bb) : null; }

  public static Offset<GuildBuildingConditionInfoDatas> CreateGuildBuildingConditionInfoDatas(FlatBufferBuilder builder,
      VectorOffset guildBuildingConditionInfosOffset = default(VectorOffset)) {
    builder.StartObject(1);
    GuildBuildingConditionInfoDatas.AddGuildBuildingConditionInfos(builder, guildBuildingConditionInfosOffset);
    return GuildBuildingConditionInfoDatas.EndGuildBuildingConditionInfoDatas(builder);
  }

  public static void StartGuildBuildingConditionInfoDatas(FlatBufferBuilder builder) { builder.StartObject(1); }
  public static void AddGuildBuildingConditionInfos(FlatBufferBuilder builder, VectorOffset guildBuildingConditionInfosOffset) { builder.AddOffset(0, guildBuildingConditionInfosOffset.Value, 0); }
  /// <summary>
  /// The array is walked from its last element because the builder writes toward the front. The
  /// result keeps data[0] at index 0.
  /// </summary>
  public static VectorOffset CreateGuildBuildingConditionInfosVector(FlatBufferBuilder builder, Offset<GuildBuildingConditionInfoData>[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddOffset(data[i].Value); return builder.EndVector(); }
  /// <summary>
  /// A manual fill adds numElems offsets in reverse order and ends the vector on the builder before
  /// the outer table is started.
  /// </summary>
  public static void StartGuildBuildingConditionInfosVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(4, numElems, 4); }
  public static Offset<GuildBuildingConditionInfoDatas> EndGuildBuildingConditionInfoDatas(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GuildBuildingConditionInfoDatas>(o);
  }
  /// <summary>
  /// Must come after EndGuildBuildingConditionInfoDatas and be the builder's final step for this
  /// buffer.
  /// </summary>
  public static void FinishGuildBuildingConditionInfoDatasBuffer(FlatBufferBuilder builder, Offset<GuildBuildingConditionInfoDatas> offset) { builder.Finish(offset.Value); }
};


}
