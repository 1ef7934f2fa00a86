/*
 * Reads and writes the ship upgrade acknowledgement table of eighteen scalar fields through a
 * FlatBufferBuilder and a ByteBuffer. Writers use either CreateGS_COMMAND_SHIP_UPGRADE_ACK or
 * Start, Add and End, then Finish; readers go through GetRootAsGS_COMMAND_SHIP_UPGRADE_ACK and
 * per-field getters. The field set matches GS_COMMAND_SHIP_TYPE_ACK without CommandType. Every
 * field after WORKIDX therefore sits one index lower, so Kind is slot 10 here and slot 12 there,
 * and a buffer must be read with the class that wrote it.
 */
namespace PROTOCOL.FLATBUFFERS
{

using global::System;
using global::FlatBuffers;

public sealed class GS_COMMAND_SHIP_UPGRADE_ACK : Table {
  /// <summary>
  /// Allocates a fresh wrapper; the overload that takes an object reuses it instead.
  /// </summary>
  public static GS_COMMAND_SHIP_UPGRADE_ACK GetRootAsGS_COMMAND_SHIP_UPGRADE_ACK(ByteBuffer _bb) { return GetRootAsGS_COMMAND_SHIP_UPGRADE_ACK(_bb, new GS_COMMAND_SHIP_UPGRADE_ACK()); }
  /// <summary>
  /// Adds the offset stored at the buffer's Position to that Position to locate the root table.
  /// </summary>
  public static GS_COMMAND_SHIP_UPGRADE_ACK GetRootAsGS_COMMAND_SHIP_UPGRADE_ACK(ByteBuffer _bb, GS_COMMAND_SHIP_UPGRADE_ACK obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  /// <summary>
  /// bb_pos is the base every getter adds its field offset to.
  /// </summary>
  public GS_COMMAND_SHIP_UPGRADE_ACK __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  /// <summary>
  /// A missing vtable entry makes __offset return 0, and then the getter returns the default 0.
  /// Zeros are never written by the Add methods, so they read back through this path.
  /// </summary>
  public int Result { get { int o = __offset(4); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public long TARGETIDX { get { int o = __offset(6); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public long WORKIDX { get { int o = __offset(8); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  /// <summary>
  /// Slot 10 is field index 3 (4 + 2 × 3), the index AddKind uses in this table.
  /// </summary>
  public int Kind { get { int o = __offset(10); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int Cnt { get { int o = __offset(12); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int Level { get { int o = __offset(14); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public short PosIndex { get { int o = __offset(16); return o != 0 ? bb.GetShort(o + bb_pos) : (short)0; } }
  public long Food { get { int o = __offset(18); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public long Iron { get { int o = __offset(20); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public long Oil { get { int o = __offset(22); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public long Silver { get { int o = __offset(24); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public long Gold { get { int o = __offset(26); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public long StartTime { get { int o = __offset(28); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public long CompleteTime { get { int o = __offset(30); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public int DeleteItemKind { get { int o = __offset(32); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int CurItemCnt { get { int o = __offset(34); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public long Value1 { get { int o = __offset(36); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  /// <summary>
  /// Slot 38 is field index 17, the last one, matching StartObject(18).
  /// </summary>
  public long Value2 { get { int o = __offset(38); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }

  /// <summary>
  /// Builds the table in one call; parameters left at 0 are omitted from the buffer.
  /// </summary>
  public static Offset<GS_COMMAND_SHIP_UPGRADE_ACK> CreateGS_COMMAND_SHIP_UPGRADE_ACK(FlatBufferBuilder builder,
      int Result = 0,
      long TARGETIDX = 0,
      long WORKIDX = 0,
      int Kind = 0,
      int Cnt = 0,
      int Level = 0,
      short PosIndex = 0,
      long Food = 0,
      long Iron = 0,
      long Oil = 0,
      long Silver = 0,
      long Gold = 0,
      long StartTime = 0,
      long CompleteTime = 0,
      int DeleteItemKind = 0,
      int CurItemCnt = 0,
      long Value1 = 0,
      long Value2 = 0) {
    // The count must be at least the highest index added plus one: 17 + 1 = 18.
    builder.StartObject(18);
    // Longs are added first, then the ints, then the short, which limits alignment padding. Add
    // order does not affect indexes or what readers see.
    GS_COMMAND_SHIP_UPGRADE_ACK.AddValue2(builder, Value2);
    GS_COMMAND_SHIP_UPGRADE_ACK.AddValue1(builder, Value1);
    GS_COMMAND_SHIP_UPGRADE_ACK.AddCompleteTime(builder, CompleteTime);
    GS_COMMAND_SHIP_UPGRADE_ACK.AddStartTime(builder, StartTime);
    GS_COMMAND_SHIP_UPGRADE_ACK.AddGold(builder, Gold);
    GS_COMMAND_SHIP_UPGRADE_ACK.AddSilver(builder, Silver);
    GS_COMMAND_SHIP_UPGRADE_ACK.AddOil(builder, Oil);
    GS_COMMAND_SHIP_UPGRADE_ACK.AddIron(builder, Iron);
    GS_COMMAND_SHIP_UPGRADE_ACK.AddFood(builder, Food);
    GS_COMMAND_SHIP_UPGRADE_ACK.AddWORKIDX(builder, WORKIDX);
    GS_COMMAND_SHIP_UPGRADE_ACK.AddTARGETIDX(builder, TARGETIDX);
    GS_COMMAND_SHIP_UPGRADE_ACK.AddCurItemCnt(builder, CurItemCnt);
    GS_COMMAND_SHIP_UPGRADE_ACK.AddDeleteItemKind(builder, DeleteItemKind);
    GS_COMMAND_SHIP_UPGRADE_ACK.AddLevel(builder, Level);
    GS_COMMAND_SHIP_UPGRADE_ACK.AddCnt(builder, Cnt);
    GS_COMMAND_SHIP_UPGRADE_ACK.AddKind(builder, Kind);
    GS_COMMAND_SHIP_UPGRADE_ACK.AddResult(builder, Result);
    GS_COMMAND_SHIP_UPGRADE_ACK.AddPosIndex(builder, PosIndex);
    return GS_COMMAND_SHIP_UPGRADE_ACK.EndGS_COMMAND_SHIP_UPGRADE_ACK(builder);
  }

  /// <summary>
  /// Opens the table for stepwise building; nothing else may be started before
  /// EndGS_COMMAND_SHIP_UPGRADE_ACK.
  /// </summary>
  public static void StartGS_COMMAND_SHIP_UPGRADE_ACK(FlatBufferBuilder builder) { builder.StartObject(18); }
  public static void AddResult(FlatBufferBuilder builder, int Result) { builder.AddInt(0, Result, 0); }
  public static void AddTARGETIDX(FlatBufferBuilder builder, long TARGETIDX) { builder.AddLong(1, TARGETIDX, 0); }
  public static void AddWORKIDX(FlatBufferBuilder builder, long WORKIDX) { builder.AddLong(2, WORKIDX, 0); }
  public static void AddKind(FlatBufferBuilder builder, int Kind) { builder.AddInt(3, Kind, 0); }
  public static void AddCnt(FlatBufferBuilder builder, int Cnt) { builder.AddInt(4, Cnt, 0); }
  public static void AddLevel(FlatBufferBuilder builder, int Level) { builder.AddInt(5, Level, 0); }
  /// <summary>
  /// PosIndex is index 6 here, where GS_COMMAND_SHIP_TYPE_ACK uses 7; the two writers are not
  /// interchangeable.
  /// </summary>
  public static void AddPosIndex(FlatBufferBuilder builder, short PosIndex) { builder.AddShort(6, PosIndex, 0); }
  public static void AddFood(FlatBufferBuilder builder, long Food) { builder.AddLong(7, Food, 0); }
  public static void AddIron(FlatBufferBuilder builder, long Iron) { builder.AddLong(8, Iron, 0); }
  public static void AddOil(FlatBufferBuilder builder, long Oil) { builder.AddLong(9, Oil, 0); }
  public static void AddSilver(FlatBufferBuilder builder, long Silver) { builder.AddLong(10, Silver, 0); }
  public static void AddGold(FlatBufferBuilder builder, long Gold) { builder.AddLong(11, Gold, 0); }
  public static void AddStartTime(FlatBufferBuilder builder, long StartTime) { builder.AddLong(12, StartTime, 0); }
  public static void AddCompleteTime(FlatBufferBuilder builder, long CompleteTime) { builder.AddLong(13, CompleteTime, 0); }
  public static void AddDeleteItemKind(FlatBufferBuilder builder, int DeleteItemKind) { builder.AddInt(14, DeleteItemKind, 0); }
  public static void AddCurItemCnt(FlatBufferBuilder builder, int CurItemCnt) { builder.AddInt(15, CurItemCnt, 0); }
  public static void AddValue1(FlatBufferBuilder builder, long Value1) { builder.AddLong(16, Value1, 0); }
  public static void AddValue2(FlatBufferBuilder builder, long Value2) { builder.AddLong(17, Value2, 0); }
  /// <summary>
  /// EndObject writes the vtable and returns an offset that is meaningful only inside this builder.
  /// </summary>
  public static Offset<GS_COMMAND_SHIP_UPGRADE_ACK> EndGS_COMMAND_SHIP_UPGRADE_ACK(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_COMMAND_SHIP_UPGRADE_ACK>(o);
  }
  /// <summary>
  /// Writes the root offset read by GetRootAsGS_COMMAND_SHIP_UPGRADE_ACK; call it after End.
  /// </summary>
  public static void FinishGS_COMMAND_SHIP_UPGRADE_ACKBuffer(FlatBufferBuilder builder, Offset<GS_COMMAND_SHIP_UPGRADE_ACK> offset) { builder.Finish(offset.Value); }
}


}
