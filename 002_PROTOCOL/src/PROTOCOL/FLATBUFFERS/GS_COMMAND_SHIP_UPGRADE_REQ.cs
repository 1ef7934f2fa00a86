/*
 * Reads and writes the ship upgrade request table, which holds nine scalars, a CraftMaterialItem
 * vector of ITEM table offsets, and an ASSET table offset. To write, build each ITEM and the ASSET
 * first, then the vector from their offsets, then this table, then Finish. To read, call
 * GetRootAsGS_COMMAND_SHIP_UPGRADE_REQ, then GetCraftMaterialItem with indexes below
 * CraftMaterialItemLength, and Asset, which is null when absent.
 */
namespace PROTOCOL.FLATBUFFERS
{

using global::System;
using global::FlatBuffers;

public sealed class GS_COMMAND_SHIP_UPGRADE_REQ : Table {
  public static GS_COMMAND_SHIP_UPGRADE_REQ GetRootAsGS_COMMAND_SHIP_UPGRADE_REQ(ByteBuffer _bb) { return GetRootAsGS_COMMAND_SHIP_UPGRADE_REQ(_bb, new GS_COMMAND_SHIP_UPGRADE_REQ()); }
  /// <summary>
  /// Follows the root offset at the buffer's Position to this table.
  /// </summary>
  public static GS_COMMAND_SHIP_UPGRADE_REQ GetRootAsGS_COMMAND_SHIP_UPGRADE_REQ(ByteBuffer _bb, GS_COMMAND_SHIP_UPGRADE_REQ obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_COMMAND_SHIP_UPGRADE_REQ __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public int Kind { get { int o = __offset(4); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int Level { get { int o = __offset(6); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int Cnt { get { int o = __offset(8); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public short PosIndex { get { int o = __offset(10); return o != 0 ? bb.GetShort(o + bb_pos) : (short)0; } }
  public long CostGold { get { int o = __offset(12); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public sbyte ImmediateComplete { get { int o = __offset(14); return o != 0 ? bb.GetSbyte(o + bb_pos) : (sbyte)0; } }
  public int ItemKind { get { int o = __offset(16); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int ItemCurCnt { get { int o = __offset(18); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  /// <summary>
  /// Slot 20 is field index 8, the index AddShipID writes; absent or 0 both read as 0.
  /// </summary>
  public long ShipID { get { int o = __offset(20); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public ITEM GetCraftMaterialItem(int j) { return GetCraftMaterialItem(new ITEM(), j); }
  /// <summary>
  /// __vector gives the start of the elements just past the vector's length word. Each element is a
  /// 4-byte offset, so j = 2 reads at start + 8, and __indirect follows it to an ITEM table. j must
  /// lie in 0 to CraftMaterialItemLength − 1.
  /// </summary>
  public ITEM GetCraftMaterialItem(ITEM obj, int j) { int o = __offset(22); return o != 0 ? obj.__init(__indirect(__vector(o) + j * 4), bb) : null; }
  /// <summary>
  /// Returns 0 when slot 22 is absent, so a loop bounded by this length does nothing for a missing
  /// vector.
  /// </summary>
  public int CraftMaterialItemLength { get { int o = __offset(22); return o != 0 ? __vector_len(o) : 0; } }
  public ASSET Asset { get { return GetAsset(new ASSET()); } }
  /// <summary>
  /// Null when slot 24 is absent; a default AssetOffset at build time leaves it absent.
  /// </summary>
  public ASSET GetAsset(ASSET obj) { int o = __offset(24); return o != 0 ? obj.__init(__indirect(o + bb_pos), bb) : null; }

  public static Offset<GS_COMMAND_SHIP_UPGRADE_REQ> CreateGS_COMMAND_SHIP_UPGRADE_REQ(FlatBufferBuilder builder,
      int Kind = 0,
      int Level = 0,
      int Cnt = 0,
      short PosIndex = 0,
      long CostGold = 0,
      sbyte ImmediateComplete = 0,
      int ItemKind = 0,
      int ItemCurCnt = 0,
      long ShipID = 0,
      VectorOffset CraftMaterialItemOffset = default(VectorOffset),
      Offset<ASSET> AssetOffset = default(Offset<ASSET>)) {
    // Eleven fields cover indexes 0 to 10, with Asset the highest. The ITEM vector and the ASSET
    // must exist before this call, since objects cannot be nested while one is open.
    builder.StartObject(11);
    // The 8-byte ShipID and CostGold are added first, then the 4-byte offsets and ints, then the
    // short and the sbyte, to keep padding small.
    GS_COMMAND_SHIP_UPGRADE_REQ.AddShipID(builder, ShipID);
    GS_COMMAND_SHIP_UPGRADE_REQ.AddCostGold(builder, CostGold);
    GS_COMMAND_SHIP_UPGRADE_REQ.AddAsset(builder, AssetOffset);
    GS_COMMAND_SHIP_UPGRADE_REQ.AddCraftMaterialItem(builder, CraftMaterialItemOffset);
    GS_COMMAND_SHIP_UPGRADE_REQ.AddItemCurCnt(builder, ItemCurCnt);
    GS_COMMAND_SHIP_UPGRADE_REQ.AddItemKind(builder, ItemKind);
    GS_COMMAND_SHIP_UPGRADE_REQ.AddCnt(builder, Cnt);
    GS_COMMAND_SHIP_UPGRADE_REQ.AddLevel(builder, Level);
    GS_COMMAND_SHIP_UPGRADE_REQ.AddKind(builder, Kind);
    GS_COMMAND_SHIP_UPGRADE_REQ.AddPosIndex(builder, PosIndex);
    GS_COMMAND_SHIP_UPGRADE_REQ.AddImmediateComplete(builder, ImmediateComplete);
    return GS_COMMAND_SHIP_UPGRADE_REQ.EndGS_COMMAND_SHIP_UPGRADE_REQ(builder);
  }

  public static void StartGS_COMMAND_SHIP_UPGRADE_REQ(FlatBufferBuilder builder) { builder.StartObject(11); }
  public static void AddKind(FlatBufferBuilder builder, int Kind) { builder.AddInt(0, Kind, 0); }
  public static void AddLevel(FlatBufferBuilder builder, int Level) { builder.AddInt(1, Level, 0); }
  public static void AddCnt(FlatBufferBuilder builder, int Cnt) { builder.AddInt(2, Cnt, 0); }
  public static void AddPosIndex(FlatBufferBuilder builder, short PosIndex) { builder.AddShort(3, PosIndex, 0); }
  public static void AddCostGold(FlatBufferBuilder builder, long CostGold) { builder.AddLong(4, CostGold, 0); }
  public static void AddImmediateComplete(FlatBufferBuilder builder, sbyte ImmediateComplete) { builder.AddSbyte(5, ImmediateComplete, 0); }
  public static void AddItemKind(FlatBufferBuilder builder, int ItemKind) { builder.AddInt(6, ItemKind, 0); }
  public static void AddItemCurCnt(FlatBufferBuilder builder, int ItemCurCnt) { builder.AddInt(7, ItemCurCnt, 0); }
  public static void AddShipID(FlatBufferBuilder builder, long ShipID) { builder.AddLong(8, ShipID, 0); }
  /// <summary>
  /// A default VectorOffset has value 0, equal to the default, so the field is skipped and
  /// CraftMaterialItemLength reads 0.
  /// </summary>
  public static void AddCraftMaterialItem(FlatBufferBuilder builder, VectorOffset CraftMaterialItemOffset) { builder.AddOffset(9, CraftMaterialItemOffset.Value, 0); }
  /// <summary>
  /// StartVector(4, n, 4) reserves n 4-byte elements aligned to 4. Because the builder writes back
  /// to front, adding from the last element to the first leaves data[0] at index 0 for readers. An
  /// empty array still yields a vector, of length 0.
  /// </summary>
  public static VectorOffset CreateCraftMaterialItemVector(FlatBufferBuilder builder, Offset<ITEM>[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddOffset(data[i].Value); return builder.EndVector(); }
  /// <summary>
  /// After this call the caller must add exactly numElems ITEM offsets, last to first, then call
  /// builder.EndVector to get the VectorOffset.
  /// </summary>
  public static void StartCraftMaterialItemVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(4, numElems, 4); }
  public static void AddAsset(FlatBufferBuilder builder, Offset<ASSET> AssetOffset) { builder.AddOffset(10, AssetOffset.Value, 0); }
  /// <summary>
  /// Returns the table's offset from the end of the builder's data, usable only inside this
  /// builder.
  /// </summary>
  public static Offset<GS_COMMAND_SHIP_UPGRADE_REQ> EndGS_COMMAND_SHIP_UPGRADE_REQ(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_COMMAND_SHIP_UPGRADE_REQ>(o);
  }
  /// <summary>
  /// Writes the root offset that GetRootAsGS_COMMAND_SHIP_UPGRADE_REQ reads; call it once, after
  /// End.
  /// </summary>
  public static void FinishGS_COMMAND_SHIP_UPGRADE_REQBuffer(FlatBufferBuilder builder, Offset<GS_COMMAND_SHIP_UPGRADE_REQ> offset) { builder.Finish(offset.Value); }
}


}
