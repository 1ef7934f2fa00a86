/*
 * Reads and writes the guild shop purchase reply as a FlatBuffers table of twelve fields, two of
 * which, ResultAsset and RefreshItem, point to nested tables. Readers call GetRootAs on a received
 * buffer and then read properties, each of which looks up its slot in the table's vtable and
 * returns zero or null when the slot is absent. Writers first build any nested ASSET and
 * GUILD_SHOP_ITEM_DB tables, then call Create (or Start, the Add methods and End), and finally
 * call Finish to record the root.
 */
namespace PROTOCOL.FLATBUFFERS
{
using FlatBuffers;

public sealed class GS_GUILD_SHOP_PURCHASE_ACK : Table {
  public static GS_GUILD_SHOP_PURCHASE_ACK GetRootAsGS_GUILD_SHOP_PURCHASE_ACK(ByteBuffer _bb) { return GetRootAsGS_GUILD_SHOP_PURCHASE_ACK(_bb, new GS_GUILD_SHOP_PURCHASE_ACK()); }
  /// <summary>
  /// The int at the buffer's Position holds the distance to the root table, so a buffer at Position
  /// 0 whose first int is 12 puts the table at byte 12; the given obj is pointed at it rather than
  /// a new one being allocated.
  /// </summary>
  public static GS_GUILD_SHOP_PURCHASE_ACK GetRootAsGS_GUILD_SHOP_PURCHASE_ACK(ByteBuffer _bb, GS_GUILD_SHOP_PURCHASE_ACK obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_GUILD_SHOP_PURCHASE_ACK __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  /// <summary>
  /// Vtable offsets run 4, 6, 8 and so on, two bytes per slot, so offset 4 is slot 0 written by
  /// AddResult and offset 26 is slot 11 written by AddFreeCount; an offset of 0 means the field was
  /// never written, and 0 is returned.
  /// </summary>
  public int Result { get { int o = __offset(4); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int ShopItemID { get { int o = __offset(6); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public ASSET ResultAsset { get { return GetResultAsset(new ASSET()); } }
  /// <summary>
  /// Returns null, not an empty ASSET, when the field is absent; passing a reused ASSET avoids the
  /// allocation that ResultAsset makes on every read.
  /// </summary>
  public ASSET GetResultAsset(ASSET obj) { int o = __offset(8); return o != 0 ? obj.__init(__indirect(o + bb_pos), bb) : null; }
  public long ResultHonorPoint { get { int o = __offset(10); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public long ResultExp { get { int o = __offset(12); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public long ResultBacPoint { get { int o = __offset(14); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public int GetItemID { get { int o = __offset(16); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int GetItemCount { get { int o = __offset(18); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int ResultItemCount { get { int o = __offset(20); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public GUILD_SHOP_ITEM_DB RefreshItem { get { return GetRefreshItem(new GUILD_SHOP_ITEM_DB()); } }
  public GUILD_SHOP_ITEM_DB GetRefreshItem(GUILD_SHOP_ITEM_DB obj) { int o = __offset(22); return o != 0 ? obj.__init(__indirect(o + bb_pos), bb) : null; }
  public short RefreshPos { get { int o = __offset(24); return o != 0 ? bb.GetShort(o + bb_pos) : (short)0; } }
  public short FreeCount { get { int o = __offset(26); return o != 0 ? bb.GetShort(o + bb_pos) : (short)0; } }

  public static Offset<GS_GUILD_SHOP_PURCHASE_ACK> CreateGS_GUILD_SHOP_PURCHASE_ACK(FlatBufferBuilder builder,
      int Result = 0,
      int ShopItemID = 0,
      Offset<ASSET> ResultAssetOffset = default(Offset<ASSET>),
      long ResultHonorPoint = 0,
      long ResultExp = 0,
      long ResultBacPoint = 0,
      int GetItemID = 0,
      int GetItemCount = 0,
      int ResultItemCount = 0,
      Offset<GUILD_SHOP_ITEM_DB> RefreshItemOffset = default(Offset<GUILD_SHOP_ITEM_DB>),
      short RefreshPos = 0,
      short FreeCount = 0) {
    // Fields go in from largest to smallest (the three longs, then the 4-byte ints and offsets,
    // then the shorts) so the builder needs little alignment padding; the slot number in each Add
    // call, not this order, decides where a reader finds the field. ResultAssetOffset and
    // RefreshItemOffset must come from tables already ended on this builder, since no other object
    // may be started between StartObject and EndObject.
    builder.StartObject(12);
    GS_GUILD_SHOP_PURCHASE_ACK.AddResultBacPoint(builder, ResultBacPoint);
    GS_GUILD_SHOP_PURCHASE_ACK.AddResultExp(builder, ResultExp);
    GS_GUILD_SHOP_PURCHASE_ACK.AddResultHonorPoint(builder, ResultHonorPoint);
    GS_GUILD_SHOP_PURCHASE_ACK.AddRefreshItem(builder, RefreshItemOffset);
    GS_GUILD_SHOP_PURCHASE_ACK.AddResultItemCount(builder, ResultItemCount);
    GS_GUILD_SHOP_PURCHASE_ACK.AddGetItemCount(builder, GetItemCount);
    GS_GUILD_SHOP_PURCHASE_ACK.AddGetItemID(builder, GetItemID);
    GS_GUILD_SHOP_PURCHASE_ACK.AddResultAsset(builder, ResultAssetOffset);
    GS_GUILD_SHOP_PURCHASE_ACK.AddShopItemID(builder, ShopItemID);
    GS_GUILD_SHOP_PURCHASE_ACK.AddResult(builder, Result);
    GS_GUILD_SHOP_PURCHASE_ACK.AddFreeCount(builder, FreeCount);
    GS_GUILD_SHOP_PURCHASE_ACK.AddRefreshPos(builder, RefreshPos);
    return GS_GUILD_SHOP_PURCHASE_ACK.EndGS_GUILD_SHOP_PURCHASE_ACK(builder);
  }

  public static void StartGS_GUILD_SHOP_PURCHASE_ACK(FlatBufferBuilder builder) { builder.StartObject(12); }
  /// <summary>
  /// The last argument is the default: a value equal to it is skipped unless the builder forces
  /// defaults, and the reader then reports the same 0 anyway.
  /// </summary>
  public static void AddResult(FlatBufferBuilder builder, int Result) { builder.AddInt(0, Result, 0); }
  public static void AddShopItemID(FlatBufferBuilder builder, int ShopItemID) { builder.AddInt(1, ShopItemID, 0); }
  public static void AddResultAsset(FlatBufferBuilder builder, Offset<ASSET> ResultAssetOffset) { builder.AddOffset(2, ResultAssetOffset.Value, 0); }
  public static void AddResultHonorPoint(FlatBufferBuilder builder, long ResultHonorPoint) { builder.AddLong(3, ResultHonorPoint, 0); }
  public static void AddResultExp(FlatBufferBuilder builder, long ResultExp) { builder.AddLong(4, ResultExp, 0); }
  public static void AddResultBacPoint(FlatBufferBuilder builder, long ResultBacPoint) { builder.AddLong(5, ResultBacPoint, 0); }
  public static void AddGetItemID(FlatBufferBuilder builder, int GetItemID) { builder.AddInt(6, GetItemID, 0); }
  public static void AddGetItemCount(FlatBufferBuilder builder, int GetItemCount) { builder.AddInt(7, GetItemCount, 0); }
  public static void AddResultItemCount(FlatBufferBuilder builder, int ResultItemCount) { builder.AddInt(8, ResultItemCount, 0); }
  public static void AddRefreshItem(FlatBufferBuilder builder, Offset<GUILD_SHOP_ITEM_DB> RefreshItemOffset) { builder.AddOffset(9, RefreshItemOffset.Value, 0); }
  public static void AddRefreshPos(FlatBufferBuilder builder, short RefreshPos) { builder.AddShort(10, RefreshPos, 0); }
  public static void AddFreeCount(FlatBufferBuilder builder, short FreeCount) { builder.AddShort(11, FreeCount, 0); }
  public static Offset<GS_GUILD_SHOP_PURCHASE_ACK> EndGS_GUILD_SHOP_PURCHASE_ACK(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_GUILD_SHOP_PURCHASE_ACK>(o);
  }
  /// <summary>
  /// Writes the root offset that GetRootAs later reads back; call it once, on the outermost table,
  /// before taking the bytes out of the builder.
  /// </summary>
  public static void FinishGS_GUILD_SHOP_PURCHASE_ACKBuffer(FlatBufferBuilder builder, Offset<GS_GUILD_SHOP_PURCHASE_ACK> offset) { builder.Finish(offset.Value); }
};


}
