/*
 * Reads and writes the guild shop refresh reply, a FlatBuffers table of six fields including a
 * vector of GUILD_SHOP_ITEM_DB tables. Writers must build each item table, then the vector from
 * their offsets, and only then the outer table, since the builder allows one object under
 * construction at a time. Readers get the root with GetRootAs, walk items by index below
 * ShopItemsLength, and get 0 for any absent scalar.
 */
namespace PROTOCOL.FLATBUFFERS
{
using FlatBuffers;

public sealed class GS_GUILD_SHOP_REFRESH_ACK : Table {
  public static GS_GUILD_SHOP_REFRESH_ACK GetRootAsGS_GUILD_SHOP_REFRESH_ACK(ByteBuffer _bb) { return GetRootAsGS_GUILD_SHOP_REFRESH_ACK(_bb, new GS_GUILD_SHOP_REFRESH_ACK()); }
  public static GS_GUILD_SHOP_REFRESH_ACK GetRootAsGS_GUILD_SHOP_REFRESH_ACK(ByteBuffer _bb, GS_GUILD_SHOP_REFRESH_ACK obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_GUILD_SHOP_REFRESH_ACK __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public int Result { get { int o = __offset(4); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public short CurRefreshCount { get { int o = __offset(6); return o != 0 ? bb.GetShort(o + bb_pos) : (short)0; } }
  public long RefreshDate { get { int o = __offset(8); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public short CurFreeCount { get { int o = __offset(10); return o != 0 ? bb.GetShort(o + bb_pos) : (short)0; } }
  public GUILD_SHOP_ITEM_DB GetShopItems(int j) { return GetShopItems(new GUILD_SHOP_ITEM_DB(), j); }
  /// <summary>
  /// Each vector element is a 4-byte relative offset, so element j sits j*4 bytes past the vector's
  /// start (j = 3 gives 12) and __indirect follows it to the item table; j is not checked here, so
  /// keep it below ShopItemsLength. Returns null when the vector is absent.
  /// </summary>
  public GUILD_SHOP_ITEM_DB GetShopItems(GUILD_SHOP_ITEM_DB obj, int j) { int o = __offset(12); return o != 0 ? obj.__init(__indirect(__vector(o) + j * 4), bb) : null; }
  /// <summary>
  /// An absent vector reads as length 0, so a loop from 0 to this value runs no times and needs no
  /// null check.
  /// </summary>
  public int ShopItemsLength { get { int o = __offset(12); return o != 0 ? __vector_len(o) : 0; } }
  public long ResultGold { get { int o = __offset(14); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }

  public static Offset<GS_GUILD_SHOP_REFRESH_ACK> CreateGS_GUILD_SHOP_REFRESH_ACK(FlatBufferBuilder builder,
      int Result = 0,
      short CurRefreshCount = 0,
      long RefreshDate = 0,
      short CurFreeCount = 0,
      VectorOffset ShopItemsOffset = default(VectorOffset),
      long ResultGold = 0) {
    builder.StartObject(6);
    GS_GUILD_SHOP_REFRESH_ACK.AddResultGold(builder, ResultGold);
    GS_GUILD_SHOP_REFRESH_ACK.AddRefreshDate(builder, RefreshDate);
    GS_GUILD_SHOP_REFRESH_ACK.AddShopItems(builder, ShopItemsOffset);
    GS_GUILD_SHOP_REFRESH_ACK.AddResult(builder, Result);
    GS_GUILD_SHOP_REFRESH_ACK.AddCurFreeCount(builder, CurFreeCount);
    GS_GUILD_SHOP_REFRESH_ACK.AddCurRefreshCount(builder, CurRefreshCount);
    return GS_GUILD_SHOP_REFRESH_ACK.EndGS_GUILD_SHOP_REFRESH_ACK(builder);
  }

  public static void StartGS_GUILD_SHOP_REFRESH_ACK(FlatBufferBuilder builder) { builder.StartObject(6); }
  public static void AddResult(FlatBufferBuilder builder, int Result) { builder.AddInt(0, Result, 0); }
  public static void AddCurRefreshCount(FlatBufferBuilder builder, short CurRefreshCount) { builder.AddShort(1, CurRefreshCount, 0); }
  public static void AddRefreshDate(FlatBufferBuilder builder, long RefreshDate) { builder.AddLong(2, RefreshDate, 0); }
  public static void AddCurFreeCount(FlatBufferBuilder builder, short CurFreeCount) { builder.AddShort(3, CurFreeCount, 0); }
  public static void AddShopItems(FlatBufferBuilder builder, VectorOffset ShopItemsOffset) { builder.AddOffset(4, ShopItemsOffset.Value, 0); }
  /// <summary>
  /// The builder writes from the end of the buffer toward the front, so offsets are added from the
  /// last element to the first to leave data[0] at index 0; an empty array yields an empty vector
  /// rather than an absent field.
  /// </summary>
  public static VectorOffset CreateShopItemsVector(FlatBufferBuilder builder, Offset<GUILD_SHOP_ITEM_DB>[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddOffset(data[i].Value); return builder.EndVector(); }
  public static void StartShopItemsVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(4, numElems, 4); }
  public static void AddResultGold(FlatBufferBuilder builder, long ResultGold) { builder.AddLong(5, ResultGold, 0); }
  public static Offset<GS_GUILD_SHOP_REFRESH_ACK> EndGS_GUILD_SHOP_REFRESH_ACK(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_GUILD_SHOP_REFRESH_ACK>(o);
  }
  public static void FinishGS_GUILD_SHOP_REFRESH_ACKBuffer(FlatBufferBuilder builder, Offset<GS_GUILD_SHOP_REFRESH_ACK> offset) { builder.Finish(offset.Value); }
};


}
