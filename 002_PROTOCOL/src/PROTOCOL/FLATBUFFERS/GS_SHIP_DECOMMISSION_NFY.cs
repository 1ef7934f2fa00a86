// Written from its callers, in the form of the generated tables beside it.

namespace PROTOCOL.FLATBUFFERS
{

using global::System;
using global::FlatBuffers;

/// <summary>
/// A table with a single field: a vector of SHIP_DECOMMISSION_INFO tables in slot 0, at vtable
/// entry 4.
/// </summary>
public sealed class GS_SHIP_DECOMMISSION_NFY : Table {
  public static GS_SHIP_DECOMMISSION_NFY GetRootAsGS_SHIP_DECOMMISSION_NFY(ByteBuffer _bb) { return GetRootAsGS_SHIP_DECOMMISSION_NFY(_bb, new GS_SHIP_DECOMMISSION_NFY()); }
  /// <summary>
  /// Adds the 4-byte root offset at Position to Position to find the table, and reuses obj.
  /// </summary>
  public static GS_SHIP_DECOMMISSION_NFY GetRootAsGS_SHIP_DECOMMISSION_NFY(ByteBuffer _bb, GS_SHIP_DECOMMISSION_NFY obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_SHIP_DECOMMISSION_NFY __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  /// <summary>
  /// Returns 0 when the vector is absent, as when a default VectorOffset (Value 0) was passed to
  /// Create.
  /// </summary>
  public int ShipDecommissionInfoLength { get { int o = __offset(4); return o != 0 ? __vector_len(o) : 0; } }
  public SHIP_DECOMMISSION_INFO GetShipDecommissionInfo(int j) { return GetShipDecommissionInfo(new SHIP_DECOMMISSION_INFO(), j); }
  /// <summary>
  /// j must be below ShipDecommissionInfoLength, because nothing checks it. The element's 4-byte
  /// offset sits j × 4 bytes into the vector and is followed to the table. Returns null if the
  /// vector is absent.
  /// </summary>
  public SHIP_DECOMMISSION_INFO GetShipDecommissionInfo(SHIP_DECOMMISSION_INFO obj, int j) { int o = __offset(4); return o != 0 ? obj.__init(__indirect(__vector(o) + j * 4), bb) : null; }

  /// <summary>
  /// The vector and each element table must be built before this call, because the builder does not
  /// allow nesting inside an open object.
  /// </summary>
  public static Offset<GS_SHIP_DECOMMISSION_NFY> CreateGS_SHIP_DECOMMISSION_NFY(FlatBufferBuilder builder,
      VectorOffset ShipDecommissionInfoOffset = default(VectorOffset)) {
    builder.StartObject(1);
    GS_SHIP_DECOMMISSION_NFY.AddShipDecommissionInfo(builder, ShipDecommissionInfoOffset);
    return GS_SHIP_DECOMMISSION_NFY.EndGS_SHIP_DECOMMISSION_NFY(builder);
  }

  public static void StartGS_SHIP_DECOMMISSION_NFY(FlatBufferBuilder builder) { builder.StartObject(1); }
  public static void AddShipDecommissionInfo(FlatBufferBuilder builder, VectorOffset ShipDecommissionInfoOffset) { builder.AddOffset(0, ShipDecommissionInfoOffset.Value, 0); }
  /// <summary>
  /// Goes from the last element to the first because the builder fills the buffer backward, so
  /// data[0] stays at index 0.
  /// </summary>
  public static VectorOffset CreateShipDecommissionInfoVector(FlatBufferBuilder builder, Offset<SHIP_DECOMMISSION_INFO>[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddOffset(data[i].Value); return builder.EndVector(); }
  /// <summary>
  /// Opens a vector of numElems 4-byte offsets. The caller adds them in reverse and closes the
  /// vector with builder.EndVector.
  /// </summary>
  public static void StartShipDecommissionInfoVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(4, numElems, 4); }
  public static Offset<GS_SHIP_DECOMMISSION_NFY> EndGS_SHIP_DECOMMISSION_NFY(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_SHIP_DECOMMISSION_NFY>(o);
  }
  /// <summary>
  /// Writes the root offset so that GetRootAsGS_SHIP_DECOMMISSION_NFY can locate the table at
  /// Position.
  /// </summary>
  public static void FinishGS_SHIP_DECOMMISSION_NFYBuffer(FlatBufferBuilder builder, Offset<GS_SHIP_DECOMMISSION_NFY> offset) { builder.Finish(offset.Value); }
};


}
