/*
 * Wraps a FlatBuffers table holding a single vector of references to LordBuffListInfoData tables,
 * and lets it be finished as a buffer root. Accessors hold only bb and bb_pos and decode on
 * demand. The static builder helpers must be called after every element table exists and before
 * FinishLordBuffListInfoDatasBuffer.
 */
namespace Datas
{

using global::System;
using global::System.Collections.Generic;
using global::FlatBuffers;

public sealed class LordBuffListInfoDatas : Table {
  public static LordBuffListInfoDatas GetRootAsLordBuffListInfoDatas(ByteBuffer _bb) { return GetRootAsLordBuffListInfoDatas(_bb, new LordBuffListInfoDatas()); }
  public static LordBuffListInfoDatas GetRootAsLordBuffListInfoDatas(ByteBuffer _bb, LordBuffListInfoDatas obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public LordBuffListInfoDatas __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public LordBuffListInfoData GetLordBuffListInfos(int j) { return GetLordBuffListInfos(new LordBuffListInfoData(), j); }
  /// <summary>
  /// Passing an existing obj re-points it at element j instead of allocating a new wrapper, which
  /// helps when iterating long lists.
  /// </summary>
  public LordBuffListInfoData GetLordBuffListInfos(LordBuffListInfoData obj, int j) { int o = __offset(4); return o != 0 ? obj.__init(__indirect(__vector(o) + j * 4), bb) : null; }
  public int LordBuffListInfosLength { get { int o = __offset(4); return o != 0 ? __vector_len(o) : 0; } }

  public static Offset<LordBuffListInfoDatas> CreateLordBuffListInfoDatas(FlatBufferBuilder builder,
      VectorOffset lordBuffListInfosOffset = default(VectorOffset)) {
    builder.StartObject(1);
    LordBuffListInfoDatas.AddLordBuffListInfos(builder, lordBuffListInfosOffset);
    return LordBuffListInfoDatas.EndLordBuffListInfoDatas(builder);
  }

  public static void StartLordBuffListInfoDatas(FlatBufferBuilder builder) { builder.StartObject(1); }
  /// <summary>
  /// The default of 0 means a zero offset is not written, which leaves field 0 absent so readers
  /// see null and length 0.
  /// </summary>
  public static void AddLordBuffListInfos(FlatBufferBuilder builder, VectorOffset lordBuffListInfosOffset) { builder.AddOffset(0, lordBuffListInfosOffset.Value, 0); }
  public static VectorOffset CreateLordBuffListInfosVector(FlatBufferBuilder builder, Offset<LordBuffListInfoData>[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddOffset(data[i].Value); return builder.EndVector(); }
  /// <summary>
  /// For manual construction, the caller must add numElems offsets in reverse order and then call
  /// the builder's EndVector to get the VectorOffset.
  /// </summary>
  public static void StartLordBuffListInfosVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(4, numElems, 4); }
  public static Offset<LordBuffListInfoDatas> EndLordBuffListInfoDatas(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<LordBuffListInfoDatas>(o);
  }
  public static void FinishLordBuffListInfoDatasBuffer(FlatBufferBuilder builder, Offset<LordBuffListInfoDatas> offset) { builder.Finish(offset.Value); }
};


}
