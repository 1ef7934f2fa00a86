// Written from its callers, in the form of the generated tables beside it.

namespace PROTOCOL.FLATBUFFERS
{

using global::System;
using global::FlatBuffers;

/// <summary>
/// Maps six scalar fields, three ints and three longs, onto a FlatBuffers table read in place from
/// a ByteBuffer, each returning 0 when absent. Since there are no vectors, a table can be written
/// in one CreateWAREHOUSE_ITEM call, or by StartWAREHOUSE_ITEM, Add calls and EndWAREHOUSE_ITEM.
/// </summary>
public sealed class WAREHOUSE_ITEM : Table {
  public static WAREHOUSE_ITEM GetRootAsWAREHOUSE_ITEM(ByteBuffer _bb) { return GetRootAsWAREHOUSE_ITEM(_bb, new WAREHOUSE_ITEM()); }
  public static WAREHOUSE_ITEM GetRootAsWAREHOUSE_ITEM(ByteBuffer _bb, WAREHOUSE_ITEM obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public WAREHOUSE_ITEM __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public int BuyCityKind { get { int o = __offset(4); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  /// <summary>
  /// BuyPrice, BuyTime and TradeID are eight-byte longs at slots 6, 8 and 10, and must be read with
  /// GetLong to match AddLong.
  /// </summary>
  public long BuyPrice { get { int o = __offset(6); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public long BuyTime { get { int o = __offset(8); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public long TradeID { get { int o = __offset(10); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public int TradeItemCount { get { int o = __offset(12); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int TradeItemKind { get { int o = __offset(14); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }

  /// <summary>
  /// Every argument defaults to 0, which the builder does not store, so omitted arguments and
  /// explicit zeros produce the same table.
  /// </summary>
  public static Offset<WAREHOUSE_ITEM> CreateWAREHOUSE_ITEM(FlatBufferBuilder builder,
      int BuyCityKind = 0,
      long BuyPrice = 0,
      long BuyTime = 0,
      long TradeID = 0,
      int TradeItemCount = 0,
      int TradeItemKind = 0) {
    // Six slots for field indexes 0 to 5.
    builder.StartObject(6);
    // The three longs are added before the three ints so the wider values come first in the
    // layout; add order does not change what the getters return.
    WAREHOUSE_ITEM.AddTradeID(builder, TradeID);
    WAREHOUSE_ITEM.AddBuyTime(builder, BuyTime);
    WAREHOUSE_ITEM.AddBuyPrice(builder, BuyPrice);
    WAREHOUSE_ITEM.AddTradeItemKind(builder, TradeItemKind);
    WAREHOUSE_ITEM.AddTradeItemCount(builder, TradeItemCount);
    WAREHOUSE_ITEM.AddBuyCityKind(builder, BuyCityKind);
    return WAREHOUSE_ITEM.EndWAREHOUSE_ITEM(builder);
  }

  public static void StartWAREHOUSE_ITEM(FlatBufferBuilder builder) { builder.StartObject(6); }
  public static void AddBuyCityKind(FlatBufferBuilder builder, int BuyCityKind) { builder.AddInt(0, BuyCityKind, 0); }
  public static void AddBuyPrice(FlatBufferBuilder builder, long BuyPrice) { builder.AddLong(1, BuyPrice, 0); }
  public static void AddBuyTime(FlatBufferBuilder builder, long BuyTime) { builder.AddLong(2, BuyTime, 0); }
  /// <summary>
  /// Field index 3 maps to vtable slot 4 + 2 × 3 = 10, the slot the TradeID getter reads.
  /// </summary>
  public static void AddTradeID(FlatBufferBuilder builder, long TradeID) { builder.AddLong(3, TradeID, 0); }
  public static void AddTradeItemCount(FlatBufferBuilder builder, int TradeItemCount) { builder.AddInt(4, TradeItemCount, 0); }
  public static void AddTradeItemKind(FlatBufferBuilder builder, int TradeItemKind) { builder.AddInt(5, TradeItemKind, 0); }
  /// <summary>
  /// Closes the table and returns its offset for a parent table, a vector, or Finish on the same
  /// builder.
  /// </summary>
  public static Offset<WAREHOUSE_ITEM> EndWAREHOUSE_ITEM(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<WAREHOUSE_ITEM>(o);
  }
};


}
