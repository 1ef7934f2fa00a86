// Auto Generated! Do not edit!

namespace Datas
{
using global::System;
using global::FlatBuffers;

public sealed class GuideInfoDatas : Table {
  public static GuideInfoDatas GetRootAsGuideInfoDatas(ByteBuffer _bb) { return GetRootAsGuideInfoDatas(_bb, new GuideInfoDatas()); }
  public static GuideInfoDatas GetRootAsGuideInfoDatas(ByteBuffer _bb, GuideInfoDatas obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GuideInfoDatas __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public Datas.GuideInfoData GetGuideInfos(int j) { return GetGuideInfos(new Datas.GuideInfoData(), j); }
  public Datas.GuideInfoData GetGuideInfos(Datas.GuideInfoData obj, int j) { int o = __offset(4); return o != 0 ? obj.__init(__indirect(__vector(o) + j * 4), bb) : null; }
  public int GuideInfosLength { get { int o = __offset(4); return o != 0 ? __vector_len(o) : 0; } }

  public static Offset<GuideInfoDatas> CreateGuideInfoDatas(FlatBufferBuilder builder,
      VectorOffset guideInfosOffset = default(VectorOffset)) {
    builder.StartObject(1);
    GuideInfoDatas.AddGuideInfos(builder, guideInfosOffset);
    return GuideInfoDatas.EndGuideInfoDatas(builder);
  }

  public static void StartGuideInfoDatas(FlatBufferBuilder builder) { builder.StartObject(1); }
  public static void AddGuideInfos(FlatBufferBuilder builder, VectorOffset guideInfosOffset) { builder.AddOffset(0, guideInfosOffset.Value, 0); }
  public static VectorOffset CreateGuideInfosVector(FlatBufferBuilder builder, Offset<Datas.GuideInfoData>[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddOffset(data[i].Value); return builder.EndVector(); }
  public static void StartGuideInfosVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(4, numElems, 4); }
  public static Offset<GuideInfoDatas> EndGuideInfoDatas(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GuideInfoDatas>(o);
  }
  public static void FinishGuideInfoDatasBuffer(FlatBufferBuilder builder, Offset<GuideInfoDatas> offset) { builder.Finish(offset.Value); }
};


}
