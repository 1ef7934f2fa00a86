/*
 * Serializes and reads a five-field FlatBuffers table for a purchase request. It holds a shop item
 * ID and index, a nested ASSET table and two 64-bit values. A reader wraps the received buffer
 * with GetRootAs and reads the fields in place. A writer builds the ASSET table first, then calls
 * Create or the Start, Add and End methods, and finally Finish.
 */
using FlatBuffers;

namespace PROTOCOL.FLATBUFFERS
{
public sealed class GS_TDSHOP_PURCHASE_REQ : Table {
  public static GS_TDSHOP_PURCHASE_REQ GetRootAsGS_TDSHOP_PURCHASE_REQ(ByteBuffer _bb) { return GetRootAsGS_TDSHOP_PURCHASE_REQ(_bb, new GS_TDSHOP_PURCHASE_REQ()); }
  public static GS_TDSHOP_PURCHASE_REQ GetRootAsGS_TDSHOP_PURCHASE_REQ(ByteBuffer _bb, GS_TDSHOP_PURCHASE_REQ obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_TDSHOP_PURCHASE_REQ __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public int ShopItemID { get { int o = __offset(4); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public ASSET ClientAsset { get { return GetClientAsset(new ASSET()); } }
  /// <summary>
  /// __indirect resolves the stored relative offset to the ASSET table inside the same buffer. The
  /// result is null when no asset was written.
  /// </summary>
  public ASSET GetClientAsset(ASSET obj) { int o = __offset(6); return o != 0 ? obj.__init(__indirect(o + bb_pos), bb) : null; }
  public long ClientHonorPoint { get { int o = __offset(8); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public long ClientBacPoint { get { int o = __offset(10); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  /// <summary>
  /// Slot 4 maps to vtable entry 4 + 2 × 4 = 12. A missing or zero index reads as 0.
  /// </summary>
  public short ShopItemIdx { get { int o = __offset(12); return o != 0 ? bb.GetShort(o + bb_pos) : (short)0; } }

  public static Offset<GS_TDSHOP_PURCHASE_REQ> CreateGS_TDSHOP_PURCHASE_REQ(FlatBufferBuilder builder,
      int ShopItemID = 0,
      Offset<ASSET> ClientAssetOffset = default(Offset<ASSET>),
      long ClientHonorPoint = 0,
      long ClientBacPoint = 0,
      short ShopItemIdx = 0) {
    // The two longs are added before the int and offset fields, and the short comes last, so
    // padding between fields stays small. The slot numbers, not this order, decide which getter
    // sees which value.
    builder.StartObject(5);
    GS_TDSHOP_PURCHASE_REQ.AddClientBacPoint(builder, ClientBacPoint);
    GS_TDSHOP_PURCHASE_REQ.AddClientHonorPoint(builder, ClientHonorPoint);
    // The asset offset must come from a table already ended on this builder, because a nested
    // object cannot be built while this one is open.
    GS_TDSHOP_PURCHASE_REQ.AddClientAsset(builder, ClientAssetOffset);
    GS_TDSHOP_PURCHASE_REQ.AddShopItemID(builder, ShopItemID);
    GS_TDSHOP_PURCHASE_REQ.AddShopItemIdx(builder, ShopItemIdx);
    return GS_TDSHOP_PURCHASE_REQ.EndGS_TDSHOP_PURCHASE_REQ(builder);
  }

  public static void StartGS_TDSHOP_PURCHASE_REQ(FlatBufferBuilder builder) { builder.StartObject(5); }
  public static void AddShopItemID(FlatBufferBuilder builder, int ShopItemID) { builder.AddInt(0, ShopItemID, 0); }
  public static void AddClientAsset(FlatBufferBuilder builder, Offset<ASSET> ClientAssetOffset) { builder.AddOffset(1, ClientAssetOffset.Value, 0); }
  public static void AddClientHonorPoint(FlatBufferBuilder builder, long ClientHonorPoint) { builder.AddLong(2, ClientHonorPoint, 0); }
  public static void AddClientBacPoint(FlatBufferBuilder builder, long ClientBacPoint) { builder.AddLong(3, ClientBacPoint, 0); }
  public static void AddShopItemIdx(FlatBufferBuilder builder, short ShopItemIdx) { builder.AddShort(4, ShopItemIdx, 0); }
  public static Offset<GS_TDSHOP_PURCHASE_REQ> EndGS_TDSHOP_PURCHASE_REQ(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_TDSHOP_PURCHASE_REQ>(o);
  }
  /// <summary>
  /// Finishing writes the root offset that GetRootAs adds to Position when it locates the table.
  /// </summary>
  public static void FinishGS_TDSHOP_PURCHASE_REQBuffer(FlatBufferBuilder builder, Offset<GS_TDSHOP_PURCHASE_REQ> offset) { builder.Finish(offset.Value); }
};


}
