// Written from its callers, in the form of the generated tables beside it.

namespace Datas
{

using global::System;
using global::FlatBuffers;

/// <summary>
/// The root table of a buffer whose single field is a vector of offsets to GuildActiveskillInfoData
/// tables. The element tables are built first, their offsets are packed by
/// CreateGuildActiveskillInfosVector, and the vector is attached through
/// CreateGuildActiveskillInfoDatas or the Start, Add and End methods.
/// FinishGuildActiveskillInfoDatasBuffer then writes the root offset. On the read side,
/// GetRootAsGuildActiveskillInfoDatas locates the table, and each element is reached by index.
/// </summary>
public sealed class GuildActiveskillInfoDatas : Table {
  public static GuildActiveskillInfoDatas GetRootAsGuildActiveskillInfoDatas(ByteBuffer _bb) { return GetRootAsGuildActiveskillInfoDatas(_bb, new GuildActiveskillInfoDatas()); }
  /// <summary>
  /// The root offset is stored relative to the buffer's position. Adding the position back gives
  /// the absolute table start.
  /// </summary>
  public static GuildActiveskillInfoDatas GetRootAsGuildActiveskillInfoDatas(ByteBuffer _bb, GuildActiveskillInfoDatas obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GuildActiveskillInfoDatas __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  /// <summary>
  /// Reads 0 for an absent vector, so a buffer without the field looks like an empty list.
  /// </summary>
  public int GuildActiveskillInfosLength { get { int o = __offset(4); return o != 0 ? __vector_len(o) : 0; } }
  public GuildActiveskillInfoData GetGuildActiveskillInfos(int j) { return GetGuildActiveskillInfos(new GuildActiveskillInfoData(), j); }
  /// <summary>
  /// Vector entries are 4 bytes apart, and each is an offset to a separate table, which is why
  /// __indirect is needed. An index outside 0 to GuildActiveskillInfosLength - 1 is not caught
  /// here.
  /// </summary>
  public GuildActiveskillInfoData GetGuildActiveskillInfos(GuildActiveskillInfoData obj, int j) { int o = __offset(4); return o != 0 ? obj.__init(__indirect(__vector(o) + j * 4), bb) : null; }

  public static Offset<GuildActiveskillInfoDatas> CreateGuildActiveskillInfoDatas(FlatBufferBuilder builder,
      VectorOffset guildActiveskillInfosOffset = default(VectorOffset)) {
    builder.StartObject(1);
    GuildActiveskillInfoDatas.AddGuildActiveskillInfos(builder, guildActiveskillInfosOffset);
    return GuildActiveskillInfoDatas.EndGuildActiveskillInfoDatas(builder);
  }

  public static void StartGuildActiveskillInfoDatas(FlatBufferBuilder builder) { builder.StartObject(1); }
  public static void AddGuildActiveskillInfos(FlatBufferBuilder builder, VectorOffset guildActiveskillInfosOffset) { builder.AddOffset(0, guildActiveskillInfosOffset.Value, 0); }
  /// <summary>
  /// Walks data backwards because the builder prepends. Element 0 ends up first in the finished
  /// vector.
  /// </summary>
  public static VectorOffset CreateGuildActiveskillInfosVector(FlatBufferBuilder builder, Offset<GuildActiveskillInfoData>[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddOffset(data[i].Value); return builder.EndVector(); }
  /// <summary>
  /// After this call the caller must add exactly numElems offsets in reverse order and then call
  /// EndVector on the builder before opening any table.
  /// </summary>
  public static void StartGuildActiveskillInfosVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(4, numElems, 4); }
  public static Offset<GuildActiveskillInfoDatas> EndGuildActiveskillInfoDatas(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GuildActiveskillInfoDatas>(o);
  }
  /// <summary>
  /// The root offset written here is the one GetRootAsGuildActiveskillInfoDatas reads.
  /// </summary>
  public static void FinishGuildActiveskillInfoDatasBuffer(FlatBufferBuilder builder, Offset<GuildActiveskillInfoDatas> offset) { builder.Finish(offset.Value); }
};


}
