/*
 * Gives read and build access to a FlatBuffers root table holding one vector of offsets to
 * CarrierMakeData tables. A reader gets the root from a byte buffer and fetches entries by index.
 * A writer must end every CarrierMakeData first, because the builder cannot start a table while
 * another one is open.
 */
namespace Datas
{

using global::System;
using global::System.Collections.Generic;
using global::FlatBuffers;

public sealed class CarrierMakeDatas : Table {
  public static CarrierMakeDatas GetRootAsCarrierMakeDatas(ByteBuffer _bb) { return GetRootAsCarrierMakeDatas(_bb, new CarrierMakeDatas()); }
  public static CarrierMakeDatas GetRootAsCarrierMakeDatas(ByteBuffer _bb, CarrierMakeDatas obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public CarrierMakeDatas __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public Datas.CarrierMakeData GetCarrierMakes(int j) { return GetCarrierMakes(new Datas.CarrierMakeData(), j); }
  /// <summary>
  /// Returns null when the vector field is absent; passing obj lets one accessor be re-pointed per
  /// index instead of allocating a new one.
  /// </summary>
  public Datas.CarrierMakeData GetCarrierMakes(Datas.CarrierMakeData obj, int j) { int o = __offset(4); return o != 0 ? obj.__init(__indirect(__vector(o) + j * 4), bb) : null; }
  public int CarrierMakesLength { get { int o = __offset(4); return o != 0 ? __vector_len(o) : 0; } }

  public static Offset<CarrierMakeDatas> CreateCarrierMakeDatas(FlatBufferBuilder builder,
      VectorOffset carrierMakesOffset = default(VectorOffset)) {
    builder.StartObject(1);
    AddCarrierMakes(builder, carrierMakesOffset);
    return EndCarrierMakeDatas(builder);
  }

  public static void StartCarrierMakeDatas(FlatBufferBuilder builder) { builder.StartObject(1); }
  /// <summary>
  /// Slot 0 matches the offset 4 that the readers pass to __offset, since vtable entries start
  /// after two 2-byte header fields.
  /// </summary>
  public static void AddCarrierMakes(FlatBufferBuilder builder, VectorOffset carrierMakesOffset) { builder.AddOffset(0, carrierMakesOffset.Value, 0); }
  public static VectorOffset CreateCarrierMakesVector(FlatBufferBuilder builder, Offset<CarrierMakeData>[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddOffset(data[i].Value); return builder.EndVector(); }
  /// <summary>
  /// After this the caller adds numElems offsets, last element first, and closes with the builder's
  /// EndVector to get the VectorOffset.
  /// </summary>
  public static void StartCarrierMakesVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(4, numElems, 4); }
  public static Offset<CarrierMakeDatas> EndCarrierMakeDatas(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<CarrierMakeDatas>(o);
  }
  public static void FinishCarrierMakeDatasBuffer(FlatBufferBuilder builder, Offset<CarrierMakeDatas> offset) { builder.Finish(offset.Value); }
};


}
