/*
 * Reads and writes an upgrade request table with kind, count, ship id, a nested ASSET table and
 * two item ints. The ASSET has to be finished in the same builder before this table is started,
 * and its offset is then stored in slot 3. Readers reach it through Asset or GetAsset, which
 * return null if the slot was never written. Slot numbers follow the field list, not the order in
 * which Create adds the fields.
 */
namespace PROTOCOL.FLATBUFFERS
{

using global::System;
using global::FlatBuffers;

public sealed class GS_IMMEDIATE_COMMAND_SHIPUPGRADE_REQ : Table {
  public static GS_IMMEDIATE_COMMAND_SHIPUPGRADE_REQ GetRootAsGS_IMMEDIATE_COMMAND_SHIPUPGRADE_REQ(ByteBuffer _bb) { return GetRootAsGS_IMMEDIATE_COMMAND_SHIPUPGRADE_REQ(_bb, new GS_IMMEDIATE_COMMAND_SHIPUPGRADE_REQ()); }
  public static GS_IMMEDIATE_COMMAND_SHIPUPGRADE_REQ GetRootAsGS_IMMEDIATE_COMMAND_SHIPUPGRADE_REQ(ByteBuffer _bb, GS_IMMEDIATE_COMMAND_SHIPUPGRADE_REQ obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_IMMEDIATE_COMMAND_SHIPUPGRADE_REQ __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public int Kind { get { int o = __offset(4); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int Cnt { get { int o = __offset(6); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public long ShipID { get { int o = __offset(8); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public ASSET Asset { get { return GetAsset(new ASSET()); } }
  /// <summary>
  /// Passing an existing ASSET object repoints it at the nested table instead of allocating, which
  /// helps when reading many messages.
  /// </summary>
  public ASSET GetAsset(ASSET obj) { int o = __offset(10); return o != 0 ? obj.__init(__indirect(o + bb_pos), bb) : null; }
  /// <summary>
  /// ItemKind is in slot 4, at vtable offset 4 + 2 * 4 = 12, after Asset in slot 3, even though
  /// Create adds ItemKind before Asset.
  /// </summary>
  public int ItemKind { get { int o = __offset(12); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int ItemCurCnt { get { int o = __offset(14); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }

  public static Offset<GS_IMMEDIATE_COMMAND_SHIPUPGRADE_REQ> CreateGS_IMMEDIATE_COMMAND_SHIPUPGRADE_REQ(FlatBufferBuilder builder,
      int Kind = 0,
      int Cnt = 0,
      long ShipID = 0,
      Offset<ASSET> AssetOffset = default(Offset<ASSET>),
      int ItemKind = 0,
      int ItemCurCnt = 0) {
    // ShipID is the only long, so it is added first. The item ints, the asset offset and the
    // remaining ints follow, all 4 bytes wide.
    builder.StartObject(6);
    GS_IMMEDIATE_COMMAND_SHIPUPGRADE_REQ.AddShipID(builder, ShipID);
    GS_IMMEDIATE_COMMAND_SHIPUPGRADE_REQ.AddItemCurCnt(builder, ItemCurCnt);
    GS_IMMEDIATE_COMMAND_SHIPUPGRADE_REQ.AddItemKind(builder, ItemKind);
    GS_IMMEDIATE_COMMAND_SHIPUPGRADE_REQ.AddAsset(builder, AssetOffset);
    GS_IMMEDIATE_COMMAND_SHIPUPGRADE_REQ.AddCnt(builder, Cnt);
    GS_IMMEDIATE_COMMAND_SHIPUPGRADE_REQ.AddKind(builder, Kind);
    return GS_IMMEDIATE_COMMAND_SHIPUPGRADE_REQ.EndGS_IMMEDIATE_COMMAND_SHIPUPGRADE_REQ(builder);
  }

  public static void StartGS_IMMEDIATE_COMMAND_SHIPUPGRADE_REQ(FlatBufferBuilder builder) { builder.StartObject(6); }
  public static void AddKind(FlatBufferBuilder builder, int Kind) { builder.AddInt(0, Kind, 0); }
  public static void AddCnt(FlatBufferBuilder builder, int Cnt) { builder.AddInt(1, Cnt, 0); }
  public static void AddShipID(FlatBufferBuilder builder, long ShipID) { builder.AddLong(2, ShipID, 0); }
  /// <summary>
  /// An offset of 0, as from default(Offset&lt;ASSET&gt;), matches the default and leaves the field
  /// out of the table.
  /// </summary>
  public static void AddAsset(FlatBufferBuilder builder, Offset<ASSET> AssetOffset) { builder.AddOffset(3, AssetOffset.Value, 0); }
  public static void AddItemKind(FlatBufferBuilder builder, int ItemKind) { builder.AddInt(4, ItemKind, 0); }
  public static void AddItemCurCnt(FlatBufferBuilder builder, int ItemCurCnt) { builder.AddInt(5, ItemCurCnt, 0); }
  public static Offset<GS_IMMEDIATE_COMMAND_SHIPUPGRADE_REQ> EndGS_IMMEDIATE_COMMAND_SHIPUPGRADE_REQ(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_IMMEDIATE_COMMAND_SHIPUPGRADE_REQ>(o);
  }
  public static void FinishGS_IMMEDIATE_COMMAND_SHIPUPGRADE_REQBuffer(FlatBufferBuilder builder, Offset<GS_IMMEDIATE_COMMAND_SHIPUPGRADE_REQ> offset) { builder.Finish(offset.Value); }
}


}
