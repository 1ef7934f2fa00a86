// Written from its callers, in the form of the generated tables beside it.

namespace PROTOCOL.FLATBUFFERS
{

using global::System;
using global::FlatBuffers;

/// <summary>
/// Holds six vectors of table offsets in slots 0 to 5 and a bool in slot 6. The vectors alternate
/// between SHIP and SHIP_SAIL_PAINTING_INFO elements.
/// </summary>
public sealed class GS_SHIP_GET_ACK : Table {
  public static GS_SHIP_GET_ACK GetRootAsGS_SHIP_GET_ACK(ByteBuffer _bb) { return GetRootAsGS_SHIP_GET_ACK(_bb, new GS_SHIP_GET_ACK()); }
  /// <summary>
  /// Used when this table is the root of a finished buffer. When it arrives inside GS_SHIP_GET_NFY,
  /// __init is called with the nested table position instead.
  /// </summary>
  public static GS_SHIP_GET_ACK GetRootAsGS_SHIP_GET_ACK(ByteBuffer _bb, GS_SHIP_GET_ACK obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  /// <summary>
  /// Points the view at table position _i in _bb and returns it. This lets one instance be re-aimed
  /// at other tables without allocating.
  /// </summary>
  public GS_SHIP_GET_ACK __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  /// <summary>
  /// Counts entries, not bytes. Each entry is a 4-byte offset to a separate SHIP table.
  /// </summary>
  public int BunkerShipDataInfoLength { get { int o = __offset(4); return o != 0 ? __vector_len(o) : 0; } }
  /// <summary>
  /// Allocates a new SHIP on every call. The overload that takes obj avoids this when walking the
  /// whole vector.
  /// </summary>
  public SHIP GetBunkerShipDataInfo(int j) { return GetBunkerShipDataInfo(new SHIP(), j); }
  /// <summary>
  /// Entry j is a relative offset stored at __vector(o)+j*4, and __indirect follows it to the SHIP
  /// table's start. Null comes back only when the whole vector is absent, not when j is out of
  /// range.
  /// </summary>
  public SHIP GetBunkerShipDataInfo(SHIP obj, int j) { int o = __offset(4); return o != 0 ? obj.__init(__indirect(__vector(o) + j * 4), bb) : null; }
  public int BunkerShipSailPaintingInfoLength { get { int o = __offset(6); return o != 0 ? __vector_len(o) : 0; } }
  public SHIP_SAIL_PAINTING_INFO GetBunkerShipSailPaintingInfo(int j) { return GetBunkerShipSailPaintingInfo(new SHIP_SAIL_PAINTING_INFO(), j); }
  public SHIP_SAIL_PAINTING_INFO GetBunkerShipSailPaintingInfo(SHIP_SAIL_PAINTING_INFO obj, int j) { int o = __offset(6); return o != 0 ? obj.__init(__indirect(__vector(o) + j * 4), bb) : null; }
  /// <summary>
  /// Slot 2 maps to vtable offset 8. The two recovery vectors follow the same read pattern as the
  /// bunker ones.
  /// </summary>
  public int RecoveryShipDataInfoLength { get { int o = __offset(8); return o != 0 ? __vector_len(o) : 0; } }
  public SHIP GetRecoveryShipDataInfo(int j) { return GetRecoveryShipDataInfo(new SHIP(), j); }
  public SHIP GetRecoveryShipDataInfo(SHIP obj, int j) { int o = __offset(8); return o != 0 ? obj.__init(__indirect(__vector(o) + j * 4), bb) : null; }
  public int RecoveryShipSailPaintingInfoLength { get { int o = __offset(10); return o != 0 ? __vector_len(o) : 0; } }
  public SHIP_SAIL_PAINTING_INFO GetRecoveryShipSailPaintingInfo(int j) { return GetRecoveryShipSailPaintingInfo(new SHIP_SAIL_PAINTING_INFO(), j); }
  public SHIP_SAIL_PAINTING_INFO GetRecoveryShipSailPaintingInfo(SHIP_SAIL_PAINTING_INFO obj, int j) { int o = __offset(10); return o != 0 ? obj.__init(__indirect(__vector(o) + j * 4), bb) : null; }
  /// <summary>
  /// Slot 4 maps to vtable offset 12. The list is read through the same offset-per-entry layout as
  /// the other SHIP vectors.
  /// </summary>
  public int ShipDataInfoLength { get { int o = __offset(12); return o != 0 ? __vector_len(o) : 0; } }
  public SHIP GetShipDataInfo(int j) { return GetShipDataInfo(new SHIP(), j); }
  public SHIP GetShipDataInfo(SHIP obj, int j) { int o = __offset(12); return o != 0 ? obj.__init(__indirect(__vector(o) + j * 4), bb) : null; }
  public int ShipSailPaintingInfoLength { get { int o = __offset(14); return o != 0 ? __vector_len(o) : 0; } }
  public SHIP_SAIL_PAINTING_INFO GetShipSailPaintingInfo(int j) { return GetShipSailPaintingInfo(new SHIP_SAIL_PAINTING_INFO(), j); }
  public SHIP_SAIL_PAINTING_INFO GetShipSailPaintingInfo(SHIP_SAIL_PAINTING_INFO obj, int j) { int o = __offset(14); return o != 0 ? obj.__init(__indirect(__vector(o) + j * 4), bb) : null; }
  /// <summary>
  /// Slot 6 is one byte, and any nonzero byte reads as true. An absent field reads as false, the
  /// same value AddRefresh leaves out.
  /// </summary>
  public bool Refresh { get { int o = __offset(16); return o != 0 ? 0!=bb.Get(o + bb_pos) : (bool)false; } }

  /// <summary>
  /// All six vectors, and the SHIP and SHIP_SAIL_PAINTING_INFO tables they point to, must be built
  /// before this. StartObject opens an object that cannot contain other construction.
  /// </summary>
  public static Offset<GS_SHIP_GET_ACK> CreateGS_SHIP_GET_ACK(FlatBufferBuilder builder,
      VectorOffset BunkerShipDataInfoOffset = default(VectorOffset),
      VectorOffset BunkerShipSailPaintingInfoOffset = default(VectorOffset),
      VectorOffset RecoveryShipDataInfoOffset = default(VectorOffset),
      VectorOffset RecoveryShipSailPaintingInfoOffset = default(VectorOffset),
      VectorOffset ShipDataInfoOffset = default(VectorOffset),
      VectorOffset ShipSailPaintingInfoOffset = default(VectorOffset),
      bool Refresh = false) {
    // 7 is the slot count, one more than the highest slot used (6). Adding slot 7 or above would
    // fall outside the object's vtable.
    builder.StartObject(7);
    // The fields go in as Refresh and then the vectors in reverse slot order. This order only
    // changes byte layout, since readers find each field by its slot through the vtable.
    GS_SHIP_GET_ACK.AddRefresh(builder, Refresh);
    GS_SHIP_GET_ACK.AddShipSailPaintingInfo(builder, ShipSailPaintingInfoOffset);
    GS_SHIP_GET_ACK.AddShipDataInfo(builder, ShipDataInfoOffset);
    GS_SHIP_GET_ACK.AddRecoveryShipSailPaintingInfo(builder, RecoveryShipSailPaintingInfoOffset);
    GS_SHIP_GET_ACK.AddRecoveryShipDataInfo(builder, RecoveryShipDataInfoOffset);
    GS_SHIP_GET_ACK.AddBunkerShipSailPaintingInfo(builder, BunkerShipSailPaintingInfoOffset);
    GS_SHIP_GET_ACK.AddBunkerShipDataInfo(builder, BunkerShipDataInfoOffset);
    return GS_SHIP_GET_ACK.EndGS_SHIP_GET_ACK(builder);
  }

  public static void StartGS_SHIP_GET_ACK(FlatBufferBuilder builder) { builder.StartObject(7); }
  public static void AddBunkerShipDataInfo(FlatBufferBuilder builder, VectorOffset BunkerShipDataInfoOffset) { builder.AddOffset(0, BunkerShipDataInfoOffset.Value, 0); }
  public static void AddBunkerShipSailPaintingInfo(FlatBufferBuilder builder, VectorOffset BunkerShipSailPaintingInfoOffset) { builder.AddOffset(1, BunkerShipSailPaintingInfoOffset.Value, 0); }
  public static void AddRecoveryShipDataInfo(FlatBufferBuilder builder, VectorOffset RecoveryShipDataInfoOffset) { builder.AddOffset(2, RecoveryShipDataInfoOffset.Value, 0); }
  public static void AddRecoveryShipSailPaintingInfo(FlatBufferBuilder builder, VectorOffset RecoveryShipSailPaintingInfoOffset) { builder.AddOffset(3, RecoveryShipSailPaintingInfoOffset.Value, 0); }
  public static void AddShipDataInfo(FlatBufferBuilder builder, VectorOffset ShipDataInfoOffset) { builder.AddOffset(4, ShipDataInfoOffset.Value, 0); }
  public static void AddShipSailPaintingInfo(FlatBufferBuilder builder, VectorOffset ShipSailPaintingInfoOffset) { builder.AddOffset(5, ShipSailPaintingInfoOffset.Value, 0); }
  /// <summary>
  /// With false as the default, a false Refresh is not stored unless the builder forces defaults.
  /// Readers then get false from the missing field.
  /// </summary>
  public static void AddRefresh(FlatBufferBuilder builder, bool Refresh) { builder.AddBool(6, Refresh, false); }
  /// <summary>
  /// Iterating from the last index is needed because the builder writes downward. data[0] then
  /// becomes entry 0 for GetBunkerShipDataInfo.
  /// </summary>
  public static VectorOffset CreateBunkerShipDataInfoVector(FlatBufferBuilder builder, Offset<SHIP>[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddOffset(data[i].Value); return builder.EndVector(); }
  /// <summary>
  /// The caller then adds numElems offsets, last first, and calls builder.EndVector. Every SHIP
  /// table referenced must be ended before StartVector.
  /// </summary>
  public static void StartBunkerShipDataInfoVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(4, numElems, 4); }
  public static VectorOffset CreateBunkerShipSailPaintingInfoVector(FlatBufferBuilder builder, Offset<SHIP_SAIL_PAINTING_INFO>[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddOffset(data[i].Value); return builder.EndVector(); }
  public static void StartBunkerShipSailPaintingInfoVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(4, numElems, 4); }
  public static VectorOffset CreateRecoveryShipDataInfoVector(FlatBufferBuilder builder, Offset<SHIP>[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddOffset(data[i].Value); return builder.EndVector(); }
  public static void StartRecoveryShipDataInfoVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(4, numElems, 4); }
  public static VectorOffset CreateRecoveryShipSailPaintingInfoVector(FlatBufferBuilder builder, Offset<SHIP_SAIL_PAINTING_INFO>[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddOffset(data[i].Value); return builder.EndVector(); }
  public static void StartRecoveryShipSailPaintingInfoVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(4, numElems, 4); }
  public static VectorOffset CreateShipDataInfoVector(FlatBufferBuilder builder, Offset<SHIP>[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddOffset(data[i].Value); return builder.EndVector(); }
  public static void StartShipDataInfoVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(4, numElems, 4); }
  public static VectorOffset CreateShipSailPaintingInfoVector(FlatBufferBuilder builder, Offset<SHIP_SAIL_PAINTING_INFO>[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddOffset(data[i].Value); return builder.EndVector(); }
  public static void StartShipSailPaintingInfoVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(4, numElems, 4); }
  /// <summary>
  /// EndObject writes the vtable for the fields added since StartObject and returns the table's
  /// offset. The typed Offset keeps it from being passed where another table's offset is expected.
  /// </summary>
  public static Offset<GS_SHIP_GET_ACK> EndGS_SHIP_GET_ACK(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_SHIP_GET_ACK>(o);
  }
  /// <summary>
  /// Writes the root offset that GetRootAsGS_SHIP_GET_ACK reads back. The table must already be
  /// ended by EndGS_SHIP_GET_ACK.
  /// </summary>
  public static void FinishGS_SHIP_GET_ACKBuffer(FlatBufferBuilder builder, Offset<GS_SHIP_GET_ACK> offset) { builder.Finish(offset.Value); }
};


}
