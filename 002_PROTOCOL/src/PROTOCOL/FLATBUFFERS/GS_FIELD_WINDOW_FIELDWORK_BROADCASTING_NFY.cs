/*
 * Reads and writes one FlatBuffers table of four fields: a nested work table, a vector of ship
 * sail painting tables, a carrier sail painting table and an int carrier kind. Readers reach the
 * table through GetRootAs and get null, 0 or a zero length for any field that was not written.
 * Writers build the nested tables and the vector first, then use either Create or the Start, Add
 * and End sequence, and call Finish when this table is the root.
 */
namespace PROTOCOL.FLATBUFFERS
{
using global::System;
using global::FlatBuffers;

public sealed class GS_FIELD_WINDOW_FIELDWORK_BROADCASTING_NFY : Table {
  public static GS_FIELD_WINDOW_FIELDWORK_BROADCASTING_NFY GetRootAsGS_FIELD_WINDOW_FIELDWORK_BROADCASTING_NFY(ByteBuffer _bb) { return GetRootAsGS_FIELD_WINDOW_FIELDWORK_BROADCASTING_NFY(_bb, new GS_FIELD_WINDOW_FIELDWORK_BROADCASTING_NFY()); }
  /// <summary>
  /// The first int at Position holds the root table's offset from Position. With Position 0 and a
  /// stored 16, the table starts at byte 16. Passing obj reuses an existing instance instead of
  /// allocating a new one.
  /// </summary>
  public static GS_FIELD_WINDOW_FIELDWORK_BROADCASTING_NFY GetRootAsGS_FIELD_WINDOW_FIELDWORK_BROADCASTING_NFY(ByteBuffer _bb, GS_FIELD_WINDOW_FIELDWORK_BROADCASTING_NFY obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_FIELD_WINDOW_FIELDWORK_BROADCASTING_NFY __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public FIELD_WORK_CLIENT Work { get { return GetWork(new FIELD_WORK_CLIENT()); } }
  /// <summary>
  /// Vtable offset 4 is field slot 0. __indirect follows the stored relative offset to the nested
  /// table, and a field that was never written yields null.
  /// </summary>
  public FIELD_WORK_CLIENT GetWork(FIELD_WORK_CLIENT obj) { int o = __offset(4); return o != 0 ? obj.__init(__indirect(o + bb_pos), bb) : null; }
  public SHIP_SAIL_PAINTING_INFO GetShipSailPaintingInfo(int j) { return GetShipSailPaintingInfo(new SHIP_SAIL_PAINTING_INFO(), j); }
  /// <summary>
  /// Each vector element is a 4-byte offset, so element j sits j * 4 bytes past the vector start. j
  /// is not range-checked here, so callers must keep it below ShipSailPaintingInfoLength.
  /// </summary>
  public SHIP_SAIL_PAINTING_INFO GetShipSailPaintingInfo(SHIP_SAIL_PAINTING_INFO obj, int j) { int o = __offset(6); return o != 0 ? obj.__init(__indirect(__vector(o) + j * 4), bb) : null; }
  public int ShipSailPaintingInfoLength { get { int o = __offset(6); return o != 0 ? __vector_len(o) : 0; } }
  public CARRIER_SAIL_PAINTING_INFO CarrierSailPaintingInfo { get { return GetCarrierSailPaintingInfo(new CARRIER_SAIL_PAINTING_INFO()); } }
  public CARRIER_SAIL_PAINTING_INFO GetCarrierSailPaintingInfo(CARRIER_SAIL_PAINTING_INFO obj) { int o = __offset(8); return o != 0 ? obj.__init(__indirect(o + bb_pos), bb) : null; }
  public int CarrierKind { get { int o = __offset(10); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }

  public static Offset<GS_FIELD_WINDOW_FIELDWORK_BROADCASTING_NFY> CreateGS_FIELD_WINDOW_FIELDWORK_BROADCASTING_NFY(FlatBufferBuilder builder,
      Offset<FIELD_WORK_CLIENT> WorkOffset = default(Offset<FIELD_WORK_CLIENT>),
      VectorOffset ShipSailPaintingInfoOffset = default(VectorOffset),
      Offset<CARRIER_SAIL_PAINTING_INFO> CarrierSailPaintingInfoOffset = default(Offset<CARRIER_SAIL_PAINTING_INFO>),
      int CarrierKind = 0) {
    // Child offsets must be built before this call, because the builder does not allow another
    // object or vector to start while this one is open. A zero offset or a zero CarrierKind is not
    // written, so the reader sees null or 0 for it.
    builder.StartObject(4);
    GS_FIELD_WINDOW_FIELDWORK_BROADCASTING_NFY.AddCarrierKind(builder, CarrierKind);
    GS_FIELD_WINDOW_FIELDWORK_BROADCASTING_NFY.AddCarrierSailPaintingInfo(builder, CarrierSailPaintingInfoOffset);
    GS_FIELD_WINDOW_FIELDWORK_BROADCASTING_NFY.AddShipSailPaintingInfo(builder, ShipSailPaintingInfoOffset);
    GS_FIELD_WINDOW_FIELDWORK_BROADCASTING_NFY.AddWork(builder, WorkOffset);
    return GS_FIELD_WINDOW_FIELDWORK_BROADCASTING_NFY.EndGS_FIELD_WINDOW_FIELDWORK_BROADCASTING_NFY(builder);
  }

  public static void StartGS_FIELD_WINDOW_FIELDWORK_BROADCASTING_NFY(FlatBufferBuilder builder) { builder.StartObject(4); }
  public static void AddWork(FlatBufferBuilder builder, Offset<FIELD_WORK_CLIENT> WorkOffset) { builder.AddOffset(0, WorkOffset.Value, 0); }
  public static void AddShipSailPaintingInfo(FlatBufferBuilder builder, VectorOffset ShipSailPaintingInfoOffset) { builder.AddOffset(1, ShipSailPaintingInfoOffset.Value, 0); }
  /// <summary>
  /// The builder writes back to front, so adding from the last element down leaves data[0] first in
  /// memory. For [a, b, c] it adds c, b, a, and the vector reads back as a, b, c.
  /// </summary>
  public static VectorOffset CreateShipSailPaintingInfoVector(FlatBufferBuilder builder, Offset<SHIP_SAIL_PAINTING_INFO>[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddOffset(data[i].Value); return builder.EndVector(); }
  public static void StartShipSailPaintingInfoVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(4, numElems, 4); }
  public static void AddCarrierSailPaintingInfo(FlatBufferBuilder builder, Offset<CARRIER_SAIL_PAINTING_INFO> CarrierSailPaintingInfoOffset) { builder.AddOffset(2, CarrierSailPaintingInfoOffset.Value, 0); }
  public static void AddCarrierKind(FlatBufferBuilder builder, int CarrierKind) { builder.AddInt(3, CarrierKind, 0); }
  public static Offset<GS_FIELD_WINDOW_FIELDWORK_BROADCASTING_NFY> EndGS_FIELD_WINDOW_FIELDWORK_BROADCASTING_NFY(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_FIELD_WINDOW_FIELDWORK_BROADCASTING_NFY>(o);
  }
  public static void FinishGS_FIELD_WINDOW_FIELDWORK_BROADCASTING_NFYBuffer(FlatBufferBuilder builder, Offset<GS_FIELD_WINDOW_FIELDWORK_BROADCASTING_NFY> offset) { builder.Finish(offset.Value); }
};


}
