/*
 * Reads and writes the guild shop purchase request, a three-field FlatBuffers table holding two
 * longs and a short. A reader obtains it with GetRootAs and reads each property, getting 0 for any
 * field the sender left out; a writer uses Create or Start, the Add methods and End, then Finish.
 */
namespace PROTOCOL.FLATBUFFERS
{
using FlatBuffers;

public sealed class GS_GUILD_SHOP_PURCHASE_REQ : Table {
  public static GS_GUILD_SHOP_PURCHASE_REQ GetRootAsGS_GUILD_SHOP_PURCHASE_REQ(ByteBuffer _bb) { return GetRootAsGS_GUILD_SHOP_PURCHASE_REQ(_bb, new GS_GUILD_SHOP_PURCHASE_REQ()); }
  public static GS_GUILD_SHOP_PURCHASE_REQ GetRootAsGS_GUILD_SHOP_PURCHASE_REQ(ByteBuffer _bb, GS_GUILD_SHOP_PURCHASE_REQ obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_GUILD_SHOP_PURCHASE_REQ __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  /// <summary>
  /// Offsets 4, 6 and 8 are slots 0, 1 and 2, matching the slot numbers passed in AddShopItemID,
  /// AddClientHonorPoint and AddShopItemIdx.
  /// </summary>
  public long ShopItemID { get { int o = __offset(4); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public long ClientHonorPoint { get { int o = __offset(6); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public short ShopItemIdx { get { int o = __offset(8); return o != 0 ? bb.GetShort(o + bb_pos) : (short)0; } }

  public static Offset<GS_GUILD_SHOP_PURCHASE_REQ> CreateGS_GUILD_SHOP_PURCHASE_REQ(FlatBufferBuilder builder,
      long ShopItemID = 0,
      long ClientHonorPoint = 0,
      short ShopItemIdx = 0) {
    // The two 8-byte longs are added before the 2-byte short so the short does not force padding
    // between them; any of the three left at 0 is not written.
    builder.StartObject(3);
    GS_GUILD_SHOP_PURCHASE_REQ.AddClientHonorPoint(builder, ClientHonorPoint);
    GS_GUILD_SHOP_PURCHASE_REQ.AddShopItemID(builder, ShopItemID);
    GS_GUILD_SHOP_PURCHASE_REQ.AddShopItemIdx(builder, ShopItemIdx);
    return GS_GUILD_SHOP_PURCHASE_REQ.EndGS_GUILD_SHOP_PURCHASE_REQ(builder);
  }

  public static void StartGS_GUILD_SHOP_PURCHASE_REQ(FlatBufferBuilder builder) { builder.StartObject(3); }
  public static void AddShopItemID(FlatBufferBuilder builder, long ShopItemID) { builder.AddLong(0, ShopItemID, 0); }
  public static void AddClientHonorPoint(FlatBufferBuilder builder, long ClientHonorPoint) { builder.AddLong(1, ClientHonorPoint, 0); }
  public static void AddShopItemIdx(FlatBufferBuilder builder, short ShopItemIdx) { builder.AddShort(2, ShopItemIdx, 0); }
  public static Offset<GS_GUILD_SHOP_PURCHASE_REQ> EndGS_GUILD_SHOP_PURCHASE_REQ(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_GUILD_SHOP_PURCHASE_REQ>(o);
  }
  public static void FinishGS_GUILD_SHOP_PURCHASE_REQBuffer(FlatBufferBuilder builder, Offset<GS_GUILD_SHOP_PURCHASE_REQ> offset) { builder.Finish(offset.Value); }
};


}
