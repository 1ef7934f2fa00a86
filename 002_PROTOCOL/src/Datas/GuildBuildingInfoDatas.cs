// Written from its callers, in the form of the generated tables beside it.

namespace Datas
{

using global::System;
using global::FlatBuffers;

/// <summary>
/// Reads and writes a FlatBuffers table whose only field is a vector of GuildBuildingInfoData
/// tables. Readers call GetRootAsGuildBuildingInfoDatas on a finished buffer, then walk indexes 0
/// to GuildBuildingInfosLength minus 1 through GetGuildBuildingInfos, which views each entry in
/// place over the same bytes. Writers build every element table first, pack their offsets with
/// CreateGuildBuildingInfosVector, then call CreateGuildBuildingInfoDatas (or Start, Add, End) and
/// finally FinishGuildBuildingInfoDatasBuffer, which writes the root offset that GetRootAs later
/// reads.
/// </summary>
public sealed class GuildBuildingInfoDatas : Table {
  public static GuildBuildingInfoDatas GetRootAsGuildBuildingInfoDatas(ByteBuffer _bb) { return GetRootAsGuildBuildingInfoDatas(_bb, new GuildBuildingInfoDatas()); }
  /// <summary>
  /// The four bytes at Position hold the root table's offset relative to Position, so adding
  /// Position gives the table's absolute start in the buffer.
  /// </summary>
  public static GuildBuildingInfoDatas GetRootAsGuildBuildingInfoDatas(ByteBuffer _bb, GuildBuildingInfoDatas obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GuildBuildingInfoDatas __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public int GuildBuildingInfosLength { get { int o = __offset(4); return o != 0 ? __vector_len(o) : 0; } }
  public GuildBuildingInfoData GetGuildBuildingInfos(int j) { return GetGuildBuildingInfos(new GuildBuildingInfoData(), j); }
  /// <summary>
  /// Each element is a four-byte offset to its table, so index j reads the slot at __vector(o)+j*4
  /// and __indirect follows it; for j=2 that slot is eight bytes past the vector start. Returns
  /// null when the vector was never added.
  /// </summary>
  public GuildBuildingInfoData GetGuildBuildingInfos(GuildBuildingInfoData obj, int j) { int o = __offset(4); return o != 0 ? obj.__init(__indirect(__vector(o) + j * 4), bb) : null; }

  public static Offset<GuildBuildingInfoDatas> CreateGuildBuildingInfoDatas(FlatBufferBuilder builder,
      VectorOffset guildBuildingInfosOffset = default(VectorOffset)) {
    builder.StartObject(1);
    GuildBuildingInfoDatas.AddGuildBuildingInfos(builder, guildBuildingInfosOffset);
    return GuildBuildingInfoDatas.EndGuildBuildingInfoDatas(builder);
  }

  public static void StartGuildBuildingInfoDatas(FlatBufferBuilder builder) { builder.StartObject(1); }
  public static void AddGuildBuildingInfos(FlatBufferBuilder builder, VectorOffset guildBuildingInfosOffset) { builder.AddOffset(0, guildBuildingInfosOffset.Value, 0); }
  /// <summary>
  /// The builder fills its buffer from the back, so adding offsets from the last index to the first
  /// leaves data[0] as entry 0 when read.
  /// </summary>
  public static VectorOffset CreateGuildBuildingInfosVector(FlatBufferBuilder builder, Offset<GuildBuildingInfoData>[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddOffset(data[i].Value); return builder.EndVector(); }
  public static void StartGuildBuildingInfosVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(4, numElems, 4); }
  public static Offset<GuildBuildingInfoDatas> EndGuildBuildingInfoDatas(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GuildBuildingInfoDatas>(o);
  }
  public static void FinishGuildBuildingInfoDatasBuffer(FlatBufferBuilder builder, Offset<GuildBuildingInfoDatas> offset) { builder.Finish(offset.Value); }
};


}
