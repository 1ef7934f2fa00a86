/*
 * Reads and writes a FlatBuffers table of nine scalar fields: six longs and three ints.
 * GetRootAsGS_COMMAND_SHIP_SINK_NFY finds the table through the buffer's root offset, and each
 * property reads its slot on demand, returning 0 when the field is absent. Building uses
 * CreateGS_COMMAND_SHIP_SINK_NFY, or the Start method, Add calls and the End method.
 * FinishGS_COMMAND_SHIP_SINK_NFYBuffer then sets the root for readers.
 */
namespace PROTOCOL.FLATBUFFERS
{

using global::System;
using global::FlatBuffers;

public sealed class GS_COMMAND_SHIP_SINK_NFY : Table {
  public static GS_COMMAND_SHIP_SINK_NFY GetRootAsGS_COMMAND_SHIP_SINK_NFY(ByteBuffer _bb) { return GetRootAsGS_COMMAND_SHIP_SINK_NFY(_bb, new GS_COMMAND_SHIP_SINK_NFY()); }
  /// <summary>
  /// The root offset is relative to Position; for example, Position 0 holding 12 places the table
  /// at byte 12.
  /// </summary>
  public static GS_COMMAND_SHIP_SINK_NFY GetRootAsGS_COMMAND_SHIP_SINK_NFY(ByteBuffer _bb, GS_COMMAND_SHIP_SINK_NFY obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_COMMAND_SHIP_SINK_NFY __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public int Result { get { int o = __offset(4); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public long TARGETIDX { get { int o = __offset(6); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public long WORKIDX { get { int o = __offset(8); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  /// <summary>
  /// Kind is index 3, slot 10, where GS_COMMAND_SHIP_ACK stores CommandType, so reading one table's
  /// buffer with the other's accessors gives wrong values.
  /// </summary>
  public int Kind { get { int o = __offset(10); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int Cnt { get { int o = __offset(12); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public long StartTime { get { int o = __offset(14); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public long CompleteTime { get { int o = __offset(16); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public long Value1 { get { int o = __offset(18); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  /// <summary>
  /// Slot 20 is index 8 (4 + 2*8), the last of the nine fields.
  /// </summary>
  public long Value2 { get { int o = __offset(20); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }

  public static Offset<GS_COMMAND_SHIP_SINK_NFY> CreateGS_COMMAND_SHIP_SINK_NFY(FlatBufferBuilder builder,
      int Result = 0,
      long TARGETIDX = 0,
      long WORKIDX = 0,
      int Kind = 0,
      int Cnt = 0,
      long StartTime = 0,
      long CompleteTime = 0,
      long Value1 = 0,
      long Value2 = 0) {
    // Nine field indices, 0 to 8; an Add beyond index 8 would fall outside the vtable.
    builder.StartObject(9);
    // The longs are written before the ints so that each stays aligned with little padding.
    GS_COMMAND_SHIP_SINK_NFY.AddValue2(builder, Value2);
    GS_COMMAND_SHIP_SINK_NFY.AddValue1(builder, Value1);
    GS_COMMAND_SHIP_SINK_NFY.AddCompleteTime(builder, CompleteTime);
    GS_COMMAND_SHIP_SINK_NFY.AddStartTime(builder, StartTime);
    GS_COMMAND_SHIP_SINK_NFY.AddWORKIDX(builder, WORKIDX);
    GS_COMMAND_SHIP_SINK_NFY.AddTARGETIDX(builder, TARGETIDX);
    GS_COMMAND_SHIP_SINK_NFY.AddCnt(builder, Cnt);
    GS_COMMAND_SHIP_SINK_NFY.AddKind(builder, Kind);
    GS_COMMAND_SHIP_SINK_NFY.AddResult(builder, Result);
    return GS_COMMAND_SHIP_SINK_NFY.EndGS_COMMAND_SHIP_SINK_NFY(builder);
  }

  public static void StartGS_COMMAND_SHIP_SINK_NFY(FlatBufferBuilder builder) { builder.StartObject(9); }
  /// <summary>
  /// Zero matches the default, so the builder omits the field unless ForceDefaults is set.
  /// </summary>
  public static void AddResult(FlatBufferBuilder builder, int Result) { builder.AddInt(0, Result, 0); }
  public static void AddTARGETIDX(FlatBufferBuilder builder, long TARGETIDX) { builder.AddLong(1, TARGETIDX, 0); }
  public static void AddWORKIDX(FlatBufferBuilder builder, long WORKIDX) { builder.AddLong(2, WORKIDX, 0); }
  public static void AddKind(FlatBufferBuilder builder, int Kind) { builder.AddInt(3, Kind, 0); }
  public static void AddCnt(FlatBufferBuilder builder, int Cnt) { builder.AddInt(4, Cnt, 0); }
  public static void AddStartTime(FlatBufferBuilder builder, long StartTime) { builder.AddLong(5, StartTime, 0); }
  public static void AddCompleteTime(FlatBufferBuilder builder, long CompleteTime) { builder.AddLong(6, CompleteTime, 0); }
  public static void AddValue1(FlatBufferBuilder builder, long Value1) { builder.AddLong(7, Value1, 0); }
  public static void AddValue2(FlatBufferBuilder builder, long Value2) { builder.AddLong(8, Value2, 0); }
  public static Offset<GS_COMMAND_SHIP_SINK_NFY> EndGS_COMMAND_SHIP_SINK_NFY(FlatBufferBuilder builder) {
    // Returns the closed table's offset for Finish or for a containing table.
    int o = builder.EndObject();
    return new Offset<GS_COMMAND_SHIP_SINK_NFY>(o);
  }
  /// <summary>
  /// Records the root offset that GetRootAsGS_COMMAND_SHIP_SINK_NFY reads first.
  /// </summary>
  public static void FinishGS_COMMAND_SHIP_SINK_NFYBuffer(FlatBufferBuilder builder, Offset<GS_COMMAND_SHIP_SINK_NFY> offset) { builder.Finish(offset.Value); }
};


}
