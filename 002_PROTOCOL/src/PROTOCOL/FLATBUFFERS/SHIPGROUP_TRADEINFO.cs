// Written from its callers, in the form of the generated tables beside it.

namespace PROTOCOL.FLATBUFFERS
{

using global::System;
using global::FlatBuffers;

/// <summary>
/// Reads one trade entry made only of scalars. The static helpers write the same eight slots.
/// </summary>
public sealed class SHIPGROUP_TRADEINFO : Table {
  public static SHIPGROUP_TRADEINFO GetRootAsSHIPGROUP_TRADEINFO(ByteBuffer _bb) { return GetRootAsSHIPGROUP_TRADEINFO(_bb, new SHIPGROUP_TRADEINFO()); }
  public static SHIPGROUP_TRADEINFO GetRootAsSHIPGROUP_TRADEINFO(ByteBuffer _bb, SHIPGROUP_TRADEINFO obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public SHIPGROUP_TRADEINFO __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  /// <summary>
  /// Each getter looks up its slot (4 + 2 × field index, so BuyPrice uses 4 and TradeItemKind uses
  /// 18) and returns 0 when the field was not written. An explicit 0 and an absent field are
  /// indistinguishable.
  /// </summary>
  public long BuyPrice { get { int o = __offset(4); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public long CityBuyPrice { get { int o = __offset(6); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public int CityKind { get { int o = __offset(8); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int CommandType { get { int o = __offset(10); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public long ShipGroupID { get { int o = __offset(12); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public long TradeID { get { int o = __offset(14); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public int TradeItemCount { get { int o = __offset(16); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int TradeItemKind { get { int o = __offset(18); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }

  /// <summary>
  /// Every argument is a scalar, so no vector has to be built beforehand. Any value left at 0 is
  /// not stored.
  /// </summary>
  public static Offset<SHIPGROUP_TRADEINFO> CreateSHIPGROUP_TRADEINFO(FlatBufferBuilder builder,
      long BuyPrice = 0,
      long CityBuyPrice = 0,
      int CityKind = 0,
      int CommandType = 0,
      long ShipGroupID = 0,
      long TradeID = 0,
      int TradeItemCount = 0,
      int TradeItemKind = 0) {
    builder.StartObject(8);
    // The four longs are written before the four ints so that 8-byte alignment is settled before
    // the narrower fields. The order of the calls does not change the slot each value lands in.
    SHIPGROUP_TRADEINFO.AddTradeID(builder, TradeID);
    SHIPGROUP_TRADEINFO.AddShipGroupID(builder, ShipGroupID);
    SHIPGROUP_TRADEINFO.AddCityBuyPrice(builder, CityBuyPrice);
    SHIPGROUP_TRADEINFO.AddBuyPrice(builder, BuyPrice);
    SHIPGROUP_TRADEINFO.AddTradeItemKind(builder, TradeItemKind);
    SHIPGROUP_TRADEINFO.AddTradeItemCount(builder, TradeItemCount);
    SHIPGROUP_TRADEINFO.AddCommandType(builder, CommandType);
    SHIPGROUP_TRADEINFO.AddCityKind(builder, CityKind);
    return SHIPGROUP_TRADEINFO.EndSHIPGROUP_TRADEINFO(builder);
  }

  public static void StartSHIPGROUP_TRADEINFO(FlatBufferBuilder builder) { builder.StartObject(8); }
  /// <summary>
  /// Slot 0 pairs with reader offset 4. AddLong drops the value when it equals 0, unless the
  /// builder forces defaults.
  /// </summary>
  public static void AddBuyPrice(FlatBufferBuilder builder, long BuyPrice) { builder.AddLong(0, BuyPrice, 0); }
  public static void AddCityBuyPrice(FlatBufferBuilder builder, long CityBuyPrice) { builder.AddLong(1, CityBuyPrice, 0); }
  public static void AddCityKind(FlatBufferBuilder builder, int CityKind) { builder.AddInt(2, CityKind, 0); }
  public static void AddCommandType(FlatBufferBuilder builder, int CommandType) { builder.AddInt(3, CommandType, 0); }
  public static void AddShipGroupID(FlatBufferBuilder builder, long ShipGroupID) { builder.AddLong(4, ShipGroupID, 0); }
  public static void AddTradeID(FlatBufferBuilder builder, long TradeID) { builder.AddLong(5, TradeID, 0); }
  public static void AddTradeItemCount(FlatBufferBuilder builder, int TradeItemCount) { builder.AddInt(6, TradeItemCount, 0); }
  public static void AddTradeItemKind(FlatBufferBuilder builder, int TradeItemKind) { builder.AddInt(7, TradeItemKind, 0); }
  public static Offset<SHIPGROUP_TRADEINFO> EndSHIPGROUP_TRADEINFO(FlatBufferBuilder builder) {
    // Ends the eight-slot table begun by StartObject(8) and returns its offset for a parent field
    // or for Finish.
    int o = builder.EndObject();
    return new Offset<SHIPGROUP_TRADEINFO>(o);
  }
};


}
