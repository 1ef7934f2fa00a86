/*
 * Reads and writes one FlatBuffers table holding a craft acknowledgement: a result code, two
 * 64-bit indexes, item kind, count and level, a position, five resource amounts, start and
 * complete times, two spare values, an option count and a vector of ITEM tables. Readers call
 * GetRootAs on a received ByteBuffer and then read properties, which look up each field through
 * the table's vtable. Writers build the ITEM tables and the vector first, then either call the
 * Create method or call Start, the Add methods and End in that order. The writer then calls Finish
 * to write the root offset.
 */
namespace PROTOCOL.FLATBUFFERS {
using FlatBuffers;

public sealed class GS_COMMAND_EQUIPMENT_CRAFT_ACK : Table {
  public static GS_COMMAND_EQUIPMENT_CRAFT_ACK GetRootAsGS_COMMAND_EQUIPMENT_CRAFT_ACK(ByteBuffer _bb) { return GetRootAsGS_COMMAND_EQUIPMENT_CRAFT_ACK(_bb, new GS_COMMAND_EQUIPMENT_CRAFT_ACK()); }
  /// <summary>
  /// The first four bytes at the buffer's Position hold a relative offset to the root table, so
  /// adding Position gives the table's absolute start. For example, Position 0 holding 12 places
  /// the table at byte 12. The overload that takes obj reuses that instance instead of allocating
  /// one.
  /// </summary>
  public static GS_COMMAND_EQUIPMENT_CRAFT_ACK GetRootAsGS_COMMAND_EQUIPMENT_CRAFT_ACK(ByteBuffer _bb, GS_COMMAND_EQUIPMENT_CRAFT_ACK obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_COMMAND_EQUIPMENT_CRAFT_ACK __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  /// <summary>
  /// Every field getter follows this pattern: __offset looks up vtable slot 4 + 2 × field id and
  /// returns 0 when the field was not written, and then the getter returns the schema default of 0.
  /// A stored zero and a missing field therefore read the same.
  /// </summary>
  public int Result { get { int o = __offset(4); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public long TARGETIDX { get { int o = __offset(6); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public long WORKIDX { get { int o = __offset(8); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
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
  public long Value2 { get { int o = __offset(40); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public sbyte OptionCount { get { int o = __offset(42); return o != 0 ? bb.GetSbyte(o + bb_pos) : (sbyte)0; } }
  public ITEM GetMaterialSub(int j) { return GetMaterialSub(new ITEM(), j); }
  /// <summary>
  /// The vector holds 4-byte relative offsets, so element j sits at the vector start plus j × 4,
  /// and __indirect follows that offset to the ITEM table. j is not range-checked and must stay
  /// below MaterialSubLength. The result is null only when the whole vector is absent.
  /// </summary>
  public ITEM GetMaterialSub(ITEM obj, int j) { int o = __offset(44); return o != 0 ? obj.__init(__indirect(__vector(o) + j * 4), bb) : null; }
  /// <summary>
  /// Returns 0 when the vector was never written, so a loop up to this length reads nothing for an
  /// absent vector.
  /// </summary>
  public int MaterialSubLength { get { int o = __offset(44); return o != 0 ? __vector_len(o) : 0; } }

  /// <summary>
  /// Material_SubOffset must come from a vector finished before this call, because the builder
  /// cannot start a vector while a table is open. The default VectorOffset has value 0, so
  /// AddMaterialSub skips it and leaves the field absent.
  /// </summary>
  public static Offset<GS_COMMAND_EQUIPMENT_CRAFT_ACK> CreateGS_COMMAND_EQUIPMENT_CRAFT_ACK(FlatBufferBuilder builder,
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
      long Value2 = 0,
      sbyte OptionCount = 0,
      VectorOffset Material_SubOffset = default(VectorOffset)) {
    // Reserves 21 vtable slots, one for each field id from 0 to 20.
    builder.StartObject(21);
    // Fields are added largest first: eight-byte longs, then four-byte ints and the vector offset,
    // then the short, then the sbytes. This keeps alignment padding small. The vtable records each
    // position, so readers do not depend on this order.
    GS_COMMAND_EQUIPMENT_CRAFT_ACK.AddValue2(builder, Value2);
    GS_COMMAND_EQUIPMENT_CRAFT_ACK.AddValue1(builder, Value1);
    GS_COMMAND_EQUIPMENT_CRAFT_ACK.AddCompleteTime(builder, CompleteTime);
    GS_COMMAND_EQUIPMENT_CRAFT_ACK.AddStartTime(builder, StartTime);
    GS_COMMAND_EQUIPMENT_CRAFT_ACK.AddGold(builder, Gold);
    GS_COMMAND_EQUIPMENT_CRAFT_ACK.AddSilver(builder, Silver);
    GS_COMMAND_EQUIPMENT_CRAFT_ACK.AddOil(builder, Oil);
    GS_COMMAND_EQUIPMENT_CRAFT_ACK.AddIron(builder, Iron);
    GS_COMMAND_EQUIPMENT_CRAFT_ACK.AddFood(builder, Food);
    GS_COMMAND_EQUIPMENT_CRAFT_ACK.AddWORKIDX(builder, WORKIDX);
    GS_COMMAND_EQUIPMENT_CRAFT_ACK.AddTARGETIDX(builder, TARGETIDX);
    GS_COMMAND_EQUIPMENT_CRAFT_ACK.AddMaterialSub(builder, Material_SubOffset);
    GS_COMMAND_EQUIPMENT_CRAFT_ACK.AddCurItemCnt(builder, CurItemCnt);
    GS_COMMAND_EQUIPMENT_CRAFT_ACK.AddDeleteItemKind(builder, DeleteItemKind);
    GS_COMMAND_EQUIPMENT_CRAFT_ACK.AddLevel(builder, Level);
    GS_COMMAND_EQUIPMENT_CRAFT_ACK.AddCnt(builder, Cnt);
    GS_COMMAND_EQUIPMENT_CRAFT_ACK.AddKind(builder, Kind);
    GS_COMMAND_EQUIPMENT_CRAFT_ACK.AddResult(builder, Result);
    GS_COMMAND_EQUIPMENT_CRAFT_ACK.AddPosIndex(builder, PosIndex);
    GS_COMMAND_EQUIPMENT_CRAFT_ACK.AddOptionCount(builder, OptionCount);
    GS_COMMAND_EQUIPMENT_CRAFT_ACK.AddCommandType(builder, CommandType);
    return GS_COMMAND_EQUIPMENT_CRAFT_ACK.EndGS_COMMAND_EQUIPMENT_CRAFT_ACK(builder);
  }

  /// <summary>
  /// Manual path: call this, then any Add methods, then EndGS_COMMAND_EQUIPMENT_CRAFT_ACK. Any
  /// vectors or ITEM tables must be built before this call.
  /// </summary>
  public static void StartGS_COMMAND_EQUIPMENT_CRAFT_ACK(FlatBufferBuilder builder) { builder.StartObject(21); }
  /// <summary>
  /// The first argument is the field id. The builder writes the value only when it differs from the
  /// default 0 or when the builder forces defaults. Otherwise it writes nothing and the getter
  /// returns 0.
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
  public static void AddOptionCount(FlatBufferBuilder builder, sbyte OptionCount) { builder.AddSbyte(19, OptionCount, 0); }
  public static void AddMaterialSub(FlatBufferBuilder builder, VectorOffset MaterialSubOffset) { builder.AddOffset(20, MaterialSubOffset.Value, 0); }
  /// <summary>
  /// The builder writes from the back of the buffer toward the front, so adding elements from last
  /// to first leaves data[0] at index 0. StartVector(4, n, 4) means 4-byte elements with 4-byte
  /// alignment. Every ITEM offset in data must already be finished.
  /// </summary>
  public static VectorOffset CreateMaterialSubVector(FlatBufferBuilder builder, Offset<ITEM>[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddOffset(data[i].Value); return builder.EndVector(); }
  public static void StartMaterialSubVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(4, numElems, 4); }
  public static Offset<GS_COMMAND_EQUIPMENT_CRAFT_ACK> EndGS_COMMAND_EQUIPMENT_CRAFT_ACK(FlatBufferBuilder builder) {
    // Closes the open table, writes or shares its vtable and returns the table's offset. Pass that
    // offset to Finish, or store it in a parent table.
    int o = builder.EndObject();
    return new Offset<GS_COMMAND_EQUIPMENT_CRAFT_ACK>(o);
  }
  /// <summary>
  /// Writes the root offset that GetRootAsGS_COMMAND_EQUIPMENT_CRAFT_ACK reads back. Call it once,
  /// after the table has ended.
  /// </summary>
  public static void FinishGS_COMMAND_EQUIPMENT_CRAFT_ACKBuffer(FlatBufferBuilder builder, Offset<GS_COMMAND_EQUIPMENT_CRAFT_ACK> offset) { builder.Finish(offset.Value); }
};


}
