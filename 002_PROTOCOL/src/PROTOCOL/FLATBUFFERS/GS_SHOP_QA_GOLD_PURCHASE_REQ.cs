/*
 * Reads and writes a FlatBuffers table carrying a long user ID, an int shop item ID and a long
 * gold amount in slots 0, 1 and 2. Callers build it with CreateGS_SHOP_QA_GOLD_PURCHASE_REQ or the
 * Start, Add and End sequence, then finish the buffer. The receiver reads it back through GetRoot
 * and the three getters.
 */
namespace PROTOCOL.FLATBUFFERS
{

using global::System;
using global::FlatBuffers;

public sealed class GS_SHOP_QA_GOLD_PURCHASE_REQ : Table {
  public GS_SHOP_QA_GOLD_PURCHASE_REQ() {
  }
  public static GS_SHOP_QA_GOLD_PURCHASE_REQ GetRootAsGS_SHOP_QA_GOLD_PURCHASE_REQ(ByteBuffer _bb) { return GetRootAsGS_SHOP_QA_GOLD_PURCHASE_REQ(_bb, new GS_SHOP_QA_GOLD_PURCHASE_REQ()); }
  public static GS_SHOP_QA_GOLD_PURCHASE_REQ GetRootAsGS_SHOP_QA_GOLD_PURCHASE_REQ(ByteBuffer _bb, GS_SHOP_QA_GOLD_PURCHASE_REQ obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_SHOP_QA_GOLD_PURCHASE_REQ __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  /// <summary>
  /// Slot 0 sits at vtable offset 4. If the sender passed 0, the field is omitted and this returns
  /// 0 as well.
  /// </summary>
  public long UserID { get { int o = __offset(4); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public int ShopItemId { get { int o = __offset(6); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public long UserGold { get { int o = __offset(8); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }

  public static Offset<GS_SHOP_QA_GOLD_PURCHASE_REQ> CreateGS_SHOP_QA_GOLD_PURCHASE_REQ(FlatBufferBuilder builder,
      long UserID = 0,
      int ShopItemId = 0,
      long UserGold = 0) {
    // Both longs (UserGold, then UserID) go in before the int ShopItemId so the 8-byte fields are
    // placed first. Reordering these calls changes only layout and padding, not what the getters
    // return.
    builder.StartObject(3);
    GS_SHOP_QA_GOLD_PURCHASE_REQ.AddUserGold(builder, UserGold);
    GS_SHOP_QA_GOLD_PURCHASE_REQ.AddUserID(builder, UserID);
    GS_SHOP_QA_GOLD_PURCHASE_REQ.AddShopItemId(builder, ShopItemId);
    return GS_SHOP_QA_GOLD_PURCHASE_REQ.EndGS_SHOP_QA_GOLD_PURCHASE_REQ(builder);
  }

  public static void StartGS_SHOP_QA_GOLD_PURCHASE_REQ(FlatBufferBuilder builder) { builder.StartObject(3); }
  public static void AddUserID(FlatBufferBuilder builder, long UserID) { builder.AddLong(0, UserID, 0); }
  public static void AddShopItemId(FlatBufferBuilder builder, int ShopItemId) { builder.AddInt(1, ShopItemId, 0); }
  public static void AddUserGold(FlatBufferBuilder builder, long UserGold) { builder.AddLong(2, UserGold, 0); }
  public static Offset<GS_SHOP_QA_GOLD_PURCHASE_REQ> EndGS_SHOP_QA_GOLD_PURCHASE_REQ(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_SHOP_QA_GOLD_PURCHASE_REQ>(o);
  }
  public static void FinishGS_SHOP_QA_GOLD_PURCHASE_REQBuffer(FlatBufferBuilder builder, Offset<GS_SHOP_QA_GOLD_PURCHASE_REQ> offset) { builder.Finish(offset.Value); }
};


}
