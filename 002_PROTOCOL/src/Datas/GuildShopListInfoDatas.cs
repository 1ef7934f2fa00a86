// automatically generated, do not modify

namespace Datas
{
using FlatBuffers;

public sealed class GuildShopListInfoDatas : Table {
  public GuildShopListInfoDatas() {}
  public static GuildShopListInfoDatas GetRootAsGuildShopListInfoDatas(ByteBuffer _bb) { return GetRootAsGuildShopListInfoDatas(_bb, new GuildShopListInfoDatas()); }
  public static GuildShopListInfoDatas GetRootAsGuildShopListInfoDatas(ByteBuffer _bb, GuildShopListInfoDatas obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GuildShopListInfoDatas __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public GuildShopListInfoData GetGuildShopListInfos(int j) { return GetGuildShopListInfos(new GuildShopListInfoData(), j); }
  /// <summary>
  /// Each element is a 4-byte offset to a separate table, so the slot at vector start + j × 4 is
  /// followed with __indirect. j must lie in 0..Length-1, because nothing here checks it. A missing
  /// vector gives null.
  /// </summary>
  public GuildShopListInfoData GetGuildShopListInfos(GuildShopListInfoData obj, int j) { int o = __offset(4); return o != 0 ? obj.__init(__indirect(__vector(o) + j * 4), bb) : null; }
  /// <summary>
  /// Returns 0 when the list field was never written, so a loop bounded by this runs no times on an
  /// empty root.
  /// </summary>
  public int GuildShopListInfosLength { get { int o = __offset(4); return o != 0 ? __vector_len(o) : 0; } }

  public static Offset<GuildShopListInfoDatas> CreateGuildShopListInfoDatas(FlatBufferBuilder builder,
      VectorOffset guildShopListInfosOffset = default(VectorOffset)) {
    // The vector offset has to exist before this call, since nothing else can be built while the
    // object is open.
    builder.StartObject(1);
    GuildShopListInfoDatas.AddGuildShopListInfos(builder, guildShopListInfosOffset);
    return GuildShopListInfoDatas.EndGuildShopListInfoDatas(builder);
  }

  public static void StartGuildShopListInfoDatas(FlatBufferBuilder builder) { builder.StartObject(1); }
  public static void AddGuildShopListInfos(FlatBufferBuilder builder, VectorOffset guildShopListInfosOffset) { builder.AddOffset(0, guildShopListInfosOffset.Value, 0); }
  /// <summary>
  /// Pushes elements from last to first because the builder writes backwards. With three rows,
  /// data[2] goes in first, and reading index 0 gives data[0].
  /// </summary>
  public static VectorOffset CreateGuildShopListInfosVector(FlatBufferBuilder builder, Offset<GuildShopListInfoData>[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddOffset(data[i].Value); return builder.EndVector(); }
  public static void StartGuildShopListInfosVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(4, numElems, 4); }
  public static Offset<GuildShopListInfoDatas> EndGuildShopListInfoDatas(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GuildShopListInfoDatas>(o);
  }
  /// <summary>
  /// Writes the root offset that GetRootAsGuildShopListInfoDatas reads back. Call it once, after
  /// the root table is ended.
  /// </summary>
  public static void FinishGuildShopListInfoDatasBuffer(FlatBufferBuilder builder, Offset<GuildShopListInfoDatas> offset) { builder.Finish(offset.Value); }
};


}
