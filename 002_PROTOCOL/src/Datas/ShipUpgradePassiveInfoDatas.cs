// Written from its callers, in the form of the generated tables beside it.

namespace Datas
{

using global::System;
using global::FlatBuffers;

/// <summary>
/// Wraps a list of ShipUpgradePassiveInfoData records in a one-slot table whose field is a vector
/// of 4-byte table offsets. Reading takes the root, bounds a loop with
/// ShipUpgradePassiveInfosLength and fetches each element. Writing builds every element table
/// first, collects their offsets with CreateShipUpgradePassiveInfosVector and hands the vector to
/// CreateShipUpgradePassiveInfoDatas.
/// </summary>
public sealed class ShipUpgradePassiveInfoDatas : Table {
  public static ShipUpgradePassiveInfoDatas GetRootAsShipUpgradePassiveInfoDatas(ByteBuffer _bb) { return GetRootAsShipUpgradePassiveInfoDatas(_bb, new ShipUpgradePassiveInfoDatas()); }
  public static ShipUpgradePassiveInfoDatas GetRootAsShipUpgradePassiveInfoDatas(ByteBuffer _bb, ShipUpgradePassiveInfoDatas obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public ShipUpgradePassiveInfoDatas __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public ShipUpgradePassiveInfoData GetShipUpgradePassiveInfos(int j) { return GetShipUpgradePassiveInfos(new ShipUpgradePassiveInfoData(), j); }
  /// <summary>
  /// Index 2 reads the offset at vector start + 8, and __indirect follows it to the element table.
  /// j is not range-checked here, so keep it below ShipUpgradePassiveInfosLength. Returns null when
  /// the vector is absent.
  /// </summary>
  public ShipUpgradePassiveInfoData GetShipUpgradePassiveInfos(ShipUpgradePassiveInfoData obj, int j) { int o = __offset(4); return o != 0 ? obj.__init(__indirect(__vector(o) + j * 4), bb) : null; }
  /// <summary>
  /// An absent vector counts as length 0, so loops bounded by this do nothing.
  /// </summary>
  public int ShipUpgradePassiveInfosLength { get { int o = __offset(4); return o != 0 ? __vector_len(o) : 0; } }

  /// <summary>
  /// With the default VectorOffset of 0, AddOffset leaves the slot out, and the table reads back as
  /// an empty list.
  /// </summary>
  public static Offset<ShipUpgradePassiveInfoDatas> CreateShipUpgradePassiveInfoDatas(FlatBufferBuilder builder,
      VectorOffset ShipUpgradePassiveInfosOffset = default(VectorOffset)) {
    builder.StartObject(1);
    ShipUpgradePassiveInfoDatas.AddShipUpgradePassiveInfos(builder, ShipUpgradePassiveInfosOffset);
    return ShipUpgradePassiveInfoDatas.EndShipUpgradePassiveInfoDatas(builder);
  }

  public static void StartShipUpgradePassiveInfoDatas(FlatBufferBuilder builder) { builder.StartObject(1); }
  public static void AddShipUpgradePassiveInfos(FlatBufferBuilder builder, VectorOffset ShipUpgradePassiveInfosOffset) { builder.AddOffset(0, ShipUpgradePassiveInfosOffset.Value, 0); }
  /// <summary>
  /// The builder writes back to front, so offsets are added from the last element down; this keeps
  /// data[0] at index 0 when read. An empty array gives a valid zero-length vector.
  /// </summary>
  public static VectorOffset CreateShipUpgradePassiveInfosVector(FlatBufferBuilder builder, Offset<ShipUpgradePassiveInfoData>[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddOffset(data[i].Value); return builder.EndVector(); }
  /// <summary>
  /// Callers who use this must add numElems offsets last-to-first and then call builder.EndVector.
  /// </summary>
  public static void StartShipUpgradePassiveInfosVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(4, numElems, 4); }
  public static Offset<ShipUpgradePassiveInfoDatas> EndShipUpgradePassiveInfoDatas(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<ShipUpgradePassiveInfoDatas>(o);
  }
};


}
