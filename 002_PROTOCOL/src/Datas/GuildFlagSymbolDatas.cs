/*
 * Root table that wraps a vector of GuildFlagSymbolData tables, so the whole list is read or
 * written as one buffer. Reading starts with GetRootAsGuildFlagSymbolDatas, and
 * GuildFlagSymbolsLength then bounds the indices passed to GetGuildFlagSymbols. Writing builds
 * each element table, then the offset vector, then this table. It ends with
 * FinishGuildFlagSymbolDatasBuffer, which writes the root offset that GetRootAs later reads.
 */
namespace Datas
{

using global::System;
using global::FlatBuffers;

public sealed class GuildFlagSymbolDatas : Table {
  public static GuildFlagSymbolDatas GetRootAsGuildFlagSymbolDatas(ByteBuffer _bb) { return GetRootAsGuildFlagSymbolDatas(_bb, new GuildFlagSymbolDatas()); }
  public static GuildFlagSymbolDatas GetRootAsGuildFlagSymbolDatas(ByteBuffer _bb, GuildFlagSymbolDatas obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GuildFlagSymbolDatas __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public Datas.GuildFlagSymbolData GetGuildFlagSymbols(int j) { return GetGuildFlagSymbols(new Datas.GuildFlagSymbolData(), j); }
  /// <summary>
  /// When the vector is absent this returns null rather than throwing, and GuildFlagSymbolsLength
  /// reports 0, so a loop bounded by the length never calls it.
  /// </summary>
  public Datas.GuildFlagSymbolData GetGuildFlagSymbols(Datas.GuildFlagSymbolData obj, int j) { int o = __offset(4); return o != 0 ? obj.__init(__indirect(__vector(o) + j * 4), bb) : null; }
  public int GuildFlagSymbolsLength { get { int o = __offset(4); return o != 0 ? __vector_len(o) : 0; } }

  public static Offset<GuildFlagSymbolDatas> CreateGuildFlagSymbolDatas(FlatBufferBuilder builder,
      VectorOffset guildFlagSymbolsOffset = default(VectorOffset)) {
    builder.StartObject(1);
    GuildFlagSymbolDatas.AddGuildFlagSymbols(builder, guildFlagSymbolsOffset);
    return GuildFlagSymbolDatas.EndGuildFlagSymbolDatas(builder);
  }

  public static void StartGuildFlagSymbolDatas(FlatBufferBuilder builder) { builder.StartObject(1); }
  public static void AddGuildFlagSymbols(FlatBufferBuilder builder, VectorOffset guildFlagSymbolsOffset) { builder.AddOffset(0, guildFlagSymbolsOffset.Value, 0); }
  public static VectorOffset CreateGuildFlagSymbolsVector(FlatBufferBuilder builder, Offset<Datas.GuildFlagSymbolData>[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddOffset(data[i].Value); return builder.EndVector(); }
  /// <summary>
  /// For building by hand: after this call, add exactly numElems offsets in reverse order with
  /// builder.AddOffset, then call builder.EndVector to get the VectorOffset.
  /// </summary>
  public static void StartGuildFlagSymbolsVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(4, numElems, 4); }
  public static Offset<GuildFlagSymbolDatas> EndGuildFlagSymbolDatas(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GuildFlagSymbolDatas>(o);
  }
  public static void FinishGuildFlagSymbolDatasBuffer(FlatBufferBuilder builder, Offset<GuildFlagSymbolDatas> offset) { builder.Finish(offset.Value); }
};


}
