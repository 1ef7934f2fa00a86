/*
 * Reads and writes the FlatBuffers table for a craft request: equipment type, option count, a
 * position, a vector of ITEM material tables, an sbyte flag and a nested ASSET table. Reading
 * starts at GetRootAs and then goes through field getters that fall back to 0 or null. Writing
 * builds the ITEM vector and the ASSET table first, then runs Create or Start/Add/End, and
 * finishes with Finish.
 */
namespace PROTOCOL.FLATBUFFERS {
using FlatBuffers;

public sealed class GS_COMMAND_EQUIPMENT_CRAFT_REQ : Table {
  public static GS_COMMAND_EQUIPMENT_CRAFT_REQ GetRootAsGS_COMMAND_EQUIPMENT_CRAFT_REQ(ByteBuffer _bb) { return GetRootAsGS_COMMAND_EQUIPMENT_CRAFT_REQ(_bb, new GS_COMMAND_EQUIPMENT_CRAFT_REQ()); }
  public static GS_COMMAND_EQUIPMENT_CRAFT_REQ GetRootAsGS_COMMAND_EQUIPMENT_CRAFT_REQ(ByteBuffer _bb, GS_COMMAND_EQUIPMENT_CRAFT_REQ obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_COMMAND_EQUIPMENT_CRAFT_REQ __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public int EquipmentType { get { int o = __offset(4); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  /// <summary>
  /// OptionCount here is a 32-bit int at field id 1, while the craft acknowledgement stores its
  /// OptionCount as an sbyte.
  /// </summary>
  public int OptionCount { get { int o = __offset(6); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public short PosIndex { get { int o = __offset(8); return o != 0 ? bb.GetShort(o + bb_pos) : (short)0; } }
  public ITEM GetCraftMaterialItem(int j) { return GetCraftMaterialItem(new ITEM(), j); }
  /// <summary>
  /// Element j is found at the vector start plus j × 4 and then dereferenced. j must be less than
  /// CraftMaterialItemLength, because no bounds check is made.
  /// </summary>
  public ITEM GetCraftMaterialItem(ITEM obj, int j) { int o = __offset(10); return o != 0 ? obj.__init(__indirect(__vector(o) + j * 4), bb) : null; }
  public int CraftMaterialItemLength { get { int o = __offset(10); return o != 0 ? __vector_len(o) : 0; } }
  public sbyte IsUseKeyItem { get { int o = __offset(12); return o != 0 ? bb.GetSbyte(o + bb_pos) : (sbyte)0; } }
  /// <summary>
  /// Allocates a new ASSET on every read. Use GetAsset with a reused object to avoid that.
  /// </summary>
  public ASSET Asset { get { return GetAsset(new ASSET()); } }
  /// <summary>
  /// The field holds a relative offset to a separate table, so __indirect turns it into that
  /// table's absolute position. The method returns null when no asset was written.
  /// </summary>
  public ASSET GetAsset(ASSET obj) { int o = __offset(14); return o != 0 ? obj.__init(__indirect(o + bb_pos), bb) : null; }

  public static Offset<GS_COMMAND_EQUIPMENT_CRAFT_REQ> CreateGS_COMMAND_EQUIPMENT_CRAFT_REQ(FlatBufferBuilder builder,
      int EquipmentType = 0,
      int OptionCount = 0,
      short PosIndex = 0,
      VectorOffset CraftMaterialItemOffset = default(VectorOffset),
      sbyte IsUseKeyItem = 0,
      Offset<ASSET> AssetOffset = default(Offset<ASSET>)) {
    // Six slots cover field ids 0 to 5. The two offsets and the ints are added first, then the
    // short, then the sbyte, so wider values come first.
    builder.StartObject(6);
    GS_COMMAND_EQUIPMENT_CRAFT_REQ.AddAsset(builder, AssetOffset);
    GS_COMMAND_EQUIPMENT_CRAFT_REQ.AddCraftMaterialItem(builder, CraftMaterialItemOffset);
    GS_COMMAND_EQUIPMENT_CRAFT_REQ.AddOptionCount(builder, OptionCount);
    GS_COMMAND_EQUIPMENT_CRAFT_REQ.AddEquipmentType(builder, EquipmentType);
    GS_COMMAND_EQUIPMENT_CRAFT_REQ.AddPosIndex(builder, PosIndex);
    GS_COMMAND_EQUIPMENT_CRAFT_REQ.AddIsUseKeyItem(builder, IsUseKeyItem);
    return GS_COMMAND_EQUIPMENT_CRAFT_REQ.EndGS_COMMAND_EQUIPMENT_CRAFT_REQ(builder);
  }

  public static void StartGS_COMMAND_EQUIPMENT_CRAFT_REQ(FlatBufferBuilder builder) { builder.StartObject(6); }
  public static void AddEquipmentType(FlatBufferBuilder builder, int EquipmentType) { builder.AddInt(0, EquipmentType, 0); }
  public static void AddOptionCount(FlatBufferBuilder builder, int OptionCount) { builder.AddInt(1, OptionCount, 0); }
  public static void AddPosIndex(FlatBufferBuilder builder, short PosIndex) { builder.AddShort(2, PosIndex, 0); }
  public static void AddCraftMaterialItem(FlatBufferBuilder builder, VectorOffset CraftMaterialItemOffset) { builder.AddOffset(3, CraftMaterialItemOffset.Value, 0); }
  /// <summary>
  /// Adds the elements in reverse because the builder grows backward, which leaves data[0] first
  /// when the vector is read.
  /// </summary>
  public static VectorOffset CreateCraftMaterialItemVector(FlatBufferBuilder builder, Offset<ITEM>[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddOffset(data[i].Value); return builder.EndVector(); }
  public static void StartCraftMaterialItemVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(4, numElems, 4); }
  public static void AddIsUseKeyItem(FlatBufferBuilder builder, sbyte IsUseKeyItem) { builder.AddSbyte(4, IsUseKeyItem, 0); }
  public static void AddAsset(FlatBufferBuilder builder, Offset<ASSET> AssetOffset) { builder.AddOffset(5, AssetOffset.Value, 0); }
  public static Offset<GS_COMMAND_EQUIPMENT_CRAFT_REQ> EndGS_COMMAND_EQUIPMENT_CRAFT_REQ(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_COMMAND_EQUIPMENT_CRAFT_REQ>(o);
  }
  public static void FinishGS_COMMAND_EQUIPMENT_CRAFT_REQBuffer(FlatBufferBuilder builder, Offset<GS_COMMAND_EQUIPMENT_CRAFT_REQ> offset) { builder.Finish(offset.Value); }
};


}
