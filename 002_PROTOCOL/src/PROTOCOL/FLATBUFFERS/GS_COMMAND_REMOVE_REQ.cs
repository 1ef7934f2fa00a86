/*
 * Reads and writes a request table with nine scalar fields, a vector of ITEM tables and a nested
 * ASSET table. A reader reaches vector elements by index, bounded by CraftMaterialItemLength. A
 * writer has to build the ITEM tables, then their vector, then the ASSET, all before starting this
 * table, because a builder cannot nest objects.
 */
namespace PROTOCOL.FLATBUFFERS
{
using FlatBuffers;

public sealed class GS_COMMAND_REMOVE_REQ : Table {
  public static GS_COMMAND_REMOVE_REQ GetRootAsGS_COMMAND_REMOVE_REQ(ByteBuffer _bb) { return GetRootAsGS_COMMAND_REMOVE_REQ(_bb, new GS_COMMAND_REMOVE_REQ()); }
  public static GS_COMMAND_REMOVE_REQ GetRootAsGS_COMMAND_REMOVE_REQ(ByteBuffer _bb, GS_COMMAND_REMOVE_REQ obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_COMMAND_REMOVE_REQ __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public int Kind { get { int o = __offset(4); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int Level { get { int o = __offset(6); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int Cnt { get { int o = __offset(8); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public short PosIndex { get { int o = __offset(10); return o != 0 ? bb.GetShort(o + bb_pos) : (short)0; } }
  public long CostGold { get { int o = __offset(12); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public sbyte ImmediateComplete { get { int o = __offset(14); return o != 0 ? bb.GetSbyte(o + bb_pos) : (sbyte)0; } }
  public int ItemKind { get { int o = __offset(16); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int ItemCurCnt { get { int o = __offset(18); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public long ShipID { get { int o = __offset(20); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public ITEM GetCraftMaterialItem(int j) { return GetCraftMaterialItem(new ITEM(), j); }
  /// <summary>
  /// __vector(o) gives the start of the vector data. Each element is a 4-byte offset, so element j
  /// sits at that start + j × 4, and __indirect follows it to the ITEM table. Keep j between 0 and
  /// CraftMaterialItemLength − 1.
  /// </summary>
  public ITEM GetCraftMaterialItem(ITEM obj, int j) { int o = __offset(22); return o != 0 ? obj.__init(__indirect(__vector(o) + j * 4), bb) : null; }
  /// <summary>
  /// An absent vector reports length 0, so a loop from 0 to this length runs zero times on a
  /// request without materials.
  /// </summary>
  public int CraftMaterialItemLength { get { int o = __offset(22); return o != 0 ? __vector_len(o) : 0; } }
  public ASSET Asset { get { return GetAsset(new ASSET()); } }
  public ASSET GetAsset(ASSET obj) { int o = __offset(24); return o != 0 ? obj.__init(__indirect(o + bb_pos), bb) : null; }

  public static Offset<GS_COMMAND_REMOVE_REQ> CreateGS_COMMAND_REMOVE_REQ(FlatBufferBuilder builder,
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
    // The two longs (ShipID, CostGold) are added first, then the two offsets and four ints, then
    // the short, then the sbyte. The default VectorOffset and Offset have value 0, which equals
    // the Add default, so leaving them out omits those fields.
    builder.StartObject(11);
    GS_COMMAND_REMOVE_REQ.AddShipID(builder, ShipID);
    GS_COMMAND_REMOVE_REQ.AddCostGold(builder, CostGold);
    GS_COMMAND_REMOVE_REQ.AddAsset(builder, AssetOffset);
    GS_COMMAND_REMOVE_REQ.AddCraftMaterialItem(builder, CraftMaterialItemOffset);
    GS_COMMAND_REMOVE_REQ.AddItemCurCnt(builder, ItemCurCnt);
    GS_COMMAND_REMOVE_REQ.AddItemKind(builder, ItemKind);
    GS_COMMAND_REMOVE_REQ.AddCnt(builder, Cnt);
    GS_COMMAND_REMOVE_REQ.AddLevel(builder, Level);
    GS_COMMAND_REMOVE_REQ.AddKind(builder, Kind);
    GS_COMMAND_REMOVE_REQ.AddPosIndex(builder, PosIndex);
    GS_COMMAND_REMOVE_REQ.AddImmediateComplete(builder, ImmediateComplete);
    return GS_COMMAND_REMOVE_REQ.EndGS_COMMAND_REMOVE_REQ(builder);
  }

  public static void StartGS_COMMAND_REMOVE_REQ(FlatBufferBuilder builder) { builder.StartObject(11); }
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
  /// Field id 9 maps to vtable slot 4 + 18 = 22, which is the slot the vector getters read.
  /// </summary>
  public static void AddCraftMaterialItem(FlatBufferBuilder builder, VectorOffset CraftMaterialItemOffset) { builder.AddOffset(9, CraftMaterialItemOffset.Value, 0); }
  /// <summary>
  /// The builder writes from the end of its buffer toward the start, so offsets are added last to
  /// first. For data [A, B, C], C is added first and A last, which makes index 0 read back as A.
  /// StartVector(4, n, 4) declares 4-byte elements aligned to 4; an empty array gives a vector of
  /// length 0.
  /// </summary>
  public static VectorOffset CreateCraftMaterialItemVector(FlatBufferBuilder builder, Offset<ITEM>[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddOffset(data[i].Value); return builder.EndVector(); }
  /// <summary>
  /// For manual building, the caller then adds numElems ITEM offsets in reverse order and closes
  /// the vector with builder.EndVector.
  /// </summary>
  public static void StartCraftMaterialItemVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(4, numElems, 4); }
  public static void AddAsset(FlatBufferBuilder builder, Offset<ASSET> AssetOffset) { builder.AddOffset(10, AssetOffset.Value, 0); }
  public static Offset<GS_COMMAND_REMOVE_REQ> EndGS_COMMAND_REMOVE_REQ(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_COMMAND_REMOVE_REQ>(o);
  }
  public static void FinishGS_COMMAND_REMOVE_REQBuffer(FlatBufferBuilder builder, Offset<GS_COMMAND_REMOVE_REQ> offset) { builder.Finish(offset.Value); }
};


}
