/*
 * Reads and writes one FlatBuffers table. The table holds two long IDs, start and end X/Y shorts,
 * two long times, three int kinds, two nested BATTLE_REPORT_LORD_INFO tables and a vector of
 * FLEET_INFO tables. The getters decode straight from the wrapped ByteBuffer on each call. To
 * write, finish the lord tables and the fleet vector first, because their offsets are passed in.
 * Then build the table with CreateBATTLE_REPORT_INFO, or with Start, the Add methods and End.
 */
namespace PROTOCOL.FLATBUFFERS
{

using global::System;
using global::FlatBuffers;

public sealed class BATTLE_REPORT_INFO : Table {
  public static BATTLE_REPORT_INFO GetRootAsBATTLE_REPORT_INFO(ByteBuffer _bb) { return GetRootAsBATTLE_REPORT_INFO(_bb, new BATTLE_REPORT_INFO()); }
  /// <summary>
  /// The buffer stores a 4-byte root offset at Position, so the table starts at that value plus
  /// Position: Position 0 and a stored 24 give bb_pos 24. Passing obj reuses an accessor instead of
  /// allocating a new one.
  /// </summary>
  public static BATTLE_REPORT_INFO GetRootAsBATTLE_REPORT_INFO(ByteBuffer _bb, BATTLE_REPORT_INFO obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public BATTLE_REPORT_INFO __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  /// <summary>
  /// __offset returns 0 when the field was not written, so the getter reads it as 0. The builder
  /// also skips values equal to the 0 default, so a stored 0 and a missing field look the same.
  /// Vtable offsets are 4 + 2 * slot: slot 0 is 4 and slot 13 is 30.
  /// </summary>
  public long ShipGroupIDX { get { int o = __offset(4); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public long UserID { get { int o = __offset(6); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public short StartX { get { int o = __offset(8); return o != 0 ? bb.GetShort(o + bb_pos) : (short)0; } }
  public short StartY { get { int o = __offset(10); return o != 0 ? bb.GetShort(o + bb_pos) : (short)0; } }
  public short EndX { get { int o = __offset(12); return o != 0 ? bb.GetShort(o + bb_pos) : (short)0; } }
  public short EndY { get { int o = __offset(14); return o != 0 ? bb.GetShort(o + bb_pos) : (short)0; } }
  public long StartTime { get { int o = __offset(16); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public long CompleteTime { get { int o = __offset(18); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public int FleetType { get { int o = __offset(20); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int FleetActivityType { get { int o = __offset(22); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int TargetTableKind { get { int o = __offset(24); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public BATTLE_REPORT_LORD_INFO StartLord { get { return GetStartLord(new BATTLE_REPORT_LORD_INFO()); } }
  /// <summary>
  /// Returns null when no lord offset was written. The property form above allocates a new accessor
  /// on every read.
  /// </summary>
  public BATTLE_REPORT_LORD_INFO GetStartLord(BATTLE_REPORT_LORD_INFO obj) { int o = __offset(26); return o != 0 ? obj.__init(__indirect(o + bb_pos), bb) : null; }
  public BATTLE_REPORT_LORD_INFO EndLord { get { return GetEndLord(new BATTLE_REPORT_LORD_INFO()); } }
  public BATTLE_REPORT_LORD_INFO GetEndLord(BATTLE_REPORT_LORD_INFO obj) { int o = __offset(28); return o != 0 ? obj.__init(__indirect(o + bb_pos), bb) : null; }
  public FLEET_INFO GetFleetInfo(int j) { return GetFleetInfo(new FLEET_INFO(), j); }
  /// <summary>
  /// The vector holds one 4-byte relative offset per fleet. __vector gives the address of element
  /// 0, element j lies j * 4 bytes further on, and __indirect follows that offset to the table. j
  /// should be below FleetInfoLength; a null result means only that the whole vector is absent.
  /// </summary>
  public FLEET_INFO GetFleetInfo(FLEET_INFO obj, int j) { int o = __offset(30); return o != 0 ? obj.__init(__indirect(__vector(o) + j * 4), bb) : null; }
  public int FleetInfoLength { get { int o = __offset(30); return o != 0 ? __vector_len(o) : 0; } }

  public static Offset<BATTLE_REPORT_INFO> CreateBATTLE_REPORT_INFO(FlatBufferBuilder builder,
      long ShipGroupIDX = 0,
      long UserID = 0,
      short StartX = 0,
      short StartY = 0,
      short EndX = 0,
      short EndY = 0,
      long StartTime = 0,
      long CompleteTime = 0,
      int FleetType = 0,
      int FleetActivityType = 0,
      int TargetTableKind = 0,
      Offset<BATTLE_REPORT_LORD_INFO> StartLordOffset = default(Offset<BATTLE_REPORT_LORD_INFO>),
      Offset<BATTLE_REPORT_LORD_INFO> EndLordOffset = default(Offset<BATTLE_REPORT_LORD_INFO>),
      VectorOffset FleetInfoOffset = default(VectorOffset)) {
    // Reserves slots 0 to 13. Nested tables and vectors passed in must already be finished,
    // because the builder cannot begin another object while this one is open.
    builder.StartObject(14);
    // Fields go in by size: the 8-byte longs first, then the 4-byte offsets and ints, then the
    // shorts, which keeps alignment padding small. Readers find each field by its slot, not by
    // this order.
    BATTLE_REPORT_INFO.AddCompleteTime(builder, CompleteTime);
    BATTLE_REPORT_INFO.AddStartTime(builder, StartTime);
    BATTLE_REPORT_INFO.AddUserID(builder, UserID);
    BATTLE_REPORT_INFO.AddShipGroupIDX(builder, ShipGroupIDX);
    // A default offset has Value 0, which equals AddOffset's default. Nothing is written, so the
    // matching getter returns null or a length of 0.
    BATTLE_REPORT_INFO.AddFleetInfo(builder, FleetInfoOffset);
    BATTLE_REPORT_INFO.AddEndLord(builder, EndLordOffset);
    BATTLE_REPORT_INFO.AddStartLord(builder, StartLordOffset);
    BATTLE_REPORT_INFO.AddTargetTableKind(builder, TargetTableKind);
    BATTLE_REPORT_INFO.AddFleetActivityType(builder, FleetActivityType);
    BATTLE_REPORT_INFO.AddFleetType(builder, FleetType);
    BATTLE_REPORT_INFO.AddEndY(builder, EndY);
    BATTLE_REPORT_INFO.AddEndX(builder, EndX);
    BATTLE_REPORT_INFO.AddStartY(builder, StartY);
    BATTLE_REPORT_INFO.AddStartX(builder, StartX);
    return BATTLE_REPORT_INFO.EndBATTLE_REPORT_INFO(builder);
  }

  public static void StartBATTLE_REPORT_INFO(FlatBufferBuilder builder) { builder.StartObject(14); }
  public static void AddShipGroupIDX(FlatBufferBuilder builder, long ShipGroupIDX) { builder.AddLong(0, ShipGroupIDX, 0); }
  public static void AddUserID(FlatBufferBuilder builder, long UserID) { builder.AddLong(1, UserID, 0); }
  public static void AddStartX(FlatBufferBuilder builder, short StartX) { builder.AddShort(2, StartX, 0); }
  public static void AddStartY(FlatBufferBuilder builder, short StartY) { builder.AddShort(3, StartY, 0); }
  public static void AddEndX(FlatBufferBuilder builder, short EndX) { builder.AddShort(4, EndX, 0); }
  public static void AddEndY(FlatBufferBuilder builder, short EndY) { builder.AddShort(5, EndY, 0); }
  public static void AddStartTime(FlatBufferBuilder builder, long StartTime) { builder.AddLong(6, StartTime, 0); }
  public static void AddCompleteTime(FlatBufferBuilder builder, long CompleteTime) { builder.AddLong(7, CompleteTime, 0); }
  public static void AddFleetType(FlatBufferBuilder builder, int FleetType) { builder.AddInt(8, FleetType, 0); }
  public static void AddFleetActivityType(FlatBufferBuilder builder, int FleetActivityType) { builder.AddInt(9, FleetActivityType, 0); }
  public static void AddTargetTableKind(FlatBufferBuilder builder, int TargetTableKind) { builder.AddInt(10, TargetTableKind, 0); }
  public static void AddStartLord(FlatBufferBuilder builder, Offset<BATTLE_REPORT_LORD_INFO> StartLordOffset) { builder.AddOffset(11, StartLordOffset.Value, 0); }
  public static void AddEndLord(FlatBufferBuilder builder, Offset<BATTLE_REPORT_LORD_INFO> EndLordOffset) { builder.AddOffset(12, EndLordOffset.Value, 0); }
  public static void AddFleetInfo(FlatBufferBuilder builder, VectorOffset FleetInfoOffset) { builder.AddOffset(13, FleetInfoOffset.Value, 0); }
  /// <summary>
  /// The builder fills its buffer from the back, so offsets are pushed from last to first and
  /// data[0] reads back as element 0. An empty array still yields a present vector of length 0.
  /// </summary>
  public static VectorOffset CreateFleetInfoVector(FlatBufferBuilder builder, Offset<FLEET_INFO>[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddOffset(data[i].Value); return builder.EndVector(); }
  /// <summary>
  /// After this call, add numElems offsets in reverse order with builder.AddOffset and close the
  /// vector with builder.EndVector.
  /// </summary>
  public static void StartFleetInfoVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(4, numElems, 4); }
  public static Offset<BATTLE_REPORT_INFO> EndBATTLE_REPORT_INFO(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<BATTLE_REPORT_INFO>(o);
  }
};


}
