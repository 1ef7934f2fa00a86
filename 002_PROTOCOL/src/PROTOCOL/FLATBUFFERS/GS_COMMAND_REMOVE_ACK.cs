/*
 * Reads and writes a flat table of eighteen scalar fields, with no nested tables or vectors.
 * Reading goes through GetRootAs and per-field getters that return 0 for any absent field. Writing
 * uses either the one-shot Create method or the Start, Add and End sequence on a
 * FlatBufferBuilder, followed by Finish when this table is the root of the buffer.
 */
namespace PROTOCOL.FLATBUFFERS
{
using FlatBuffers;

public sealed class GS_COMMAND_REMOVE_ACK : Table {
  public static GS_COMMAND_REMOVE_ACK GetRootAsGS_COMMAND_REMOVE_ACK(ByteBuffer _bb) { return GetRootAsGS_COMMAND_REMOVE_ACK(_bb, new GS_COMMAND_REMOVE_ACK()); }
  public static GS_COMMAND_REMOVE_ACK GetRootAsGS_COMMAND_REMOVE_ACK(ByteBuffer _bb, GS_COMMAND_REMOVE_ACK obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_COMMAND_REMOVE_ACK __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public int Result { get { int o = __offset(4); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  /// <summary>
  /// Each getter's slot follows from its field id: TARGETIDX is id 1, so 4 + 2 × 1 = 6, and Value2
  /// is id 17, so 4 + 34 = 38.
  /// </summary>
  public long TARGETIDX { get { int o = __offset(6); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public long WORKIDX { get { int o = __offset(8); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public int Kind { get { int o = __offset(10); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int Cnt { get { int o = __offset(12); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int Level { get { int o = __offset(14); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public short PosIndex { get { int o = __offset(16); return o != 0 ? bb.GetShort(o + bb_pos) : (short)0; } }
  /// <summary>
  /// Because zeros are not stored, a getter cannot tell a field that was sent as 0 from one that
  /// was never sent.
  /// </summary>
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
  public long Value2 { get { int o = __offset(38); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }

  public static Offset<GS_COMMAND_REMOVE_ACK> CreateGS_COMMAND_REMOVE_ACK(FlatBufferBuilder builder,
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
    // The eleven long fields go in first, then the six ints, then PosIndex as the only short. The
    // order of these calls changes only the byte layout; the field ids stay fixed by the Add
    // methods.
    builder.StartObject(18);
    GS_COMMAND_REMOVE_ACK.AddValue2(builder, Value2);
    GS_COMMAND_REMOVE_ACK.AddValue1(builder, Value1);
    GS_COMMAND_REMOVE_ACK.AddCompleteTime(builder, CompleteTime);
    GS_COMMAND_REMOVE_ACK.AddStartTime(builder, StartTime);
    GS_COMMAND_REMOVE_ACK.AddGold(builder, Gold);
    GS_COMMAND_REMOVE_ACK.AddSilver(builder, Silver);
    GS_COMMAND_REMOVE_ACK.AddOil(builder, Oil);
    GS_COMMAND_REMOVE_ACK.AddIron(builder, Iron);
    GS_COMMAND_REMOVE_ACK.AddFood(builder, Food);
    GS_COMMAND_REMOVE_ACK.AddWORKIDX(builder, WORKIDX);
    GS_COMMAND_REMOVE_ACK.AddTARGETIDX(builder, TARGETIDX);
    GS_COMMAND_REMOVE_ACK.AddCurItemCnt(builder, CurItemCnt);
    GS_COMMAND_REMOVE_ACK.AddDeleteItemKind(builder, DeleteItemKind);
    GS_COMMAND_REMOVE_ACK.AddLevel(builder, Level);
    GS_COMMAND_REMOVE_ACK.AddCnt(builder, Cnt);
    GS_COMMAND_REMOVE_ACK.AddKind(builder, Kind);
    GS_COMMAND_REMOVE_ACK.AddResult(builder, Result);
    GS_COMMAND_REMOVE_ACK.AddPosIndex(builder, PosIndex);
    return GS_COMMAND_REMOVE_ACK.EndGS_COMMAND_REMOVE_ACK(builder);
  }

  /// <summary>
  /// Manual building runs Start, then any subset of Add calls in any order, then End. The 18 must
  /// cover the highest field id used, 17.
  /// </summary>
  public static void StartGS_COMMAND_REMOVE_ACK(FlatBufferBuilder builder) { builder.StartObject(18); }
  /// <summary>
  /// Result is field 0 and is read from slot 4. A Result of 0 is not written, and the reader's
  /// default returns it as 0.
  /// </summary>
  public static void AddResult(FlatBufferBuilder builder, int Result) { builder.AddInt(0, Result, 0); }
  public static void AddTARGETIDX(FlatBufferBuilder builder, long TARGETIDX) { builder.AddLong(1, TARGETIDX, 0); }
  public static void AddWORKIDX(FlatBufferBuilder builder, long WORKIDX) { builder.AddLong(2, WORKIDX, 0); }
  public static void AddKind(FlatBufferBuilder builder, int Kind) { builder.AddInt(3, Kind, 0); }
  public static void AddCnt(FlatBufferBuilder builder, int Cnt) { builder.AddInt(4, Cnt, 0); }
  public static void AddLevel(FlatBufferBuilder builder, int Level) { builder.AddInt(5, Level, 0); }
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
  /// EndObject writes the vtable for the fields added since Start and returns the table's position
  /// in the builder. That position is only valid as a reference within this builder.
  /// </summary>
  public static Offset<GS_COMMAND_REMOVE_ACK> EndGS_COMMAND_REMOVE_ACK(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_COMMAND_REMOVE_ACK>(o);
  }
  /// <summary>
  /// Writes the root offset that GetRootAsGS_COMMAND_REMOVE_ACK later reads at the buffer's
  /// Position. Call it once, after the table is ended.
  /// </summary>
  public static void FinishGS_COMMAND_REMOVE_ACKBuffer(FlatBufferBuilder builder, Offset<GS_COMMAND_REMOVE_ACK> offset) { builder.Finish(offset.Value); }
};


}
