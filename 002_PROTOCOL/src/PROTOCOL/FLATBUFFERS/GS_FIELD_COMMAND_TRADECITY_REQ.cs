namespace PROTOCOL.FLATBUFFERS
{

using System;
using FlatBuffers;

public sealed class GS_FIELD_COMMAND_TRADECITY_REQ : Table {
  public static GS_FIELD_COMMAND_TRADECITY_REQ GetRootAsGS_FIELD_COMMAND_TRADECITY_REQ(ByteBuffer _bb) { return GetRootAsGS_FIELD_COMMAND_TRADECITY_REQ(_bb, new GS_FIELD_COMMAND_TRADECITY_REQ()); }
  public static GS_FIELD_COMMAND_TRADECITY_REQ GetRootAsGS_FIELD_COMMAND_TRADECITY_REQ(ByteBuffer _bb, GS_FIELD_COMMAND_TRADECITY_REQ obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_FIELD_COMMAND_TRADECITY_REQ __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public int CityKind { get { int o = __offset(4); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public sbyte CommandType { get { int o = __offset(6); return o != 0 ? bb.GetSbyte(o + bb_pos) : (sbyte)0; } }
  public sbyte MoveType { get { int o = __offset(8); return o != 0 ? bb.GetSbyte(o + bb_pos) : (sbyte)0; } }
  public long GetShipID(int j) { int o = __offset(10); return o != 0 ? bb.GetLong(__vector(o) + j * 8) : (long)0; }
  public int ShipIDLength { get { int o = __offset(10); return o != 0 ? __vector_len(o) : 0; } }
#if ENABLE_SPAN_T
  public Span<byte> GetShipIDBytes() { return __vector_as_span(10); }
#else
  public ArraySegment<byte>? GetShipIDBytes() { return __vector_as_arraysegment(10); }
#endif
  public short StartX { get { int o = __offset(12); return o != 0 ? bb.GetShort(o + bb_pos) : (short)0; } }
  public short StartY { get { int o = __offset(14); return o != 0 ? bb.GetShort(o + bb_pos) : (short)0; } }
  public short EndX { get { int o = __offset(16); return o != 0 ? bb.GetShort(o + bb_pos) : (short)0; } }
  public short EndY { get { int o = __offset(18); return o != 0 ? bb.GetShort(o + bb_pos) : (short)0; } }
  public long GetTradeID(int j) { int o = __offset(20); return o != 0 ? bb.GetLong(__vector(o) + j * 8) : (long)0; }
  public int TradeIDLength { get { int o = __offset(20); return o != 0 ? __vector_len(o) : 0; } }
#if ENABLE_SPAN_T
  public Span<byte> GetTradeIDBytes() { return __vector_as_span(20); }
#else
  public ArraySegment<byte>? GetTradeIDBytes() { return __vector_as_arraysegment(20); }
#endif
  public int GetTradeItemKind(int j) { int o = __offset(22); return o != 0 ? bb.GetInt(__vector(o) + j * 4) : (int)0; }
  public int TradeItemKindLength { get { int o = __offset(22); return o != 0 ? __vector_len(o) : 0; } }
#if ENABLE_SPAN_T
  public Span<byte> GetTradeItemKindBytes() { return __vector_as_span(22); }
#else
  public ArraySegment<byte>? GetTradeItemKindBytes() { return __vector_as_arraysegment(22); }
#endif
  public int GetTradeItemCount(int j) { int o = __offset(24); return o != 0 ? bb.GetInt(__vector(o) + j * 4) : (int)0; }
  public int TradeItemCountLength { get { int o = __offset(24); return o != 0 ? __vector_len(o) : 0; } }
#if ENABLE_SPAN_T
  public Span<byte> GetTradeItemCountBytes() { return __vector_as_span(24); }
#else
  public ArraySegment<byte>? GetTradeItemCountBytes() { return __vector_as_arraysegment(24); }
#endif
  public bool GetAutoTrade(int j) { int o = __offset(26); return o != 0 ? 0!=bb.Get(__vector(o) + j * 1) : (bool)false; }
  public int AutoTradeLength { get { int o = __offset(26); return o != 0 ? __vector_len(o) : 0; } }
#if ENABLE_SPAN_T
  public Span<byte> GetAutoTradeBytes() { return __vector_as_span(26); }
#else
  public ArraySegment<byte>? GetAutoTradeBytes() { return __vector_as_arraysegment(26); }
#endif
  public VECTOR2 GetPaths(int j) { return GetPaths(new VECTOR2(), j); }
  public VECTOR2 GetPaths(VECTOR2 obj, int j) { int o = __offset(28); return o != 0 ? obj.__init(__indirect(__vector(o) + j * 4), bb) : null; }
  public int PathsLength { get { int o = __offset(28); return o != 0 ? __vector_len(o) : 0; } }
  public int OrganizationKind { get { int o = __offset(30); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }

  public static Offset<GS_FIELD_COMMAND_TRADECITY_REQ> CreateGS_FIELD_COMMAND_TRADECITY_REQ(FlatBufferBuilder builder,
      int CityKind = 0,
      sbyte CommandType = 0,
      sbyte MoveType = 0,
      VectorOffset ShipIDOffset = default(VectorOffset),
      short StartX = 0,
      short StartY = 0,
      short EndX = 0,
      short EndY = 0,
      VectorOffset TradeIDOffset = default(VectorOffset),
      VectorOffset TradeItemKindOffset = default(VectorOffset),
      VectorOffset TradeItemCountOffset = default(VectorOffset),
      VectorOffset AutoTradeOffset = default(VectorOffset),
      VectorOffset PathsOffset = default(VectorOffset),
      int OrganizationKind = 0) {
    builder.StartObject(14);
    GS_FIELD_COMMAND_TRADECITY_REQ.AddOrganizationKind(builder, OrganizationKind);
    GS_FIELD_COMMAND_TRADECITY_REQ.AddPaths(builder, PathsOffset);
    GS_FIELD_COMMAND_TRADECITY_REQ.AddAutoTrade(builder, AutoTradeOffset);
    GS_FIELD_COMMAND_TRADECITY_REQ.AddTradeItemCount(builder, TradeItemCountOffset);
    GS_FIELD_COMMAND_TRADECITY_REQ.AddTradeItemKind(builder, TradeItemKindOffset);
    GS_FIELD_COMMAND_TRADECITY_REQ.AddTradeID(builder, TradeIDOffset);
    GS_FIELD_COMMAND_TRADECITY_REQ.AddShipID(builder, ShipIDOffset);
    GS_FIELD_COMMAND_TRADECITY_REQ.AddCityKind(builder, CityKind);
    GS_FIELD_COMMAND_TRADECITY_REQ.AddEndY(builder, EndY);
    GS_FIELD_COMMAND_TRADECITY_REQ.AddEndX(builder, EndX);
    GS_FIELD_COMMAND_TRADECITY_REQ.AddStartY(builder, StartY);
    GS_FIELD_COMMAND_TRADECITY_REQ.AddStartX(builder, StartX);
    GS_FIELD_COMMAND_TRADECITY_REQ.AddMoveType(builder, MoveType);
    GS_FIELD_COMMAND_TRADECITY_REQ.AddCommandType(builder, CommandType);
    return GS_FIELD_COMMAND_TRADECITY_REQ.EndGS_FIELD_COMMAND_TRADECITY_REQ(builder);
  }

  public static void StartGS_FIELD_COMMAND_TRADECITY_REQ(FlatBufferBuilder builder) { builder.StartObject(14); }
  public static void AddCityKind(FlatBufferBuilder builder, int CityKind) { builder.AddInt(0, CityKind, 0); }
  public static void AddCommandType(FlatBufferBuilder builder, sbyte CommandType) { builder.AddSbyte(1, CommandType, 0); }
  public static void AddMoveType(FlatBufferBuilder builder, sbyte MoveType) { builder.AddSbyte(2, MoveType, 0); }
  public static void AddShipID(FlatBufferBuilder builder, VectorOffset ShipIDOffset) { builder.AddOffset(3, ShipIDOffset.Value, 0); }
  public static VectorOffset CreateShipIDVector(FlatBufferBuilder builder, long[] data) { builder.StartVector(8, data.Length, 8); for (int i = data.Length - 1; i >= 0; i--) builder.AddLong(data[i]); return builder.EndVector(); }
  public static void StartShipIDVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(8, numElems, 8); }
  public static void AddStartX(FlatBufferBuilder builder, short StartX) { builder.AddShort(4, StartX, 0); }
  public static void AddStartY(FlatBufferBuilder builder, short StartY) { builder.AddShort(5, StartY, 0); }
  public static void AddEndX(FlatBufferBuilder builder, short EndX) { builder.AddShort(6, EndX, 0); }
  public static void AddEndY(FlatBufferBuilder builder, short EndY) { builder.AddShort(7, EndY, 0); }
  public static void AddTradeID(FlatBufferBuilder builder, VectorOffset TradeIDOffset) { builder.AddOffset(8, TradeIDOffset.Value, 0); }
  public static VectorOffset CreateTradeIDVector(FlatBufferBuilder builder, long[] data) { builder.StartVector(8, data.Length, 8); for (int i = data.Length - 1; i >= 0; i--) builder.AddLong(data[i]); return builder.EndVector(); }
  public static void StartTradeIDVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(8, numElems, 8); }
  public static void AddTradeItemKind(FlatBufferBuilder builder, VectorOffset TradeItemKindOffset) { builder.AddOffset(9, TradeItemKindOffset.Value, 0); }
  public static VectorOffset CreateTradeItemKindVector(FlatBufferBuilder builder, int[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddInt(data[i]); return builder.EndVector(); }
  public static void StartTradeItemKindVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(4, numElems, 4); }
  public static void AddTradeItemCount(FlatBufferBuilder builder, VectorOffset TradeItemCountOffset) { builder.AddOffset(10, TradeItemCountOffset.Value, 0); }
  public static VectorOffset CreateTradeItemCountVector(FlatBufferBuilder builder, int[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddInt(data[i]); return builder.EndVector(); }
  public static void StartTradeItemCountVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(4, numElems, 4); }
  public static void AddAutoTrade(FlatBufferBuilder builder, VectorOffset AutoTradeOffset) { builder.AddOffset(11, AutoTradeOffset.Value, 0); }
  public static VectorOffset CreateAutoTradeVector(FlatBufferBuilder builder, bool[] data) { builder.StartVector(1, data.Length, 1); for (int i = data.Length - 1; i >= 0; i--) builder.AddBool(data[i]); return builder.EndVector(); }
  public static void StartAutoTradeVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(1, numElems, 1); }
  public static void AddPaths(FlatBufferBuilder builder, VectorOffset PathsOffset) { builder.AddOffset(12, PathsOffset.Value, 0); }
  public static VectorOffset CreatePathsVector(FlatBufferBuilder builder, Offset<VECTOR2>[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddOffset(data[i].Value); return builder.EndVector(); }
  public static void StartPathsVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(4, numElems, 4); }
  public static void AddOrganizationKind(FlatBufferBuilder builder, int OrganizationKind) { builder.AddInt(13, OrganizationKind, 0); }
  public static Offset<GS_FIELD_COMMAND_TRADECITY_REQ> EndGS_FIELD_COMMAND_TRADECITY_REQ(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_FIELD_COMMAND_TRADECITY_REQ>(o);
  }
  public static void FinishGS_FIELD_COMMAND_TRADECITY_REQBuffer(FlatBufferBuilder builder, Offset<GS_FIELD_COMMAND_TRADECITY_REQ> offset) { builder.Finish(offset.Value); }
}

}
