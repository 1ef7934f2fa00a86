/*
 * Reads and writes a FlatBuffers table with three int fields (result, shop item ID, item kind) and
 * a reference to an ASSET sub-table. Accessors look up vtable offsets 4 through 10 and fall back
 * to 0 or null when a field was not written. The ASSET table has to be finished before this table
 * is started, so that its offset can be passed in.
 */
namespace PROTOCOL.FLATBUFFERS
{

using global::System;
using global::FlatBuffers;

public sealed class GS_SHOP_PACKAGE_PURCHASE_NFY : Table {
  public GS_SHOP_PACKAGE_PURCHASE_NFY() {
  }
  public static GS_SHOP_PACKAGE_PURCHASE_NFY GetRootAsGS_SHOP_PACKAGE_PURCHASE_NFY(ByteBuffer _bb) { return GetRootAsGS_SHOP_PACKAGE_PURCHASE_NFY(_bb, new GS_SHOP_PACKAGE_PURCHASE_NFY()); }
  public static GS_SHOP_PACKAGE_PURCHASE_NFY GetRootAsGS_SHOP_PACKAGE_PURCHASE_NFY(ByteBuffer _bb, GS_SHOP_PACKAGE_PURCHASE_NFY obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_SHOP_PACKAGE_PURCHASE_NFY __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public int Result { get { int o = __offset(4); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int ShopItemID { get { int o = __offset(6); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int ItemKind { get { int o = __offset(8); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public ASSET ResultAsset { get { return GetResultAsset(new ASSET()); } }
  /// <summary>
  /// ResultAsset allocates a new ASSET wrapper on every access, while passing an existing obj here
  /// re-points it instead. Null comes back when slot 10 is empty.
  /// </summary>
  public ASSET GetResultAsset(ASSET obj) { int o = __offset(10); return o != 0 ? obj.__init(__indirect(o + bb_pos), bb) : null; }

  public static Offset<GS_SHOP_PACKAGE_PURCHASE_NFY> CreateGS_SHOP_PACKAGE_PURCHASE_NFY(FlatBufferBuilder builder,
      int Result = 0,
      int ShopItemID = 0,
      int ItemKind = 0,
      Offset<ASSET> ResultAssetOffset = default(Offset<ASSET>)) {
    // The ASSET offset is added first and the ints after it. All four are 4-byte values, and the
    // slot number in each Add method decides which accessor reads which field, not this call
    // order.
    builder.StartObject(4);
    GS_SHOP_PACKAGE_PURCHASE_NFY.AddResultAsset(builder, ResultAssetOffset);
    GS_SHOP_PACKAGE_PURCHASE_NFY.AddItemKind(builder, ItemKind);
    GS_SHOP_PACKAGE_PURCHASE_NFY.AddShopItemID(builder, ShopItemID);
    GS_SHOP_PACKAGE_PURCHASE_NFY.AddResult(builder, Result);
    return GS_SHOP_PACKAGE_PURCHASE_NFY.EndGS_SHOP_PACKAGE_PURCHASE_NFY(builder);
  }

  public static void StartGS_SHOP_PACKAGE_PURCHASE_NFY(FlatBufferBuilder builder) { builder.StartObject(4); }
  public static void AddResult(FlatBufferBuilder builder, int Result) { builder.AddInt(0, Result, 0); }
  public static void AddShopItemID(FlatBufferBuilder builder, int ShopItemID) { builder.AddInt(1, ShopItemID, 0); }
  public static void AddItemKind(FlatBufferBuilder builder, int ItemKind) { builder.AddInt(2, ItemKind, 0); }
  /// <summary>
  /// A default Offset&lt;ASSET&gt; has Value 0, which equals the default here, so the field is left
  /// out and GetResultAsset returns null.
  /// </summary>
  public static void AddResultAsset(FlatBufferBuilder builder, Offset<ASSET> ResultAssetOffset) { builder.AddOffset(3, ResultAssetOffset.Value, 0); }
  public static Offset<GS_SHOP_PACKAGE_PURCHASE_NFY> EndGS_SHOP_PACKAGE_PURCHASE_NFY(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_SHOP_PACKAGE_PURCHASE_NFY>(o);
  }
  public static void FinishGS_SHOP_PACKAGE_PURCHASE_NFYBuffer(FlatBufferBuilder builder, Offset<GS_SHOP_PACKAGE_PURCHASE_NFY> offset) { builder.Finish(offset.Value); }
};


}
