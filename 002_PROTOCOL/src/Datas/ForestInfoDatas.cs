// Written from its callers, in the form of the generated tables beside it.

namespace Datas
{

using global::System;
using global::FlatBuffers;

/// <summary>
/// A top-level list of ForestInfoData tables, and the only type here that can finish a buffer. A
/// writer builds each ForestInfoData, packs their offsets into a vector, builds this table and
/// calls FinishForestInfoDatasBuffer. A reader then opens the result with GetRootAsForestInfoDatas,
/// which reads the root offset that Finish wrote, and walks the elements by index.
/// </summary>
public sealed class ForestInfoDatas : Table {
  public static ForestInfoDatas GetRootAsForestInfoDatas(ByteBuffer _bb) { return GetRootAsForestInfoDatas(_bb, new ForestInfoDatas()); }
  public static ForestInfoDatas GetRootAsForestInfoDatas(ByteBuffer _bb, ForestInfoDatas obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public ForestInfoDatas __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public int ForestInfosLength { get { int o = __offset(4); return o != 0 ? __vector_len(o) : 0; } }
  public ForestInfoData GetForestInfos(int j) { return GetForestInfos(new ForestInfoData(), j); }
  /// <summary>
  /// j must stay below ForestInfosLength. The 4-byte slot is followed to the element table, and obj
  /// is reused rather than a new one allocated.
  /// </summary>
  public ForestInfoData GetForestInfos(ForestInfoData obj, int j) { int o = __offset(4); return o != 0 ? obj.__init(__indirect(__vector(o) + j * 4), bb) : null; }

  public static Offset<ForestInfoDatas> CreateForestInfoDatas(FlatBufferBuilder builder,
      VectorOffset forestInfosOffset = default(VectorOffset)) {
    builder.StartObject(1);
    ForestInfoDatas.AddForestInfos(builder, forestInfosOffset);
    return ForestInfoDatas.EndForestInfoDatas(builder);
  }

  public static void StartForestInfoDatas(FlatBufferBuilder builder) { builder.StartObject(1); }
  public static void AddForestInfos(FlatBufferBuilder builder, VectorOffset forestInfosOffset) { builder.AddOffset(0, forestInfosOffset.Value, 0); }
  /// <summary>
  /// Offsets go in from last to first so that data[0] becomes element 0 in a buffer built back to
  /// front.
  /// </summary>
  public static VectorOffset CreateForestInfosVector(FlatBufferBuilder builder, Offset<ForestInfoData>[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddOffset(data[i].Value); return builder.EndVector(); }
  public static void StartForestInfosVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(4, numElems, 4); }
  public static Offset<ForestInfoDatas> EndForestInfoDatas(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<ForestInfoDatas>(o);
  }
  /// <summary>
  /// Call this last: it aligns the buffer and places the root offset in front of the data, which is
  /// the offset GetRootAsForestInfoDatas reads at Position.
  /// </summary>
  public static void FinishForestInfoDatasBuffer(FlatBufferBuilder builder, Offset<ForestInfoDatas> offset) { builder.Finish(offset.Value); }
};


}
