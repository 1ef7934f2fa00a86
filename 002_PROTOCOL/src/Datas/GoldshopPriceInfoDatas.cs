// Auto Generated! Do not edit!

namespace Datas
{
using global::System;
using global::FlatBuffers;

public sealed class GoldshopPriceInfoDatas : Table {
  public static GoldshopPriceInfoDatas GetRootAsGoldshopPriceInfoDatas(ByteBuffer _bb) { return GetRootAsGoldshopPriceInfoDatas(_bb, new GoldshopPriceInfoDatas()); }
  public static GoldshopPriceInfoDatas GetRootAsGoldshopPriceInfoDatas(ByteBuffer _bb, GoldshopPriceInfoDatas obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GoldshopPriceInfoDatas __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public Datas.GoldshopPriceInfoData GetGoldshopPriceInfos(int j) { return GetGoldshopPriceInfos(new Datas.GoldshopPriceInfoData(), j); }
  public Datas.GoldshopPriceInfoData GetGoldshopPriceInfos(Datas.GoldshopPriceInfoData obj, int j) { int o = __offset(4); return o != 0 ? obj.__init(__indirect(__vector(o) + j * 4), bb) : null; }
  public int GoldshopPriceInfosLength { get { int o = __offset(4); return o != 0 ? __vector_len(o) : 0; } }

  public static Offset<GoldshopPriceInfoDatas> CreateGoldshopPriceInfoDatas(FlatBufferBuilder builder,
      VectorOffset goldshopPriceInfosOffset = default(VectorOffset)) {
    builder.StartObject(1);
    GoldshopPriceInfoDatas.AddGoldshopPriceInfos(builder, goldshopPriceInfosOffset);
    return GoldshopPriceInfoDatas.EndGoldshopPriceInfoDatas(builder);
  }

  public static void StartGoldshopPriceInfoDatas(FlatBufferBuilder builder) { builder.StartObject(1); }
  public static void AddGoldshopPriceInfos(FlatBufferBuilder builder, VectorOffset goldshopPriceInfosOffset) { builder.AddOffset(0, goldshopPriceInfosOffset.Value, 0); }
  public static VectorOffset CreateGoldshopPriceInfosVector(FlatBufferBuilder builder, Offset<Datas.GoldshopPriceInfoData>[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddOffset(data[i].Value); return builder.EndVector(); }
  public static void StartGoldshopPriceInfosVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(4, numElems, 4); }
  public static Offset<GoldshopPriceInfoDatas> EndGoldshopPriceInfoDatas(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GoldshopPriceInfoDatas>(o);
  }
  public static void FinishGoldshopPriceInfoDatasBuffer(FlatBufferBuilder builder, Offset<GoldshopPriceInfoDatas> offset) { builder.Finish(offset.Value); }
};


}
