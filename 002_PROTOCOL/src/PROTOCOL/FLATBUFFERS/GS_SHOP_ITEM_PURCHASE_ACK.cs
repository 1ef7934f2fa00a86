/*
 * Reads and writes a FlatBuffers table with an int result, two long gold amounts and two
 * references to ITEM sub-tables, in slots 0 to 4. Receivers call
 * GetRootAsGS_SHOP_ITEM_PURCHASE_ACK on the buffer and then read fields, and each getter falls
 * back to 0 or null when its slot is empty. Senders build both ITEM tables first. They then use
 * either Create or the Start, Add and End calls, and finally Finish.
 */
namespace PROTOCOL.FLATBUFFERS
{

using global::System;
using global::FlatBuffers;

public sealed class GS_SHOP_ITEM_PURCHASE_ACK : Table {
  public GS_SHOP_ITEM_PURCHASE_ACK() {
  }
  public static GS_SHOP_ITEM_PURCHASE_ACK GetRootAsGS_SHOP_ITEM_PURCHASE_ACK(ByteBuffer _bb) { return GetRootAsGS_SHOP_ITEM_PURCHASE_ACK(_bb, new GS_SHOP_ITEM_PURCHASE_ACK()); }
  /// <summary>
  /// The int at the buffer's current position is the root offset written by Finish. Adding Position
  /// gives the table start, so Position 0 holding 12 puts the table at byte 12.
  /// </summary>
  public static GS_SHOP_ITEM_PURCHASE_ACK GetRootAsGS_SHOP_ITEM_PURCHASE_ACK(ByteBuffer _bb, GS_SHOP_ITEM_PURCHASE_ACK obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_SHOP_ITEM_PURCHASE_ACK __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public int Result { get { int o = __offset(4); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public long GoldUse { get { int o = __offset(6); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public long GoldCur { get { int o = __offset(8); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public ITEM ItemAdd { get { return GetItemAdd(new ITEM()); } }
  /// <summary>
  /// Slot 10 is field 3 (4 + 2 × 3), and __indirect follows the stored relative offset to the ITEM
  /// table. Null is returned when the field was not written. ItemAdd allocates a new ITEM on each
  /// call, while this overload re-points the obj passed in.
  /// </summary>
  public ITEM GetItemAdd(ITEM obj) { int o = __offset(10); return o != 0 ? obj.__init(__indirect(o + bb_pos), bb) : null; }
  public ITEM ItemCur { get { return GetItemCur(new ITEM()); } }
  public ITEM GetItemCur(ITEM obj) { int o = __offset(12); return o != 0 ? obj.__init(__indirect(o + bb_pos), bb) : null; }

  public static Offset<GS_SHOP_ITEM_PURCHASE_ACK> CreateGS_SHOP_ITEM_PURCHASE_ACK(FlatBufferBuilder builder,
      int Result = 0,
      long Gold_Use = 0,
      long Gold_Cur = 0,
      Offset<ITEM> Item_AddOffset = default(Offset<ITEM>),
      Offset<ITEM> Item_CurOffset = default(Offset<ITEM>)) {
    // Longs are added before the offsets and the int so the 8-byte values come first and less
    // alignment padding is needed.
    builder.StartObject(5);
    GS_SHOP_ITEM_PURCHASE_ACK.AddGoldCur(builder, Gold_Cur);
    GS_SHOP_ITEM_PURCHASE_ACK.AddGoldUse(builder, Gold_Use);
    GS_SHOP_ITEM_PURCHASE_ACK.AddItemCur(builder, Item_CurOffset);
    GS_SHOP_ITEM_PURCHASE_ACK.AddItemAdd(builder, Item_AddOffset);
    GS_SHOP_ITEM_PURCHASE_ACK.AddResult(builder, Result);
    return GS_SHOP_ITEM_PURCHASE_ACK.EndGS_SHOP_ITEM_PURCHASE_ACK(builder);
  }

  public static void StartGS_SHOP_ITEM_PURCHASE_ACK(FlatBufferBuilder builder) { builder.StartObject(5); }
  public static void AddResult(FlatBufferBuilder builder, int Result) { builder.AddInt(0, Result, 0); }
  public static void AddGoldUse(FlatBufferBuilder builder, long GoldUse) { builder.AddLong(1, GoldUse, 0); }
  public static void AddGoldCur(FlatBufferBuilder builder, long GoldCur) { builder.AddLong(2, GoldCur, 0); }
  public static void AddItemAdd(FlatBufferBuilder builder, Offset<ITEM> ItemAddOffset) { builder.AddOffset(3, ItemAddOffset.Value, 0); }
  public static void AddItemCur(FlatBufferBuilder builder, Offset<ITEM> ItemCurOffset) { builder.AddOffset(4, ItemCurOffset.Value, 0); }
  public static Offset<GS_SHOP_ITEM_PURCHASE_ACK> EndGS_SHOP_ITEM_PURCHASE_ACK(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_SHOP_ITEM_PURCHASE_ACK>(o);
  }
  public static void FinishGS_SHOP_ITEM_PURCHASE_ACKBuffer(FlatBufferBuilder builder, Offset<GS_SHOP_ITEM_PURCHASE_ACK> offset) { builder.Finish(offset.Value); }
};


}
