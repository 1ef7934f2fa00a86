// Written from its caller (StandingordersProductInfo.Load), in the form of the generated root tables beside it.

namespace Datas
{

using global::System;
using global::System.Collections.Generic;
using global::FlatBuffers;

public sealed class StandingordersProductInfoDatas : Table {
  public StandingordersProductInfoDatas() {}
  public static StandingordersProductInfoDatas GetRootAsStandingordersProductInfoDatas(ByteBuffer _bb) { return GetRootAsStandingordersProductInfoDatas(_bb, new StandingordersProductInfoDatas()); }
  public static StandingordersProductInfoDatas GetRootAsStandingordersProductInfoDatas(ByteBuffer _bb, StandingordersProductInfoDatas obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public StandingordersProductInfoDatas __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public StandingordersProductInfoData GetStandingordersProductInfos(int j) { return GetStandingordersProductInfos(new StandingordersProductInfoData(), j); }
  public StandingordersProductInfoData GetStandingordersProductInfos(StandingordersProductInfoData obj, int j) { int o = __offset(4); return o != 0 ? obj.__init(__indirect(__vector(o) + j * 4), bb) : null; }
  public int StandingordersProductInfosLength { get { int o = __offset(4); return o != 0 ? __vector_len(o) : 0; } }

  public static Offset<StandingordersProductInfoDatas> CreateStandingordersProductInfoDatas(FlatBufferBuilder builder,
      VectorOffset standingordersInfosOffset = default(VectorOffset)) {
    builder.StartObject(1);
    AddStandingordersProductInfos(builder, standingordersInfosOffset);
    return EndStandingordersProductInfoDatas(builder);
  }

  public static void StartStandingordersProductInfoDatas(FlatBufferBuilder builder) { builder.StartObject(1); }
  public static void AddStandingordersProductInfos(FlatBufferBuilder builder, VectorOffset standingordersInfosOffset) { builder.AddOffset(0, standingordersInfosOffset.Value, 0); }
  public static VectorOffset CreateStandingordersProductInfosVector(FlatBufferBuilder builder, Offset<StandingordersProductInfoData>[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddOffset(data[i].Value); return builder.EndVector(); }
  public static void StartStandingordersProductInfosVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(4, numElems, 4); }
  public static Offset<StandingordersProductInfoDatas> EndStandingordersProductInfoDatas(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<StandingordersProductInfoDatas>(o);
  }
  public static void FinishStandingordersProductInfoDatasBuffer(FlatBufferBuilder builder, Offset<StandingordersProductInfoDatas> offset) { builder.Finish(offset.Value); }
};


}
