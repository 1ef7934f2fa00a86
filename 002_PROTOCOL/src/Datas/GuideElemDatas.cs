// Auto Generated! Do not edit!

namespace Datas
{
using global::System;
using global::FlatBuffers;

public sealed class GuideElemDatas : Table {
  public static GuideElemDatas GetRootAsGuideElemDatas(ByteBuffer _bb) { return GetRootAsGuideElemDatas(_bb, new GuideElemDatas()); }
  public static GuideElemDatas GetRootAsGuideElemDatas(ByteBuffer _bb, GuideElemDatas obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GuideElemDatas __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public Datas.GuideElemData GetGuideElems(int j) { return GetGuideElems(new Datas.GuideElemData(), j); }
  public Datas.GuideElemData GetGuideElems(Datas.GuideElemData obj, int j) { int o = __offset(4); return o != 0 ? obj.__init(__indirect(__vector(o) + j * 4), bb) : null; }
  public int GuideElemsLength { get { int o = __offset(4); return o != 0 ? __vector_len(o) : 0; } }

  public static Offset<GuideElemDatas> CreateGuideElemDatas(FlatBufferBuilder builder,
      VectorOffset guideElemsOffset = default(VectorOffset)) {
    builder.StartObject(1);
    GuideElemDatas.AddGuideElems(builder, guideElemsOffset);
    return GuideElemDatas.EndGuideElemDatas(builder);
  }

  public static void StartGuideElemDatas(FlatBufferBuilder builder) { builder.StartObject(1); }
  public static void AddGuideElems(FlatBufferBuilder builder, VectorOffset guideElemsOffset) { builder.AddOffset(0, guideElemsOffset.Value, 0); }
  public static VectorOffset CreateGuideElemsVector(FlatBufferBuilder builder, Offset<Datas.GuideElemData>[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddOffset(data[i].Value); return builder.EndVector(); }
  public static void StartGuideElemsVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(4, numElems, 4); }
  public static Offset<GuideElemDatas> EndGuideElemDatas(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GuideElemDatas>(o);
  }
  public static void FinishGuideElemDatasBuffer(FlatBufferBuilder builder, Offset<GuideElemDatas> offset) { builder.Finish(offset.Value); }
};


}
