/*
 * Reads and writes one FlatBuffers table of 21 scalar fields: ints, longs, one short and one
 * sbyte. Decoding starts at GetRootAs, which points a reusable accessor at the root table inside a
 * shared ByteBuffer; each property then reads its own field on demand, so nothing is copied out up
 * front. Encoding uses either the single Create call or Start, then the Add methods in any order,
 * then End, followed by Finish so the bytes carry the root offset that GetRootAs expects.
 */
namespace PROTOCOL.FLATBUFFERS
{
using FlatBuffers;

/// <summary>
/// An instance holds only the buffer reference and table position inherited from Table, so one
/// object can be re-pointed at many messages through __init without allocating.
/// </summary>
public sealed class GS_CITY_BUFF_USE_GOLD_ACK : Table {
  /// <summary>
  /// Allocates a new accessor on every call; the overload that takes obj lets a caller reuse one
  /// across many decodes.
  /// </summary>
  public static GS_CITY_BUFF_USE_GOLD_ACK GetRootAsGS_CITY_BUFF_USE_GOLD_ACK(ByteBuffer _bb) { return GetRootAsGS_CITY_BUFF_USE_GOLD_ACK(_bb, new GS_CITY_BUFF_USE_GOLD_ACK()); }
  /// <summary>
  /// The four bytes at the buffer's current Position give the root table's offset relative to that
  /// Position, so a stored 12 at Position 100 places the table at 112.
  /// </summary>
  public static GS_CITY_BUFF_USE_GOLD_ACK GetRootAsGS_CITY_BUFF_USE_GOLD_ACK(ByteBuffer _bb, GS_CITY_BUFF_USE_GOLD_ACK obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  /// <summary>
  /// Sets the table start and buffer with no checks; every getter reads relative to bb_pos, so a
  /// wrong _i produces wrong values instead of a clear error.
  /// </summary>
  public GS_CITY_BUFF_USE_GOLD_ACK __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  /// <summary>
  /// The argument to __offset is the field's vtable byte offset, 4 plus twice the field index
  /// (Result is index 0, so 4); it yields 0 when the field was never written, and the getter then
  /// returns 0, so an absent field and a stored zero read alike.
  /// </summary>
  public int Result { get { int o = __offset(4); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int ItemKind { get { int o = __offset(6); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int DisuseBuffItemKind { get { int o = __offset(8); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  /// <summary>
  /// Vtable offset 10 is field index 3 (4 + 2*3), the slot AddTARGETIDX writes; changing only one
  /// side would make reads land on a different field.
  /// </summary>
  public long TARGETIDX { get { int o = __offset(10); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public long WORKIDX { get { int o = __offset(12); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  /// <summary>
  /// A single signed byte, so only -128 to 127 survive the round trip.
  /// </summary>
  public sbyte CommandType { get { int o = __offset(14); return o != 0 ? bb.GetSbyte(o + bb_pos) : (sbyte)0; } }
  public int Kind { get { int o = __offset(16); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int Cnt { get { int o = __offset(18); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int Level { get { int o = __offset(20); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public short PosIndex { get { int o = __offset(22); return o != 0 ? bb.GetShort(o + bb_pos) : (short)0; } }
  public long Food { get { int o = __offset(24); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public long Iron { get { int o = __offset(26); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public long Oil { get { int o = __offset(28); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public long Silver { get { int o = __offset(30); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  /// <summary>
  /// Gold is field index 14, giving 4 + 2*14 = 32.
  /// </summary>
  public long Gold { get { int o = __offset(32); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public long StartTime { get { int o = __offset(34); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public long CompleteTime { get { int o = __offset(36); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public int DeleteItemKind { get { int o = __offset(38); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int CurItemCnt { get { int o = __offset(40); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public long Value1 { get { int o = __offset(42); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  /// <summary>
  /// The highest index, 20, gives offset 44 and is why the table reserves 21 slots.
  /// </summary>
  public long Value2 { get { int o = __offset(44); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }

  /// <summary>
  /// Every argument defaults to 0, and the builder skips a scalar equal to its default unless
  /// ForceDefaults is set, so omitted or zero fields take no space in the table.
  /// </summary>
  public static Offset<GS_CITY_BUFF_USE_GOLD_ACK> CreateGS_CITY_BUFF_USE_GOLD_ACK(FlatBufferBuilder builder,
      int Result = 0,
      int ItemKind = 0,
      int DisuseBuffItemKind = 0,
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
    // The slot count 21 must cover field index 20, the largest one passed to an Add method.
    builder.StartObject(21);
    // Fields go in from the 8-byte longs down to the 4-byte ints, the short and finally the sbyte,
    // which keeps alignment padding low; the order does not change field indices, which each Add
    // method fixes.
    GS_CITY_BUFF_USE_GOLD_ACK.AddValue2(builder, Value2);
    GS_CITY_BUFF_USE_GOLD_ACK.AddValue1(builder, Value1);
    GS_CITY_BUFF_USE_GOLD_ACK.AddCompleteTime(builder, CompleteTime);
    GS_CITY_BUFF_USE_GOLD_ACK.AddStartTime(builder, StartTime);
    GS_CITY_BUFF_USE_GOLD_ACK.AddGold(builder, Gold);
    GS_CITY_BUFF_USE_GOLD_ACK.AddSilver(builder, Silver);
    GS_CITY_BUFF_USE_GOLD_ACK.AddOil(builder, Oil);
    GS_CITY_BUFF_USE_GOLD_ACK.AddIron(builder, Iron);
    GS_CITY_BUFF_USE_GOLD_ACK.AddFood(builder, Food);
    GS_CITY_BUFF_USE_GOLD_ACK.AddWORKIDX(builder, WORKIDX);
    GS_CITY_BUFF_USE_GOLD_ACK.AddTARGETIDX(builder, TARGETIDX);
    GS_CITY_BUFF_USE_GOLD_ACK.AddCurItemCnt(builder, CurItemCnt);
    GS_CITY_BUFF_USE_GOLD_ACK.AddDeleteItemKind(builder, DeleteItemKind);
    GS_CITY_BUFF_USE_GOLD_ACK.AddLevel(builder, Level);
    GS_CITY_BUFF_USE_GOLD_ACK.AddCnt(builder, Cnt);
    GS_CITY_BUFF_USE_GOLD_ACK.AddKind(builder, Kind);
    GS_CITY_BUFF_USE_GOLD_ACK.AddDisuseBuffItemKind(builder, DisuseBuffItemKind);
    GS_CITY_BUFF_USE_GOLD_ACK.AddItemKind(builder, ItemKind);
    GS_CITY_BUFF_USE_GOLD_ACK.AddResult(builder, Result);
    GS_CITY_BUFF_USE_GOLD_ACK.AddPosIndex(builder, PosIndex);
    GS_CITY_BUFF_USE_GOLD_ACK.AddCommandType(builder, CommandType);
    return GS_CITY_BUFF_USE_GOLD_ACK.EndGS_CITY_BUFF_USE_GOLD_ACK(builder);
  }

  /// <summary>
  /// Manual path: call this, then the needed Add methods, then End; another table cannot be started
  /// before End returns.
  /// </summary>
  public static void StartGS_CITY_BUFF_USE_GOLD_ACK(FlatBufferBuilder builder) { builder.StartObject(21); }
  /// <summary>
  /// Slot 0 with default 0: a Result of 0 is left out of the buffer and reads back as 0 through the
  /// default path.
  /// </summary>
  public static void AddResult(FlatBufferBuilder builder, int Result) { builder.AddInt(0, Result, 0); }
  public static void AddItemKind(FlatBufferBuilder builder, int ItemKind) { builder.AddInt(1, ItemKind, 0); }
  public static void AddDisuseBuffItemKind(FlatBufferBuilder builder, int DisuseBuffItemKind) { builder.AddInt(2, DisuseBuffItemKind, 0); }
  public static void AddTARGETIDX(FlatBufferBuilder builder, long TARGETIDX) { builder.AddLong(3, TARGETIDX, 0); }
  public static void AddWORKIDX(FlatBufferBuilder builder, long WORKIDX) { builder.AddLong(4, WORKIDX, 0); }
  public static void AddCommandType(FlatBufferBuilder builder, sbyte CommandType) { builder.AddSbyte(5, CommandType, 0); }
  public static void AddKind(FlatBufferBuilder builder, int Kind) { builder.AddInt(6, Kind, 0); }
  public static void AddCnt(FlatBufferBuilder builder, int Cnt) { builder.AddInt(7, Cnt, 0); }
  public static void AddLevel(FlatBufferBuilder builder, int Level) { builder.AddInt(8, Level, 0); }
  public static void AddPosIndex(FlatBufferBuilder builder, short PosIndex) { builder.AddShort(9, PosIndex, 0); }
  public static void AddFood(FlatBufferBuilder builder, long Food) { builder.AddLong(10, Food, 0); }
  public static void AddIron(FlatBufferBuilder builder, long Iron) { builder.AddLong(11, Iron, 0); }
  public static void AddOil(FlatBufferBuilder builder, long Oil) { builder.AddLong(12, Oil, 0); }
  public static void AddSilver(FlatBufferBuilder builder, long Silver) { builder.AddLong(13, Silver, 0); }
  public static void AddGold(FlatBufferBuilder builder, long Gold) { builder.AddLong(14, Gold, 0); }
  public static void AddStartTime(FlatBufferBuilder builder, long StartTime) { builder.AddLong(15, StartTime, 0); }
  public static void AddCompleteTime(FlatBufferBuilder builder, long CompleteTime) { builder.AddLong(16, CompleteTime, 0); }
  public static void AddDeleteItemKind(FlatBufferBuilder builder, int DeleteItemKind) { builder.AddInt(17, DeleteItemKind, 0); }
  public static void AddCurItemCnt(FlatBufferBuilder builder, int CurItemCnt) { builder.AddInt(18, CurItemCnt, 0); }
  public static void AddValue1(FlatBufferBuilder builder, long Value1) { builder.AddLong(19, Value1, 0); }
  public static void AddValue2(FlatBufferBuilder builder, long Value2) { builder.AddLong(20, Value2, 0); }
  /// <summary>
  /// EndObject writes the vtable and returns the table's position counted from the end of the
  /// buffer; wrapping it in a typed Offset keeps it from being passed where a different table is
  /// expected.
  /// </summary>
  public static Offset<GS_CITY_BUFF_USE_GOLD_ACK> EndGS_CITY_BUFF_USE_GOLD_ACK(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_CITY_BUFF_USE_GOLD_ACK>(o);
  }
  /// <summary>
  /// Writes the root offset that GetRootAs reads back; call it once, after End, when this table is
  /// the message root.
  /// </summary>
  public static void FinishGS_CITY_BUFF_USE_GOLD_ACKBuffer(FlatBufferBuilder builder, Offset<GS_CITY_BUFF_USE_GOLD_ACK> offset) { builder.Finish(offset.Value); }
};
}
