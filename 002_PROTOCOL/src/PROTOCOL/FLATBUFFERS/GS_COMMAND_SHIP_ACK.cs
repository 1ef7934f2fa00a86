/*
 * Reads and writes one FlatBuffers table of nineteen scalar fields: eleven longs, six ints, one
 * short and one sbyte, with no strings, vectors or nested tables. Reading starts at
 * GetRootAsGS_COMMAND_SHIP_ACK, which follows the buffer's root offset and binds a wrapper. Each
 * property then finds its field through the table's vtable and reads it straight from the buffer
 * on every access, so later changes to those bytes show through. Writing goes through
 * CreateGS_COMMAND_SHIP_ACK in one call, or through StartGS_COMMAND_SHIP_ACK, any Add methods and
 * EndGS_COMMAND_SHIP_ACK. FinishGS_COMMAND_SHIP_ACKBuffer then marks the table as the buffer's
 * root.
 */
namespace PROTOCOL.FLATBUFFERS
{

using global::System;
using global::FlatBuffers;

public sealed class GS_COMMAND_SHIP_ACK : Table {
  /// <summary>
  /// Allocates a fresh wrapper on every call; the two-argument overload lets one instance be reused
  /// across many messages.
  /// </summary>
  public static GS_COMMAND_SHIP_ACK GetRootAsGS_COMMAND_SHIP_ACK(ByteBuffer _bb) { return GetRootAsGS_COMMAND_SHIP_ACK(_bb, new GS_COMMAND_SHIP_ACK()); }
  /// <summary>
  /// The int at the buffer's Position is the root offset, counted from that Position; for example,
  /// Position 4 holding 16 puts the table at byte 20. No type tag is read, so the buffer must hold
  /// this table at Position.
  /// </summary>
  public static GS_COMMAND_SHIP_ACK GetRootAsGS_COMMAND_SHIP_ACK(ByteBuffer _bb, GS_COMMAND_SHIP_ACK obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  /// <summary>
  /// Rebinds this instance to a table start and buffer and returns it, so one wrapper can be
  /// pointed at successive messages without allocating.
  /// </summary>
  public GS_COMMAND_SHIP_ACK __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  /// <summary>
  /// Each accessor passes its vtable slot, 4 plus twice the field index (Result is index 0, so slot
  /// 4), to __offset. That call yields 0 when the writer left the field out, so an absent field and
  /// a stored 0 read back the same.
  /// </summary>
  public int Result { get { int o = __offset(4); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public long TARGETIDX { get { int o = __offset(6); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public long WORKIDX { get { int o = __offset(8); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  /// <summary>
  /// One signed byte, so only -128 to 127 can be carried.
  /// </summary>
  public sbyte CommandType { get { int o = __offset(10); return o != 0 ? bb.GetSbyte(o + bb_pos) : (sbyte)0; } }
  public int Kind { get { int o = __offset(12); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int Cnt { get { int o = __offset(14); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int Level { get { int o = __offset(16); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  /// <summary>
  /// A 16-bit value, range -32768 to 32767.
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
  /// The last field is index 18, at slot 4 + 2*18 = 40, which matches the 19 fields reserved by
  /// StartObject.
  /// </summary>
  public long Value2 { get { int o = __offset(40); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }

  public static Offset<GS_COMMAND_SHIP_ACK> CreateGS_COMMAND_SHIP_ACK(FlatBufferBuilder builder,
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
    // Reserves vtable room for field indices 0 to 18; an Add with a higher index would fall
    // outside it.
    builder.StartObject(19);
    // Values go in by size: the 8-byte longs first, then the 4-byte ints, the short and the sbyte,
    // so each lands on its natural alignment with little padding. Call order does not change the
    // index a value is stored under.
    GS_COMMAND_SHIP_ACK.AddValue2(builder, Value2);
    GS_COMMAND_SHIP_ACK.AddValue1(builder, Value1);
    GS_COMMAND_SHIP_ACK.AddCompleteTime(builder, CompleteTime);
    GS_COMMAND_SHIP_ACK.AddStartTime(builder, StartTime);
    GS_COMMAND_SHIP_ACK.AddGold(builder, Gold);
    GS_COMMAND_SHIP_ACK.AddSilver(builder, Silver);
    GS_COMMAND_SHIP_ACK.AddOil(builder, Oil);
    GS_COMMAND_SHIP_ACK.AddIron(builder, Iron);
    GS_COMMAND_SHIP_ACK.AddFood(builder, Food);
    GS_COMMAND_SHIP_ACK.AddWORKIDX(builder, WORKIDX);
    GS_COMMAND_SHIP_ACK.AddTARGETIDX(builder, TARGETIDX);
    GS_COMMAND_SHIP_ACK.AddCurItemCnt(builder, CurItemCnt);
    GS_COMMAND_SHIP_ACK.AddDeleteItemKind(builder, DeleteItemKind);
    GS_COMMAND_SHIP_ACK.AddLevel(builder, Level);
    GS_COMMAND_SHIP_ACK.AddCnt(builder, Cnt);
    GS_COMMAND_SHIP_ACK.AddKind(builder, Kind);
    GS_COMMAND_SHIP_ACK.AddResult(builder, Result);
    GS_COMMAND_SHIP_ACK.AddPosIndex(builder, PosIndex);
    GS_COMMAND_SHIP_ACK.AddCommandType(builder, CommandType);
    return GS_COMMAND_SHIP_ACK.EndGS_COMMAND_SHIP_ACK(builder);
  }

  /// <summary>
  /// Manual building must run Start, then any Add calls, then End, with no other object opened in
  /// between, because the builder keeps one open object at a time.
  /// </summary>
  public static void StartGS_COMMAND_SHIP_ACK(FlatBufferBuilder builder) { builder.StartObject(19); }
  /// <summary>
  /// With a default of 0, the builder writes nothing for a zero value unless its ForceDefaults is
  /// on; readers then see an empty slot and return 0.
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
  public static Offset<GS_COMMAND_SHIP_ACK> EndGS_COMMAND_SHIP_ACK(FlatBufferBuilder builder) {
    // EndObject writes or shares the vtable for the fields added since StartObject and returns the
    // table's position, measured from the end of the buffer.
    int o = builder.EndObject();
    return new Offset<GS_COMMAND_SHIP_ACK>(o);
  }
  /// <summary>
  /// Writes the root offset that GetRootAsGS_COMMAND_SHIP_ACK reads back; without it the bytes have
  /// no entry point for a reader.
  /// </summary>
  public static void FinishGS_COMMAND_SHIP_ACKBuffer(FlatBufferBuilder builder, Offset<GS_COMMAND_SHIP_ACK> offset) { builder.Finish(offset.Value); }
};


}
