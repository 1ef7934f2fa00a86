/*
 * Reads and writes one trading history record: seven scalar slots, three 64-bit and four 32-bit,
 * stored as a FlatBuffers table. Reading goes through the property getters on an instance set up
 * by GetRootAsTRADING_HISTORY, by __init, or by a parent's vector accessor. Writing goes through
 * CreateTRADING_HISTORY or the Start, Add and End methods. The resulting offset is what
 * ITEM_TRADING_HISTORY's vector collects.
 */
namespace PROTOCOL.FLATBUFFERS
{

using global::System;
using global::System.Collections.Generic;
using global::FlatBuffers;

public sealed class TRADING_HISTORY : Table {
  public TRADING_HISTORY() { }
  public static TRADING_HISTORY GetRootAsTRADING_HISTORY(ByteBuffer _bb) { return GetRootAsTRADING_HISTORY(_bb, new TRADING_HISTORY()); }
  public static TRADING_HISTORY GetRootAsTRADING_HISTORY(ByteBuffer _bb, TRADING_HISTORY obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public TRADING_HISTORY __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  /// <summary>
  /// Slot n is found at vtable entry 4 + 2n (CityKind is slot 0 at 4, and TradeItemKind is slot 6
  /// at 16). A missing field, including one skipped because it was written as 0, reads as 0.
  /// </summary>
  public int CityKind { get { int o = __offset(4); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int Index { get { int o = __offset(6); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int TradingCount { get { int o = __offset(8); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  /// <summary>
  /// TradingPrice, Value and RefreshTime are raw 64-bit integers; no scaling or time conversion is
  /// done here.
  /// </summary>
  public long TradingPrice { get { int o = __offset(10); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public long Value { get { int o = __offset(12); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public long RefreshTime { get { int o = __offset(14); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public int TradeItemKind { get { int o = __offset(16); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }

  public static Offset<TRADING_HISTORY> CreateTRADING_HISTORY(FlatBufferBuilder builder,
      int CityKind = 0,
      int Index = 0,
      int TradingCount = 0,
      long TradingPrice = 0,
      long Value = 0,
      long RefreshTime = 0,
      int TradeItemKind = 0) {
    // Seven slots, indexes 0 to 6. The longs are added before the ints so 8-byte alignment needs
    // less padding; this order does not change how the fields are read.
    builder.StartObject(7);
    TRADING_HISTORY.AddRefreshTime(builder, RefreshTime);
    TRADING_HISTORY.AddValue(builder, Value);
    TRADING_HISTORY.AddTradingPrice(builder, TradingPrice);
    TRADING_HISTORY.AddTradeItemKind(builder, TradeItemKind);
    TRADING_HISTORY.AddTradingCount(builder, TradingCount);
    TRADING_HISTORY.AddIndex(builder, Index);
    TRADING_HISTORY.AddCityKind(builder, CityKind);
    return TRADING_HISTORY.EndTRADING_HISTORY(builder);
  }

  public static void StartTRADING_HISTORY(FlatBufferBuilder builder) { builder.StartObject(7); }
  public static void AddCityKind(FlatBufferBuilder builder, int CityKind) { builder.AddInt(0, CityKind, 0); }
  public static void AddIndex(FlatBufferBuilder builder, int Index) { builder.AddInt(1, Index, 0); }
  public static void AddTradingCount(FlatBufferBuilder builder, int TradingCount) { builder.AddInt(2, TradingCount, 0); }
  public static void AddTradingPrice(FlatBufferBuilder builder, long TradingPrice) { builder.AddLong(3, TradingPrice, 0); }
  public static void AddValue(FlatBufferBuilder builder, long Value) { builder.AddLong(4, Value, 0); }
  public static void AddRefreshTime(FlatBufferBuilder builder, long RefreshTime) { builder.AddLong(5, RefreshTime, 0); }
  public static void AddTradeItemKind(FlatBufferBuilder builder, int TradeItemKind) { builder.AddInt(6, TradeItemKind, 0); }
  /// <summary>
  /// Must be paired with one StartTRADING_HISTORY on the same builder, and the returned offset only
  /// has meaning within that builder.
  /// </summary>
  public static Offset<TRADING_HISTORY> EndTRADING_HISTORY(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<TRADING_HISTORY>(o);
  }
}


}
