namespace PROTOCOL.FLATBUFFERS
{

using global::System;
using global::FlatBuffers;

public sealed class GS_WORK_FIELD_RETURN_ACK : Table {
  public static GS_WORK_FIELD_RETURN_ACK GetRootAsGS_WORK_FIELD_RETURN_ACK(ByteBuffer _bb) { return GetRootAsGS_WORK_FIELD_RETURN_ACK(_bb, new GS_WORK_FIELD_RETURN_ACK()); }
  public static GS_WORK_FIELD_RETURN_ACK GetRootAsGS_WORK_FIELD_RETURN_ACK(ByteBuffer _bb, GS_WORK_FIELD_RETURN_ACK obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_WORK_FIELD_RETURN_ACK __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public int Result { get { int o = __offset(4); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public long ShipGroupID { get { int o = __offset(6); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public sbyte CommandType { get { int o = __offset(8); return o != 0 ? bb.GetSbyte(o + bb_pos) : (sbyte)0; } }
  public sbyte MoveType { get { int o = __offset(10); return o != 0 ? bb.GetSbyte(o + bb_pos) : (sbyte)0; } }
  public long StartTime { get { int o = __offset(12); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public long CompleteTime { get { int o = __offset(14); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public int ItemKind { get { int o = __offset(16); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int ItemCount { get { int o = __offset(18); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public long Gold { get { int o = __offset(20); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public long Value1 { get { int o = __offset(22); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public long Value2 { get { int o = __offset(24); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public long Value3 { get { int o = __offset(26); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public long Value4 { get { int o = __offset(28); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public int Accelation { get { int o = __offset(30); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public long UserID { get { int o = __offset(32); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public VECTOR2 GetPaths(int j) { return GetPaths(new VECTOR2(), j); }
  public VECTOR2 GetPaths(VECTOR2 obj, int j) { int o = __offset(34); return o != 0 ? obj.__init(__indirect(__vector(o) + j * 4), bb) : null; }
  public int PathsLength { get { int o = __offset(34); return o != 0 ? __vector_len(o) : 0; } }
  public int GetShipKind(int j) { int o = __offset(36); return o != 0 ? bb.GetInt(__vector(o) + j * 4) : (int)0; }
  public int ShipKindLength { get { int o = __offset(36); return o != 0 ? __vector_len(o) : 0; } }
#if ENABLE_SPAN_T
  public Span<byte> GetShipKindBytes() { return __vector_as_span(36); }
#else
  public ArraySegment<byte>? GetShipKindBytes() { return __vector_as_arraysegment(36); }
#endif
  public long GetShipID(int j) { int o = __offset(38); return o != 0 ? bb.GetLong(__vector(o) + j * 8) : (long)0; }
  public int ShipIDLength { get { int o = __offset(38); return o != 0 ? __vector_len(o) : 0; } }
#if ENABLE_SPAN_T
  public Span<byte> GetShipIDBytes() { return __vector_as_span(38); }
#else
  public ArraySegment<byte>? GetShipIDBytes() { return __vector_as_arraysegment(38); }
#endif
  public SHIP_SAIL_PAINTING_INFO GetShipSailPaintingInfo(int j) { return GetShipSailPaintingInfo(new SHIP_SAIL_PAINTING_INFO(), j); }
  public SHIP_SAIL_PAINTING_INFO GetShipSailPaintingInfo(SHIP_SAIL_PAINTING_INFO obj, int j) { int o = __offset(40); return o != 0 ? obj.__init(__indirect(__vector(o) + j * 4), bb) : null; }
  public int ShipSailPaintingInfoLength { get { int o = __offset(40); return o != 0 ? __vector_len(o) : 0; } }
  public long GetSquadrons(int j) { int o = __offset(42); return o != 0 ? bb.GetLong(__vector(o) + j * 8) : (long)0; }
  public int SquadronsLength { get { int o = __offset(42); return o != 0 ? __vector_len(o) : 0; } }
#if ENABLE_SPAN_T
  public Span<byte> GetSquadronsBytes() { return __vector_as_span(42); }
#else
  public ArraySegment<byte>? GetSquadronsBytes() { return __vector_as_arraysegment(42); }
#endif
  public long OriCompleteTime { get { int o = __offset(44); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public short StartCellX { get { int o = __offset(46); return o != 0 ? bb.GetShort(o + bb_pos) : (short)0; } }
  public short StartCellY { get { int o = __offset(48); return o != 0 ? bb.GetShort(o + bb_pos) : (short)0; } }
  public short EndCellX { get { int o = __offset(50); return o != 0 ? bb.GetShort(o + bb_pos) : (short)0; } }
  public short EndCellY { get { int o = __offset(52); return o != 0 ? bb.GetShort(o + bb_pos) : (short)0; } }
  public long RallyID { get { int o = __offset(54); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public byte AutoRepair { get { int o = __offset(56); return o != 0 ? bb.Get(o + bb_pos) : (byte)0; } }

  public static Offset<GS_WORK_FIELD_RETURN_ACK> CreateGS_WORK_FIELD_RETURN_ACK(FlatBufferBuilder builder,
      int Result = 0,
      long ShipGroupID = 0,
      sbyte CommandType = 0,
      sbyte MoveType = 0,
      long StartTime = 0,
      long CompleteTime = 0,
      int ItemKind = 0,
      int ItemCount = 0,
      long Gold = 0,
      long Value1 = 0,
      long Value2 = 0,
      long Value3 = 0,
      long Value4 = 0,
      int Accelation = 0,
      long UserID = 0,
      VectorOffset PathsOffset = default(VectorOffset),
      VectorOffset ShipKindOffset = default(VectorOffset),
      VectorOffset ShipIDOffset = default(VectorOffset),
      VectorOffset ShipSailPaintingInfoOffset = default(VectorOffset),
      VectorOffset SquadronsOffset = default(VectorOffset),
      long OriCompleteTime = 0,
      short StartCellX = 0,
      short StartCellY = 0,
      short EndCellX = 0,
      short EndCellY = 0,
      long RallyID = 0,
      byte AutoRepair = 0) {
    builder.StartObject(27);
    GS_WORK_FIELD_RETURN_ACK.AddRallyID(builder, RallyID);
    GS_WORK_FIELD_RETURN_ACK.AddOriCompleteTime(builder, OriCompleteTime);
    GS_WORK_FIELD_RETURN_ACK.AddUserID(builder, UserID);
    GS_WORK_FIELD_RETURN_ACK.AddValue4(builder, Value4);
    GS_WORK_FIELD_RETURN_ACK.AddValue3(builder, Value3);
    GS_WORK_FIELD_RETURN_ACK.AddValue2(builder, Value2);
    GS_WORK_FIELD_RETURN_ACK.AddValue1(builder, Value1);
    GS_WORK_FIELD_RETURN_ACK.AddGold(builder, Gold);
    GS_WORK_FIELD_RETURN_ACK.AddCompleteTime(builder, CompleteTime);
    GS_WORK_FIELD_RETURN_ACK.AddStartTime(builder, StartTime);
    GS_WORK_FIELD_RETURN_ACK.AddShipGroupID(builder, ShipGroupID);
    GS_WORK_FIELD_RETURN_ACK.AddSquadrons(builder, SquadronsOffset);
    GS_WORK_FIELD_RETURN_ACK.AddShipSailPaintingInfo(builder, ShipSailPaintingInfoOffset);
    GS_WORK_FIELD_RETURN_ACK.AddShipID(builder, ShipIDOffset);
    GS_WORK_FIELD_RETURN_ACK.AddShipKind(builder, ShipKindOffset);
    GS_WORK_FIELD_RETURN_ACK.AddPaths(builder, PathsOffset);
    GS_WORK_FIELD_RETURN_ACK.AddAccelation(builder, Accelation);
    GS_WORK_FIELD_RETURN_ACK.AddItemCount(builder, ItemCount);
    GS_WORK_FIELD_RETURN_ACK.AddItemKind(builder, ItemKind);
    GS_WORK_FIELD_RETURN_ACK.AddResult(builder, Result);
    GS_WORK_FIELD_RETURN_ACK.AddEndCellY(builder, EndCellY);
    GS_WORK_FIELD_RETURN_ACK.AddEndCellX(builder, EndCellX);
    GS_WORK_FIELD_RETURN_ACK.AddStartCellY(builder, StartCellY);
    GS_WORK_FIELD_RETURN_ACK.AddStartCellX(builder, StartCellX);
    GS_WORK_FIELD_RETURN_ACK.AddAutoRepair(builder, AutoRepair);
    GS_WORK_FIELD_RETURN_ACK.AddMoveType(builder, MoveType);
    GS_WORK_FIELD_RETURN_ACK.AddCommandType(builder, CommandType);
    return GS_WORK_FIELD_RETURN_ACK.EndGS_WORK_FIELD_RETURN_ACK(builder);
  }

  public static void StartGS_WORK_FIELD_RETURN_ACK(FlatBufferBuilder builder) { builder.StartObject(27); }
  public static void AddResult(FlatBufferBuilder builder, int Result) { builder.AddInt(0, Result, 0); }
  public static void AddShipGroupID(FlatBufferBuilder builder, long ShipGroupID) { builder.AddLong(1, ShipGroupID, 0); }
  public static void AddCommandType(FlatBufferBuilder builder, sbyte CommandType) { builder.AddSbyte(2, CommandType, 0); }
  public static void AddMoveType(FlatBufferBuilder builder, sbyte MoveType) { builder.AddSbyte(3, MoveType, 0); }
  public static void AddStartTime(FlatBufferBuilder builder, long StartTime) { builder.AddLong(4, StartTime, 0); }
  public static void AddCompleteTime(FlatBufferBuilder builder, long CompleteTime) { builder.AddLong(5, CompleteTime, 0); }
  public static void AddItemKind(FlatBufferBuilder builder, int ItemKind) { builder.AddInt(6, ItemKind, 0); }
  public static void AddItemCount(FlatBufferBuilder builder, int ItemCount) { builder.AddInt(7, ItemCount, 0); }
  public static void AddGold(FlatBufferBuilder builder, long Gold) { builder.AddLong(8, Gold, 0); }
  public static void AddValue1(FlatBufferBuilder builder, long Value1) { builder.AddLong(9, Value1, 0); }
  public static void AddValue2(FlatBufferBuilder builder, long Value2) { builder.AddLong(10, Value2, 0); }
  public static void AddValue3(FlatBufferBuilder builder, long Value3) { builder.AddLong(11, Value3, 0); }
  public static void AddValue4(FlatBufferBuilder builder, long Value4) { builder.AddLong(12, Value4, 0); }
  public static void AddAccelation(FlatBufferBuilder builder, int Accelation) { builder.AddInt(13, Accelation, 0); }
  public static void AddUserID(FlatBufferBuilder builder, long UserID) { builder.AddLong(14, UserID, 0); }
  public static void AddPaths(FlatBufferBuilder builder, VectorOffset PathsOffset) { builder.AddOffset(15, PathsOffset.Value, 0); }
  public static VectorOffset CreatePathsVector(FlatBufferBuilder builder, Offset<VECTOR2>[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddOffset(data[i].Value); return builder.EndVector(); }
  public static void StartPathsVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(4, numElems, 4); }
  public static void AddShipKind(FlatBufferBuilder builder, VectorOffset ShipKindOffset) { builder.AddOffset(16, ShipKindOffset.Value, 0); }
  public static VectorOffset CreateShipKindVector(FlatBufferBuilder builder, int[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddInt(data[i]); return builder.EndVector(); }
  public static void StartShipKindVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(4, numElems, 4); }
  public static void AddShipID(FlatBufferBuilder builder, VectorOffset ShipIDOffset) { builder.AddOffset(17, ShipIDOffset.Value, 0); }
  public static VectorOffset CreateShipIDVector(FlatBufferBuilder builder, long[] data) { builder.StartVector(8, data.Length, 8); for (int i = data.Length - 1; i >= 0; i--) builder.AddLong(data[i]); return builder.EndVector(); }
  public static void StartShipIDVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(8, numElems, 8); }
  public static void AddShipSailPaintingInfo(FlatBufferBuilder builder, VectorOffset ShipSailPaintingInfoOffset) { builder.AddOffset(18, ShipSailPaintingInfoOffset.Value, 0); }
  public static VectorOffset CreateShipSailPaintingInfoVector(FlatBufferBuilder builder, Offset<SHIP_SAIL_PAINTING_INFO>[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddOffset(data[i].Value); return builder.EndVector(); }
  public static void StartShipSailPaintingInfoVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(4, numElems, 4); }
  public static void AddSquadrons(FlatBufferBuilder builder, VectorOffset SquadronsOffset) { builder.AddOffset(19, SquadronsOffset.Value, 0); }
  public static VectorOffset CreateSquadronsVector(FlatBufferBuilder builder, long[] data) { builder.StartVector(8, data.Length, 8); for (int i = data.Length - 1; i >= 0; i--) builder.AddLong(data[i]); return builder.EndVector(); }
  public static void StartSquadronsVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(8, numElems, 8); }
  public static void AddOriCompleteTime(FlatBufferBuilder builder, long OriCompleteTime) { builder.AddLong(20, OriCompleteTime, 0); }
  public static void AddStartCellX(FlatBufferBuilder builder, short StartCellX) { builder.AddShort(21, StartCellX, 0); }
  public static void AddStartCellY(FlatBufferBuilder builder, short StartCellY) { builder.AddShort(22, StartCellY, 0); }
  public static void AddEndCellX(FlatBufferBuilder builder, short EndCellX) { builder.AddShort(23, EndCellX, 0); }
  public static void AddEndCellY(FlatBufferBuilder builder, short EndCellY) { builder.AddShort(24, EndCellY, 0); }
  public static void AddRallyID(FlatBufferBuilder builder, long RallyID) { builder.AddLong(25, RallyID, 0); }
  public static void AddAutoRepair(FlatBufferBuilder builder, byte AutoRepair) { builder.AddByte(26, AutoRepair, 0); }
  public static Offset<GS_WORK_FIELD_RETURN_ACK> EndGS_WORK_FIELD_RETURN_ACK(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_WORK_FIELD_RETURN_ACK>(o);
  }
  public static void FinishGS_WORK_FIELD_RETURN_ACKBuffer(FlatBufferBuilder builder, Offset<GS_WORK_FIELD_RETURN_ACK> offset) { builder.Finish(offset.Value); }
};


}
