/*
 * Reads and writes a FlatBuffers table with nine scalar fields, a vector of ITEM tables and one
 * nested ASSET table. On the read side, GetRootAsGS_COMMAND_BUILD_REQ locates the table, and each
 * accessor follows vtable offsets into the shared buffer. On the write side, the ITEM tables,
 * their vector and the ASSET table must be finished first. Their offsets are then passed to
 * CreateGS_COMMAND_BUILD_REQ, or to the matching Add methods between StartGS_COMMAND_BUILD_REQ and
 * EndGS_COMMAND_BUILD_REQ.
 */
using FlatBuffers;

namespace PROTOCOL.FLATBUFFERS
{
using global::System;
using global::System.Collections.Generic;
using global::FlatBuffers;

public sealed class GS_COMMAND_BUILD_REQ : Table {
  public GS_COMMAND_BUILD_REQ() {}
  public static GS_COMMAND_BUILD_REQ GetRootAsGS_COMMAND_BUILD_REQ(ByteBuffer _bb) { return GetRootAsGS_COMMAND_BUILD_REQ(_bb, new GS_COMMAND_BUILD_REQ()); }
  public static GS_COMMAND_BUILD_REQ GetRootAsGS_COMMAND_BUILD_REQ(ByteBuffer _bb, GS_COMMAND_BUILD_REQ obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_COMMAND_BUILD_REQ __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  /// <summary>
  /// Offsets run 4, 6, 8 up to 24, one per slot (4 + 2 * slot), and they pair with the slot numbers
  /// in the Add methods below. Any field that is absent reads as 0.
  /// </summary>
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
  /// Each element is a 4-byte relative offset counted from the vector start and resolved by
  /// __indirect, so element j sits at start + j * 4. j is expected to be within
  /// CraftMaterialItemLength, and null means that no vector was written.
  /// </summary>
  public ITEM GetCraftMaterialItem(ITEM obj, int j) { int o = __offset(22); return o != 0 ? obj.__init(__indirect(__vector(o) + j * 4), bb) : null; }
  public int CraftMaterialItemLength { get { int o = __offset(22); return o != 0 ? __vector_len(o) : 0; } }
  /// <summary>
  /// Allocates a new ASSET wrapper on every read. Calling GetAsset with a reused object avoids that
  /// inside loops.
  /// </summary>
  public ASSET Asset { get { return GetAsset(new ASSET()); } }
  /// <summary>
  /// The field stores a relative offset rather than the table itself, so __indirect resolves it
  /// from the field's position o + bb_pos. The result is null when no asset was added.
  /// </summary>
  public ASSET GetAsset(ASSET obj) { int o = __offset(24); return o != 0 ? obj.__init(__indirect(o + bb_pos), bb) : null; }

  public static Offset<GS_COMMAND_BUILD_REQ> CreateGS_COMMAND_BUILD_REQ(FlatBufferBuilder builder,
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
    // 11 slots cover indexes 0 to 10. The two 64-bit fields go first, then the 4-byte offsets and
    // ints, then the short and the sbyte, which keeps alignment padding small.
    builder.StartObject(11);
    GS_COMMAND_BUILD_REQ.AddShipID(builder, ShipID);
    GS_COMMAND_BUILD_REQ.AddCostGold(builder, CostGold);
    GS_COMMAND_BUILD_REQ.AddAsset(builder, AssetOffset);
    GS_COMMAND_BUILD_REQ.AddCraftMaterialItem(builder, CraftMaterialItemOffset);
    GS_COMMAND_BUILD_REQ.AddItemCurCnt(builder, ItemCurCnt);
    GS_COMMAND_BUILD_REQ.AddItemKind(builder, ItemKind);
    GS_COMMAND_BUILD_REQ.AddCnt(builder, Cnt);
    GS_COMMAND_BUILD_REQ.AddLevel(builder, Level);
    GS_COMMAND_BUILD_REQ.AddKind(builder, Kind);
    GS_COMMAND_BUILD_REQ.AddPosIndex(builder, PosIndex);
    GS_COMMAND_BUILD_REQ.AddImmediateComplete(builder, ImmediateComplete);
    return GS_COMMAND_BUILD_REQ.EndGS_COMMAND_BUILD_REQ(builder);
  }

  public static void StartGS_COMMAND_BUILD_REQ(FlatBufferBuilder builder) { builder.StartObject(11); }
  public static void AddKind(FlatBufferBuilder builder, int Kind) { builder.AddInt(0, Kind, 0); }
  public static void AddLevel(FlatBufferBuilder builder, int Level) { builder.AddInt(1, Level, 0); }
  public static void AddCnt(FlatBufferBuilder builder, int Cnt) { builder.AddInt(2, Cnt, 0); }
  public static void AddPosIndex(FlatBufferBuilder builder, short PosIndex) { builder.AddShort(3, PosIndex, 0); }
  public static void AddCostGold(FlatBufferBuilder builder, long CostGold) { builder.AddLong(4, CostGold, 0); }
  public static void AddImmediateComplete(FlatBufferBuilder builder, sbyte ImmediateComplete) { builder.AddSbyte(5, ImmediateComplete, 0); }
  public static void AddItemKind(FlatBufferBuilder builder, int ItemKind) { builder.AddInt(6, ItemKind, 0); }
  public static void AddItemCurCnt(FlatBufferBuilder builder, int ItemCurCnt) { builder.AddInt(7, ItemCurCnt, 0); }
  public static void AddShipID(FlatBufferBuilder builder, long ShipID) { builder.AddLong(8, ShipID, 0); }
  public static void AddCraftMaterialItem(FlatBufferBuilder builder, VectorOffset CraftMaterialItemOffset) { builder.AddOffset(9, CraftMaterialItemOffset.Value, 0); }
  /// <summary>
  /// Offsets are pushed in reverse because the builder writes back to front, so data[0] ends up as
  /// element 0. Each ITEM offset must come from this same builder and be finished before this
  /// vector is started.
  /// </summary>
  public static VectorOffset CreateCraftMaterialItemVector(FlatBufferBuilder builder, Offset<ITEM>[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddOffset(data[i].Value); return builder.EndVector(); }
  public static void StartCraftMaterialItemVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(4, numElems, 4); }
  /// <summary>
  /// Slot 10 pairs with __offset(24) in GetAsset (4 + 2 * 10). A default Offset&lt;ASSET&gt; has
  /// value 0, which equals the default, so it is not stored and Asset then reads as null.
  /// </summary>
  public static void AddAsset(FlatBufferBuilder builder, Offset<ASSET> AssetOffset) { builder.AddOffset(10, AssetOffset.Value, 0); }
  public static Offset<GS_COMMAND_BUILD_REQ> EndGS_COMMAND_BUILD_REQ(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_COMMAND_BUILD_REQ>(o);
  }
  /// <summary>
  /// Writes the root offset that GetRootAsGS_COMMAND_BUILD_REQ reads first, and so must follow
  /// EndGS_COMMAND_BUILD_REQ.
  /// </summary>
  public static void FinishGS_COMMAND_BUILD_REQBuffer(FlatBufferBuilder builder, Offset<GS_COMMAND_BUILD_REQ> offset) { builder.Finish(offset.Value); }
};


}
