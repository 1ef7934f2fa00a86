/*
 * Reads and writes a FlatBuffers table that holds one field, a vector of references to
 * LegendEmperorInfoData tables, and can serve as the root of its own buffer. Readers call
 * GetRootAsLegendEmperorInfoDatas, then index GetLegendEmperorInfos from 0 to
 * LegendEmperorInfosLength - 1. Writers build each child table and the vector before starting this
 * table, because the builder cannot nest one object's construction inside another.
 */
namespace Datas
{

using global::System;
using global::System.Collections.Generic;
using global::FlatBuffers;

public sealed class LegendEmperorInfoDatas : Table {
  public static LegendEmperorInfoDatas GetRootAsLegendEmperorInfoDatas(ByteBuffer _bb) { return GetRootAsLegendEmperorInfoDatas(_bb, new LegendEmperorInfoDatas()); }
  /// <summary>
  /// The four bytes at the buffer's position hold the root table's offset relative to that
  /// position. For example, if the position is 0 and the stored value is 12, the table starts at
  /// byte 12.
  /// </summary>
  public static LegendEmperorInfoDatas GetRootAsLegendEmperorInfoDatas(ByteBuffer _bb, LegendEmperorInfoDatas obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public LegendEmperorInfoDatas __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public LegendEmperorInfoData GetLegendEmperorInfos(int j) { return GetLegendEmperorInfos(new LegendEmperorInfoData(), j); }
  /// <summary>
  /// Vtable slot 4 is field 0, and a zero result means the vector was never written, so null is
  /// returned. Otherwise each element is a 4-byte offset that __indirect follows to the child
  /// table. j must lie in 0..LegendEmperorInfosLength-1.
  /// </summary>
  public LegendEmperorInfoData GetLegendEmperorInfos(LegendEmperorInfoData obj, int j) { int o = __offset(4); return o != 0 ? obj.__init(__indirect(__vector(o) + j * 4), bb) : null; }
  public int LegendEmperorInfosLength { get { int o = __offset(4); return o != 0 ? __vector_len(o) : 0; } }

  public static Offset<LegendEmperorInfoDatas> CreateLegendEmperorInfoDatas(FlatBufferBuilder builder,
      VectorOffset legendEmperorInfosOffset = default(VectorOffset)) {
    builder.StartObject(1);
    LegendEmperorInfoDatas.AddLegendEmperorInfos(builder, legendEmperorInfosOffset);
    return LegendEmperorInfoDatas.EndLegendEmperorInfoDatas(builder);
  }

  public static void StartLegendEmperorInfoDatas(FlatBufferBuilder builder) { builder.StartObject(1); }
  public static void AddLegendEmperorInfos(FlatBufferBuilder builder, VectorOffset legendEmperorInfosOffset) { builder.AddOffset(0, legendEmperorInfosOffset.Value, 0); }
  public static VectorOffset CreateLegendEmperorInfosVector(FlatBufferBuilder builder, Offset<LegendEmperorInfoData>[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddOffset(data[i].Value); return builder.EndVector(); }
  public static void StartLegendEmperorInfosVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(4, numElems, 4); }
  public static Offset<LegendEmperorInfoDatas> EndLegendEmperorInfoDatas(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<LegendEmperorInfoDatas>(o);
  }
  public static void FinishLegendEmperorInfoDatasBuffer(FlatBufferBuilder builder, Offset<LegendEmperorInfoDatas> offset) { builder.Finish(offset.Value); }
};


}
