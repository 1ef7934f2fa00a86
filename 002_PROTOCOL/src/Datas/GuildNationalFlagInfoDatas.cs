/*
 * Root table that holds the list of GuildNationalFlagInfoData entries. Its accessors index a
 * vector of relative offsets kept in the same ByteBuffer as the entries, so no entry is decoded
 * until a caller reads its fields. Write order: entry tables, then
 * CreateGuildNationalFlagInfosVector, then CreateGuildNationalFlagInfoDatas, then
 * FinishGuildNationalFlagInfoDatasBuffer.
 */
namespace Datas
{

using global::System;
using global::FlatBuffers;

public sealed class GuildNationalFlagInfoDatas : Table {
  public static GuildNationalFlagInfoDatas GetRootAsGuildNationalFlagInfoDatas(ByteBuffer _bb) { return GetRootAsGuildNationalFlagInfoDatas(_bb, new GuildNationalFlagInfoDatas()); }
  public static GuildNationalFlagInfoDatas GetRootAsGuildNationalFlagInfoDatas(ByteBuffer _bb, GuildNationalFlagInfoDatas obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GuildNationalFlagInfoDatas __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public Datas.GuildNationalFlagInfoData GetGuildNationalFlagInfos(int j) { return GetGuildNationalFlagInfos(new Datas.GuildNationalFlagInfoData(), j); }
  /// <summary>
  /// Example: with the vector's elements starting at byte 100, entry j = 2 reads the offset at byte
  /// 108, and __indirect adds the value stored there to 108 to reach the entry's table.
  /// </summary>
  public Datas.GuildNationalFlagInfoData GetGuildNationalFlagInfos(Datas.GuildNationalFlagInfoData obj, int j) { int o = __offset(4); return o != 0 ? obj.__init(__indirect(__vector(o) + j * 4), bb) : null; }
  public int GuildNationalFlagInfosLength { get { int o = __offset(4); return o != 0 ? __vector_len(o) : 0; } }

  public static Offset<GuildNationalFlagInfoDatas> CreateGuildNationalFlagInfoDatas(FlatBufferBuilder builder,
      VectorOffset guildNationalFlagInfosOffset = default(VectorOffset)) {
    builder.StartObject(1);
    GuildNationalFlagInfoDatas.AddGuildNationalFlagInfos(builder, guildNationalFlagInfosOffset);
    return GuildNationalFlagInfoDatas.EndGuildNationalFlagInfoDatas(builder);
  }

  public static void StartGuildNationalFlagInfoDatas(FlatBufferBuilder builder) { builder.StartObject(1); }
  public static void AddGuildNationalFlagInfos(FlatBufferBuilder builder, VectorOffset guildNationalFlagInfosOffset) { builder.AddOffset(0, guildNationalFlagInfosOffset.Value, 0); }
  /// <summary>
  /// StartVector(4, n, 4) reserves n elements of 4 bytes aligned to 4; an empty array still gives a
  /// valid zero-length vector.
  /// </summary>
  public static VectorOffset CreateGuildNationalFlagInfosVector(FlatBufferBuilder builder, Offset<Datas.GuildNationalFlagInfoData>[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddOffset(data[i].Value); return builder.EndVector(); }
  public static void StartGuildNationalFlagInfosVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(4, numElems, 4); }
  public static Offset<GuildNationalFlagInfoDatas> EndGuildNationalFlagInfoDatas(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GuildNationalFlagInfoDatas>(o);
  }
  /// <summary>
  /// Must be the last builder call; it aligns the buffer and writes the root offset at its front.
  /// </summary>
  public static void FinishGuildNationalFlagInfoDatasBuffer(FlatBufferBuilder builder, Offset<GuildNationalFlagInfoDatas> offset) { builder.Finish(offset.Value); }
};


}
