/*
 * Gives in-place access to a FlatBuffers root table whose only field, slot 0, is a vector of
 * offsets to CarrierUiInfoData tables. To read, GetRootAsCarrierUiInfoDatas positions the table on
 * a ByteBuffer, then CarrierUiInfosLength and GetCarrierUiInfos walk the elements. To write, each
 * child table and then the vector must be built first, the table created next, and
 * FinishCarrierUiInfoDatasBuffer called last to store the root offset.
 */
namespace Datas
{

using global::System;
using global::System.Collections.Generic;
using global::FlatBuffers;

public sealed class CarrierUiInfoDatas : Table {
  public CarrierUiInfoDatas() { }
  public static CarrierUiInfoDatas GetRootAsCarrierUiInfoDatas(ByteBuffer _bb) { return GetRootAsCarrierUiInfoDatas(_bb, new CarrierUiInfoDatas()); }
  /// <summary>
  /// The int at the buffer's current position is a root offset relative to that position, so adding
  /// Position gives the absolute table start kept in bb_pos.
  /// </summary>
  public static CarrierUiInfoDatas GetRootAsCarrierUiInfoDatas(ByteBuffer _bb, CarrierUiInfoDatas obj) {  return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public CarrierUiInfoDatas __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public CarrierUiInfoData GetCarrierUiInfos(int j) { return GetCarrierUiInfos(new CarrierUiInfoData(), j); }
  /// <summary>
  /// Element j is at the vector data start plus j*4 and holds a relative offset that __indirect
  /// turns into the child's position; j must stay below CarrierUiInfosLength, because only the
  /// field's presence is checked.
  /// </summary>
  public CarrierUiInfoData GetCarrierUiInfos(CarrierUiInfoData obj, int j) { int o = __offset(4); return o != 0 ? obj.__init(__indirect(__vector(o) + j * 4), bb) : null; }
  public int CarrierUiInfosLength { get { int o = __offset(4); return o != 0 ? __vector_len(o) : 0; } }

  public static Offset<CarrierUiInfoDatas> CreateCarrierUiInfoDatas(FlatBufferBuilder builder,
      VectorOffset carrierUiInfosOffset = default(VectorOffset)) {
    builder.StartObject(1);
    AddCarrierUiInfos(builder, carrierUiInfosOffset);
    return EndCarrierUiInfoDatas(builder);
  }

  public static void StartCarrierUiInfoDatas(FlatBufferBuilder builder) { builder.StartObject(1); }
  public static void AddCarrierUiInfos(FlatBufferBuilder builder, VectorOffset carrierUiInfosOffset) { builder.AddOffset(0, carrierUiInfosOffset.Value, 0); }
  public static VectorOffset CreateCarrierUiInfosVector(FlatBufferBuilder builder, Offset<CarrierUiInfoData>[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddOffset(data[i].Value); return builder.EndVector(); }
  public static void StartCarrierUiInfosVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(4, numElems, 4); }

  public static Offset<CarrierUiInfoDatas> EndCarrierUiInfoDatas(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<CarrierUiInfoDatas>(o);
  }
  public static void FinishCarrierUiInfoDatasBuffer(FlatBufferBuilder builder, Offset<CarrierUiInfoDatas> offset) { builder.Finish(offset.Value); }
}
}
