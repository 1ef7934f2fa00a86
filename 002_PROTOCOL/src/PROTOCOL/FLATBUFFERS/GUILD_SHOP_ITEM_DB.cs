/*
 * Reads and writes a four-field FlatBuffers table: a long ShopItemIndex, a byte SlotIndex, a short
 * GuildShopLevel and a byte DiscountLevel, in slots 0 to 3. Each getter returns 0 when its field
 * is absent. The builder omits any field equal to 0, so zero values take no space in the buffer.
 */
namespace PROTOCOL.FLATBUFFERS
{

using global::System;
using global::FlatBuffers;

public sealed class GUILD_SHOP_ITEM_DB : Table {
  public static GUILD_SHOP_ITEM_DB GetRootAsGUILD_SHOP_ITEM_DB(ByteBuffer _bb) { return GetRootAsGUILD_SHOP_ITEM_DB(_bb, new GUILD_SHOP_ITEM_DB()); }
  public static GUILD_SHOP_ITEM_DB GetRootAsGUILD_SHOP_ITEM_DB(ByteBuffer _bb, GUILD_SHOP_ITEM_DB obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GUILD_SHOP_ITEM_DB __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public long ShopItemIndex { get { int o = __offset(4); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public byte SlotIndex { get { int o = __offset(6); return o != 0 ? bb.Get(o + bb_pos) : (byte)0; } }
  public short GuildShopLevel { get { int o = __offset(8); return o != 0 ? bb.GetShort(o + bb_pos) : (short)0; } }
  /// <summary>
  /// Slot 3 sits at vtable offset 4 + 2 * 3 = 10.
  /// </summary>
  public byte DiscountLevel { get { int o = __offset(10); return o != 0 ? bb.Get(o + bb_pos) : (byte)0; } }

  public static Offset<GUILD_SHOP_ITEM_DB> CreateGUILD_SHOP_ITEM_DB(FlatBufferBuilder builder,
      long ShopItemIndex = 0,
      byte SlotIndex = 0,
      short GuildShopLevel = 0,
      byte DiscountLevel = 0) {
    builder.StartObject(4);
    // Fields are added by size (long, then short, then the two bytes) to keep padding small.
    // Adding DiscountLevel before SlotIndex only changes the byte layout, not what readers see.
    GUILD_SHOP_ITEM_DB.AddShopItemIndex(builder, ShopItemIndex);
    GUILD_SHOP_ITEM_DB.AddGuildShopLevel(builder, GuildShopLevel);
    GUILD_SHOP_ITEM_DB.AddDiscountLevel(builder, DiscountLevel);
    GUILD_SHOP_ITEM_DB.AddSlotIndex(builder, SlotIndex);
    return GUILD_SHOP_ITEM_DB.EndGUILD_SHOP_ITEM_DB(builder);
  }

  /// <summary>
  /// For the manual path, call this first, then any Add methods, then EndGUILD_SHOP_ITEM_DB.
  /// CreateGUILD_SHOP_ITEM_DB does the same in one call.
  /// </summary>
  public static void StartGUILD_SHOP_ITEM_DB(FlatBufferBuilder builder) { builder.StartObject(4); }
  public static void AddShopItemIndex(FlatBufferBuilder builder, long ShopItemIndex) { builder.AddLong(0, ShopItemIndex, 0); }
  public static void AddSlotIndex(FlatBufferBuilder builder, byte SlotIndex) { builder.AddByte(1, SlotIndex, 0); }
  public static void AddGuildShopLevel(FlatBufferBuilder builder, short GuildShopLevel) { builder.AddShort(2, GuildShopLevel, 0); }
  public static void AddDiscountLevel(FlatBufferBuilder builder, byte DiscountLevel) { builder.AddByte(3, DiscountLevel, 0); }
  public static Offset<GUILD_SHOP_ITEM_DB> EndGUILD_SHOP_ITEM_DB(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GUILD_SHOP_ITEM_DB>(o);
  }
};


}
