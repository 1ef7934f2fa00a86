/*
 * Wraps the root table that holds a vector of GuildFlagData tables. A reader calls
 * GetRootAsGuildFlagDatas on a finished buffer, then passes each j from 0 up to, but not
 * including, GuildFlagsLength to GetGuildFlags. A writer first builds every GuildFlagData, packs
 * their offsets with CreateGuildFlagsVector, wraps the vector with CreateGuildFlagDatas and seals
 * the buffer with FinishGuildFlagDatasBuffer.
 */
namespace Datas
{

using global::System;
using global::FlatBuffers;

public sealed class GuildFlagDatas : Table {
  public static GuildFlagDatas GetRootAsGuildFlagDatas(ByteBuffer _bb) { return GetRootAsGuildFlagDatas(_bb, new GuildFlagDatas()); }
  public static GuildFlagDatas GetRootAsGuildFlagDatas(ByteBuffer _bb, GuildFlagDatas obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GuildFlagDatas __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public Datas.GuildFlagData GetGuildFlags(int j) { return GetGuildFlags(new Datas.GuildFlagData(), j); }
  /// <summary>
  /// Each vector element is a 4-byte relative offset, so entry j sits at the vector start + 4 × j,
  /// and __indirect follows it to the table; passing in a reused obj avoids allocating one per
  /// element, and j must stay below GuildFlagsLength.
  /// </summary>
  public Datas.GuildFlagData GetGuildFlags(Datas.GuildFlagData obj, int j) { int o = __offset(4); return o != 0 ? obj.__init(__indirect(__vector(o) + j * 4), bb) : null; }
  public int GuildFlagsLength { get { int o = __offset(4); return o != 0 ? __vector_len(o) : 0; } }

  public static Offset<GuildFlagDatas> CreateGuildFlagDatas(FlatBufferBuilder builder,
      VectorOffset guildFlagsOffset = default(VectorOffset)) {
    builder.StartObject(1);
    GuildFlagDatas.AddGuildFlags(builder, guildFlagsOffset);
    return GuildFlagDatas.EndGuildFlagDatas(builder);
  }

  public static void StartGuildFlagDatas(FlatBufferBuilder builder) { builder.StartObject(1); }
  public static void AddGuildFlags(FlatBufferBuilder builder, VectorOffset guildFlagsOffset) { builder.AddOffset(0, guildFlagsOffset.Value, 0); }
  /// <summary>
  /// The builder writes from back to front, so offsets are added from the last to the first to
  /// leave data[0] at index 0 of the vector.
  /// </summary>
  public static VectorOffset CreateGuildFlagsVector(FlatBufferBuilder builder, Offset<Datas.GuildFlagData>[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddOffset(data[i].Value); return builder.EndVector(); }
  public static void StartGuildFlagsVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(4, numElems, 4); }
  public static Offset<GuildFlagDatas> EndGuildFlagDatas(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GuildFlagDatas>(o);
  }
  public static void FinishGuildFlagDatasBuffer(FlatBufferBuilder builder, Offset<GuildFlagDatas> offset) { builder.Finish(offset.Value); }
};


}
