/*
 * Wraps a FlatBuffers table whose only field is a vector of offsets to CarrierInfoData tables, for
 * reading it from a buffer or building it. Building runs bottom up: end each element table, gather
 * their offsets with CreateCarrierInfosVector, pass that to CreateCarrierInfoDatas, then call
 * FinishCarrierInfoDatasBuffer.
 */
namespace Datas
{

using global::System;
using global::System.Collections.Generic;
using global::FlatBuffers;

public sealed class CarrierInfoDatas : Table {
  public static CarrierInfoDatas GetRootAsCarrierInfoDatas(ByteBuffer _bb) { return GetRootAsCarrierInfoDatas(_bb, new CarrierInfoDatas()); }
  /// <summary>
  /// The int at Position is the root's offset from Position, so their sum is where the table
  /// starts.
  /// </summary>
  public static CarrierInfoDatas GetRootAsCarrierInfoDatas(ByteBuffer _bb, CarrierInfoDatas obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public CarrierInfoDatas __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public CarrierInfoData GetCarrierInfos(int j) { return GetCarrierInfos(new CarrierInfoData(), j); }
  /// <summary>
  /// Slots are 4-byte relative offsets: j = 2 reads the slot 8 bytes into the vector and __indirect
  /// follows it; j must stay below CarrierInfosLength.
  /// </summary>
  public CarrierInfoData GetCarrierInfos(CarrierInfoData obj, int j) { int o = __offset(4); return o != 0 ? obj.__init(__indirect(__vector(o) + j * 4), bb) : null; }
  public int CarrierInfosLength { get { int o = __offset(4); return o != 0 ? __vector_len(o) : 0; } }

  public static Offset<CarrierInfoDatas> CreateCarrierInfoDatas(FlatBufferBuilder builder,
      VectorOffset carrierInfosOffset = default(VectorOffset)) {
    builder.StartObject(1);
    AddCarrierInfos(builder, carrierInfosOffset);
    return EndCarrierInfoDatas(builder);
  }

  public static void StartCarrierInfoDatas(FlatBufferBuilder builder) { builder.StartObject(1); }
  public static void AddCarrierInfos(FlatBufferBuilder builder, VectorOffset carrierInfosOffset) { builder.AddOffset(0, carrierInfosOffset.Value, 0); }
  /// <summary>
  /// Offsets go in from last to first because the builder writes back to front, which leaves
  /// data[0] first when read.
  /// </summary>
  public static VectorOffset CreateCarrierInfosVector(FlatBufferBuilder builder, Offset<CarrierInfoData>[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddOffset(data[i].Value); return builder.EndVector(); }
  public static void StartCarrierInfosVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(4, numElems, 4); }
  public static Offset<CarrierInfoDatas> EndCarrierInfoDatas(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<CarrierInfoDatas>(o);
  }
  public static void FinishCarrierInfoDatasBuffer(FlatBufferBuilder builder, Offset<CarrierInfoDatas> offset) { builder.Finish(offset.Value); }
};


}
