/*
 * Serializes and reads a two-field FlatBuffers table pairing a nested USE_ITEM table with a short
 * EquipOption. The USE_ITEM must be built and ended before StartObject, and its offset is then
 * added.
 */
namespace PROTOCOL.FLATBUFFERS
{
using FlatBuffers;

public sealed class GS_ITEM_CREATE_EQUIPMENTS_REQ : Table {
  public GS_ITEM_CREATE_EQUIPMENTS_REQ() { }
  public static GS_ITEM_CREATE_EQUIPMENTS_REQ GetRootAsGS_ITEM_CREATE_EQUIPMENTS_REQ(ByteBuffer _bb) { return GetRootAsGS_ITEM_CREATE_EQUIPMENTS_REQ(_bb, new GS_ITEM_CREATE_EQUIPMENTS_REQ()); }
  public static GS_ITEM_CREATE_EQUIPMENTS_REQ GetRootAsGS_ITEM_CREATE_EQUIPMENTS_REQ(ByteBuffer _bb, GS_ITEM_CREATE_EQUIPMENTS_REQ obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_ITEM_CREATE_EQUIPMENTS_REQ __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public USE_ITEM UseItem { get { return GetUseItem(new USE_ITEM()); } }
  /// <summary>
  /// Returns null when slot 4 is absent, so callers check the result before reading USE_ITEM
  /// fields. The property form allocates a fresh wrapper on each call.
  /// </summary>
  public USE_ITEM GetUseItem(USE_ITEM obj) { int o = __offset(4); return o != 0 ? obj.__init(__indirect(o + bb_pos), bb) : null; }
  public short EquipOption { get { int o = __offset(6); return o != 0 ? bb.GetShort(o + bb_pos) : (short)0; } }

  public static Offset<GS_ITEM_CREATE_EQUIPMENTS_REQ> CreateGS_ITEM_CREATE_EQUIPMENTS_REQ(FlatBufferBuilder builder,
      Offset<USE_ITEM> useItemOffset = default(Offset<USE_ITEM>),
      short EquipOption = 0) {
    builder.StartObject(2);
    // The 4-byte offset is added before the 2-byte short so the wider field comes first and
    // padding stays small.
    GS_ITEM_CREATE_EQUIPMENTS_REQ.AddUseItem(builder, useItemOffset);
    GS_ITEM_CREATE_EQUIPMENTS_REQ.AddEquipOption(builder, EquipOption);
    return GS_ITEM_CREATE_EQUIPMENTS_REQ.EndGS_ITEM_CREATE_EQUIPMENTS_REQ(builder);
  }

  public static void StartGS_ITEM_CREATE_EQUIPMENTS_REQ(FlatBufferBuilder builder) { builder.StartObject(2); }
  public static void AddUseItem(FlatBufferBuilder builder, Offset<USE_ITEM> useItemOffset) { builder.AddOffset(0, useItemOffset.Value, 0); }
  /// <summary>
  /// An EquipOption of 0 equals the default and is not written unless the builder forces defaults.
  /// Readers still get 0 from the getter either way.
  /// </summary>
  public static void AddEquipOption(FlatBufferBuilder builder, short EquipOption) { builder.AddShort(1, EquipOption, 0); }
  public static Offset<GS_ITEM_CREATE_EQUIPMENTS_REQ> EndGS_ITEM_CREATE_EQUIPMENTS_REQ(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_ITEM_CREATE_EQUIPMENTS_REQ>(o);
  }
  public static void FinishGS_ITEM_CREATE_EQUIPMENTS_REQBuffer(FlatBufferBuilder builder, Offset<GS_ITEM_CREATE_EQUIPMENTS_REQ> offset) { builder.Finish(offset.Value); }
};


}
