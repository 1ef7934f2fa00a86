namespace PROTOCOL.FLATBUFFERS
{

using global::System;
using global::FlatBuffers;

public sealed class GS_FIELD_COMMAND_RALLY_FLEETSUPPORT_ACK : Table {
  public static GS_FIELD_COMMAND_RALLY_FLEETSUPPORT_ACK GetRootAsGS_FIELD_COMMAND_RALLY_FLEETSUPPORT_ACK(ByteBuffer _bb) { return GetRootAsGS_FIELD_COMMAND_RALLY_FLEETSUPPORT_ACK(_bb, new GS_FIELD_COMMAND_RALLY_FLEETSUPPORT_ACK()); }
  public static GS_FIELD_COMMAND_RALLY_FLEETSUPPORT_ACK GetRootAsGS_FIELD_COMMAND_RALLY_FLEETSUPPORT_ACK(ByteBuffer _bb, GS_FIELD_COMMAND_RALLY_FLEETSUPPORT_ACK obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_FIELD_COMMAND_RALLY_FLEETSUPPORT_ACK __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public int Result { get { int o = __offset(4); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public byte MoveType { get { int o = __offset(6); return o != 0 ? bb.Get(o + bb_pos) : (byte)0; } }
  public long GetShipIDX(int j) { int o = __offset(8); return o != 0 ? bb.GetLong(__vector(o) + j * 8) : (long)0; }
  public int ShipIDXLength { get { int o = __offset(8); return o != 0 ? __vector_len(o) : 0; } }
#if ENABLE_SPAN_T
  public Span<byte> GetShipIDXBytes() { return __vector_as_span(8); }
#else
  public ArraySegment<byte>? GetShipIDXBytes() { return __vector_as_arraysegment(8); }
#endif
  public long ShipGroupIDX { get { int o = __offset(10); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public long GetSquadronIDX(int j) { int o = __offset(12); return o != 0 ? bb.GetLong(__vector(o) + j * 8) : (long)0; }
  public int SquadronIDXLength { get { int o = __offset(12); return o != 0 ? __vector_len(o) : 0; } }
#if ENABLE_SPAN_T
  public Span<byte> GetSquadronIDXBytes() { return __vector_as_span(12); }
#else
  public ArraySegment<byte>? GetSquadronIDXBytes() { return __vector_as_arraysegment(12); }
#endif
  public ARMY GetArmyFreight(int j) { return GetArmyFreight(new ARMY(), j); }
  public ARMY GetArmyFreight(ARMY obj, int j) { int o = __offset(14); return o != 0 ? obj.__init(__indirect(__vector(o) + j * 4), bb) : null; }
  public int ArmyFreightLength { get { int o = __offset(14); return o != 0 ? __vector_len(o) : 0; } }
  public short StartX { get { int o = __offset(16); return o != 0 ? bb.GetShort(o + bb_pos) : (short)0; } }
  public short StartY { get { int o = __offset(18); return o != 0 ? bb.GetShort(o + bb_pos) : (short)0; } }
  public short EndX { get { int o = __offset(20); return o != 0 ? bb.GetShort(o + bb_pos) : (short)0; } }
  public short EndY { get { int o = __offset(22); return o != 0 ? bb.GetShort(o + bb_pos) : (short)0; } }
  public long StartTime { get { int o = __offset(24); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public long ArriveTime { get { int o = __offset(26); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public long Value1 { get { int o = __offset(28); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public long Value2 { get { int o = __offset(30); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public long Value3 { get { int o = __offset(32); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public long Value4 { get { int o = __offset(34); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public int Accelation { get { int o = __offset(36); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public long UserID { get { int o = __offset(38); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public VECTOR2 GetPaths(int j) { return GetPaths(new VECTOR2(), j); }
  public VECTOR2 GetPaths(VECTOR2 obj, int j) { int o = __offset(40); return o != 0 ? obj.__init(__indirect(__vector(o) + j * 4), bb) : null; }
  public int PathsLength { get { int o = __offset(40); return o != 0 ? __vector_len(o) : 0; } }
  public int GetShipKind(int j) { int o = __offset(42); return o != 0 ? bb.GetInt(__vector(o) + j * 4) : (int)0; }
  public int ShipKindLength { get { int o = __offset(42); return o != 0 ? __vector_len(o) : 0; } }
#if ENABLE_SPAN_T
  public Span<byte> GetShipKindBytes() { return __vector_as_span(42); }
#else
  public ArraySegment<byte>? GetShipKindBytes() { return __vector_as_arraysegment(42); }
#endif
  public SHIP_SAIL_PAINTING_INFO GetShipSailInfo(int j) { return GetShipSailInfo(new SHIP_SAIL_PAINTING_INFO(), j); }
  public SHIP_SAIL_PAINTING_INFO GetShipSailInfo(SHIP_SAIL_PAINTING_INFO obj, int j) { int o = __offset(44); return o != 0 ? obj.__init(__indirect(__vector(o) + j * 4), bb) : null; }
  public int ShipSailInfoLength { get { int o = __offset(44); return o != 0 ? __vector_len(o) : 0; } }
  public long CarrierID { get { int o = __offset(46); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public byte AutoRepair { get { int o = __offset(48); return o != 0 ? bb.Get(o + bb_pos) : (byte)0; } }

  public static Offset<GS_FIELD_COMMAND_RALLY_FLEETSUPPORT_ACK> CreateGS_FIELD_COMMAND_RALLY_FLEETSUPPORT_ACK(FlatBufferBuilder builder,
      int Result = 0,
      byte MoveType = 0,
      VectorOffset ShipIDXOffset = default(VectorOffset),
      long ShipGroupIDX = 0,
      VectorOffset SquadronIDXOffset = default(VectorOffset),
      VectorOffset ArmyFreightOffset = default(VectorOffset),
      short Start_X = 0,
      short Start_Y = 0,
      short End_X = 0,
      short End_Y = 0,
      long StartTime = 0,
      long Arrive_Time = 0,
      long Value1 = 0,
      long Value2 = 0,
      long Value3 = 0,
      long Value4 = 0,
      int Accelation = 0,
      long UserID = 0,
      VectorOffset PathsOffset = default(VectorOffset),
      VectorOffset ShipKindOffset = default(VectorOffset),
      VectorOffset ShipSailInfoOffset = default(VectorOffset),
      long CarrierID = 0,
      byte AutoRepair = 0) {
    builder.StartObject(23);
    GS_FIELD_COMMAND_RALLY_FLEETSUPPORT_ACK.AddCarrierID(builder, CarrierID);
    GS_FIELD_COMMAND_RALLY_FLEETSUPPORT_ACK.AddUserID(builder, UserID);
    GS_FIELD_COMMAND_RALLY_FLEETSUPPORT_ACK.AddValue4(builder, Value4);
    GS_FIELD_COMMAND_RALLY_FLEETSUPPORT_ACK.AddValue3(builder, Value3);
    GS_FIELD_COMMAND_RALLY_FLEETSUPPORT_ACK.AddValue2(builder, Value2);
    GS_FIELD_COMMAND_RALLY_FLEETSUPPORT_ACK.AddValue1(builder, Value1);
    GS_FIELD_COMMAND_RALLY_FLEETSUPPORT_ACK.AddArriveTime(builder, Arrive_Time);
    GS_FIELD_COMMAND_RALLY_FLEETSUPPORT_ACK.AddStartTime(builder, StartTime);
    GS_FIELD_COMMAND_RALLY_FLEETSUPPORT_ACK.AddShipGroupIDX(builder, ShipGroupIDX);
    GS_FIELD_COMMAND_RALLY_FLEETSUPPORT_ACK.AddShipSailInfo(builder, ShipSailInfoOffset);
    GS_FIELD_COMMAND_RALLY_FLEETSUPPORT_ACK.AddShipKind(builder, ShipKindOffset);
    GS_FIELD_COMMAND_RALLY_FLEETSUPPORT_ACK.AddPaths(builder, PathsOffset);
    GS_FIELD_COMMAND_RALLY_FLEETSUPPORT_ACK.AddAccelation(builder, Accelation);
    GS_FIELD_COMMAND_RALLY_FLEETSUPPORT_ACK.AddArmyFreight(builder, ArmyFreightOffset);
    GS_FIELD_COMMAND_RALLY_FLEETSUPPORT_ACK.AddSquadronIDX(builder, SquadronIDXOffset);
    GS_FIELD_COMMAND_RALLY_FLEETSUPPORT_ACK.AddShipIDX(builder, ShipIDXOffset);
    GS_FIELD_COMMAND_RALLY_FLEETSUPPORT_ACK.AddResult(builder, Result);
    GS_FIELD_COMMAND_RALLY_FLEETSUPPORT_ACK.AddEndY(builder, End_Y);
    GS_FIELD_COMMAND_RALLY_FLEETSUPPORT_ACK.AddEndX(builder, End_X);
    GS_FIELD_COMMAND_RALLY_FLEETSUPPORT_ACK.AddStartY(builder, Start_Y);
    GS_FIELD_COMMAND_RALLY_FLEETSUPPORT_ACK.AddStartX(builder, Start_X);
    GS_FIELD_COMMAND_RALLY_FLEETSUPPORT_ACK.AddAutoRepair(builder, AutoRepair);
    GS_FIELD_COMMAND_RALLY_FLEETSUPPORT_ACK.AddMoveType(builder, MoveType);
    return GS_FIELD_COMMAND_RALLY_FLEETSUPPORT_ACK.EndGS_FIELD_COMMAND_RALLY_FLEETSUPPORT_ACK(builder);
  }

  public static void StartGS_FIELD_COMMAND_RALLY_FLEETSUPPORT_ACK(FlatBufferBuilder builder) { builder.StartObject(23); }
  public static void AddResult(FlatBufferBuilder builder, int Result) { builder.AddInt(0, Result, 0); }
  public static void AddMoveType(FlatBufferBuilder builder, byte MoveType) { builder.AddByte(1, MoveType, 0); }
  public static void AddShipIDX(FlatBufferBuilder builder, VectorOffset ShipIDXOffset) { builder.AddOffset(2, ShipIDXOffset.Value, 0); }
  public static VectorOffset CreateShipIDXVector(FlatBufferBuilder builder, long[] data) { builder.StartVector(8, data.Length, 8); for (int i = data.Length - 1; i >= 0; i--) builder.AddLong(data[i]); return builder.EndVector(); }
  public static void StartShipIDXVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(8, numElems, 8); }
  public static void AddShipGroupIDX(FlatBufferBuilder builder, long ShipGroupIDX) { builder.AddLong(3, ShipGroupIDX, 0); }
  public static void AddSquadronIDX(FlatBufferBuilder builder, VectorOffset SquadronIDXOffset) { builder.AddOffset(4, SquadronIDXOffset.Value, 0); }
  public static VectorOffset CreateSquadronIDXVector(FlatBufferBuilder builder, long[] data) { builder.StartVector(8, data.Length, 8); for (int i = data.Length - 1; i >= 0; i--) builder.AddLong(data[i]); return builder.EndVector(); }
  public static void StartSquadronIDXVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(8, numElems, 8); }
  public static void AddArmyFreight(FlatBufferBuilder builder, VectorOffset ArmyFreightOffset) { builder.AddOffset(5, ArmyFreightOffset.Value, 0); }
  public static VectorOffset CreateArmyFreightVector(FlatBufferBuilder builder, Offset<ARMY>[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddOffset(data[i].Value); return builder.EndVector(); }
  public static void StartArmyFreightVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(4, numElems, 4); }
  public static void AddStartX(FlatBufferBuilder builder, short StartX) { builder.AddShort(6, StartX, 0); }
  public static void AddStartY(FlatBufferBuilder builder, short StartY) { builder.AddShort(7, StartY, 0); }
  public static void AddEndX(FlatBufferBuilder builder, short EndX) { builder.AddShort(8, EndX, 0); }
  public static void AddEndY(FlatBufferBuilder builder, short EndY) { builder.AddShort(9, EndY, 0); }
  public static void AddStartTime(FlatBufferBuilder builder, long StartTime) { builder.AddLong(10, StartTime, 0); }
  public static void AddArriveTime(FlatBufferBuilder builder, long ArriveTime) { builder.AddLong(11, ArriveTime, 0); }
  public static void AddValue1(FlatBufferBuilder builder, long Value1) { builder.AddLong(12, Value1, 0); }
  public static void AddValue2(FlatBufferBuilder builder, long Value2) { builder.AddLong(13, Value2, 0); }
  public static void AddValue3(FlatBufferBuilder builder, long Value3) { builder.AddLong(14, Value3, 0); }
  public static void AddValue4(FlatBufferBuilder builder, long Value4) { builder.AddLong(15, Value4, 0); }
  public static void AddAccelation(FlatBufferBuilder builder, int Accelation) { builder.AddInt(16, Accelation, 0); }
  public static void AddUserID(FlatBufferBuilder builder, long UserID) { builder.AddLong(17, UserID, 0); }
  public static void AddPaths(FlatBufferBuilder builder, VectorOffset PathsOffset) { builder.AddOffset(18, PathsOffset.Value, 0); }
  public static VectorOffset CreatePathsVector(FlatBufferBuilder builder, Offset<VECTOR2>[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddOffset(data[i].Value); return builder.EndVector(); }
  public static void StartPathsVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(4, numElems, 4); }
  public static void AddShipKind(FlatBufferBuilder builder, VectorOffset ShipKindOffset) { builder.AddOffset(19, ShipKindOffset.Value, 0); }
  public static VectorOffset CreateShipKindVector(FlatBufferBuilder builder, int[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddInt(data[i]); return builder.EndVector(); }
  public static void StartShipKindVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(4, numElems, 4); }
  public static void AddShipSailInfo(FlatBufferBuilder builder, VectorOffset ShipSailInfoOffset) { builder.AddOffset(20, ShipSailInfoOffset.Value, 0); }
  public static VectorOffset CreateShipSailInfoVector(FlatBufferBuilder builder, Offset<SHIP_SAIL_PAINTING_INFO>[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddOffset(data[i].Value); return builder.EndVector(); }
  public static void StartShipSailInfoVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(4, numElems, 4); }
  public static void AddCarrierID(FlatBufferBuilder builder, long CarrierID) { builder.AddLong(21, CarrierID, 0); }
  public static void AddAutoRepair(FlatBufferBuilder builder, byte AutoRepair) { builder.AddByte(22, AutoRepair, 0); }
  public static Offset<GS_FIELD_COMMAND_RALLY_FLEETSUPPORT_ACK> EndGS_FIELD_COMMAND_RALLY_FLEETSUPPORT_ACK(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_FIELD_COMMAND_RALLY_FLEETSUPPORT_ACK>(o);
  }
  public static void FinishGS_FIELD_COMMAND_RALLY_FLEETSUPPORT_ACKBuffer(FlatBufferBuilder builder, Offset<GS_FIELD_COMMAND_RALLY_FLEETSUPPORT_ACK> offset) { builder.Finish(offset.Value); }
}

public sealed class GS_FIELD_COMMAND_RALLY_FLEETSUPPORT_REQ : Table {
  public static GS_FIELD_COMMAND_RALLY_FLEETSUPPORT_REQ GetRootAsGS_FIELD_COMMAND_RALLY_FLEETSUPPORT_REQ(ByteBuffer _bb) { return GetRootAsGS_FIELD_COMMAND_RALLY_FLEETSUPPORT_REQ(_bb, new GS_FIELD_COMMAND_RALLY_FLEETSUPPORT_REQ()); }
  public static GS_FIELD_COMMAND_RALLY_FLEETSUPPORT_REQ GetRootAsGS_FIELD_COMMAND_RALLY_FLEETSUPPORT_REQ(ByteBuffer _bb, GS_FIELD_COMMAND_RALLY_FLEETSUPPORT_REQ obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_FIELD_COMMAND_RALLY_FLEETSUPPORT_REQ __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public byte MoveType { get { int o = __offset(4); return o != 0 ? bb.Get(o + bb_pos) : (byte)0; } }
  public long GetShipIDX(int j) { int o = __offset(6); return o != 0 ? bb.GetLong(__vector(o) + j * 8) : (long)0; }
  public int ShipIDXLength { get { int o = __offset(6); return o != 0 ? __vector_len(o) : 0; } }
#if ENABLE_SPAN_T
  public Span<byte> GetShipIDXBytes() { return __vector_as_span(6); }
#else
  public ArraySegment<byte>? GetShipIDXBytes() { return __vector_as_arraysegment(6); }
#endif
  public long GetSquadronIDX(int j) { int o = __offset(8); return o != 0 ? bb.GetLong(__vector(o) + j * 8) : (long)0; }
  public int SquadronIDXLength { get { int o = __offset(8); return o != 0 ? __vector_len(o) : 0; } }
#if ENABLE_SPAN_T
  public Span<byte> GetSquadronIDXBytes() { return __vector_as_span(8); }
#else
  public ArraySegment<byte>? GetSquadronIDXBytes() { return __vector_as_arraysegment(8); }
#endif
  public ARMY GetArmyFreight(int j) { return GetArmyFreight(new ARMY(), j); }
  public ARMY GetArmyFreight(ARMY obj, int j) { int o = __offset(10); return o != 0 ? obj.__init(__indirect(__vector(o) + j * 4), bb) : null; }
  public int ArmyFreightLength { get { int o = __offset(10); return o != 0 ? __vector_len(o) : 0; } }
  public short StartX { get { int o = __offset(12); return o != 0 ? bb.GetShort(o + bb_pos) : (short)0; } }
  public short StartY { get { int o = __offset(14); return o != 0 ? bb.GetShort(o + bb_pos) : (short)0; } }
  public short EndX { get { int o = __offset(16); return o != 0 ? bb.GetShort(o + bb_pos) : (short)0; } }
  public short EndY { get { int o = __offset(18); return o != 0 ? bb.GetShort(o + bb_pos) : (short)0; } }
  public long Value1 { get { int o = __offset(20); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public long Value2 { get { int o = __offset(22); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public long Value3 { get { int o = __offset(24); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public long Value4 { get { int o = __offset(26); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public VECTOR2 GetPaths(int j) { return GetPaths(new VECTOR2(), j); }
  public VECTOR2 GetPaths(VECTOR2 obj, int j) { int o = __offset(28); return o != 0 ? obj.__init(__indirect(__vector(o) + j * 4), bb) : null; }
  public int PathsLength { get { int o = __offset(28); return o != 0 ? __vector_len(o) : 0; } }
  public bool AutoBattle { get { int o = __offset(30); return o != 0 ? 0!=bb.Get(o + bb_pos) : (bool)false; } }
  public int OrganizationKind { get { int o = __offset(32); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public byte AutoRepair { get { int o = __offset(34); return o != 0 ? bb.Get(o + bb_pos) : (byte)0; } }

  public static Offset<GS_FIELD_COMMAND_RALLY_FLEETSUPPORT_REQ> CreateGS_FIELD_COMMAND_RALLY_FLEETSUPPORT_REQ(FlatBufferBuilder builder,
      byte MoveType = 0,
      VectorOffset ShipIDXOffset = default(VectorOffset),
      VectorOffset SquadronIDXOffset = default(VectorOffset),
      VectorOffset ArmyFreightOffset = default(VectorOffset),
      short Start_X = 0,
      short Start_Y = 0,
      short End_X = 0,
      short End_Y = 0,
      long Value1 = 0,
      long Value2 = 0,
      long Value3 = 0,
      long Value4 = 0,
      VectorOffset PathsOffset = default(VectorOffset),
      bool AutoBattle = false,
      int OrganizationKind = 0,
      byte AutoRepair = 0) {
    builder.StartObject(16);
    GS_FIELD_COMMAND_RALLY_FLEETSUPPORT_REQ.AddValue4(builder, Value4);
    GS_FIELD_COMMAND_RALLY_FLEETSUPPORT_REQ.AddValue3(builder, Value3);
    GS_FIELD_COMMAND_RALLY_FLEETSUPPORT_REQ.AddValue2(builder, Value2);
    GS_FIELD_COMMAND_RALLY_FLEETSUPPORT_REQ.AddValue1(builder, Value1);
    GS_FIELD_COMMAND_RALLY_FLEETSUPPORT_REQ.AddOrganizationKind(builder, OrganizationKind);
    GS_FIELD_COMMAND_RALLY_FLEETSUPPORT_REQ.AddPaths(builder, PathsOffset);
    GS_FIELD_COMMAND_RALLY_FLEETSUPPORT_REQ.AddArmyFreight(builder, ArmyFreightOffset);
    GS_FIELD_COMMAND_RALLY_FLEETSUPPORT_REQ.AddSquadronIDX(builder, SquadronIDXOffset);
    GS_FIELD_COMMAND_RALLY_FLEETSUPPORT_REQ.AddShipIDX(builder, ShipIDXOffset);
    GS_FIELD_COMMAND_RALLY_FLEETSUPPORT_REQ.AddEndY(builder, End_Y);
    GS_FIELD_COMMAND_RALLY_FLEETSUPPORT_REQ.AddEndX(builder, End_X);
    GS_FIELD_COMMAND_RALLY_FLEETSUPPORT_REQ.AddStartY(builder, Start_Y);
    GS_FIELD_COMMAND_RALLY_FLEETSUPPORT_REQ.AddStartX(builder, Start_X);
    GS_FIELD_COMMAND_RALLY_FLEETSUPPORT_REQ.AddAutoRepair(builder, AutoRepair);
    GS_FIELD_COMMAND_RALLY_FLEETSUPPORT_REQ.AddAutoBattle(builder, AutoBattle);
    GS_FIELD_COMMAND_RALLY_FLEETSUPPORT_REQ.AddMoveType(builder, MoveType);
    return GS_FIELD_COMMAND_RALLY_FLEETSUPPORT_REQ.EndGS_FIELD_COMMAND_RALLY_FLEETSUPPORT_REQ(builder);
  }

  public static void StartGS_FIELD_COMMAND_RALLY_FLEETSUPPORT_REQ(FlatBufferBuilder builder) { builder.StartObject(16); }
  public static void AddMoveType(FlatBufferBuilder builder, byte MoveType) { builder.AddByte(0, MoveType, 0); }
  public static void AddShipIDX(FlatBufferBuilder builder, VectorOffset ShipIDXOffset) { builder.AddOffset(1, ShipIDXOffset.Value, 0); }
  public static VectorOffset CreateShipIDXVector(FlatBufferBuilder builder, long[] data) { builder.StartVector(8, data.Length, 8); for (int i = data.Length - 1; i >= 0; i--) builder.AddLong(data[i]); return builder.EndVector(); }
  public static void StartShipIDXVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(8, numElems, 8); }
  public static void AddSquadronIDX(FlatBufferBuilder builder, VectorOffset SquadronIDXOffset) { builder.AddOffset(2, SquadronIDXOffset.Value, 0); }
  public static VectorOffset CreateSquadronIDXVector(FlatBufferBuilder builder, long[] data) { builder.StartVector(8, data.Length, 8); for (int i = data.Length - 1; i >= 0; i--) builder.AddLong(data[i]); return builder.EndVector(); }
  public static void StartSquadronIDXVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(8, numElems, 8); }
  public static void AddArmyFreight(FlatBufferBuilder builder, VectorOffset ArmyFreightOffset) { builder.AddOffset(3, ArmyFreightOffset.Value, 0); }
  public static VectorOffset CreateArmyFreightVector(FlatBufferBuilder builder, Offset<ARMY>[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddOffset(data[i].Value); return builder.EndVector(); }
  public static void StartArmyFreightVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(4, numElems, 4); }
  public static void AddStartX(FlatBufferBuilder builder, short StartX) { builder.AddShort(4, StartX, 0); }
  public static void AddStartY(FlatBufferBuilder builder, short StartY) { builder.AddShort(5, StartY, 0); }
  public static void AddEndX(FlatBufferBuilder builder, short EndX) { builder.AddShort(6, EndX, 0); }
  public static void AddEndY(FlatBufferBuilder builder, short EndY) { builder.AddShort(7, EndY, 0); }
  public static void AddValue1(FlatBufferBuilder builder, long Value1) { builder.AddLong(8, Value1, 0); }
  public static void AddValue2(FlatBufferBuilder builder, long Value2) { builder.AddLong(9, Value2, 0); }
  public static void AddValue3(FlatBufferBuilder builder, long Value3) { builder.AddLong(10, Value3, 0); }
  public static void AddValue4(FlatBufferBuilder builder, long Value4) { builder.AddLong(11, Value4, 0); }
  public static void AddPaths(FlatBufferBuilder builder, VectorOffset PathsOffset) { builder.AddOffset(12, PathsOffset.Value, 0); }
  public static VectorOffset CreatePathsVector(FlatBufferBuilder builder, Offset<VECTOR2>[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddOffset(data[i].Value); return builder.EndVector(); }
  public static void StartPathsVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(4, numElems, 4); }
  public static void AddAutoBattle(FlatBufferBuilder builder, bool AutoBattle) { builder.AddBool(13, AutoBattle, false); }
  public static void AddOrganizationKind(FlatBufferBuilder builder, int OrganizationKind) { builder.AddInt(14, OrganizationKind, 0); }
  public static void AddAutoRepair(FlatBufferBuilder builder, byte AutoRepair) { builder.AddByte(15, AutoRepair, 0); }
  public static Offset<GS_FIELD_COMMAND_RALLY_FLEETSUPPORT_REQ> EndGS_FIELD_COMMAND_RALLY_FLEETSUPPORT_REQ(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_FIELD_COMMAND_RALLY_FLEETSUPPORT_REQ>(o);
  }
  public static void FinishGS_FIELD_COMMAND_RALLY_FLEETSUPPORT_REQBuffer(FlatBufferBuilder builder, Offset<GS_FIELD_COMMAND_RALLY_FLEETSUPPORT_REQ> offset) { builder.Finish(offset.Value); }
}

}
