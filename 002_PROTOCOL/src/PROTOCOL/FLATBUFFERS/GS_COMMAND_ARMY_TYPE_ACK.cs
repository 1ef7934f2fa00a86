/*
 * Reads and writes the reply to an army-type command as a FlatBuffers table. Its nineteen scalar
 * fields match GS_COMMAND_ACK in name, type and slot, so bytes written as one type read field for
 * field as the other. Each getter resolves its vtable entry through __offset and returns zero for
 * an absent field. Building goes through CreateGS_COMMAND_ARMY_TYPE_ACK or the Start, Add and End
 * sequence, and FinishGS_COMMAND_ARMY_TYPE_ACKBuffer writes the root reference that
 * GetRootAsGS_COMMAND_ARMY_TYPE_ACK reads.
 */
namespace PROTOCOL.FLATBUFFERS
{

using global::System;
using global::System.Collections.Generic;
using global::FlatBuffers;

public sealed class GS_COMMAND_ARMY_TYPE_ACK : Table {
  public static GS_COMMAND_ARMY_TYPE_ACK GetRootAsGS_COMMAND_ARMY_TYPE_ACK(ByteBuffer _bb) { return GetRootAsGS_COMMAND_ARMY_TYPE_ACK(_bb, new GS_COMMAND_ARMY_TYPE_ACK()); }
  /// <summary>
  /// Finds the table by reading a 32-bit relative offset at the buffer's Position and adding that
  /// Position to it. For example, if Position is 4 and the stored offset is 20, the table is at
  /// byte 24.
  /// </summary>
  public static GS_COMMAND_ARMY_TYPE_ACK GetRootAsGS_COMMAND_ARMY_TYPE_ACK(ByteBuffer _bb, GS_COMMAND_ARMY_TYPE_ACK obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  /// <summary>
  /// Only records the buffer and the table start. Nothing is copied, so the getters read straight
  /// from the buffer, and changing the buffer later changes what they return.
  /// </summary>
  public GS_COMMAND_ARMY_TYPE_ACK __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  /// <summary>
  /// Result sits in slot 0 and is read through vtable entry 4. An absent Result reads as 0, the
  /// same as an explicitly stored 0.
  /// </summary>
  public int Result { get { int o = __offset(4); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public long TARGETIDX { get { int o = __offset(6); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public long WORKIDX { get { int o = __offset(8); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public sbyte CommandType { get { int o = __offset(10); return o != 0 ? bb.GetSbyte(o + bb_pos) : (sbyte)0; } }
  public int Kind { get { int o = __offset(12); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int Cnt { get { int o = __offset(14); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int Level { get { int o = __offset(16); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public short PosIndex { get { int o = __offset(18); return o != 0 ? bb.GetShort(o + bb_pos) : (short)0; } }
  /// <summary>
  /// Food, Iron, Oil, Silver and Gold occupy slots 8 to 12, which is vtable entries 20 to 28. Each
  /// is an 8-byte long read with GetLong.
  /// </summary>
  public long Food { get { int o = __offset(20); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public long Iron { get { int o = __offset(22); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public long Oil { get { int o = __offset(24); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public long Silver { get { int o = __offset(26); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public long Gold { get { int o = __offset(28); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  /// <summary>
  /// StartTime and CompleteTime are plain longs. The table holds no unit or epoch for them, so it
  /// is up to the sender and receiver to agree on how to read them.
  /// </summary>
  public long StartTime { get { int o = __offset(30); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public long CompleteTime { get { int o = __offset(32); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public int DeleteItemKind { get { int o = __offset(34); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int CurItemCnt { get { int o = __offset(36); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public long Value1 { get { int o = __offset(38); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public long Value2 { get { int o = __offset(40); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }

  /// <summary>
  /// All parameters are optional zeros. An omitted argument is left out of the buffer and reads
  /// back as 0, so passing only Result and a few values gives a small table.
  /// </summary>
  public static Offset<GS_COMMAND_ARMY_TYPE_ACK> CreateGS_COMMAND_ARMY_TYPE_ACK(FlatBufferBuilder builder,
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
    // The size passed to StartObject, 19, must cover the highest slot used (18, Value2). Adding a
    // field means raising it here and in StartGS_COMMAND_ARMY_TYPE_ACK.
    builder.StartObject(19);
    // The eleven longs are added before the six ints, then the short, then the sbyte. Because the
    // builder writes from the back of the buffer, this order keeps padding between fields small.
    GS_COMMAND_ARMY_TYPE_ACK.AddValue2(builder, Value2);
    GS_COMMAND_ARMY_TYPE_ACK.AddValue1(builder, Value1);
    GS_COMMAND_ARMY_TYPE_ACK.AddCompleteTime(builder, CompleteTime);
    GS_COMMAND_ARMY_TYPE_ACK.AddStartTime(builder, StartTime);
    GS_COMMAND_ARMY_TYPE_ACK.AddGold(builder, Gold);
    GS_COMMAND_ARMY_TYPE_ACK.AddSilver(builder, Silver);
    GS_COMMAND_ARMY_TYPE_ACK.AddOil(builder, Oil);
    GS_COMMAND_ARMY_TYPE_ACK.AddIron(builder, Iron);
    GS_COMMAND_ARMY_TYPE_ACK.AddFood(builder, Food);
    GS_COMMAND_ARMY_TYPE_ACK.AddWORKIDX(builder, WORKIDX);
    GS_COMMAND_ARMY_TYPE_ACK.AddTARGETIDX(builder, TARGETIDX);
    GS_COMMAND_ARMY_TYPE_ACK.AddCurItemCnt(builder, CurItemCnt);
    GS_COMMAND_ARMY_TYPE_ACK.AddDeleteItemKind(builder, DeleteItemKind);
    GS_COMMAND_ARMY_TYPE_ACK.AddLevel(builder, Level);
    GS_COMMAND_ARMY_TYPE_ACK.AddCnt(builder, Cnt);
    GS_COMMAND_ARMY_TYPE_ACK.AddKind(builder, Kind);
    GS_COMMAND_ARMY_TYPE_ACK.AddResult(builder, Result);
    GS_COMMAND_ARMY_TYPE_ACK.AddPosIndex(builder, PosIndex);
    GS_COMMAND_ARMY_TYPE_ACK.AddCommandType(builder, CommandType);
    return GS_COMMAND_ARMY_TYPE_ACK.EndGS_COMMAND_ARMY_TYPE_ACK(builder);
  }

  public static void StartGS_COMMAND_ARMY_TYPE_ACK(FlatBufferBuilder builder) { builder.StartObject(19); }
  /// <summary>
  /// Each Add passes the slot, the value and a default of 0. The builder leaves the field out when
  /// the value equals that default.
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
  /// Turns the fields added since StartObject into a finished table and returns its typed offset.
  /// That offset is needed for FinishGS_COMMAND_ARMY_TYPE_ACKBuffer or for storing the table inside
  /// another one.
  /// </summary>
  public static Offset<GS_COMMAND_ARMY_TYPE_ACK> EndGS_COMMAND_ARMY_TYPE_ACK(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_COMMAND_ARMY_TYPE_ACK>(o);
  }
  public static void FinishGS_COMMAND_ARMY_TYPE_ACKBuffer(FlatBufferBuilder builder, Offset<GS_COMMAND_ARMY_TYPE_ACK> offset) { builder.Finish(offset.Value); }
}

}
