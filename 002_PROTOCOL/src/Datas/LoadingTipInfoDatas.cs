/*
 * Gives read and write access to a FlatBuffers root table whose only field is a vector of
 * LoadingTipInfoData table references. Reading is lazy: each accessor looks up the field in the
 * vtable and decodes straight from the ByteBuffer. Writing must run in this order: child tables,
 * then CreateLoadingTipInfosVector, then CreateLoadingTipInfoDatas or the Start/Add/End trio, then
 * FinishLoadingTipInfoDatasBuffer.
 */
namespace Datas
{

using global::System;
using global::System.Collections.Generic;
using global::FlatBuffers;

public sealed class LoadingTipInfoDatas : Table {
  public static LoadingTipInfoDatas GetRootAsLoadingTipInfoDatas(ByteBuffer _bb) { return GetRootAsLoadingTipInfoDatas(_bb, new LoadingTipInfoDatas()); }
  public static LoadingTipInfoDatas GetRootAsLoadingTipInfoDatas(ByteBuffer _bb, LoadingTipInfoDatas obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public LoadingTipInfoDatas __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public LoadingTipInfoData GetLoadingTipInfos(int j) { return GetLoadingTipInfos(new LoadingTipInfoData(), j); }
  public LoadingTipInfoData GetLoadingTipInfos(LoadingTipInfoData obj, int j) { int o = __offset(4); return o != 0 ? obj.__init(__indirect(__vector(o) + j * 4), bb) : null; }
  /// <summary>
  /// A missing vector reports length 0, so a loop over the elements simply does nothing instead of
  /// failing.
  /// </summary>
  public int LoadingTipInfosLength { get { int o = __offset(4); return o != 0 ? __vector_len(o) : 0; } }

  public static Offset<LoadingTipInfoDatas> CreateLoadingTipInfoDatas(FlatBufferBuilder builder,
      VectorOffset loadingTipInfosOffset = default(VectorOffset)) {
    builder.StartObject(1);
    LoadingTipInfoDatas.AddLoadingTipInfos(builder, loadingTipInfosOffset);
    return LoadingTipInfoDatas.EndLoadingTipInfoDatas(builder);
  }

  public static void StartLoadingTipInfoDatas(FlatBufferBuilder builder) { builder.StartObject(1); }
  public static void AddLoadingTipInfos(FlatBufferBuilder builder, VectorOffset loadingTipInfosOffset) { builder.AddOffset(0, loadingTipInfosOffset.Value, 0); }
  /// <summary>
  /// The builder fills its buffer from the back, so adding the offsets from the last element to the
  /// first leaves data[0] first when the vector is read. Each element is 4 bytes with 4-byte
  /// alignment.
  /// </summary>
  public static VectorOffset CreateLoadingTipInfosVector(FlatBufferBuilder builder, Offset<LoadingTipInfoData>[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddOffset(data[i].Value); return builder.EndVector(); }
  public static void StartLoadingTipInfosVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(4, numElems, 4); }
  public static Offset<LoadingTipInfoDatas> EndLoadingTipInfoDatas(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<LoadingTipInfoDatas>(o);
  }
  /// <summary>
  /// Writes the root offset that GetRootAsLoadingTipInfoDatas reads back.
  /// </summary>
  public static void FinishLoadingTipInfoDatasBuffer(FlatBufferBuilder builder, Offset<LoadingTipInfoDatas> offset) { builder.Finish(offset.Value); }
};


}
