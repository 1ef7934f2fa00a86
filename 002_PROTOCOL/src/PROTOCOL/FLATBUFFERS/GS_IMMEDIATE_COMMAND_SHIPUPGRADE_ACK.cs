/*
 * Reads and writes an upgrade reply table of thirteen scalar slots: result, ship id, upgrade kind
 * and level, five long amounts, and the ints DeleteItemKind, CurItemCnt, CurUpgradePoint and
 * AddDurability. The table has no nested tables or vectors, so a writer can call Create in one
 * step. Otherwise it calls Start, the Add methods in any order, End and Finish. Readers wrap a
 * received buffer with GetRootAs and read each field on demand.
 */
namespace PROTOCOL.FLATBUFFERS
{

using global::System;
using global::FlatBuffers;

public sealed class GS_IMMEDIATE_COMMAND_SHIPUPGRADE_ACK : Table {
  public static GS_IMMEDIATE_COMMAND_SHIPUPGRADE_ACK GetRootAsGS_IMMEDIATE_COMMAND_SHIPUPGRADE_ACK(ByteBuffer _bb) { return GetRootAsGS_IMMEDIATE_COMMAND_SHIPUPGRADE_ACK(_bb, new GS_IMMEDIATE_COMMAND_SHIPUPGRADE_ACK()); }
  /// <summary>
  /// Reads the root offset stored at Position and adds Position, so the wrapper points at the table
  /// even when the message does not begin at index 0 of the buffer.
  /// </summary>
  public static GS_IMMEDIATE_COMMAND_SHIPUPGRADE_ACK GetRootAsGS_IMMEDIATE_COMMAND_SHIPUPGRADE_ACK(ByteBuffer _bb, GS_IMMEDIATE_COMMAND_SHIPUPGRADE_ACK obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_IMMEDIATE_COMMAND_SHIPUPGRADE_ACK __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  /// <summary>
  /// Result is in slot 0, at vtable offset 4. Like every field here, a value of 0 is never written
  /// and reads back as 0 through the missing-field path.
  /// </summary>
  public int Result { get { int o = __offset(4); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public long ShipID { get { int o = __offset(6); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public int UpgradeKind { get { int o = __offset(8); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int UpgradeLevel { get { int o = __offset(10); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public long Food { get { int o = __offset(12); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public long Iron { get { int o = __offset(14); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public long Oil { get { int o = __offset(16); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public long Silver { get { int o = __offset(18); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public long Gold { get { int o = __offset(20); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public int DeleteItemKind { get { int o = __offset(22); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int CurItemCnt { get { int o = __offset(24); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int CurUpgradePoint { get { int o = __offset(26); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  /// <summary>
  /// Slot 12, the last one, maps to vtable offset 4 + 2 * 12 = 28. A buffer whose vtable is shorter
  /// than that also yields 0 here instead of reading past the vtable.
  /// </summary>
  public int AddDurability { get { int o = __offset(28); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }

  public static Offset<GS_IMMEDIATE_COMMAND_SHIPUPGRADE_ACK> CreateGS_IMMEDIATE_COMMAND_SHIPUPGRADE_ACK(FlatBufferBuilder builder,
      int Result = 0,
      long ShipID = 0,
      int UpgradeKind = 0,
      int UpgradeLevel = 0,
      long Food = 0,
      long Iron = 0,
      long Oil = 0,
      long Silver = 0,
      long Gold = 0,
      int DeleteItemKind = 0,
      int CurItemCnt = 0,
      int CurUpgradePoint = 0,
      int AddDurability = 0) {
    // The six longs (the five amounts and ShipID) are added first, then the seven ints. Grouping
    // equal widths limits alignment padding, while the slot number in each Add method fixes what
    // the reader sees.
    builder.StartObject(13);
    GS_IMMEDIATE_COMMAND_SHIPUPGRADE_ACK.AddGold(builder, Gold);
    GS_IMMEDIATE_COMMAND_SHIPUPGRADE_ACK.AddSilver(builder, Silver);
    GS_IMMEDIATE_COMMAND_SHIPUPGRADE_ACK.AddOil(builder, Oil);
    GS_IMMEDIATE_COMMAND_SHIPUPGRADE_ACK.AddIron(builder, Iron);
    GS_IMMEDIATE_COMMAND_SHIPUPGRADE_ACK.AddFood(builder, Food);
    GS_IMMEDIATE_COMMAND_SHIPUPGRADE_ACK.AddShipID(builder, ShipID);
    GS_IMMEDIATE_COMMAND_SHIPUPGRADE_ACK.AddAddDurability(builder, AddDurability);
    GS_IMMEDIATE_COMMAND_SHIPUPGRADE_ACK.AddCurUpgradePoint(builder, CurUpgradePoint);
    GS_IMMEDIATE_COMMAND_SHIPUPGRADE_ACK.AddCurItemCnt(builder, CurItemCnt);
    GS_IMMEDIATE_COMMAND_SHIPUPGRADE_ACK.AddDeleteItemKind(builder, DeleteItemKind);
    GS_IMMEDIATE_COMMAND_SHIPUPGRADE_ACK.AddUpgradeLevel(builder, UpgradeLevel);
    GS_IMMEDIATE_COMMAND_SHIPUPGRADE_ACK.AddUpgradeKind(builder, UpgradeKind);
    GS_IMMEDIATE_COMMAND_SHIPUPGRADE_ACK.AddResult(builder, Result);
    return GS_IMMEDIATE_COMMAND_SHIPUPGRADE_ACK.EndGS_IMMEDIATE_COMMAND_SHIPUPGRADE_ACK(builder);
  }

  /// <summary>
  /// After Start, every Add call must come before End, and no other object or vector may be started
  /// in between.
  /// </summary>
  public static void StartGS_IMMEDIATE_COMMAND_SHIPUPGRADE_ACK(FlatBufferBuilder builder) { builder.StartObject(13); }
  public static void AddResult(FlatBufferBuilder builder, int Result) { builder.AddInt(0, Result, 0); }
  public static void AddShipID(FlatBufferBuilder builder, long ShipID) { builder.AddLong(1, ShipID, 0); }
  public static void AddUpgradeKind(FlatBufferBuilder builder, int UpgradeKind) { builder.AddInt(2, UpgradeKind, 0); }
  public static void AddUpgradeLevel(FlatBufferBuilder builder, int UpgradeLevel) { builder.AddInt(3, UpgradeLevel, 0); }
  public static void AddFood(FlatBufferBuilder builder, long Food) { builder.AddLong(4, Food, 0); }
  public static void AddIron(FlatBufferBuilder builder, long Iron) { builder.AddLong(5, Iron, 0); }
  public static void AddOil(FlatBufferBuilder builder, long Oil) { builder.AddLong(6, Oil, 0); }
  public static void AddSilver(FlatBufferBuilder builder, long Silver) { builder.AddLong(7, Silver, 0); }
  public static void AddGold(FlatBufferBuilder builder, long Gold) { builder.AddLong(8, Gold, 0); }
  public static void AddDeleteItemKind(FlatBufferBuilder builder, int DeleteItemKind) { builder.AddInt(9, DeleteItemKind, 0); }
  public static void AddCurItemCnt(FlatBufferBuilder builder, int CurItemCnt) { builder.AddInt(10, CurItemCnt, 0); }
  public static void AddCurUpgradePoint(FlatBufferBuilder builder, int CurUpgradePoint) { builder.AddInt(11, CurUpgradePoint, 0); }
  public static void AddAddDurability(FlatBufferBuilder builder, int AddDurability) { builder.AddInt(12, AddDurability, 0); }
  public static Offset<GS_IMMEDIATE_COMMAND_SHIPUPGRADE_ACK> EndGS_IMMEDIATE_COMMAND_SHIPUPGRADE_ACK(FlatBufferBuilder builder) {
    // EndObject writes the vtable recording which slots were set and returns the table's offset,
    // which is wrapped here in a typed Offset for Finish or for a parent table.
    int o = builder.EndObject();
    return new Offset<GS_IMMEDIATE_COMMAND_SHIPUPGRADE_ACK>(o);
  }
  /// <summary>
  /// Finish writes the root offset that GetRootAs reads back; a buffer that was never finished has
  /// no entry point.
  /// </summary>
  public static void FinishGS_IMMEDIATE_COMMAND_SHIPUPGRADE_ACKBuffer(FlatBufferBuilder builder, Offset<GS_IMMEDIATE_COMMAND_SHIPUPGRADE_ACK> offset) { builder.Finish(offset.Value); }
}


}
