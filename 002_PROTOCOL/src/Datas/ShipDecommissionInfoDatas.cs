// Written from its callers, in the form of the generated tables beside it.

namespace Datas
{

using global::System;
using global::FlatBuffers;

/// <summary>
/// Root container for a list of ShipDecommissionInfoData tables. A writer ends a buffer with
/// FinishShipDecommissionInfoDatasBuffer, and a reader opens it with
/// GetRootAsShipDecommissionInfoDatas.
/// </summary>
public sealed class ShipDecommissionInfoDatas : Table {
  public static ShipDecommissionInfoDatas GetRootAsShipDecommissionInfoDatas(ByteBuffer _bb) { return GetRootAsShipDecommissionInfoDatas(_bb, new ShipDecommissionInfoDatas()); }
  public static ShipDecommissionInfoDatas GetRootAsShipDecommissionInfoDatas(ByteBuffer _bb, ShipDecommissionInfoDatas obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public ShipDecommissionInfoDatas __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  /// <summary>
  /// Returns 0 both for an absent vector and for an empty one.
  /// </summary>
  public int ShipDecommissionInfosLength { get { int o = __offset(4); return o != 0 ? __vector_len(o) : 0; } }
  public ShipDecommissionInfoData GetShipDecommissionInfos(int j) { return GetShipDecommissionInfos(new ShipDecommissionInfoData(), j); }
  /// <summary>
  /// The vector stores 4-byte offsets, not the tables themselves, so __indirect follows entry j × 4
  /// to reach the element. obj is re-pointed and returned; reusing one instance avoids an
  /// allocation but overwrites what the previous call returned.
  /// </summary>
  public ShipDecommissionInfoData GetShipDecommissionInfos(ShipDecommissionInfoData obj, int j) { int o = __offset(4); return o != 0 ? obj.__init(__indirect(__vector(o) + j * 4), bb) : null; }

  /// <summary>
  /// Pass the result of CreateShipDecommissionInfosVector. The default VectorOffset has value 0,
  /// which AddOffset treats as the default and omits, so a reader then sees length 0 and gets null
  /// from GetShipDecommissionInfos.
  /// </summary>
  public static Offset<ShipDecommissionInfoDatas> CreateShipDecommissionInfoDatas(FlatBufferBuilder builder,
      VectorOffset shipDecommissionInfosOffset = default(VectorOffset)) {
    builder.StartObject(1);
    ShipDecommissionInfoDatas.AddShipDecommissionInfos(builder, shipDecommissionInfosOffset);
    return ShipDecommissionInfoDatas.EndShipDecommissionInfoDatas(builder);
  }

  public static void StartShipDecommissionInfoDatas(FlatBufferBuilder builder) { builder.StartObject(1); }
  public static void AddShipDecommissionInfos(FlatBufferBuilder builder, VectorOffset shipDecommissionInfosOffset) { builder.AddOffset(0, shipDecommissionInfosOffset.Value, 0); }
  /// <summary>
  /// Every element table must be ended before the vector starts. Pushing the offsets last to first
  /// makes index 0 match data[0].
  /// </summary>
  public static VectorOffset CreateShipDecommissionInfosVector(FlatBufferBuilder builder, Offset<ShipDecommissionInfoData>[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddOffset(data[i].Value); return builder.EndVector(); }
  /// <summary>
  /// Manual path: push numElems offsets in reverse order, then call builder.EndVector().
  /// </summary>
  public static void StartShipDecommissionInfosVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(4, numElems, 4); }
  public static Offset<ShipDecommissionInfoDatas> EndShipDecommissionInfoDatas(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<ShipDecommissionInfoDatas>(o);
  }
  /// <summary>
  /// Writes the root offset that GetRootAsShipDecommissionInfoDatas reads back. It must be the last
  /// call, made after the root table has ended.
  /// </summary>
  public static void FinishShipDecommissionInfoDatasBuffer(FlatBufferBuilder builder, Offset<ShipDecommissionInfoDatas> offset) { builder.Finish(offset.Value); }
};


}
