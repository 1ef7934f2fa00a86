/*
 * Reads and writes a one-field FlatBuffers table holding a single ITEM sub-table reference in slot
 * 0. The ITEM must be fully built before StartObject, because the builder cannot nest table
 * construction. Its offset is then passed to Create or AddItemUse, and the buffer is finished and
 * later read back with GetRoot.
 */
namespace PROTOCOL.FLATBUFFERS
{

using global::System;
using global::FlatBuffers;

public sealed class GS_SHOP_ITEM_PURCHASE_REQ : Table {
  public GS_SHOP_ITEM_PURCHASE_REQ() {
  }
  public static GS_SHOP_ITEM_PURCHASE_REQ GetRootAsGS_SHOP_ITEM_PURCHASE_REQ(ByteBuffer _bb) { return GetRootAsGS_SHOP_ITEM_PURCHASE_REQ(_bb, new GS_SHOP_ITEM_PURCHASE_REQ()); }
  public static GS_SHOP_ITEM_PURCHASE_REQ GetRootAsGS_SHOP_ITEM_PURCHASE_REQ(ByteBuffer _bb, GS_SHOP_ITEM_PURCHASE_REQ obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_SHOP_ITEM_PURCHASE_REQ __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public ITEM ItemUse { get { return GetItemUse(new ITEM()); } }
  /// <summary>
  /// Returns null when the field is absent. A default Offset&lt;ITEM&gt; (Value 0) produces exactly
  /// that, because AddOffset omits a value equal to its default of 0.
  /// </summary>
  public ITEM GetItemUse(ITEM obj) { int o = __offset(4); return o != 0 ? obj.__init(__indirect(o + bb_pos), bb) : null; }

  public static Offset<GS_SHOP_ITEM_PURCHASE_REQ> CreateGS_SHOP_ITEM_PURCHASE_REQ(FlatBufferBuilder builder,
      Offset<ITEM> Item_UseOffset = default(Offset<ITEM>)) {
    // One slot is reserved because this table has a single field; the ITEM offset must already
    // exist in the builder at this point.
    builder.StartObject(1);
    GS_SHOP_ITEM_PURCHASE_REQ.AddItemUse(builder, Item_UseOffset);
    return GS_SHOP_ITEM_PURCHASE_REQ.EndGS_SHOP_ITEM_PURCHASE_REQ(builder);
  }

  public static void StartGS_SHOP_ITEM_PURCHASE_REQ(FlatBufferBuilder builder) { builder.StartObject(1); }
  public static void AddItemUse(FlatBufferBuilder builder, Offset<ITEM> ItemUseOffset) { builder.AddOffset(0, ItemUseOffset.Value, 0); }
  public static Offset<GS_SHOP_ITEM_PURCHASE_REQ> EndGS_SHOP_ITEM_PURCHASE_REQ(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_SHOP_ITEM_PURCHASE_REQ>(o);
  }
  public static void FinishGS_SHOP_ITEM_PURCHASE_REQBuffer(FlatBufferBuilder builder, Offset<GS_SHOP_ITEM_PURCHASE_REQ> offset) { builder.Finish(offset.Value); }
};


}
