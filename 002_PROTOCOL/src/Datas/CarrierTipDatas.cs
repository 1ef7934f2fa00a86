/*
 * Reads a FlatBuffers root table listing CarrierTipData entries, and builds one. The single field
 * is a vector of 4-byte offsets to the tip tables, and the accessors return null or 0 when it is
 * missing. The static builders must run Start, Add and End in that order on one builder, and then
 * Finish writes the root offset.
 */
namespace Datas
{

using global::System;
using global::System.Collections.Generic;
using global::FlatBuffers;

public sealed class CarrierTipDatas : Table {
  public static CarrierTipDatas GetRootAsCarrierTipDatas(ByteBuffer _bb) { return GetRootAsCarrierTipDatas(_bb, new CarrierTipDatas()); }
  /// <summary>
  /// Example: if the buffer's Position is 0 and the first int reads 12, the table starts at byte
  /// 12.
  /// </summary>
  public static CarrierTipDatas GetRootAsCarrierTipDatas(ByteBuffer _bb, CarrierTipDatas obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public CarrierTipDatas __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public CarrierTipData GetCarrierTips(int j) { return GetCarrierTips(new CarrierTipData(), j); }
  /// <summary>
  /// For j = 1 the slot is 4 bytes past the vector's first element, and the offset stored there is
  /// relative to the slot itself.
  /// </summary>
  public CarrierTipData GetCarrierTips(CarrierTipData obj, int j) { int o = __offset(4); return o != 0 ? obj.__init(__indirect(__vector(o) + j * 4), bb) : null; }
  public int CarrierTipsLength { get { int o = __offset(4); return o != 0 ? __vector_len(o) : 0; } }

  public static Offset<CarrierTipDatas> CreateCarrierTipDatas(FlatBufferBuilder builder,
      VectorOffset carrierTipsOffset = default(VectorOffset)) {
    builder.StartObject(1);
    AddCarrierTips(builder, carrierTipsOffset);
    return EndCarrierTipDatas(builder);
  }

  public static void StartCarrierTipDatas(FlatBufferBuilder builder) { builder.StartObject(1); }
  public static void AddCarrierTips(FlatBufferBuilder builder, VectorOffset carrierTipsOffset) { builder.AddOffset(0, carrierTipsOffset.Value, 0); }
  public static VectorOffset CreateCarrierTipsVector(FlatBufferBuilder builder, Offset<CarrierTipData>[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddOffset(data[i].Value); return builder.EndVector(); }
  public static void StartCarrierTipsVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(4, numElems, 4); }
  public static Offset<CarrierTipDatas> EndCarrierTipDatas(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<CarrierTipDatas>(o);
  }
  public static void FinishCarrierTipDatasBuffer(FlatBufferBuilder builder, Offset<CarrierTipDatas> offset) { builder.Finish(offset.Value); }
};


}
