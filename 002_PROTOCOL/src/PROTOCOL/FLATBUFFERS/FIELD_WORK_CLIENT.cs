namespace PROTOCOL.FLATBUFFERS
{

using global::System;
using global::FlatBuffers;

public sealed class FIELD_WORK_CLIENT : Table {
  public static FIELD_WORK_CLIENT GetRootAsFIELD_WORK_CLIENT(ByteBuffer _bb) { return GetRootAsFIELD_WORK_CLIENT(_bb, new FIELD_WORK_CLIENT()); }
  public static FIELD_WORK_CLIENT GetRootAsFIELD_WORK_CLIENT(ByteBuffer _bb, FIELD_WORK_CLIENT obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public FIELD_WORK_CLIENT __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public long UID { get { int o = __offset(4); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public byte GetNickName(int j) { int o = __offset(6); return o != 0 ? bb.Get(__vector(o) + j * 1) : (byte)0; }
  public int NickNameLength { get { int o = __offset(6); return o != 0 ? __vector_len(o) : 0; } }
#if ENABLE_SPAN_T
  public Span<byte> GetNickNameBytes() { return __vector_as_span(6); }
#else
  public ArraySegment<byte>? GetNickNameBytes() { return __vector_as_arraysegment(6); }
#endif
  public byte GetGuildNickName(int j) { int o = __offset(8); return o != 0 ? bb.Get(__vector(o) + j * 1) : (byte)0; }
  public int GuildNickNameLength { get { int o = __offset(8); return o != 0 ? __vector_len(o) : 0; } }
#if ENABLE_SPAN_T
  public Span<byte> GetGuildNickNameBytes() { return __vector_as_span(8); }
#else
  public ArraySegment<byte>? GetGuildNickNameBytes() { return __vector_as_arraysegment(8); }
#endif
  public long ShipGroupIDX { get { int o = __offset(10); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public byte CommandType { get { int o = __offset(12); return o != 0 ? bb.Get(o + bb_pos) : (byte)0; } }
  public byte MoveType { get { int o = __offset(14); return o != 0 ? bb.Get(o + bb_pos) : (byte)0; } }
  public long GetShipIDX(int j) { int o = __offset(16); return o != 0 ? bb.GetLong(__vector(o) + j * 8) : (long)0; }
  public int ShipIDXLength { get { int o = __offset(16); return o != 0 ? __vector_len(o) : 0; } }
#if ENABLE_SPAN_T
  public Span<byte> GetShipIDXBytes() { return __vector_as_span(16); }
#else
  public ArraySegment<byte>? GetShipIDXBytes() { return __vector_as_arraysegment(16); }
#endif
  public short StartCellX { get { int o = __offset(18); return o != 0 ? bb.GetShort(o + bb_pos) : (short)0; } }
  public short StartCellY { get { int o = __offset(20); return o != 0 ? bb.GetShort(o + bb_pos) : (short)0; } }
  public short EndCellX { get { int o = __offset(22); return o != 0 ? bb.GetShort(o + bb_pos) : (short)0; } }
  public short EndCellY { get { int o = __offset(24); return o != 0 ? bb.GetShort(o + bb_pos) : (short)0; } }
  public long StartTime { get { int o = __offset(26); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public long CompleteTime { get { int o = __offset(28); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public long Value1 { get { int o = __offset(30); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public long Value2 { get { int o = __offset(32); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public long Value3 { get { int o = __offset(34); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public long Value4 { get { int o = __offset(36); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public VECTOR2 GetPaths(int j) { return GetPaths(new VECTOR2(), j); }
  public VECTOR2 GetPaths(VECTOR2 obj, int j) { int o = __offset(38); return o != 0 ? obj.__init(__indirect(__vector(o) + j * 4), bb) : null; }
  public int PathsLength { get { int o = __offset(38); return o != 0 ? __vector_len(o) : 0; } }
  public int GetShipKind(int j) { int o = __offset(40); return o != 0 ? bb.GetInt(__vector(o) + j * 4) : (int)0; }
  public int ShipKindLength { get { int o = __offset(40); return o != 0 ? __vector_len(o) : 0; } }
#if ENABLE_SPAN_T
  public Span<byte> GetShipKindBytes() { return __vector_as_span(40); }
#else
  public ArraySegment<byte>? GetShipKindBytes() { return __vector_as_arraysegment(40); }
#endif
  public SQUADRON GetSquadrons(int j) { return GetSquadrons(new SQUADRON(), j); }
  public SQUADRON GetSquadrons(SQUADRON obj, int j) { int o = __offset(42); return o != 0 ? obj.__init(__indirect(__vector(o) + j * 4), bb) : null; }
  public int SquadronsLength { get { int o = __offset(42); return o != 0 ? __vector_len(o) : 0; } }
  public float AccRatio { get { int o = __offset(44); return o != 0 ? bb.GetFloat(o + bb_pos) : (float)0.0f; } }
  public float AccPosition { get { int o = __offset(46); return o != 0 ? bb.GetFloat(o + bb_pos) : (float)0.0f; } }
  public CARRIER_SAIL_PAINTING_INFO CarrierSailPaintingInfo { get { return GetCarrierSailPaintingInfo(new CARRIER_SAIL_PAINTING_INFO()); } }
  public CARRIER_SAIL_PAINTING_INFO GetCarrierSailPaintingInfo(CARRIER_SAIL_PAINTING_INFO obj) { int o = __offset(48); return o != 0 ? obj.__init(__indirect(o + bb_pos), bb) : null; }
  public int CarrierKind { get { int o = __offset(50); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public byte AutoRepair { get { int o = __offset(52); return o != 0 ? bb.Get(o + bb_pos) : (byte)0; } }

  public static Offset<FIELD_WORK_CLIENT> CreateFIELD_WORK_CLIENT(FlatBufferBuilder builder,
      long UID = 0,
      VectorOffset NickNameOffset = default(VectorOffset),
      VectorOffset GuildNickNameOffset = default(VectorOffset),
      long ShipGroupIDX = 0,
      byte CommandType = 0,
      byte MoveType = 0,
      VectorOffset ShipIDXOffset = default(VectorOffset),
      short StartCellX = 0,
      short StartCellY = 0,
      short EndCellX = 0,
      short EndCellY = 0,
      long StartTime = 0,
      long CompleteTime = 0,
      long Value1 = 0,
      long Value2 = 0,
      long Value3 = 0,
      long Value4 = 0,
      VectorOffset PathsOffset = default(VectorOffset),
      VectorOffset ShipKindOffset = default(VectorOffset),
      VectorOffset SquadronsOffset = default(VectorOffset),
      float AccRatio = 0.0f,
      float AccPosition = 0.0f,
      Offset<CARRIER_SAIL_PAINTING_INFO> CarrierSailPaintingInfoOffset = default(Offset<CARRIER_SAIL_PAINTING_INFO>),
      int CarrierKind = 0,
      byte AutoRepair = 0) {
    builder.StartObject(25);
    FIELD_WORK_CLIENT.AddValue4(builder, Value4);
    FIELD_WORK_CLIENT.AddValue3(builder, Value3);
    FIELD_WORK_CLIENT.AddValue2(builder, Value2);
    FIELD_WORK_CLIENT.AddValue1(builder, Value1);
    FIELD_WORK_CLIENT.AddCompleteTime(builder, CompleteTime);
    FIELD_WORK_CLIENT.AddStartTime(builder, StartTime);
    FIELD_WORK_CLIENT.AddShipGroupIDX(builder, ShipGroupIDX);
    FIELD_WORK_CLIENT.AddUID(builder, UID);
    FIELD_WORK_CLIENT.AddCarrierKind(builder, CarrierKind);
    FIELD_WORK_CLIENT.AddCarrierSailPaintingInfo(builder, CarrierSailPaintingInfoOffset);
    FIELD_WORK_CLIENT.AddAccPosition(builder, AccPosition);
    FIELD_WORK_CLIENT.AddAccRatio(builder, AccRatio);
    FIELD_WORK_CLIENT.AddSquadrons(builder, SquadronsOffset);
    FIELD_WORK_CLIENT.AddShipKind(builder, ShipKindOffset);
    FIELD_WORK_CLIENT.AddPaths(builder, PathsOffset);
    FIELD_WORK_CLIENT.AddShipIDX(builder, ShipIDXOffset);
    FIELD_WORK_CLIENT.AddGuildNickName(builder, GuildNickNameOffset);
    FIELD_WORK_CLIENT.AddNickName(builder, NickNameOffset);
    FIELD_WORK_CLIENT.AddEndCellY(builder, EndCellY);
    FIELD_WORK_CLIENT.AddEndCellX(builder, EndCellX);
    FIELD_WORK_CLIENT.AddStartCellY(builder, StartCellY);
    FIELD_WORK_CLIENT.AddStartCellX(builder, StartCellX);
    FIELD_WORK_CLIENT.AddAutoRepair(builder, AutoRepair);
    FIELD_WORK_CLIENT.AddMoveType(builder, MoveType);
    FIELD_WORK_CLIENT.AddCommandType(builder, CommandType);
    return FIELD_WORK_CLIENT.EndFIELD_WORK_CLIENT(builder);
  }

  public static void StartFIELD_WORK_CLIENT(FlatBufferBuilder builder) { builder.StartObject(25); }
  public static void AddUID(FlatBufferBuilder builder, long UID) { builder.AddLong(0, UID, 0); }
  public static void AddNickName(FlatBufferBuilder builder, VectorOffset NickNameOffset) { builder.AddOffset(1, NickNameOffset.Value, 0); }
  public static VectorOffset CreateNickNameVector(FlatBufferBuilder builder, byte[] data) { builder.StartVector(1, data.Length, 1); for (int i = data.Length - 1; i >= 0; i--) builder.AddByte(data[i]); return builder.EndVector(); }
  public static void StartNickNameVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(1, numElems, 1); }
  public static void AddGuildNickName(FlatBufferBuilder builder, VectorOffset GuildNickNameOffset) { builder.AddOffset(2, GuildNickNameOffset.Value, 0); }
  public static VectorOffset CreateGuildNickNameVector(FlatBufferBuilder builder, byte[] data) { builder.StartVector(1, data.Length, 1); for (int i = data.Length - 1; i >= 0; i--) builder.AddByte(data[i]); return builder.EndVector(); }
  public static void StartGuildNickNameVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(1, numElems, 1); }
  public static void AddShipGroupIDX(FlatBufferBuilder builder, long ShipGroupIDX) { builder.AddLong(3, ShipGroupIDX, 0); }
  public static void AddCommandType(FlatBufferBuilder builder, byte CommandType) { builder.AddByte(4, CommandType, 0); }
  public static void AddMoveType(FlatBufferBuilder builder, byte MoveType) { builder.AddByte(5, MoveType, 0); }
  public static void AddShipIDX(FlatBufferBuilder builder, VectorOffset ShipIDXOffset) { builder.AddOffset(6, ShipIDXOffset.Value, 0); }
  public static VectorOffset CreateShipIDXVector(FlatBufferBuilder builder, long[] data) { builder.StartVector(8, data.Length, 8); for (int i = data.Length - 1; i >= 0; i--) builder.AddLong(data[i]); return builder.EndVector(); }
  public static void StartShipIDXVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(8, numElems, 8); }
  public static void AddStartCellX(FlatBufferBuilder builder, short StartCellX) { builder.AddShort(7, StartCellX, 0); }
  public static void AddStartCellY(FlatBufferBuilder builder, short StartCellY) { builder.AddShort(8, StartCellY, 0); }
  public static void AddEndCellX(FlatBufferBuilder builder, short EndCellX) { builder.AddShort(9, EndCellX, 0); }
  public static void AddEndCellY(FlatBufferBuilder builder, short EndCellY) { builder.AddShort(10, EndCellY, 0); }
  public static void AddStartTime(FlatBufferBuilder builder, long StartTime) { builder.AddLong(11, StartTime, 0); }
  public static void AddCompleteTime(FlatBufferBuilder builder, long CompleteTime) { builder.AddLong(12, CompleteTime, 0); }
  public static void AddValue1(FlatBufferBuilder builder, long Value1) { builder.AddLong(13, Value1, 0); }
  public static void AddValue2(FlatBufferBuilder builder, long Value2) { builder.AddLong(14, Value2, 0); }
  public static void AddValue3(FlatBufferBuilder builder, long Value3) { builder.AddLong(15, Value3, 0); }
  public static void AddValue4(FlatBufferBuilder builder, long Value4) { builder.AddLong(16, Value4, 0); }
  public static void AddPaths(FlatBufferBuilder builder, VectorOffset PathsOffset) { builder.AddOffset(17, PathsOffset.Value, 0); }
  public static VectorOffset CreatePathsVector(FlatBufferBuilder builder, Offset<VECTOR2>[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddOffset(data[i].Value); return builder.EndVector(); }
  public static void StartPathsVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(4, numElems, 4); }
  public static void AddShipKind(FlatBufferBuilder builder, VectorOffset ShipKindOffset) { builder.AddOffset(18, ShipKindOffset.Value, 0); }
  public static VectorOffset CreateShipKindVector(FlatBufferBuilder builder, int[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddInt(data[i]); return builder.EndVector(); }
  public static void StartShipKindVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(4, numElems, 4); }
  public static void AddSquadrons(FlatBufferBuilder builder, VectorOffset SquadronsOffset) { builder.AddOffset(19, SquadronsOffset.Value, 0); }
  public static VectorOffset CreateSquadronsVector(FlatBufferBuilder builder, Offset<SQUADRON>[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddOffset(data[i].Value); return builder.EndVector(); }
  public static void StartSquadronsVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(4, numElems, 4); }
  public static void AddAccRatio(FlatBufferBuilder builder, float AccRatio) { builder.AddFloat(20, AccRatio, 0.0f); }
  public static void AddAccPosition(FlatBufferBuilder builder, float AccPosition) { builder.AddFloat(21, AccPosition, 0.0f); }
  public static void AddCarrierSailPaintingInfo(FlatBufferBuilder builder, Offset<CARRIER_SAIL_PAINTING_INFO> CarrierSailPaintingInfoOffset) { builder.AddOffset(22, CarrierSailPaintingInfoOffset.Value, 0); }
  public static void AddCarrierKind(FlatBufferBuilder builder, int CarrierKind) { builder.AddInt(23, CarrierKind, 0); }
  public static void AddAutoRepair(FlatBufferBuilder builder, byte AutoRepair) { builder.AddByte(24, AutoRepair, 0); }
  public static Offset<FIELD_WORK_CLIENT> EndFIELD_WORK_CLIENT(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<FIELD_WORK_CLIENT>(o);
  }
}


}
