// Written from its callers, in the form of the generated tables beside it.

namespace Datas
{

using global::System;
using global::FlatBuffers;

/// <summary>
/// Wraps a FlatBuffers buffer whose root table holds one vector of ItemInfoData tables, and builds
/// that root. A reader gets the root with GetRootAsItemInfoDatas and indexes ItemInfos; a writer
/// creates each ItemInfoData, gathers the offsets with CreateItemInfosVector, adds the vector to
/// the root and finishes the buffer.
/// </summary>
public sealed class ItemInfoDatas : Table {
  public static ItemInfoDatas GetRootAsItemInfoDatas(ByteBuffer _bb) { return GetRootAsItemInfoDatas(_bb, new ItemInfoDatas()); }
  public static ItemInfoDatas GetRootAsItemInfoDatas(ByteBuffer _bb, ItemInfoDatas obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public ItemInfoDatas __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  /// <summary>
  /// Returns 0 when the vector was never added, so a loop up to this length runs no times, while
  /// GetItemInfos in that case returns null.
  /// </summary>
  public int ItemInfosLength { get { int o = __offset(4); return o != 0 ? __vector_len(o) : 0; } }
  public ItemInfoData GetItemInfos(int j) { return GetItemInfos(new ItemInfoData(), j); }
  public ItemInfoData GetItemInfos(ItemInfoData obj, int j) { int o = __offset(4); return o != 0 ? obj.__init(__indirect(__vector(o) + j * 4), bb) : null; }

  public static Offset<ItemInfoDatas> CreateItemInfoDatas(FlatBufferBuilder builder,
      VectorOffset itemInfosOffset = default(VectorOffset)) {
    builder.StartObject(1);
    ItemInfoDatas.AddItemInfos(builder, itemInfosOffset);
    return ItemInfoDatas.EndItemInfoDatas(builder);
  }

  public static void StartItemInfoDatas(FlatBufferBuilder builder) { builder.StartObject(1); }
  public static void AddItemInfos(FlatBufferBuilder builder, VectorOffset itemInfosOffset) { builder.AddOffset(0, itemInfosOffset.Value, 0); }
  /// <summary>
  /// An empty array still yields a present vector of length zero, which readers see as
  /// ItemInfosLength 0, the same as an absent field.
  /// </summary>
  public static VectorOffset CreateItemInfosVector(FlatBufferBuilder builder, Offset<ItemInfoData>[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddOffset(data[i].Value); return builder.EndVector(); }
  /// <summary>
  /// After this call the caller must add exactly numElems offsets, last element first, and then
  /// call the builder's EndVector before StartItemInfoDatas.
  /// </summary>
  public static void StartItemInfosVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(4, numElems, 4); }
  public static Offset<ItemInfoDatas> EndItemInfoDatas(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<ItemInfoDatas>(o);
  }
  public static void FinishItemInfoDatasBuffer(FlatBufferBuilder builder, Offset<ItemInfoDatas> offset) { builder.Finish(offset.Value); }
};


}
