/*
 * Reads and writes one FlatBuffers table of nineteen scalar fields for the ship-type command
 * acknowledgement. On the writing side, the fields are laid into a FlatBufferBuilder in one of two
 * ways: a single CreateGS_COMMAND_SHIP_TYPE_ACK call, or Start, then any Add calls, then End.
 * Finish is called last so the buffer begins with a root offset. On the reading side,
 * GetRootAsGS_COMMAND_SHIP_TYPE_ACK follows that root offset to the table, and each property
 * getter decodes its field from the buffer only when asked. The field index in each Add method and
 * the vtable slot in the matching getter must stay paired as slot = 4 + 2 × index.
 */
namespace PROTOCOL.FLATBUFFERS
{

using global::System;
using global::FlatBuffers;

public sealed class GS_COMMAND_SHIP_TYPE_ACK : Table {
  /// <summary>
  /// Allocates a new wrapper on every call; the two-argument overload lets a caller reuse one
  /// wrapper across messages.
  /// </summary>
  public static GS_COMMAND_SHIP_TYPE_ACK GetRootAsGS_COMMAND_SHIP_TYPE_ACK(ByteBuffer _bb) { return GetRootAsGS_COMMAND_SHIP_TYPE_ACK(_bb, new GS_COMMAND_SHIP_TYPE_ACK()); }
  /// <summary>
  /// The four bytes at the buffer's Position hold an offset to the root table, added to Position
  /// itself. For example, Position 0 with a stored 12 puts the table at byte 12. This is only
  /// meaningful on a buffer finished with FinishGS_COMMAND_SHIP_TYPE_ACKBuffer.
  /// </summary>
  public static GS_COMMAND_SHIP_TYPE_ACK GetRootAsGS_COMMAND_SHIP_TYPE_ACK(ByteBuffer _bb, GS_COMMAND_SHIP_TYPE_ACK obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  /// <summary>
  /// Every getter addresses its field relative to bb_pos, so re-initialising the same object
  /// retargets it to another table without allocating.
  /// </summary>
  public GS_COMMAND_SHIP_TYPE_ACK __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  /// <summary>
  /// Each getter asks the vtable for its slot, and __offset gives 0 when the field was not written.
  /// The Add methods skip values equal to their default 0, so a stored zero and a missing field
  /// both read back as 0. Slot 4 is field index 0, the index AddResult writes.
  /// </summary>
  public int Result { get { int o = __offset(4); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public long TARGETIDX { get { int o = __offset(6); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public long WORKIDX { get { int o = __offset(8); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  /// <summary>
  /// Slot 10 is field index 3 (4 + 2 × 3), the index AddCommandType uses; the sbyte is read as a
  /// single byte.
  /// </summary>
  public sbyte CommandType { get { int o = __offset(10); return o != 0 ? bb.GetSbyte(o + bb_pos) : (sbyte)0; } }
  public int Kind { get { int o = __offset(12); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int Cnt { get { int o = __offset(14); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int Level { get { int o = __offset(16); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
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
  /// Slot 40 is field index 18, the highest one, which is why both StartObject calls reserve 19
  /// fields.
  /// </summary>
  public long Value2 { get { int o = __offset(40); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }

  /// <summary>
  /// Builds the whole table in one call. Any parameter left at 0 is not stored, so a reader sees it
  /// as absent and gets 0.
  /// </summary>
  public static Offset<GS_COMMAND_SHIP_TYPE_ACK> CreateGS_COMMAND_SHIP_TYPE_ACK(FlatBufferBuilder builder,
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
    // The count must cover the highest field index added, 18; a smaller count would leave Value2's
    // index outside the vtable being built.
    builder.StartObject(19);
    // Fields are added from the 8-byte longs down through the ints, the short and the sbyte, which
    // keeps alignment padding small. Call order does not change the field indexes, so readers are
    // unaffected by it.
    GS_COMMAND_SHIP_TYPE_ACK.AddValue2(builder, Value2);
    GS_COMMAND_SHIP_TYPE_ACK.AddValue1(builder, Value1);
    GS_COMMAND_SHIP_TYPE_ACK.AddCompleteTime(builder, CompleteTime);
    GS_COMMAND_SHIP_TYPE_ACK.AddStartTime(builder, StartTime);
    GS_COMMAND_SHIP_TYPE_ACK.AddGold(builder, Gold);
    GS_COMMAND_SHIP_TYPE_ACK.AddSilver(builder, Silver);
    GS_COMMAND_SHIP_TYPE_ACK.AddOil(builder, Oil);
    GS_COMMAND_SHIP_TYPE_ACK.AddIron(builder, Iron);
    GS_COMMAND_SHIP_TYPE_ACK.AddFood(builder, Food);
    GS_COMMAND_SHIP_TYPE_ACK.AddWORKIDX(builder, WORKIDX);
    GS_COMMAND_SHIP_TYPE_ACK.AddTARGETIDX(builder, TARGETIDX);
    GS_COMMAND_SHIP_TYPE_ACK.AddCurItemCnt(builder, CurItemCnt);
    GS_COMMAND_SHIP_TYPE_ACK.AddDeleteItemKind(builder, DeleteItemKind);
    GS_COMMAND_SHIP_TYPE_ACK.AddLevel(builder, Level);
    GS_COMMAND_SHIP_TYPE_ACK.AddCnt(builder, Cnt);
    GS_COMMAND_SHIP_TYPE_ACK.AddKind(builder, Kind);
    GS_COMMAND_SHIP_TYPE_ACK.AddResult(builder, Result);
    GS_COMMAND_SHIP_TYPE_ACK.AddPosIndex(builder, PosIndex);
    GS_COMMAND_SHIP_TYPE_ACK.AddCommandType(builder, CommandType);
    return GS_COMMAND_SHIP_TYPE_ACK.EndGS_COMMAND_SHIP_TYPE_ACK(builder);
  }

  /// <summary>
  /// Opens the table for the stepwise path; no other table or vector may be started until
  /// EndGS_COMMAND_SHIP_TYPE_ACK closes it.
  /// </summary>
  public static void StartGS_COMMAND_SHIP_TYPE_ACK(FlatBufferBuilder builder) { builder.StartObject(19); }
  /// <summary>
  /// The last argument is the default; a Result of 0 is skipped, leaving the field absent.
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
  /// EndObject writes the vtable and returns the table's position counted from the end of the
  /// builder's data. The resulting Offset only has meaning inside the same builder.
  /// </summary>
  public static Offset<GS_COMMAND_SHIP_TYPE_ACK> EndGS_COMMAND_SHIP_TYPE_ACK(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_COMMAND_SHIP_TYPE_ACK>(o);
  }
  /// <summary>
  /// Writes the root offset that GetRootAsGS_COMMAND_SHIP_TYPE_ACK later reads; it goes after End,
  /// on the outermost table only.
  /// </summary>
  public static void FinishGS_COMMAND_SHIP_TYPE_ACKBuffer(FlatBufferBuilder builder, Offset<GS_COMMAND_SHIP_TYPE_ACK> offset) { builder.Finish(offset.Value); }
}


}
