// Written from its callers, in the form of the generated tables beside it.

namespace Datas
{

using global::System;
using global::FlatBuffers;

/// <summary>
/// Root container for the list of ShipInfoData tables. Its vector lives in slot 0, at vtable entry
/// 4.
/// </summary>
public sealed class ShipInfoDatas : Table {
  public static ShipInfoDatas GetRootAsShipInfoDatas(ByteBuffer _bb) { return GetRootAsShipInfoDatas(_bb, new ShipInfoDatas()); }
  public static ShipInfoDatas GetRootAsShipInfoDatas(ByteBuffer _bb, ShipInfoDatas obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public ShipInfoDatas __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public int ShipInfosLength { get { int o = __offset(4); return o != 0 ? __vector_len(o) : 0; } }
  public ShipInfoData GetShipInfos(int j) { return GetShipInfos(new ShipInfoData(), j); }
  /// <summary>
  /// Each vector entry is a 4-byte offset, and __indirect turns it into the element table's
  /// position. j is not range-checked, and the method returns null when the vector is absent.
  /// </summary>
  public ShipInfoData GetShipInfos(ShipInfoData obj, int j) { int o = __offset(4); return o != 0 ? obj.__init(__indirect(__vector(o) + j * 4), bb) : null; }

  /// <summary>
  /// With the default VectorOffset, whose value is 0, the field is omitted, so ShipInfosLength
  /// reads 0.
  /// </summary>
  public static Offset<ShipInfoDatas> CreateShipInfoDatas(FlatBufferBuilder builder,
      VectorOffset shipInfosOffset = default(VectorOffset)) {
    builder.StartObject(1);
    ShipInfoDatas.AddShipInfos(builder, shipInfosOffset);
    return ShipInfoDatas.EndShipInfoDatas(builder);
  }

  public static void StartShipInfoDatas(FlatBufferBuilder builder) { builder.StartObject(1); }
  public static void AddShipInfos(FlatBufferBuilder builder, VectorOffset shipInfosOffset) { builder.AddOffset(0, shipInfosOffset.Value, 0); }
  /// <summary>
  /// All ShipInfoData tables must be ended before this call. The reverse loop keeps data[0] at
  /// index 0.
  /// </summary>
  public static VectorOffset CreateShipInfosVector(FlatBufferBuilder builder, Offset<ShipInfoData>[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddOffset(data[i].Value); return builder.EndVector(); }
  /// <summary>
  /// After this call the caller pushes numElems offsets last to first and calls
  /// builder.EndVector().
  /// </summary>
  public static void StartShipInfosVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(4, numElems, 4); }
  public static Offset<ShipInfoDatas> EndShipInfoDatas(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<ShipInfoDatas>(o);
  }
  /// <summary>
  /// Writes the root offset read back by GetRootAsShipInfoDatas. Call it once, after
  /// EndShipInfoDatas.
  /// </summary>
  public static void FinishShipInfoDatasBuffer(FlatBufferBuilder builder, Offset<ShipInfoDatas> offset) { builder.Finish(offset.Value); }
};


}
