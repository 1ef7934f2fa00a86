/*
 * Reads and writes a 19-field FlatBuffers table whose fields match GS_CITY_BUFF_USE_GOLD_ACK
 * without ItemKind and DisuseBuffItemKind, so every later field sits two indices lower. The two
 * layouts are therefore not interchangeable: reading these bytes with the other accessor would
 * take TARGETIDX from the slot the other table uses for ItemKind. Decoding goes through GetRootAs
 * and on-demand getters; encoding through Create, or Start, Add and End, then Finish.
 */
namespace PROTOCOL.FLATBUFFERS
{
using FlatBuffers;

/// <summary>
/// Holds only the inherited buffer and position, so a single instance can decode many messages
/// through __init.
/// </summary>
public sealed class GS_COMMAND_ACCELERATION_ACK : Table {
  public static GS_COMMAND_ACCELERATION_ACK GetRootAsGS_COMMAND_ACCELERATION_ACK(ByteBuffer _bb) { return GetRootAsGS_COMMAND_ACCELERATION_ACK(_bb, new GS_COMMAND_ACCELERATION_ACK()); }
  /// <summary>
  /// Reads the root offset stored at the buffer's Position and adds that Position to find the table
  /// start.
  /// </summary>
  public static GS_COMMAND_ACCELERATION_ACK GetRootAsGS_COMMAND_ACCELERATION_ACK(ByteBuffer _bb, GS_COMMAND_ACCELERATION_ACK obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_COMMAND_ACCELERATION_ACK __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public int Result { get { int o = __offset(4); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  /// <summary>
  /// Vtable offset 6 is field index 1; in the buff acknowledgement table the same offset is
  /// ItemKind.
  /// </summary>
  public long TARGETIDX { get { int o = __offset(6); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public long WORKIDX { get { int o = __offset(8); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  /// <summary>
  /// The only 1-byte field, holding -128 to 127.
  /// </summary>
  public sbyte CommandType { get { int o = __offset(10); return o != 0 ? bb.GetSbyte(o + bb_pos) : (sbyte)0; } }
  public int Kind { get { int o = __offset(12); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int Cnt { get { int o = __offset(14); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int Level { get { int o = __offset(16); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  /// <summary>
  /// A 16-bit field, so values outside -32768 to 32767 cannot be carried.
  /// </summary>
  public short PosIndex { get { int o = __offset(18); return o != 0 ? bb.GetShort(o + bb_pos) : (short)0; } }
  public long Food { get { int o = __offset(20); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public long Iron { get { int o = __offset(22); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public long Oil { get { int o = __offset(24); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public long Silver { get { int o = __offset(26); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public long Gold { get { int o = __offset(28); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public long StartTime { get { int o = __offset(30); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public long CompleteTime { get { int o = __offset(32); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public int DeleteItemKind { get { int o = __offset(34); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int CurItemCnt { get { int o = __offset(36); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public long Value1 { get { int o = __offset(38); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  /// <summary>
  /// Field index 18 gives 4 + 2*18 = 40, the highest offset, which is why 19 slots are reserved.
  /// </summary>
  public long Value2 { get { int o = __offset(40); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }

  /// <summary>
  /// Zero defaults let callers omit fields; zero values are skipped by the builder unless
  /// ForceDefaults is set, and they read back as 0 either way.
  /// </summary>
  public static Offset<GS_COMMAND_ACCELERATION_ACK> CreateGS_COMMAND_ACCELERATION_ACK(FlatBufferBuilder builder,
      int Result = 0,
      long TARGETIDX = 0,
      long WORKIDX = 0,
      sbyte CommandType = 0,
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
    // The slot count must stay at 19 to cover field index 18.
    builder.StartObject(19);
    // Longs are written first, then the ints, then the short and the sbyte, so larger values need
    // little alignment padding.
    GS_COMMAND_ACCELERATION_ACK.AddValue2(builder, Value2);
    GS_COMMAND_ACCELERATION_ACK.AddValue1(builder, Value1);
    GS_COMMAND_ACCELERATION_ACK.AddCompleteTime(builder, CompleteTime);
    GS_COMMAND_ACCELERATION_ACK.AddStartTime(builder, StartTime);
    GS_COMMAND_ACCELERATION_ACK.AddGold(builder, Gold);
    GS_COMMAND_ACCELERATION_ACK.AddSilver(builder, Silver);
    GS_COMMAND_ACCELERATION_ACK.AddOil(builder, Oil);
    GS_COMMAND_ACCELERATION_ACK.AddIron(builder, Iron);
    GS_COMMAND_ACCELERATION_ACK.AddFood(builder, Food);
    GS_COMMAND_ACCELERATION_ACK.AddWORKIDX(builder, WORKIDX);
    GS_COMMAND_ACCELERATION_ACK.AddTARGETIDX(builder, TARGETIDX);
    GS_COMMAND_ACCELERATION_ACK.AddCurItemCnt(builder, CurItemCnt);
    GS_COMMAND_ACCELERATION_ACK.AddDeleteItemKind(builder, DeleteItemKind);
    GS_COMMAND_ACCELERATION_ACK.AddLevel(builder, Level);
    GS_COMMAND_ACCELERATION_ACK.AddCnt(builder, Cnt);
    GS_COMMAND_ACCELERATION_ACK.AddKind(builder, Kind);
    // Result sits at index 0 but is added late with the other ints, because only size, not index,
    // decides the write order here.
    GS_COMMAND_ACCELERATION_ACK.AddResult(builder, Result);
    GS_COMMAND_ACCELERATION_ACK.AddPosIndex(builder, PosIndex);
    GS_COMMAND_ACCELERATION_ACK.AddCommandType(builder, CommandType);
    return GS_COMMAND_ACCELERATION_ACK.EndGS_COMMAND_ACCELERATION_ACK(builder);
  }

  /// <summary>
  /// Starts a table by hand; follow with Add calls and End before starting any other table.
  /// </summary>
  public static void StartGS_COMMAND_ACCELERATION_ACK(FlatBufferBuilder builder) { builder.StartObject(19); }
  /// <summary>
  /// Slot 0 with default 0, so a Result of 0 is not stored.
  /// </summary>
  public static void AddResult(FlatBufferBuilder builder, int Result) { builder.AddInt(0, Result, 0); }
  public static void AddTARGETIDX(FlatBufferBuilder builder, long TARGETIDX) { builder.AddLong(1, TARGETIDX, 0); }
  public static void AddWORKIDX(FlatBufferBuilder builder, long WORKIDX) { builder.AddLong(2, WORKIDX, 0); }
  public static void AddCommandType(FlatBufferBuilder builder, sbyte CommandType) { builder.AddSbyte(3, CommandType, 0); }
  public static void AddKind(FlatBufferBuilder builder, int Kind) { builder.AddInt(4, Kind, 0); }
  public static void AddCnt(FlatBufferBuilder builder, int Cnt) { builder.AddInt(5, Cnt, 0); }
  public static void AddLevel(FlatBufferBuilder builder, int Level) { builder.AddInt(6, Level, 0); }
  public static void AddPosIndex(FlatBufferBuilder builder, short PosIndex) { builder.AddShort(7, PosIndex, 0); }
  public static void AddFood(FlatBufferBuilder builder, long Food) { builder.AddLong(8, Food, 0); }
  public static void AddIron(FlatBufferBuilder builder, long Iron) { builder.AddLong(9, Iron, 0); }
  public static void AddOil(FlatBufferBuilder builder, long Oil) { builder.AddLong(10, Oil, 0); }
  public static void AddSilver(FlatBufferBuilder builder, long Silver) { builder.AddLong(11, Silver, 0); }
  public static void AddGold(FlatBufferBuilder builder, long Gold) { builder.AddLong(12, Gold, 0); }
  public static void AddStartTime(FlatBufferBuilder builder, long StartTime) { builder.AddLong(13, StartTime, 0); }
  public static void AddCompleteTime(FlatBufferBuilder builder, long CompleteTime) { builder.AddLong(14, CompleteTime, 0); }
  public static void AddDeleteItemKind(FlatBufferBuilder builder, int DeleteItemKind) { builder.AddInt(15, DeleteItemKind, 0); }
  public static void AddCurItemCnt(FlatBufferBuilder builder, int CurItemCnt) { builder.AddInt(16, CurItemCnt, 0); }
  public static void AddValue1(FlatBufferBuilder builder, long Value1) { builder.AddLong(17, Value1, 0); }
  public static void AddValue2(FlatBufferBuilder builder, long Value2) { builder.AddLong(18, Value2, 0); }
  /// <summary>
  /// Closes the table opened by Start or Create and returns its typed offset.
  /// </summary>
  public static Offset<GS_COMMAND_ACCELERATION_ACK> EndGS_COMMAND_ACCELERATION_ACK(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_COMMAND_ACCELERATION_ACK>(o);
  }
  /// <summary>
  /// Records the table as the buffer root so GetRootAs can find it; call once, after End.
  /// </summary>
  public static void FinishGS_COMMAND_ACCELERATION_ACKBuffer(FlatBufferBuilder builder, Offset<GS_COMMAND_ACCELERATION_ACK> offset) { builder.Finish(offset.Value); }
};
}
