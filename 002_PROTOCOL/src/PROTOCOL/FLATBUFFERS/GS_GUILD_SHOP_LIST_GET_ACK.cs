// Written from its callers, in the form of the generated tables beside it.

namespace PROTOCOL.FLATBUFFERS
{

using global::System;
using global::FlatBuffers;

/// <summary>
/// Read view over five fields: the short FreeGetCount, a vector of GUILD_SHOP_ITEM_DB tables, the
/// int LastRefreshDate, the short RefreshCount and the int Result, at slots 4 to 12.
/// </summary>
public sealed class GS_GUILD_SHOP_LIST_GET_ACK : Table {
  public static GS_GUILD_SHOP_LIST_GET_ACK GetRootAsGS_GUILD_SHOP_LIST_GET_ACK(ByteBuffer _bb) { return GetRootAsGS_GUILD_SHOP_LIST_GET_ACK(_bb, new GS_GUILD_SHOP_LIST_GET_ACK()); }
  public static GS_GUILD_SHOP_LIST_GET_ACK GetRootAsGS_GUILD_SHOP_LIST_GET_ACK(ByteBuffer _bb, GS_GUILD_SHOP_LIST_GET_ACK obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_GUILD_SHOP_LIST_GET_ACK __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  /// <summary>
  /// GetShort reads 2 bytes. An absent field reads as 0.
  /// </summary>
  public short FreeGetCount { get { int o = __offset(4); return o != 0 ? bb.GetShort(o + bb_pos) : (short)0; } }
  public int ShopItemsLength { get { int o = __offset(6); return o != 0 ? __vector_len(o) : 0; } }
  /// <summary>
  /// Allocates a new item view on every call. In loops, the overload that takes obj avoids this.
  /// </summary>
  public GUILD_SHOP_ITEM_DB GetShopItems(int j) { return GetShopItems(new GUILD_SHOP_ITEM_DB(), j); }
  /// <summary>
  /// The vector holds 4-byte offsets. __indirect follows the one at the vector start plus j*4 to
  /// reach item j's table, and the returned view shares this buffer. An absent vector gives null
  /// rather than an empty item, and j is not range-checked.
  /// </summary>
  public GUILD_SHOP_ITEM_DB GetShopItems(GUILD_SHOP_ITEM_DB obj, int j) { int o = __offset(6); return o != 0 ? obj.__init(__indirect(__vector(o) + j * 4), bb) : null; }
  public int LastRefreshDate { get { int o = __offset(8); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public short RefreshCount { get { int o = __offset(10); return o != 0 ? bb.GetShort(o + bb_pos) : (short)0; } }
  /// <summary>
  /// Result is 0 both when it is absent and when 0 was written, so a reader cannot tell the two
  /// apart.
  /// </summary>
  public int Result { get { int o = __offset(12); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }

  public static Offset<GS_GUILD_SHOP_LIST_GET_ACK> CreateGS_GUILD_SHOP_LIST_GET_ACK(FlatBufferBuilder builder,
      short FreeGetCount = 0,
      VectorOffset ShopItemsOffset = default(VectorOffset),
      int LastRefreshDate = 0,
      short RefreshCount = 0,
      int Result = 0) {
    // The Add order here does not decide where readers find fields; the slot numbers in the Add
    // methods do. ShopItemsOffset must point to a vector that was finished before this
    // StartObject.
    builder.StartObject(5);
    GS_GUILD_SHOP_LIST_GET_ACK.AddResult(builder, Result);
    GS_GUILD_SHOP_LIST_GET_ACK.AddRefreshCount(builder, RefreshCount);
    GS_GUILD_SHOP_LIST_GET_ACK.AddLastRefreshDate(builder, LastRefreshDate);
    GS_GUILD_SHOP_LIST_GET_ACK.AddShopItems(builder, ShopItemsOffset);
    GS_GUILD_SHOP_LIST_GET_ACK.AddFreeGetCount(builder, FreeGetCount);
    return GS_GUILD_SHOP_LIST_GET_ACK.EndGS_GUILD_SHOP_LIST_GET_ACK(builder);
  }

  public static void StartGS_GUILD_SHOP_LIST_GET_ACK(FlatBufferBuilder builder) { builder.StartObject(5); }
  public static void AddFreeGetCount(FlatBufferBuilder builder, short FreeGetCount) { builder.AddShort(0, FreeGetCount, 0); }
  public static void AddShopItems(FlatBufferBuilder builder, VectorOffset ShopItemsOffset) { builder.AddOffset(1, ShopItemsOffset.Value, 0); }
  public static void AddLastRefreshDate(FlatBufferBuilder builder, int LastRefreshDate) { builder.AddInt(2, LastRefreshDate, 0); }
  public static void AddRefreshCount(FlatBufferBuilder builder, short RefreshCount) { builder.AddShort(3, RefreshCount, 0); }
  public static void AddResult(FlatBufferBuilder builder, int Result) { builder.AddInt(4, Result, 0); }
  /// <summary>
  /// Each item table must be built and ended before StartVector, because the builder cannot nest
  /// objects. The offsets are pushed in reverse so that data[0] becomes item 0.
  /// </summary>
  public static VectorOffset CreateShopItemsVector(FlatBufferBuilder builder, Offset<GUILD_SHOP_ITEM_DB>[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddOffset(data[i].Value); return builder.EndVector(); }
  /// <summary>
  /// After this call, the caller adds numElems item offsets in reverse order, then calls
  /// builder.EndVector.
  /// </summary>
  public static void StartShopItemsVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(4, numElems, 4); }
  public static Offset<GS_GUILD_SHOP_LIST_GET_ACK> EndGS_GUILD_SHOP_LIST_GET_ACK(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_GUILD_SHOP_LIST_GET_ACK>(o);
  }
  /// <summary>
  /// Writes the root offset so that GetRootAsGS_GUILD_SHOP_LIST_GET_ACK can find the table at
  /// Position. Call it once, after the table is ended.
  /// </summary>
  public static void FinishGS_GUILD_SHOP_LIST_GET_ACKBuffer(FlatBufferBuilder builder, Offset<GS_GUILD_SHOP_LIST_GET_ACK> offset) { builder.Finish(offset.Value); }
};


}
