/*
 * Encodes and decodes a thirteen-field FlatBuffers table of eight longs, three ints, a short and
 * an sbyte. It uses the same slot indices and types as GS_WORK_COMPLETE_EXTEND_NFY. Writers go
 * through Create, or Start, the Add methods and End, and then Finish. Readers go through GetRootAs
 * and the properties, and an absent field reads as 0.
 */
namespace PROTOCOL.FLATBUFFERS
{

using global::System;
using global::System.Collections.Generic;
using global::FlatBuffers;

public sealed class GS_WORK_COMPLETE_REMOVE_NFY : Table {
  public static GS_WORK_COMPLETE_REMOVE_NFY GetRootAsGS_WORK_COMPLETE_REMOVE_NFY(ByteBuffer _bb) { return GetRootAsGS_WORK_COMPLETE_REMOVE_NFY(_bb, new GS_WORK_COMPLETE_REMOVE_NFY()); }
  /// <summary>
  /// The root table's absolute position is the int stored at Position plus Position itself; for
  /// example, Position 4 holding 20 gives 24. Supplying obj reuses it for each read.
  /// </summary>
  public static GS_WORK_COMPLETE_REMOVE_NFY GetRootAsGS_WORK_COMPLETE_REMOVE_NFY(ByteBuffer _bb, GS_WORK_COMPLETE_REMOVE_NFY obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_WORK_COMPLETE_REMOVE_NFY __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  /// <summary>
  /// Each getter reads its vtable entry at 4 plus twice its index, so ProductionStartTime (index 9)
  /// is read at 22. An entry of 0 means the field is absent, and the getter returns 0.
  /// </summary>
  public long IDX { get { int o = __offset(4); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public long TargetIDX { get { int o = __offset(6); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public sbyte CommandType { get { int o = __offset(8); return o != 0 ? bb.GetSbyte(o + bb_pos) : (sbyte)0; } }
  public int Kind { get { int o = __offset(10); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int Num { get { int o = __offset(12); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int SkillKind { get { int o = __offset(14); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public long TotalExp { get { int o = __offset(16); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public short CurLevel { get { int o = __offset(18); return o != 0 ? bb.GetShort(o + bb_pos) : (short)0; } }
  public long GoldCur { get { int o = __offset(20); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public long ProductionStartTime { get { int o = __offset(22); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public long Value1 { get { int o = __offset(24); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public long Value2 { get { int o = __offset(26); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public long Value3 { get { int o = __offset(28); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }

  /// <summary>
  /// Named arguments must use the parameter spellings Target_IDX and Gold_Cur, which differ from
  /// the TargetIDX and GoldCur properties.
  /// </summary>
  public static Offset<GS_WORK_COMPLETE_REMOVE_NFY> CreateGS_WORK_COMPLETE_REMOVE_NFY(FlatBufferBuilder builder,
      long IDX = 0,
      long Target_IDX = 0,
      sbyte CommandType = 0,
      int Kind = 0,
      int Num = 0,
      int SkillKind = 0,
      long TotalExp = 0,
      short CurLevel = 0,
      long Gold_Cur = 0,
      long ProductionStartTime = 0,
      long Value1 = 0,
      long Value2 = 0,
      long Value3 = 0) {
    // The 13 here must match the Add methods' slot indices 0 through 12; otherwise a field would
    // have no vtable entry.
    builder.StartObject(13);
    // The longs are added first, then the ints, then the short and the sbyte, so each value needs
    // less alignment padding. Slot positions come from the Add methods, not from this order.
    GS_WORK_COMPLETE_REMOVE_NFY.AddValue3(builder, Value3);
    GS_WORK_COMPLETE_REMOVE_NFY.AddValue2(builder, Value2);
    GS_WORK_COMPLETE_REMOVE_NFY.AddValue1(builder, Value1);
    GS_WORK_COMPLETE_REMOVE_NFY.AddProductionStartTime(builder, ProductionStartTime);
    GS_WORK_COMPLETE_REMOVE_NFY.AddGoldCur(builder, Gold_Cur);
    GS_WORK_COMPLETE_REMOVE_NFY.AddTotalExp(builder, TotalExp);
    GS_WORK_COMPLETE_REMOVE_NFY.AddTargetIDX(builder, Target_IDX);
    GS_WORK_COMPLETE_REMOVE_NFY.AddIDX(builder, IDX);
    GS_WORK_COMPLETE_REMOVE_NFY.AddSkillKind(builder, SkillKind);
    GS_WORK_COMPLETE_REMOVE_NFY.AddNum(builder, Num);
    GS_WORK_COMPLETE_REMOVE_NFY.AddKind(builder, Kind);
    GS_WORK_COMPLETE_REMOVE_NFY.AddCurLevel(builder, CurLevel);
    GS_WORK_COMPLETE_REMOVE_NFY.AddCommandType(builder, CommandType);
    return GS_WORK_COMPLETE_REMOVE_NFY.EndGS_WORK_COMPLETE_REMOVE_NFY(builder);
  }

  public static void StartGS_WORK_COMPLETE_REMOVE_NFY(FlatBufferBuilder builder) { builder.StartObject(13); }
  /// <summary>
  /// When IDX equals its default of 0, nothing is written, and the reader's fallback returns 0 for
  /// it.
  /// </summary>
  public static void AddIDX(FlatBufferBuilder builder, long IDX) { builder.AddLong(0, IDX, 0); }
  public static void AddTargetIDX(FlatBufferBuilder builder, long TargetIDX) { builder.AddLong(1, TargetIDX, 0); }
  public static void AddCommandType(FlatBufferBuilder builder, sbyte CommandType) { builder.AddSbyte(2, CommandType, 0); }
  public static void AddKind(FlatBufferBuilder builder, int Kind) { builder.AddInt(3, Kind, 0); }
  public static void AddNum(FlatBufferBuilder builder, int Num) { builder.AddInt(4, Num, 0); }
  public static void AddSkillKind(FlatBufferBuilder builder, int SkillKind) { builder.AddInt(5, SkillKind, 0); }
  public static void AddTotalExp(FlatBufferBuilder builder, long TotalExp) { builder.AddLong(6, TotalExp, 0); }
  public static void AddCurLevel(FlatBufferBuilder builder, short CurLevel) { builder.AddShort(7, CurLevel, 0); }
  public static void AddGoldCur(FlatBufferBuilder builder, long GoldCur) { builder.AddLong(8, GoldCur, 0); }
  public static void AddProductionStartTime(FlatBufferBuilder builder, long ProductionStartTime) { builder.AddLong(9, ProductionStartTime, 0); }
  public static void AddValue1(FlatBufferBuilder builder, long Value1) { builder.AddLong(10, Value1, 0); }
  public static void AddValue2(FlatBufferBuilder builder, long Value2) { builder.AddLong(11, Value2, 0); }
  public static void AddValue3(FlatBufferBuilder builder, long Value3) { builder.AddLong(12, Value3, 0); }
  /// <summary>
  /// EndObject finishes the open table and emits its vtable. The returned position becomes a typed
  /// Offset to pass to Finish.
  /// </summary>
  public static Offset<GS_WORK_COMPLETE_REMOVE_NFY> EndGS_WORK_COMPLETE_REMOVE_NFY(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_WORK_COMPLETE_REMOVE_NFY>(o);
  }
  /// <summary>
  /// Records the table as the buffer root, which GetRootAs reads at Position. It is called once,
  /// after End.
  /// </summary>
  public static void FinishGS_WORK_COMPLETE_REMOVE_NFYBuffer(FlatBufferBuilder builder, Offset<GS_WORK_COMPLETE_REMOVE_NFY> offset) { builder.Finish(offset.Value); }
};


}
