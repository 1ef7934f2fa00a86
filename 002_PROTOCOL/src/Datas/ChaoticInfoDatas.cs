/*
 * Holds a FlatBuffers root table with one field, a vector of ChaoticInfoData table offsets in slot
 * 0. A buffer finished by FinishChaoticInfoDatasBuffer is opened with GetRootAsChaoticInfoDatas,
 * and its elements are then read through ChaoticInfosLength and GetChaoticInfos.
 */
namespace Datas
{

using global::System;
using global::System.Collections.Generic;
using global::FlatBuffers;

public sealed class ChaoticInfoDatas : Table {
  public ChaoticInfoDatas() { }
  public static ChaoticInfoDatas GetRootAsChaoticInfoDatas(ByteBuffer _bb) { return GetRootAsChaoticInfoDatas(_bb, new ChaoticInfoDatas()); }
  public static ChaoticInfoDatas GetRootAsChaoticInfoDatas(ByteBuffer _bb, ChaoticInfoDatas obj) {  return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public ChaoticInfoDatas __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public ChaoticInfoData GetChaoticInfos(int j) { return GetChaoticInfos(new ChaoticInfoData(), j); }
  /// <summary>
  /// Passing obj lets a loop reuse one ChaoticInfoData, which __init re-points at each element,
  /// instead of allocating a new one per call; a missing vector returns null.
  /// </summary>
  public ChaoticInfoData GetChaoticInfos(ChaoticInfoData obj, int j) { int o = __offset(4); return o != 0 ? obj.__init(__indirect(__vector(o) + j * 4), bb) : null; }
  public int ChaoticInfosLength { get { int o = __offset(4); return o != 0 ? __vector_len(o) : 0; } }

  public static Offset<ChaoticInfoDatas> CreateChaoticInfoDatas(FlatBufferBuilder builder,
      VectorOffset chaoticInfosOffset = default(VectorOffset)) {
    builder.StartObject(1);
    AddChaoticInfos(builder, chaoticInfosOffset);
    return EndChaoticInfoDatas(builder);
  }

  public static void StartChaoticInfoDatas(FlatBufferBuilder builder) { builder.StartObject(1); }
  public static void AddChaoticInfos(FlatBufferBuilder builder, VectorOffset chaoticInfosOffset) { builder.AddOffset(0, chaoticInfosOffset.Value, 0); }
  /// <summary>
  /// The builder writes back to front, so elements are added from the last index down and element 0
  /// ends up first in memory; each entry is a four-byte offset with four-byte alignment.
  /// </summary>
  public static VectorOffset CreateChaoticInfosVector(FlatBufferBuilder builder, Offset<ChaoticInfoData>[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddOffset(data[i].Value); return builder.EndVector(); }
  public static void StartChaoticInfosVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(4, numElems, 4); }

  public static Offset<ChaoticInfoDatas> EndChaoticInfoDatas(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<ChaoticInfoDatas>(o);
  }
  public static void FinishChaoticInfoDatasBuffer(FlatBufferBuilder builder, Offset<ChaoticInfoDatas> offset) { builder.Finish(offset.Value); }
}
}
