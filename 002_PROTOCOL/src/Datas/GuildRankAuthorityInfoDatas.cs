/*
 * Root table that wraps a vector of GuildRankAuthorityInfoData entries, so a full authority list
 * travels as one buffer. GetRootAsGuildRankAuthorityInfoDatas reads the root offset,
 * GuildRankAuthorityInfosLength gives the count, and GetGuildRankAuthorityInfos binds a wrapper to
 * entry j. Writers build each entry and pack the offsets with CreateGuildRankAuthorityInfosVector.
 * They then call CreateGuildRankAuthorityInfoDatas and FinishGuildRankAuthorityInfoDatasBuffer.
 */
namespace Datas
{

using global::System;
using global::FlatBuffers;

public sealed class GuildRankAuthorityInfoDatas : Table {
  public static GuildRankAuthorityInfoDatas GetRootAsGuildRankAuthorityInfoDatas(ByteBuffer _bb) { return GetRootAsGuildRankAuthorityInfoDatas(_bb, new GuildRankAuthorityInfoDatas()); }
  public static GuildRankAuthorityInfoDatas GetRootAsGuildRankAuthorityInfoDatas(ByteBuffer _bb, GuildRankAuthorityInfoDatas obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GuildRankAuthorityInfoDatas __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public Datas.GuildRankAuthorityInfoData GetGuildRankAuthorityInfos(int j) { return GetGuildRankAuthorityInfos(new Datas.GuildRankAuthorityInfoData(), j); }
  /// <summary>
  /// This overload rebinds obj instead of allocating, so a loop can reuse one wrapper; the object
  /// returned is obj itself, changed in place.
  /// </summary>
  public Datas.GuildRankAuthorityInfoData GetGuildRankAuthorityInfos(Datas.GuildRankAuthorityInfoData obj, int j) { int o = __offset(4); return o != 0 ? obj.__init(__indirect(__vector(o) + j * 4), bb) : null; }
  public int GuildRankAuthorityInfosLength { get { int o = __offset(4); return o != 0 ? __vector_len(o) : 0; } }

  /// <summary>
  /// A default VectorOffset has the value 0, so leaving it out writes no vector and readers see a
  /// length of 0.
  /// </summary>
  public static Offset<GuildRankAuthorityInfoDatas> CreateGuildRankAuthorityInfoDatas(FlatBufferBuilder builder,
      VectorOffset guildRankAuthorityInfosOffset = default(VectorOffset)) {
    builder.StartObject(1);
    GuildRankAuthorityInfoDatas.AddGuildRankAuthorityInfos(builder, guildRankAuthorityInfosOffset);
    return GuildRankAuthorityInfoDatas.EndGuildRankAuthorityInfoDatas(builder);
  }

  public static void StartGuildRankAuthorityInfoDatas(FlatBufferBuilder builder) { builder.StartObject(1); }
  public static void AddGuildRankAuthorityInfos(FlatBufferBuilder builder, VectorOffset guildRankAuthorityInfosOffset) { builder.AddOffset(0, guildRankAuthorityInfosOffset.Value, 0); }
  public static VectorOffset CreateGuildRankAuthorityInfosVector(FlatBufferBuilder builder, Offset<Datas.GuildRankAuthorityInfoData>[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddOffset(data[i].Value); return builder.EndVector(); }
  /// <summary>
  /// Starts a vector of numElems 4-byte offsets for callers that add the elements themselves before
  /// calling builder.EndVector.
  /// </summary>
  public static void StartGuildRankAuthorityInfosVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(4, numElems, 4); }
  public static Offset<GuildRankAuthorityInfoDatas> EndGuildRankAuthorityInfoDatas(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GuildRankAuthorityInfoDatas>(o);
  }
  public static void FinishGuildRankAuthorityInfoDatasBuffer(FlatBufferBuilder builder, Offset<GuildRankAuthorityInfoDatas> offset) { builder.Finish(offset.Value); }
};


}
