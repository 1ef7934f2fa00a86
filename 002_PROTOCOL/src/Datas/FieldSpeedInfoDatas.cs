/*
 * Gives access to a FlatBuffers root table whose only field is a vector of FieldSpeedInfoData
 * entries, and builds that table. Reading goes through GetRootAsFieldSpeedInfoDatas, then
 * FieldSpeedInfosLength and GetFieldSpeedInfos per index. Writing goes entry tables,
 * CreateFieldSpeedInfosVector, CreateFieldSpeedInfoDatas, FinishFieldSpeedInfoDatasBuffer, in that
 * order, because a vector or table can only refer to objects already written.
 */
namespace Datas
{

using global::System;
using global::System.Collections.Generic;
using global::FlatBuffers;

public sealed class FieldSpeedInfoDatas : Table {
  public static FieldSpeedInfoDatas GetRootAsFieldSpeedInfoDatas(ByteBuffer _bb) { return GetRootAsFieldSpeedInfoDatas(_bb, new FieldSpeedInfoDatas()); }
  public static FieldSpeedInfoDatas GetRootAsFieldSpeedInfoDatas(ByteBuffer _bb, FieldSpeedInfoDatas obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public FieldSpeedInfoDatas __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public FieldSpeedInfoData GetFieldSpeedInfos(int j) { return GetFieldSpeedInfos(new FieldSpeedInfoData(), j); }
  /// <summary>
  /// Passing one reusable obj in a loop avoids allocating a wrapper per entry; it is re-pointed at
  /// element j, found by following the 4-byte offset at the vector start plus j*4.
  /// </summary>
  public FieldSpeedInfoData GetFieldSpeedInfos(FieldSpeedInfoData obj, int j) { int o = __offset(4); return o != 0 ? obj.__init(__indirect(__vector(o) + j * 4), bb) : null; }
  public int FieldSpeedInfosLength { get { int o = __offset(4); return o != 0 ? __vector_len(o) : 0; } }

  public static Offset<FieldSpeedInfoDatas> CreateFieldSpeedInfoDatas(FlatBufferBuilder builder,
      VectorOffset fieldSpeedInfosOffset = default(VectorOffset)) {
    builder.StartObject(1);
    FieldSpeedInfoDatas.AddFieldSpeedInfos(builder, fieldSpeedInfosOffset);
    return FieldSpeedInfoDatas.EndFieldSpeedInfoDatas(builder);
  }

  public static void StartFieldSpeedInfoDatas(FlatBufferBuilder builder) { builder.StartObject(1); }
  public static void AddFieldSpeedInfos(FlatBufferBuilder builder, VectorOffset fieldSpeedInfosOffset) { builder.AddOffset(0, fieldSpeedInfosOffset.Value, 0); }
  public static VectorOffset CreateFieldSpeedInfosVector(FlatBufferBuilder builder, Offset<FieldSpeedInfoData>[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddOffset(data[i].Value); return builder.EndVector(); }
  /// <summary>
  /// After this, the caller adds numElems offsets with builder.AddOffset in reverse order and calls
  /// builder.EndVector to get the VectorOffset.
  /// </summary>
  public static void StartFieldSpeedInfosVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(4, numElems, 4); }
  public static Offset<FieldSpeedInfoDatas> EndFieldSpeedInfoDatas(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<FieldSpeedInfoDatas>(o);
  }
  public static void FinishFieldSpeedInfoDatasBuffer(FlatBufferBuilder builder, Offset<FieldSpeedInfoDatas> offset) { builder.Finish(offset.Value); }
};


}
