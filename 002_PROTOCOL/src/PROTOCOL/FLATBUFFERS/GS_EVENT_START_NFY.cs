/*
 * Carries an int EventKind and two 64-bit values, StartTime and EndTime, in slots 0, 1 and 2. Each
 * property returns 0 when its field is absent. That includes a field written as 0, since the
 * builder leaves out values equal to the default. Writing goes through Create, or through Start,
 * the Add calls in any order and End, followed by Finish.
 */
namespace PROTOCOL.FLATBUFFERS
{

using global::System;
using global::FlatBuffers;

public sealed class GS_EVENT_START_NFY : Table {
  public static GS_EVENT_START_NFY GetRootAsGS_EVENT_START_NFY(ByteBuffer _bb) { return GetRootAsGS_EVENT_START_NFY(_bb, new GS_EVENT_START_NFY()); }
  public static GS_EVENT_START_NFY GetRootAsGS_EVENT_START_NFY(ByteBuffer _bb, GS_EVENT_START_NFY obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_EVENT_START_NFY __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public int EventKind { get { int o = __offset(4); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  /// <summary>
  /// StartTime and EndTime are raw longs, and nothing here checks that EndTime is not before
  /// StartTime.
  /// </summary>
  public long StartTime { get { int o = __offset(6); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public long EndTime { get { int o = __offset(8); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }

  public static Offset<GS_EVENT_START_NFY> CreateGS_EVENT_START_NFY(FlatBufferBuilder builder,
      int EventKind = 0,
      long StartTime = 0,
      long EndTime = 0) {
    builder.StartObject(3);
    // Both longs are added before the int so the 8-byte values are placed first. The slot numbers
    // given in each Add call, not this order, decide which property reads which value.
    GS_EVENT_START_NFY.AddEndTime(builder, EndTime);
    GS_EVENT_START_NFY.AddStartTime(builder, StartTime);
    GS_EVENT_START_NFY.AddEventKind(builder, EventKind);
    return GS_EVENT_START_NFY.EndGS_EVENT_START_NFY(builder);
  }

  public static void StartGS_EVENT_START_NFY(FlatBufferBuilder builder) { builder.StartObject(3); }
  public static void AddEventKind(FlatBufferBuilder builder, int EventKind) { builder.AddInt(0, EventKind, 0); }
  public static void AddStartTime(FlatBufferBuilder builder, long StartTime) { builder.AddLong(1, StartTime, 0); }
  public static void AddEndTime(FlatBufferBuilder builder, long EndTime) { builder.AddLong(2, EndTime, 0); }
  public static Offset<GS_EVENT_START_NFY> EndGS_EVENT_START_NFY(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_EVENT_START_NFY>(o);
  }
  public static void FinishGS_EVENT_START_NFYBuffer(FlatBufferBuilder builder, Offset<GS_EVENT_START_NFY> offset) { builder.Finish(offset.Value); }
};


}
