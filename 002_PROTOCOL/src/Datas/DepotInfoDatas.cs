/*
 * Root container for a vector of DepotInfoData tables. A reader gets it from
 * GetRootAsDepotInfoDatas and indexes the entries from 0 to DepotInfosLength-1. A writer builds
 * the entries, packs them with CreateDepotInfosVector, passes that to CreateDepotInfoDatas and
 * finishes the buffer.
 */
namespace Datas
{
using FlatBuffers;

public sealed class DepotInfoDatas : Table {
  public DepotInfoDatas() { }
  public static DepotInfoDatas GetRootAsDepotInfoDatas(ByteBuffer _bb) { return GetRootAsDepotInfoDatas(_bb, new DepotInfoDatas()); }
  public static DepotInfoDatas GetRootAsDepotInfoDatas(ByteBuffer _bb, DepotInfoDatas obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public DepotInfoDatas __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public DepotInfoData GetDepotInfos(int j) { return GetDepotInfos(new DepotInfoData(), j); }
  /// <summary>
  /// The vector stores 4-byte offsets, and __indirect follows each one to its entry; passing obj
  /// reuses one reader instead of allocating one per index.
  /// </summary>
  public DepotInfoData GetDepotInfos(DepotInfoData obj, int j) { int o = __offset(4); return o != 0 ? obj.__init(__indirect(__vector(o) + j * 4), bb) : null; }
  public int DepotInfosLength { get { int o = __offset(4); return o != 0 ? __vector_len(o) : 0; } }

  public static Offset<DepotInfoDatas> CreateDepotInfoDatas(FlatBufferBuilder builder,
      VectorOffset depotInfosOffset = default(VectorOffset)) {
    builder.StartObject(1);
    AddDepotInfos(builder, depotInfosOffset);
    return EndDepotInfoDatas(builder);
  }

  public static void StartDepotInfoDatas(FlatBufferBuilder builder) { builder.StartObject(1); }
  public static void AddDepotInfos(FlatBufferBuilder builder, VectorOffset depotInfosOffset) { builder.AddOffset(0, depotInfosOffset.Value, 0); }
  public static VectorOffset CreateDepotInfosVector(FlatBufferBuilder builder, Offset<DepotInfoData>[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddOffset(data[i].Value); return builder.EndVector(); }
  /// <summary>
  /// After this call, the caller adds numElems entry offsets from last to first, then ends the
  /// vector before calling StartDepotInfoDatas.
  /// </summary>
  public static void StartDepotInfosVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(4, numElems, 4); }
  public static Offset<DepotInfoDatas> EndDepotInfoDatas(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<DepotInfoDatas>(o);
  }
  public static void FinishDepotInfoDatasBuffer(FlatBufferBuilder builder, Offset<DepotInfoDatas> offset) { builder.Finish(offset.Value); }
}


}
