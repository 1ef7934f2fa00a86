using System;
using FlatBuffers;

namespace PROTOCOL.FLATBUFFERS
{

using global::System;
using global::FlatBuffers;

public sealed class GS_WORK_FIELD_ACCELERATION_ACK : Table {
  public static GS_WORK_FIELD_ACCELERATION_ACK GetRootAsGS_WORK_FIELD_ACCELERATION_ACK(ByteBuffer _bb) { return GetRootAsGS_WORK_FIELD_ACCELERATION_ACK(_bb, new GS_WORK_FIELD_ACCELERATION_ACK()); }
  public static GS_WORK_FIELD_ACCELERATION_ACK GetRootAsGS_WORK_FIELD_ACCELERATION_ACK(ByteBuffer _bb, GS_WORK_FIELD_ACCELERATION_ACK obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_WORK_FIELD_ACCELERATION_ACK __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public int Result { get { int o = __offset(4); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public long ShipGroupID { get { int o = __offset(6); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public int ItemKind { get { int o = __offset(8); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int ItemCount { get { int o = __offset(10); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public long Gold { get { int o = __offset(12); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public long Value1 { get { int o = __offset(14); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public long Value2 { get { int o = __offset(16); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public long Value3 { get { int o = __offset(18); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public long Value4 { get { int o = __offset(20); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public long UserID { get { int o = __offset(22); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public long StartTime { get { int o = __offset(24); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public long CompleteTime { get { int o = __offset(26); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public float AccRatio { get { int o = __offset(28); return o != 0 ? bb.GetFloat(o + bb_pos) : (float)0; } }
  public float AccPosition { get { int o = __offset(30); return o != 0 ? bb.GetFloat(o + bb_pos) : (float)0; } }
  public int GetShipKind(int j) { int o = __offset(32); return o != 0 ? bb.GetInt(__vector(o) + j * 4) : (int)0; }
  public int ShipKindLength { get { int o = __offset(32); return o != 0 ? __vector_len(o) : 0; } }
#if ENABLE_SPAN_T
  public Span<byte> GetShipKindBytes() { return __vector_as_span(32); }
#else
  public ArraySegment<byte>? GetShipKindBytes() { return __vector_as_arraysegment(32); }
#endif
  public long GetShipID(int j) { int o = __offset(34); return o != 0 ? bb.GetLong(__vector(o) + j * 8) : (long)0; }
  public int ShipIDLength { get { int o = __offset(34); return o != 0 ? __vector_len(o) : 0; } }
#if ENABLE_SPAN_T
  public Span<byte> GetShipIDBytes() { return __vector_as_span(34); }
#else
  public ArraySegment<byte>? GetShipIDBytes() { return __vector_as_arraysegment(34); }
#endif
  public SHIP_SAIL_PAINTING_INFO GetShipSailPaintingInfo(int j) { return GetShipSailPaintingInfo(new SHIP_SAIL_PAINTING_INFO(), j); }
  public SHIP_SAIL_PAINTING_INFO GetShipSailPaintingInfo(SHIP_SAIL_PAINTING_INFO obj, int j) { int o = __offset(36); return o != 0 ? obj.__init(__indirect(__vector(o) + j * 4), bb) : null; }
  public int ShipSailPaintingInfoLength { get { int o = __offset(36); return o != 0 ? __vector_len(o) : 0; } }
  public long GetSquadrons(int j) { int o = __offset(38); return o != 0 ? bb.GetLong(__vector(o) + j * 8) : (long)0; }
  public int SquadronsLength { get { int o = __offset(38); return o != 0 ? __vector_len(o) : 0; } }
#if ENABLE_SPAN_T
  public Span<byte> GetSquadronsBytes() { return __vector_as_span(38); }
#else
  public ArraySegment<byte>? GetSquadronsBytes() { return __vector_as_arraysegment(38); }
#endif

  public static Offset<GS_WORK_FIELD_ACCELERATION_ACK> CreateGS_WORK_FIELD_ACCELERATION_ACK(FlatBufferBuilder builder,
      int Result = 0,
      long ShipGroupID = 0,
      int ItemKind = 0,
      int ItemCount = 0,
      long Gold = 0,
      long Value1 = 0,
      long Value2 = 0,
      long Value3 = 0,
      long Value4 = 0,
      long UserID = 0,
      long StartTime = 0,
      long CompleteTime = 0,
      float AccRatio = 0,
      float AccPosition = 0,
      VectorOffset ShipKindOffset = default(VectorOffset),
      VectorOffset ShipIDOffset = default(VectorOffset),
      VectorOffset ShipSailPaintingInfoOffset = default(VectorOffset),
      VectorOffset SquadronsOffset = default(VectorOffset)) {
    builder.StartObject(18);
    GS_WORK_FIELD_ACCELERATION_ACK.AddCompleteTime(builder, CompleteTime);
    GS_WORK_FIELD_ACCELERATION_ACK.AddStartTime(builder, StartTime);
    GS_WORK_FIELD_ACCELERATION_ACK.AddUserID(builder, UserID);
    GS_WORK_FIELD_ACCELERATION_ACK.AddValue4(builder, Value4);
    GS_WORK_FIELD_ACCELERATION_ACK.AddValue3(builder, Value3);
    GS_WORK_FIELD_ACCELERATION_ACK.AddValue2(builder, Value2);
    GS_WORK_FIELD_ACCELERATION_ACK.AddValue1(builder, Value1);
    GS_WORK_FIELD_ACCELERATION_ACK.AddGold(builder, Gold);
    GS_WORK_FIELD_ACCELERATION_ACK.AddShipGroupID(builder, ShipGroupID);
    GS_WORK_FIELD_ACCELERATION_ACK.AddSquadrons(builder, SquadronsOffset);
    GS_WORK_FIELD_ACCELERATION_ACK.AddShipSailPaintingInfo(builder, ShipSailPaintingInfoOffset);
    GS_WORK_FIELD_ACCELERATION_ACK.AddShipID(builder, ShipIDOffset);
    GS_WORK_FIELD_ACCELERATION_ACK.AddShipKind(builder, ShipKindOffset);
    GS_WORK_FIELD_ACCELERATION_ACK.AddAccPosition(builder, AccPosition);
    GS_WORK_FIELD_ACCELERATION_ACK.AddAccRatio(builder, AccRatio);
    GS_WORK_FIELD_ACCELERATION_ACK.AddItemCount(builder, ItemCount);
    GS_WORK_FIELD_ACCELERATION_ACK.AddItemKind(builder, ItemKind);
    GS_WORK_FIELD_ACCELERATION_ACK.AddResult(builder, Result);
    return GS_WORK_FIELD_ACCELERATION_ACK.EndGS_WORK_FIELD_ACCELERATION_ACK(builder);
  }

  public static void StartGS_WORK_FIELD_ACCELERATION_ACK(FlatBufferBuilder builder) { builder.StartObject(18); }
  public static void AddResult(FlatBufferBuilder builder, int Result) { builder.AddInt(0, Result, 0); }
  public static void AddShipGroupID(FlatBufferBuilder builder, long ShipGroupID) { builder.AddLong(1, ShipGroupID, 0); }
  public static void AddItemKind(FlatBufferBuilder builder, int ItemKind) { builder.AddInt(2, ItemKind, 0); }
  public static void AddItemCount(FlatBufferBuilder builder, int ItemCount) { builder.AddInt(3, ItemCount, 0); }
  public static void AddGold(FlatBufferBuilder builder, long Gold) { builder.AddLong(4, Gold, 0); }
  public static void AddValue1(FlatBufferBuilder builder, long Value1) { builder.AddLong(5, Value1, 0); }
  public static void AddValue2(FlatBufferBuilder builder, long Value2) { builder.AddLong(6, Value2, 0); }
  public static void AddValue3(FlatBufferBuilder builder, long Value3) { builder.AddLong(7, Value3, 0); }
  public static void AddValue4(FlatBufferBuilder builder, long Value4) { builder.AddLong(8, Value4, 0); }
  public static void AddUserID(FlatBufferBuilder builder, long UserID) { builder.AddLong(9, UserID, 0); }
  public static void AddStartTime(FlatBufferBuilder builder, long StartTime) { builder.AddLong(10, StartTime, 0); }
  public static void AddCompleteTime(FlatBufferBuilder builder, long CompleteTime) { builder.AddLong(11, CompleteTime, 0); }
  public static void AddAccRatio(FlatBufferBuilder builder, float AccRatio) { builder.AddFloat(12, AccRatio, 0); }
  public static void AddAccPosition(FlatBufferBuilder builder, float AccPosition) { builder.AddFloat(13, AccPosition, 0); }
  public static void AddShipKind(FlatBufferBuilder builder, VectorOffset ShipKindOffset) { builder.AddOffset(14, ShipKindOffset.Value, 0); }
  public static VectorOffset CreateShipKindVector(FlatBufferBuilder builder, int[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddInt(data[i]); return builder.EndVector(); }
  public static void StartShipKindVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(4, numElems, 4); }
  public static void AddShipID(FlatBufferBuilder builder, VectorOffset ShipIDOffset) { builder.AddOffset(15, ShipIDOffset.Value, 0); }
  public static VectorOffset CreateShipIDVector(FlatBufferBuilder builder, long[] data) { builder.StartVector(8, data.Length, 8); for (int i = data.Length - 1; i >= 0; i--) builder.AddLong(data[i]); return builder.EndVector(); }
  public static void StartShipIDVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(8, numElems, 8); }
  public static void AddShipSailPaintingInfo(FlatBufferBuilder builder, VectorOffset ShipSailPaintingInfoOffset) { builder.AddOffset(16, ShipSailPaintingInfoOffset.Value, 0); }
  public static VectorOffset CreateShipSailPaintingInfoVector(FlatBufferBuilder builder, Offset<SHIP_SAIL_PAINTING_INFO>[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddOffset(data[i].Value); return builder.EndVector(); }
  public static void StartShipSailPaintingInfoVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(4, numElems, 4); }
  public static void AddSquadrons(FlatBufferBuilder builder, VectorOffset SquadronsOffset) { builder.AddOffset(17, SquadronsOffset.Value, 0); }
  public static VectorOffset CreateSquadronsVector(FlatBufferBuilder builder, long[] data) { builder.StartVector(8, data.Length, 8); for (int i = data.Length - 1; i >= 0; i--) builder.AddLong(data[i]); return builder.EndVector(); }
  public static void StartSquadronsVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(8, numElems, 8); }
  public static Offset<GS_WORK_FIELD_ACCELERATION_ACK> EndGS_WORK_FIELD_ACCELERATION_ACK(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_WORK_FIELD_ACCELERATION_ACK>(o);
  }
  public static void FinishGS_WORK_FIELD_ACCELERATION_ACKBuffer(FlatBufferBuilder builder, Offset<GS_WORK_FIELD_ACCELERATION_ACK> offset) { builder.Finish(offset.Value); }
};


}
