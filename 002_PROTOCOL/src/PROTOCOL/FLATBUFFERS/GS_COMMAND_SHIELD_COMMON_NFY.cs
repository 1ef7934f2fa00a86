/*
 * Reads and writes a nineteen-field FlatBuffers table whose slot numbers, types and vtable offsets
 * match GS_COMMAND_ROYALSOCIETY_SKILL_TYPE_ACK one for one. The same values can therefore be
 * carried under either type. Readers call GetRootAs... on a received ByteBuffer and read
 * properties from it lazily. Writers use Create..., or Start..., Add..., End... and
 * Finish...Buffer in that order on one builder.
 */
namespace PROTOCOL.FLATBUFFERS
{
using FlatBuffers;

public sealed class GS_COMMAND_SHIELD_COMMON_NFY : Table {
  public static GS_COMMAND_SHIELD_COMMON_NFY GetRootAsGS_COMMAND_SHIELD_COMMON_NFY(ByteBuffer _bb) { return GetRootAsGS_COMMAND_SHIELD_COMMON_NFY(_bb, new GS_COMMAND_SHIELD_COMMON_NFY()); }
  /// <summary>
  /// Adds the int stored at Position to Position itself: a buffer positioned at 8 whose first int
  /// is 16 places the table at 24.
  /// </summary>
  public static GS_COMMAND_SHIELD_COMMON_NFY GetRootAsGS_COMMAND_SHIELD_COMMON_NFY(ByteBuffer _bb, GS_COMMAND_SHIELD_COMMON_NFY obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  /// <summary>
  /// Rebinding an existing instance to a new position is how one wrapper is reused across many
  /// tables.
  /// </summary>
  public GS_COMMAND_SHIELD_COMMON_NFY __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  /// <summary>
  /// Every getter follows the same rule. __offset(4 + 2 × slot) yields 0 when the vtable has no
  /// entry for that slot, either because the writer omitted the field or because the vtable is
  /// shorter than the slot. The getter then returns 0.
  /// </summary>
  public int Result { get { int o = __offset(4); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  /// <summary>
  /// Reads eight bytes starting at the table start plus the field offset that the vtable gives.
  /// </summary>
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

  /// <summary>
  /// Any argument not passed stays 0 and takes no space in the buffer.
  /// </summary>
  public static Offset<GS_COMMAND_SHIELD_COMMON_NFY> CreateGS_COMMAND_SHIELD_COMMON_NFY(FlatBufferBuilder builder,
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
    builder.StartObject(19);
    // Values are added by size, longs first and the sbyte last, which keeps padding small as the
    // builder fills the buffer from the end. Each Add still targets its own slot, so reordering
    // these calls changes the byte layout but not what the getters read.
    GS_COMMAND_SHIELD_COMMON_NFY.AddValue2(builder, Value2);
    GS_COMMAND_SHIELD_COMMON_NFY.AddValue1(builder, Value1);
    GS_COMMAND_SHIELD_COMMON_NFY.AddCompleteTime(builder, CompleteTime);
    GS_COMMAND_SHIELD_COMMON_NFY.AddStartTime(builder, StartTime);
    GS_COMMAND_SHIELD_COMMON_NFY.AddGold(builder, Gold);
    GS_COMMAND_SHIELD_COMMON_NFY.AddSilver(builder, Silver);
    GS_COMMAND_SHIELD_COMMON_NFY.AddOil(builder, Oil);
    GS_COMMAND_SHIELD_COMMON_NFY.AddIron(builder, Iron);
    GS_COMMAND_SHIELD_COMMON_NFY.AddFood(builder, Food);
    GS_COMMAND_SHIELD_COMMON_NFY.AddWORKIDX(builder, WORKIDX);
    GS_COMMAND_SHIELD_COMMON_NFY.AddTARGETIDX(builder, TARGETIDX);
    GS_COMMAND_SHIELD_COMMON_NFY.AddCurItemCnt(builder, CurItemCnt);
    GS_COMMAND_SHIELD_COMMON_NFY.AddDeleteItemKind(builder, DeleteItemKind);
    GS_COMMAND_SHIELD_COMMON_NFY.AddLevel(builder, Level);
    GS_COMMAND_SHIELD_COMMON_NFY.AddCnt(builder, Cnt);
    GS_COMMAND_SHIELD_COMMON_NFY.AddKind(builder, Kind);
    GS_COMMAND_SHIELD_COMMON_NFY.AddResult(builder, Result);
    GS_COMMAND_SHIELD_COMMON_NFY.AddPosIndex(builder, PosIndex);
    GS_COMMAND_SHIELD_COMMON_NFY.AddCommandType(builder, CommandType);
    return GS_COMMAND_SHIELD_COMMON_NFY.EndGS_COMMAND_SHIELD_COMMON_NFY(builder);
  }

  /// <summary>
  /// Must be paired with End.... The 19 sets the vtable size, so every Add below must use a slot
  /// from 0 to 18.
  /// </summary>
  public static void StartGS_COMMAND_SHIELD_COMMON_NFY(FlatBufferBuilder builder) { builder.StartObject(19); }
  public static void AddResult(FlatBufferBuilder builder, int Result) { builder.AddInt(0, Result, 0); }
  public static void AddTARGETIDX(FlatBufferBuilder builder, long TARGETIDX) { builder.AddLong(1, TARGETIDX, 0); }
  public static void AddWORKIDX(FlatBufferBuilder builder, long WORKIDX) { builder.AddLong(2, WORKIDX, 0); }
  public static void AddCommandType(FlatBufferBuilder builder, sbyte CommandType) { builder.AddSbyte(3, CommandType, 0); }
  public static void AddKind(FlatBufferBuilder builder, int Kind) { builder.AddInt(4, Kind, 0); }
  public static void AddCnt(FlatBufferBuilder builder, int Cnt) { builder.AddInt(5, Cnt, 0); }
  public static void AddLevel(FlatBufferBuilder builder, int Level) { builder.AddInt(6, Level, 0); }
  public static void AddPosIndex(FlatBufferBuilder builder, short PosIndex) { builder.AddShort(7, PosIndex, 0); }
  /// <summary>
  /// Food is slot 8, which the getter reads back at vtable entry 4 + 2 × 8 = 20.
  /// </summary>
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
  /// Closes the open table and returns its offset, for Finish... or for storing in a parent table.
  /// </summary>
  public static Offset<GS_COMMAND_SHIELD_COMMON_NFY> EndGS_COMMAND_SHIELD_COMMON_NFY(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_COMMAND_SHIELD_COMMON_NFY>(o);
  }
  /// <summary>
  /// Records the offset as the buffer's root so that GetRootAs... can find the table.
  /// </summary>
  public static void FinishGS_COMMAND_SHIELD_COMMON_NFYBuffer(FlatBufferBuilder builder, Offset<GS_COMMAND_SHIELD_COMMON_NFY> offset) { builder.Finish(offset.Value); }
};


}
