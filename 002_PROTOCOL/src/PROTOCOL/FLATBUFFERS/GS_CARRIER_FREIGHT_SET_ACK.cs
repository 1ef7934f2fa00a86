// automatically generated, do not modify

namespace PROTOCOL.FLATBUFFERS
{
using FlatBuffers;

/// <summary>
/// Carries a carrier's id as a long in slot 0 and MoveType as an int in slot 1. It also holds two
/// vectors of tables: CARRIER_FREIGHT in slot 2 and UNIT in slot 3.
/// </summary>
public sealed class GS_CARRIER_FREIGHT_SET_ACK : Table {
  public static GS_CARRIER_FREIGHT_SET_ACK GetRootAsGS_CARRIER_FREIGHT_SET_ACK(ByteBuffer _bb) { return GetRootAsGS_CARRIER_FREIGHT_SET_ACK(_bb, new GS_CARRIER_FREIGHT_SET_ACK()); }
  public static GS_CARRIER_FREIGHT_SET_ACK GetRootAsGS_CARRIER_FREIGHT_SET_ACK(ByteBuffer _bb, GS_CARRIER_FREIGHT_SET_ACK obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_CARRIER_FREIGHT_SET_ACK __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public long CarrierID { get { int o = __offset(4); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public int MoveType { get { int o = __offset(6); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public CARRIER_FREIGHT GetCarrierFreight(int j) { return GetCarrierFreight(new CARRIER_FREIGHT(), j); }
  /// <summary>
  /// Element j is a 4-byte offset at vector start + 4j, which __indirect follows to the
  /// CARRIER_FREIGHT table. The supplied obj is re-pointed and returned, so a caller holding it
  /// across calls sees only the last element read. Returns null when the field is absent.
  /// </summary>
  public CARRIER_FREIGHT GetCarrierFreight(CARRIER_FREIGHT obj, int j) { int o = __offset(8); return o != 0 ? obj.__init(__indirect(__vector(o) + j * 4), bb) : null; }
  public int CarrierFreightLength { get { int o = __offset(8); return o != 0 ? __vector_len(o) : 0; } }
  public UNIT GetUnit(int j) { return GetUnit(new UNIT(), j); }
  /// <summary>
  /// Works like GetCarrierFreight but reads the slot 3 vector at vtable entry 10. Keep j below
  /// UnitLength.
  /// </summary>
  public UNIT GetUnit(UNIT obj, int j) { int o = __offset(10); return o != 0 ? obj.__init(__indirect(__vector(o) + j * 4), bb) : null; }
  public int UnitLength { get { int o = __offset(10); return o != 0 ? __vector_len(o) : 0; } }

  /// <summary>
  /// Both vectors, and every CARRIER_FREIGHT and UNIT table inside them, must be finished before
  /// this call. StartObject opens this table, and no other object may be built until End.
  /// </summary>
  public static Offset<GS_CARRIER_FREIGHT_SET_ACK> CreateGS_CARRIER_FREIGHT_SET_ACK(FlatBufferBuilder builder,
      long CarrierID = 0,
      int MoveType = 0,
      VectorOffset CarrierFreightOffset = default(VectorOffset),
      VectorOffset UnitOffset = default(VectorOffset)) {
    builder.StartObject(4);
    // The long is added first for its 8-byte alignment, then the two 4-byte offsets and the int.
    GS_CARRIER_FREIGHT_SET_ACK.AddCarrierID(builder, CarrierID);
    GS_CARRIER_FREIGHT_SET_ACK.AddUnit(builder, UnitOffset);
    GS_CARRIER_FREIGHT_SET_ACK.AddCarrierFreight(builder, CarrierFreightOffset);
    GS_CARRIER_FREIGHT_SET_ACK.AddMoveType(builder, MoveType);
    return GS_CARRIER_FREIGHT_SET_ACK.EndGS_CARRIER_FREIGHT_SET_ACK(builder);
  }

  public static void StartGS_CARRIER_FREIGHT_SET_ACK(FlatBufferBuilder builder) { builder.StartObject(4); }
  public static void AddCarrierID(FlatBufferBuilder builder, long CarrierID) { builder.AddLong(0, CarrierID, 0); }
  public static void AddMoveType(FlatBufferBuilder builder, int MoveType) { builder.AddInt(1, MoveType, 0); }
  public static void AddCarrierFreight(FlatBufferBuilder builder, VectorOffset CarrierFreightOffset) { builder.AddOffset(2, CarrierFreightOffset.Value, 0); }
  /// <summary>
  /// Pushes offsets from last to first so data[0] becomes element 0; with two items the loop adds
  /// data[1], then data[0].
  /// </summary>
  public static VectorOffset CreateCarrierFreightVector(FlatBufferBuilder builder, Offset<CARRIER_FREIGHT>[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddOffset(data[i].Value); return builder.EndVector(); }
  public static void StartCarrierFreightVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(4, numElems, 4); }
  public static void AddUnit(FlatBufferBuilder builder, VectorOffset UnitOffset) { builder.AddOffset(3, UnitOffset.Value, 0); }
  public static VectorOffset CreateUnitVector(FlatBufferBuilder builder, Offset<UNIT>[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddOffset(data[i].Value); return builder.EndVector(); }
  /// <summary>
  /// For the manual form, call this, add numElems UNIT offsets in reverse, then call
  /// builder.EndVector and pass its result to AddUnit.
  /// </summary>
  public static void StartUnitVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(4, numElems, 4); }
  public static Offset<GS_CARRIER_FREIGHT_SET_ACK> EndGS_CARRIER_FREIGHT_SET_ACK(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_CARRIER_FREIGHT_SET_ACK>(o);
  }
  /// <summary>
  /// Writes the root offset. Call it once per builder, after End.
  /// </summary>
  public static void FinishGS_CARRIER_FREIGHT_SET_ACKBuffer(FlatBufferBuilder builder, Offset<GS_CARRIER_FREIGHT_SET_ACK> offset) { builder.Finish(offset.Value); }
};


}
