/*
 * Reads and writes the general command request: the same fields as the remove request, with an
 * extra sbyte CommandType placed at field id 0. That extra field moves every other field's id up
 * by one. Readers take the root from the buffer and then read fields by vtable slot; writers build
 * the ITEM vector and the ASSET table before this table and finish with End and Finish.
 */
namespace PROTOCOL.FLATBUFFERS
{
using FlatBuffers;

public sealed class GS_COMMAND_REQ : Table {
  public static GS_COMMAND_REQ GetRootAsGS_COMMAND_REQ(ByteBuffer _bb) { return GetRootAsGS_COMMAND_REQ(_bb, new GS_COMMAND_REQ()); }
  public static GS_COMMAND_REQ GetRootAsGS_COMMAND_REQ(ByteBuffer _bb, GS_COMMAND_REQ obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_COMMAND_REQ __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  /// <summary>
  /// With CommandType at id 0, Kind moves to slot 6 and Asset to slot 26 (4 + 2 × 11). Messages
  /// built with the remove request's layout would place their values in different slots here.
  /// </summary>
  public sbyte CommandType { get { int o = __offset(4); return o != 0 ? bb.GetSbyte(o + bb_pos) : (sbyte)0; } }
  public int Kind { get { int o = __offset(6); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int Level { get { int o = __offset(8); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int Cnt { get { int o = __offset(10); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public short PosIndex { get { int o = __offset(12); return o != 0 ? bb.GetShort(o + bb_pos) : (short)0; } }
  public long CostGold { get { int o = __offset(14); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public sbyte ImmediateComplete { get { int o = __offset(16); return o != 0 ? bb.GetSbyte(o + bb_pos) : (sbyte)0; } }
  public int ItemKind { get { int o = __offset(18); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int ItemCurCnt { get { int o = __offset(20); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public long ShipID { get { int o = __offset(22); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public ITEM GetCraftMaterialItem(int j) { return GetCraftMaterialItem(new ITEM(), j); }
  /// <summary>
  /// Element j is the 4-byte offset at the vector start + j × 4, followed to its ITEM table. A new
  /// ITEM is allocated on each call unless the caller passes one in to reuse.
  /// </summary>
  public ITEM GetCraftMaterialItem(ITEM obj, int j) { int o = __offset(24); return o != 0 ? obj.__init(__indirect(__vector(o) + j * 4), bb) : null; }
  public int CraftMaterialItemLength { get { int o = __offset(24); return o != 0 ? __vector_len(o) : 0; } }
  public ASSET Asset { get { return GetAsset(new ASSET()); } }
  public ASSET GetAsset(ASSET obj) { int o = __offset(26); return o != 0 ? obj.__init(__indirect(o + bb_pos), bb) : null; }

  public static Offset<GS_COMMAND_REQ> CreateGS_COMMAND_REQ(FlatBufferBuilder builder,
      sbyte CommandType = 0,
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
      Offset<ASSET> AssetOffset = new Offset<ASSET>()) {
    // Twelve slots cover ids 0 to 11. The order runs longs, offsets and ints, the short, then the
    // two sbytes, so the wider values stay aligned with little padding.
    builder.StartObject(12);
    GS_COMMAND_REQ.AddShipID(builder, ShipID);
    GS_COMMAND_REQ.AddCostGold(builder, CostGold);
    GS_COMMAND_REQ.AddAsset(builder, AssetOffset);
    GS_COMMAND_REQ.AddCraftMaterialItem(builder, CraftMaterialItemOffset);
    GS_COMMAND_REQ.AddItemCurCnt(builder, ItemCurCnt);
    GS_COMMAND_REQ.AddItemKind(builder, ItemKind);
    GS_COMMAND_REQ.AddCnt(builder, Cnt);
    GS_COMMAND_REQ.AddLevel(builder, Level);
    GS_COMMAND_REQ.AddKind(builder, Kind);
    GS_COMMAND_REQ.AddPosIndex(builder, PosIndex);
    GS_COMMAND_REQ.AddImmediateComplete(builder, ImmediateComplete);
    GS_COMMAND_REQ.AddCommandType(builder, CommandType);
    return GS_COMMAND_REQ.EndGS_COMMAND_REQ(builder);
  }

  /// <summary>
  /// Start, the Add calls and End have to run on one builder with no other table or vector opened
  /// in between.
  /// </summary>
  public static void StartGS_COMMAND_REQ(FlatBufferBuilder builder) { builder.StartObject(12); }
  public static void AddCommandType(FlatBufferBuilder builder, sbyte CommandType) { builder.AddSbyte(0, CommandType, 0); }
  public static void AddKind(FlatBufferBuilder builder, int Kind) { builder.AddInt(1, Kind, 0); }
  public static void AddLevel(FlatBufferBuilder builder, int Level) { builder.AddInt(2, Level, 0); }
  public static void AddCnt(FlatBufferBuilder builder, int Cnt) { builder.AddInt(3, Cnt, 0); }
  public static void AddPosIndex(FlatBufferBuilder builder, short PosIndex) { builder.AddShort(4, PosIndex, 0); }
  public static void AddCostGold(FlatBufferBuilder builder, long CostGold) { builder.AddLong(5, CostGold, 0); }
  public static void AddImmediateComplete(FlatBufferBuilder builder, sbyte ImmediateComplete) { builder.AddSbyte(6, ImmediateComplete, 0); }
  public static void AddItemKind(FlatBufferBuilder builder, int ItemKind) { builder.AddInt(7, ItemKind, 0); }
  public static void AddItemCurCnt(FlatBufferBuilder builder, int ItemCurCnt) { builder.AddInt(8, ItemCurCnt, 0); }
  public static void AddShipID(FlatBufferBuilder builder, long ShipID) { builder.AddLong(9, ShipID, 0); }
  public static void AddCraftMaterialItem(FlatBufferBuilder builder, VectorOffset CraftMaterialItemOffset) { builder.AddOffset(10, CraftMaterialItemOffset.Value, 0); }
  /// <summary>
  /// Elements are pushed in reverse, so the stored order matches the array order. Every ITEM offset
  /// in data must come from this same builder.
  /// </summary>
  public static VectorOffset CreateCraftMaterialItemVector(FlatBufferBuilder builder, Offset<ITEM>[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddOffset(data[i].Value); return builder.EndVector(); }
  /// <summary>
  /// The caller adds numElems offsets itself, last element first, and then ends the vector before
  /// starting the GS_COMMAND_REQ table.
  /// </summary>
  public static void StartCraftMaterialItemVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(4, numElems, 4); }
  public static void AddAsset(FlatBufferBuilder builder, Offset<ASSET> AssetOffset) { builder.AddOffset(11, AssetOffset.Value, 0); }
  public static Offset<GS_COMMAND_REQ> EndGS_COMMAND_REQ(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_COMMAND_REQ>(o);
  }
  /// <summary>
  /// Finish writes the root offset that GetRootAsGS_COMMAND_REQ reads back from the buffer's
  /// Position.
  /// </summary>
  public static void FinishGS_COMMAND_REQBuffer(FlatBufferBuilder builder, Offset<GS_COMMAND_REQ> offset) { builder.Finish(offset.Value); }
};


}
