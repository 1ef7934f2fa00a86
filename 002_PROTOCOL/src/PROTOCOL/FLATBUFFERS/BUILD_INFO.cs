/*
 * Lays out a nine-field FlatBuffers table of scalars: a long IDX, a short PosIndex, ints for kind,
 * level and count, a signed Status byte and three longs. Each property looks up its own vtable
 * slot and returns 0 when the field was not stored. A writer opens the table with StartBUILD_INFO
 * or uses CreateBUILD_INFO, adds fields, and closes it with EndBUILD_INFO. The returned Offset
 * locates the table in the builder's buffer.
 */
namespace PROTOCOL.FLATBUFFERS
{

using global::System;
using global::FlatBuffers;

public sealed class BUILD_INFO : Table {
  public static BUILD_INFO GetRootAsBUILD_INFO(ByteBuffer _bb) { return GetRootAsBUILD_INFO(_bb, new BUILD_INFO()); }
  /// <summary>
  /// The four bytes at Position hold the table offset relative to Position, so a stored 12 at
  /// Position 0 puts the table at 12. Passing an existing obj reuses it instead of allocating a new
  /// one.
  /// </summary>
  public static BUILD_INFO GetRootAsBUILD_INFO(ByteBuffer _bb, BUILD_INFO obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public BUILD_INFO __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  /// <summary>
  /// Property n reads vtable entry 4 + 2*n, so IDX in slot 0 is at 4 and AccelerateEnd in slot 8 is
  /// at 20. Every default here is 0, so a written 0 and a missing field read the same.
  /// </summary>
  public long IDX { get { int o = __offset(4); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public short PosIndex { get { int o = __offset(6); return o != 0 ? bb.GetShort(o + bb_pos) : (short)0; } }
  public int BuildKind { get { int o = __offset(8); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int Level { get { int o = __offset(10); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  /// <summary>
  /// Status is signed, so a stored byte 255 reads back as -1.
  /// </summary>
  public sbyte Status { get { int o = __offset(12); return o != 0 ? bb.GetSbyte(o + bb_pos) : (sbyte)0; } }
  public int CollectCnt { get { int o = __offset(14); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public long ProductionStartTime { get { int o = __offset(16); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public long AccelerateStart { get { int o = __offset(18); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public long AccelerateEnd { get { int o = __offset(20); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }

  public static Offset<BUILD_INFO> CreateBUILD_INFO(FlatBufferBuilder builder,
      long IDX = 0,
      short PosIndex = 0,
      int BuildKind = 0,
      int Level = 0,
      sbyte Status = 0,
      int CollectCnt = 0,
      long Production_StartTime = 0,
      long Accelerate_Start = 0,
      long Accelerate_End = 0) {
    // Fields are added from the 8-byte longs down to the 1-byte Status to keep alignment padding
    // small. Readers find a field by the slot number in its Add method, not by this call order.
    builder.StartObject(9);
    BUILD_INFO.AddAccelerateEnd(builder, Accelerate_End);
    BUILD_INFO.AddAccelerateStart(builder, Accelerate_Start);
    BUILD_INFO.AddProductionStartTime(builder, Production_StartTime);
    BUILD_INFO.AddIDX(builder, IDX);
    BUILD_INFO.AddCollectCnt(builder, CollectCnt);
    BUILD_INFO.AddLevel(builder, Level);
    BUILD_INFO.AddBuildKind(builder, BuildKind);
    BUILD_INFO.AddPosIndex(builder, PosIndex);
    BUILD_INFO.AddStatus(builder, Status);
    return BUILD_INFO.EndBUILD_INFO(builder);
  }

  public static void StartBUILD_INFO(FlatBufferBuilder builder) { builder.StartObject(9); }
  public static void AddIDX(FlatBufferBuilder builder, long IDX) { builder.AddLong(0, IDX, 0); }
  public static void AddPosIndex(FlatBufferBuilder builder, short PosIndex) { builder.AddShort(1, PosIndex, 0); }
  public static void AddBuildKind(FlatBufferBuilder builder, int BuildKind) { builder.AddInt(2, BuildKind, 0); }
  public static void AddLevel(FlatBufferBuilder builder, int Level) { builder.AddInt(3, Level, 0); }
  public static void AddStatus(FlatBufferBuilder builder, sbyte Status) { builder.AddSbyte(4, Status, 0); }
  public static void AddCollectCnt(FlatBufferBuilder builder, int CollectCnt) { builder.AddInt(5, CollectCnt, 0); }
  public static void AddProductionStartTime(FlatBufferBuilder builder, long ProductionStartTime) { builder.AddLong(6, ProductionStartTime, 0); }
  public static void AddAccelerateStart(FlatBufferBuilder builder, long AccelerateStart) { builder.AddLong(7, AccelerateStart, 0); }
  public static void AddAccelerateEnd(FlatBufferBuilder builder, long AccelerateEnd) { builder.AddLong(8, AccelerateEnd, 0); }
  public static Offset<BUILD_INFO> EndBUILD_INFO(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<BUILD_INFO>(o);
  }
};


}
