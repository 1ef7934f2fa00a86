// Written from its callers, in the form of the generated tables beside it.

namespace PROTOCOL.FLATBUFFERS
{

using global::System;
using global::FlatBuffers;

/// <summary>
/// Maps a ten-field FlatBuffers table onto a ByteBuffer and reads it in place, with zero or empty
/// for absent fields. The fields are three byte vectors, a long and six ints. Each getter turns its
/// field index into a vtable slot (4 + 2 × index) and reads the value at the table position plus
/// that slot's stored offset. Writing requires the three byte vectors to be built before the table
/// is started. Then call CreateTRADE_CITY_LOG, or StartTRADE_CITY_LOG, any Add calls and
/// EndTRADE_CITY_LOG on the same builder.
/// </summary>
public sealed class TRADE_CITY_LOG : Table {
  public static TRADE_CITY_LOG GetRootAsTRADE_CITY_LOG(ByteBuffer _bb) { return GetRootAsTRADE_CITY_LOG(_bb, new TRADE_CITY_LOG()); }
  public static TRADE_CITY_LOG GetRootAsTRADE_CITY_LOG(ByteBuffer _bb, TRADE_CITY_LOG obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public TRADE_CITY_LOG __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  /// <summary>
  /// Slot 4 is field index 0, the first of three byte vectors at slots 4, 10 and 12. An absent
  /// vector reports length 0.
  /// </summary>
  public int CharParam1Length { get { int o = __offset(4); return o != 0 ? __vector_len(o) : 0; } }
  /// <summary>
  /// There is no bounds check against CharParam1Length. Bytes are read one per index from the start
  /// of the vector's data.
  /// </summary>
  public byte GetCharParam1(int j) { int o = __offset(4); return o != 0 ? bb.Get(__vector(o) + j * 1) : (byte)0; }
  /// <summary>
  /// Returns null when the field is absent, otherwise a segment viewing this vector's bytes in the
  /// buffer.
  /// </summary>
  public ArraySegment<byte>? GetCharParam1Bytes() { return __vector_as_arraysegment(4); }
  public int CityKind { get { int o = __offset(6); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int CommandType { get { int o = __offset(8); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int CharParam2Length { get { int o = __offset(10); return o != 0 ? __vector_len(o) : 0; } }
  public byte GetCharParam2(int j) { int o = __offset(10); return o != 0 ? bb.Get(__vector(o) + j * 1) : (byte)0; }
  public ArraySegment<byte>? GetCharParam2Bytes() { return __vector_as_arraysegment(10); }
  public int CharParam3Length { get { int o = __offset(12); return o != 0 ? __vector_len(o) : 0; } }
  public byte GetCharParam3(int j) { int o = __offset(12); return o != 0 ? bb.Get(__vector(o) + j * 1) : (byte)0; }
  public ArraySegment<byte>? GetCharParam3Bytes() { return __vector_as_arraysegment(12); }
  /// <summary>
  /// Param1 to Param3 sit at slots 14, 16 and 18, which are field indexes 5 to 7, matching
  /// AddParam1 to AddParam3.
  /// </summary>
  public int Param1 { get { int o = __offset(14); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int Param2 { get { int o = __offset(16); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int Param3 { get { int o = __offset(18); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  /// <summary>
  /// Reads eight bytes with GetLong because this field is 64-bit, unlike the int fields around it.
  /// Slot 20 is field index 8.
  /// </summary>
  public long ServerTime { get { int o = __offset(20); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public int TradeItemKind { get { int o = __offset(22); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }

  /// <summary>
  /// The vector offsets must come from the same builder and be created before this call, because
  /// the builder rejects starting a vector while a table is open.
  /// </summary>
  public static Offset<TRADE_CITY_LOG> CreateTRADE_CITY_LOG(FlatBufferBuilder builder,
      VectorOffset CharParam1Offset = default(VectorOffset),
      int CityKind = 0,
      int CommandType = 0,
      VectorOffset CharParam2Offset = default(VectorOffset),
      VectorOffset CharParam3Offset = default(VectorOffset),
      int Param1 = 0,
      int Param2 = 0,
      int Param3 = 0,
      long ServerTime = 0,
      int TradeItemKind = 0) {
    // Ten slots cover field indexes 0 to 9.
    builder.StartObject(10);
    // The eight-byte ServerTime is added first, then the four-byte ints and offsets. Putting the
    // widest value first can need less alignment padding, and the vtable keeps every getter
    // correct whatever the order.
    TRADE_CITY_LOG.AddServerTime(builder, ServerTime);
    TRADE_CITY_LOG.AddTradeItemKind(builder, TradeItemKind);
    TRADE_CITY_LOG.AddParam3(builder, Param3);
    TRADE_CITY_LOG.AddParam2(builder, Param2);
    TRADE_CITY_LOG.AddParam1(builder, Param1);
    TRADE_CITY_LOG.AddCharParam3(builder, CharParam3Offset);
    TRADE_CITY_LOG.AddCharParam2(builder, CharParam2Offset);
    TRADE_CITY_LOG.AddCommandType(builder, CommandType);
    TRADE_CITY_LOG.AddCityKind(builder, CityKind);
    TRADE_CITY_LOG.AddCharParam1(builder, CharParam1Offset);
    return TRADE_CITY_LOG.EndTRADE_CITY_LOG(builder);
  }

  public static void StartTRADE_CITY_LOG(FlatBufferBuilder builder) { builder.StartObject(10); }
  public static void AddCharParam1(FlatBufferBuilder builder, VectorOffset CharParam1Offset) { builder.AddOffset(0, CharParam1Offset.Value, 0); }
  public static void AddCityKind(FlatBufferBuilder builder, int CityKind) { builder.AddInt(1, CityKind, 0); }
  public static void AddCommandType(FlatBufferBuilder builder, int CommandType) { builder.AddInt(2, CommandType, 0); }
  public static void AddCharParam2(FlatBufferBuilder builder, VectorOffset CharParam2Offset) { builder.AddOffset(3, CharParam2Offset.Value, 0); }
  public static void AddCharParam3(FlatBufferBuilder builder, VectorOffset CharParam3Offset) { builder.AddOffset(4, CharParam3Offset.Value, 0); }
  public static void AddParam1(FlatBufferBuilder builder, int Param1) { builder.AddInt(5, Param1, 0); }
  public static void AddParam2(FlatBufferBuilder builder, int Param2) { builder.AddInt(6, Param2, 0); }
  public static void AddParam3(FlatBufferBuilder builder, int Param3) { builder.AddInt(7, Param3, 0); }
  /// <summary>
  /// AddLong with a default of 0 skips storing a ServerTime of 0, which the getter then reports as
  /// 0 from the missing slot.
  /// </summary>
  public static void AddServerTime(FlatBufferBuilder builder, long ServerTime) { builder.AddLong(8, ServerTime, 0); }
  public static void AddTradeItemKind(FlatBufferBuilder builder, int TradeItemKind) { builder.AddInt(9, TradeItemKind, 0); }
  /// <summary>
  /// The reverse push order is needed because the builder fills from the back; after EndVector the
  /// bytes read forward in the same order as data.
  /// </summary>
  public static VectorOffset CreateCharParam1Vector(FlatBufferBuilder builder, byte[] data) { builder.StartVector(1, data.Length, 1); for (int i = data.Length - 1; i >= 0; i--) builder.AddByte(data[i]); return builder.EndVector(); }
  /// <summary>
  /// The caller pushes numElems bytes in reverse and calls EndVector before starting the table.
  /// </summary>
  public static void StartCharParam1Vector(FlatBufferBuilder builder, int numElems) { builder.StartVector(1, numElems, 1); }
  public static VectorOffset CreateCharParam2Vector(FlatBufferBuilder builder, byte[] data) { builder.StartVector(1, data.Length, 1); for (int i = data.Length - 1; i >= 0; i--) builder.AddByte(data[i]); return builder.EndVector(); }
  public static void StartCharParam2Vector(FlatBufferBuilder builder, int numElems) { builder.StartVector(1, numElems, 1); }
  public static VectorOffset CreateCharParam3Vector(FlatBufferBuilder builder, byte[] data) { builder.StartVector(1, data.Length, 1); for (int i = data.Length - 1; i >= 0; i--) builder.AddByte(data[i]); return builder.EndVector(); }
  public static void StartCharParam3Vector(FlatBufferBuilder builder, int numElems) { builder.StartVector(1, numElems, 1); }
  /// <summary>
  /// Finishes the vtable for this table and wraps the returned offset so it can go into a parent
  /// table, a vector, or Finish.
  /// </summary>
  public static Offset<TRADE_CITY_LOG> EndTRADE_CITY_LOG(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<TRADE_CITY_LOG>(o);
  }
};


}
