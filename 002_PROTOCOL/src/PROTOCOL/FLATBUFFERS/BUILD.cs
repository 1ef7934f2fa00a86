// automatically generated, do not modify

namespace PROTOCOL.FLATBUFFERS
{

using global::System;
using global::FlatBuffers;

/// <summary>
/// Read-only view over one table inside a ByteBuffer, plus static helpers that write such a table.
/// The getters read bb at the moment they are called, so the values they return follow the buffer's
/// current bytes.
/// </summary>
public sealed class BUILD : Table {
  public static BUILD GetRootAsBUILD(ByteBuffer _bb) { return GetRootAsBUILD(_bb, new BUILD()); }
  /// <summary>
  /// The int at the buffer's Position is the root offset, measured from that Position. For example,
  /// Position 0 holding 12 puts the table at 12. Nothing checks that the root really is this table
  /// type.
  /// </summary>
  public static BUILD GetRootAsBUILD(ByteBuffer _bb, BUILD obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  /// <summary>
  /// Rebinding an existing instance lets a caller walk many tables without a new allocation for
  /// each one.
  /// </summary>
  public BUILD __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  /// <summary>
  /// __offset takes the vtable slot, which is 4 + 2 × field index: IDX is field 0 at 4, and
  /// Durability is field 9 at 22. It yields 0 when the writer omitted the field, so an absent field
  /// reads as 0, the same as a written 0.
  /// </summary>
  public long IDX { get { int o = __offset(4); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public short PosIndex { get { int o = __offset(6); return o != 0 ? bb.GetShort(o + bb_pos) : (short)0; } }
  public int BuildKind { get { int o = __offset(8); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int Level { get { int o = __offset(10); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public sbyte Status { get { int o = __offset(12); return o != 0 ? bb.GetSbyte(o + bb_pos) : (sbyte)0; } }
  public int CollectCnt { get { int o = __offset(14); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public long ProductionStartTime { get { int o = __offset(16); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public long Acceleratestart { get { int o = __offset(18); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public long Accelerateend { get { int o = __offset(20); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public int Durability { get { int o = __offset(22); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }

  /// <summary>
  /// Fills every field in one call. Arguments left at 0 are not stored, because each Add passes 0
  /// as the default.
  /// </summary>
  public static Offset<BUILD> CreateBUILD(FlatBufferBuilder builder,
      long IDX = 0,
      short PosIndex = 0,
      int BuildKind = 0,
      int Level = 0,
      sbyte Status = 0,
      int CollectCnt = 0,
      long ProductionStartTime = 0,
      long Acceleratestart = 0,
      long Accelerateend = 0,
      int Durability = 0) {
    builder.StartObject(10);
    // Fields are added by size: 8-byte longs, then ints, then the short, then the sbyte, so values
    // of equal alignment sit together. The slot index inside each Add, not this order, decides
    // which field a value becomes.
    BUILD.AddAccelerateend(builder, Accelerateend);
    BUILD.AddAcceleratestart(builder, Acceleratestart);
    BUILD.AddProductionStartTime(builder, ProductionStartTime);
    BUILD.AddIDX(builder, IDX);
    BUILD.AddDurability(builder, Durability);
    BUILD.AddCollectCnt(builder, CollectCnt);
    BUILD.AddLevel(builder, Level);
    BUILD.AddBuildKind(builder, BuildKind);
    BUILD.AddPosIndex(builder, PosIndex);
    BUILD.AddStatus(builder, Status);
    return BUILD.EndBUILD(builder);
  }

  /// <summary>
  /// Manual path: StartBUILD, any Add calls, then EndBUILD. The 10 is the slot count, so slot
  /// indices stay within 0–9.
  /// </summary>
  public static void StartBUILD(FlatBufferBuilder builder) { builder.StartObject(10); }
  public static void AddIDX(FlatBufferBuilder builder, long IDX) { builder.AddLong(0, IDX, 0); }
  public static void AddPosIndex(FlatBufferBuilder builder, short PosIndex) { builder.AddShort(1, PosIndex, 0); }
  public static void AddBuildKind(FlatBufferBuilder builder, int BuildKind) { builder.AddInt(2, BuildKind, 0); }
  public static void AddLevel(FlatBufferBuilder builder, int Level) { builder.AddInt(3, Level, 0); }
  public static void AddStatus(FlatBufferBuilder builder, sbyte Status) { builder.AddSbyte(4, Status, 0); }
  public static void AddCollectCnt(FlatBufferBuilder builder, int CollectCnt) { builder.AddInt(5, CollectCnt, 0); }
  public static void AddProductionStartTime(FlatBufferBuilder builder, long ProductionStartTime) { builder.AddLong(6, ProductionStartTime, 0); }
  public static void AddAcceleratestart(FlatBufferBuilder builder, long Acceleratestart) { builder.AddLong(7, Acceleratestart, 0); }
  public static void AddAccelerateend(FlatBufferBuilder builder, long Accelerateend) { builder.AddLong(8, Accelerateend, 0); }
  public static void AddDurability(FlatBufferBuilder builder, int Durability) { builder.AddInt(9, Durability, 0); }
  /// <summary>
  /// EndObject writes the vtable and returns the table's offset, which a parent table or Finish
  /// needs. No other table or vector may be started between StartBUILD and this call.
  /// </summary>
  public static Offset<BUILD> EndBUILD(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<BUILD>(o);
  }
};


}
