/*
 * Reads and writes one FlatBuffers table with eleven fields: two byte codes, rally and ship-group
 * ids, a vector of ARMY tables, four resource amounts, a carrier id and an auto-repair byte. A
 * reader passes a received ByteBuffer to GetRootAs, which finds the table start. Each property
 * then looks up its field by vtable slot and yields 0 or null when the field was not written. A
 * writer either calls CreateGS_WORK_FIELD_COMPLETE_NFY or calls Start, then the Add methods, then
 * End, and finally Finish. The ARMY tables and their vector must be built before the object is
 * started.
 */
namespace PROTOCOL.FLATBUFFERS
{

using global::System;
using global::FlatBuffers;

public sealed class GS_WORK_FIELD_COMPLETE_NFY : Table {
  public static GS_WORK_FIELD_COMPLETE_NFY GetRootAsGS_WORK_FIELD_COMPLETE_NFY(ByteBuffer _bb) { return GetRootAsGS_WORK_FIELD_COMPLETE_NFY(_bb, new GS_WORK_FIELD_COMPLETE_NFY()); }
  /// <summary>
  /// The int at the buffer's position is the root offset that Finish wrote, counted from that
  /// position; for example, position 0 holding 16 puts the table at byte 16. Passing obj lets one
  /// instance be reused instead of allocating per read.
  /// </summary>
  public static GS_WORK_FIELD_COMPLETE_NFY GetRootAsGS_WORK_FIELD_COMPLETE_NFY(ByteBuffer _bb, GS_WORK_FIELD_COMPLETE_NFY obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_WORK_FIELD_COMPLETE_NFY __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  /// <summary>
  /// Slot n is found at vtable offset 4 + 2n, so CommandType (slot 0) uses 4 and AutoRepair (slot
  /// 10) uses 24. An entry of 0 means the field is absent, so the getter returns 0, and a reader
  /// cannot tell an omitted field from one set to 0.
  /// </summary>
  public byte CommandType { get { int o = __offset(4); return o != 0 ? bb.Get(o + bb_pos) : (byte)0; } }
  public byte MoveType { get { int o = __offset(6); return o != 0 ? bb.Get(o + bb_pos) : (byte)0; } }
  public long RallyID { get { int o = __offset(8); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public long ShipGroupIDX { get { int o = __offset(10); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public ARMY GetArmyFreight(int j) { return GetArmyFreight(new ARMY(), j); }
  /// <summary>
  /// Element j is a 4-byte relative offset at vector start + 4j, which __indirect follows to the
  /// ARMY table. j must be below ArmyFreightLength, and null comes back only when the whole vector
  /// is absent.
  /// </summary>
  public ARMY GetArmyFreight(ARMY obj, int j) { int o = __offset(12); return o != 0 ? obj.__init(__indirect(__vector(o) + j * 4), bb) : null; }
  public int ArmyFreightLength { get { int o = __offset(12); return o != 0 ? __vector_len(o) : 0; } }
  public long Food { get { int o = __offset(14); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public long Iron { get { int o = __offset(16); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public long Oil { get { int o = __offset(18); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public long Silver { get { int o = __offset(20); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public long CarrierID { get { int o = __offset(22); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public byte AutoRepair { get { int o = __offset(24); return o != 0 ? bb.Get(o + bb_pos) : (byte)0; } }

  public static Offset<GS_WORK_FIELD_COMPLETE_NFY> CreateGS_WORK_FIELD_COMPLETE_NFY(FlatBufferBuilder builder,
      byte CommandType = 0,
      byte MoveType = 0,
      long RallyID = 0,
      long ShipGroupIDX = 0,
      VectorOffset ArmyFreightOffset = default(VectorOffset),
      long Food = 0,
      long Iron = 0,
      long Oil = 0,
      long Silver = 0,
      long CarrierID = 0,
      byte AutoRepair = 0) {
    // Values are added largest first (longs, then the 4-byte vector offset, then bytes) to reduce
    // alignment padding. The slot numbers, not the call order, decide where readers find each
    // field.
    builder.StartObject(11);
    GS_WORK_FIELD_COMPLETE_NFY.AddCarrierID(builder, CarrierID);
    GS_WORK_FIELD_COMPLETE_NFY.AddSilver(builder, Silver);
    GS_WORK_FIELD_COMPLETE_NFY.AddOil(builder, Oil);
    GS_WORK_FIELD_COMPLETE_NFY.AddIron(builder, Iron);
    GS_WORK_FIELD_COMPLETE_NFY.AddFood(builder, Food);
    GS_WORK_FIELD_COMPLETE_NFY.AddShipGroupIDX(builder, ShipGroupIDX);
    GS_WORK_FIELD_COMPLETE_NFY.AddRallyID(builder, RallyID);
    // A default VectorOffset has Value 0, which equals AddOffset's default, so nothing is written
    // and readers get null and length 0.
    GS_WORK_FIELD_COMPLETE_NFY.AddArmyFreight(builder, ArmyFreightOffset);
    GS_WORK_FIELD_COMPLETE_NFY.AddAutoRepair(builder, AutoRepair);
    GS_WORK_FIELD_COMPLETE_NFY.AddMoveType(builder, MoveType);
    GS_WORK_FIELD_COMPLETE_NFY.AddCommandType(builder, CommandType);
    return GS_WORK_FIELD_COMPLETE_NFY.EndGS_WORK_FIELD_COMPLETE_NFY(builder);
  }

  public static void StartGS_WORK_FIELD_COMPLETE_NFY(FlatBufferBuilder builder) { builder.StartObject(11); }
  public static void AddCommandType(FlatBufferBuilder builder, byte CommandType) { builder.AddByte(0, CommandType, 0); }
  public static void AddMoveType(FlatBufferBuilder builder, byte MoveType) { builder.AddByte(1, MoveType, 0); }
  public static void AddRallyID(FlatBufferBuilder builder, long RallyID) { builder.AddLong(2, RallyID, 0); }
  public static void AddShipGroupIDX(FlatBufferBuilder builder, long ShipGroupIDX) { builder.AddLong(3, ShipGroupIDX, 0); }
  public static void AddArmyFreight(FlatBufferBuilder builder, VectorOffset ArmyFreightOffset) { builder.AddOffset(4, ArmyFreightOffset.Value, 0); }
  /// <summary>
  /// The builder fills back to front, so elements are added from last to first to leave data[0] at
  /// index 0.
  /// </summary>
  public static VectorOffset CreateArmyFreightVector(FlatBufferBuilder builder, Offset<ARMY>[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddOffset(data[i].Value); return builder.EndVector(); }
  public static void StartArmyFreightVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(4, numElems, 4); }
  public static void AddFood(FlatBufferBuilder builder, long Food) { builder.AddLong(5, Food, 0); }
  public static void AddIron(FlatBufferBuilder builder, long Iron) { builder.AddLong(6, Iron, 0); }
  public static void AddOil(FlatBufferBuilder builder, long Oil) { builder.AddLong(7, Oil, 0); }
  public static void AddSilver(FlatBufferBuilder builder, long Silver) { builder.AddLong(8, Silver, 0); }
  public static void AddCarrierID(FlatBufferBuilder builder, long CarrierID) { builder.AddLong(9, CarrierID, 0); }
  public static void AddAutoRepair(FlatBufferBuilder builder, byte AutoRepair) { builder.AddByte(10, AutoRepair, 0); }
  public static Offset<GS_WORK_FIELD_COMPLETE_NFY> EndGS_WORK_FIELD_COMPLETE_NFY(FlatBufferBuilder builder) {
    // EndObject writes the vtable for the slots set since StartObject and returns the table's
    // offset, ready for Finish or a parent table.
    int o = builder.EndObject();
    return new Offset<GS_WORK_FIELD_COMPLETE_NFY>(o);
  }
  public static void FinishGS_WORK_FIELD_COMPLETE_NFYBuffer(FlatBufferBuilder builder, Offset<GS_WORK_FIELD_COMPLETE_NFY> offset) { builder.Finish(offset.Value); }
};


}
