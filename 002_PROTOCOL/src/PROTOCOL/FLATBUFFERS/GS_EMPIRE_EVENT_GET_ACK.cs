// Written from its callers, in the form of the generated tables beside it.

namespace PROTOCOL.FLATBUFFERS
{

using global::System;
using global::FlatBuffers;

/// <summary>
/// The widths are mixed: longs sit in slots 0 and 3, and ints in slots 1 and 2.
/// </summary>
public sealed class GS_EMPIRE_EVENT_GET_ACK : Table {
  public static GS_EMPIRE_EVENT_GET_ACK GetRootAsGS_EMPIRE_EVENT_GET_ACK(ByteBuffer _bb) { return GetRootAsGS_EMPIRE_EVENT_GET_ACK(_bb, new GS_EMPIRE_EVENT_GET_ACK()); }
  public static GS_EMPIRE_EVENT_GET_ACK GetRootAsGS_EMPIRE_EVENT_GET_ACK(ByteBuffer _bb, GS_EMPIRE_EVENT_GET_ACK obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_EMPIRE_EVENT_GET_ACK __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  /// <summary>
  /// This is an 8-byte value in slot 0, read at __offset(4); it reads 0 when absent.
  /// </summary>
  public long DropBoxInitTime { get { int o = __offset(4); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public int DropCount { get { int o = __offset(6); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int Result { get { int o = __offset(8); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  /// <summary>
  /// Slot 3 is read at __offset(10); a zero WaitTime is never stored and reads back as 0.
  /// </summary>
  public long WaitTime { get { int o = __offset(10); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }

  public static Offset<GS_EMPIRE_EVENT_GET_ACK> CreateGS_EMPIRE_EVENT_GET_ACK(FlatBufferBuilder builder,
      long DropBoxInitTime = 0,
      int DropCount = 0,
      int Result = 0,
      long WaitTime = 0) {
    // Both longs go in first, WaitTime and then DropBoxInitTime, followed by the ints, so the
    // 8-byte values align with little padding.
    builder.StartObject(4);
    GS_EMPIRE_EVENT_GET_ACK.AddWaitTime(builder, WaitTime);
    GS_EMPIRE_EVENT_GET_ACK.AddDropBoxInitTime(builder, DropBoxInitTime);
    GS_EMPIRE_EVENT_GET_ACK.AddResult(builder, Result);
    GS_EMPIRE_EVENT_GET_ACK.AddDropCount(builder, DropCount);
    return GS_EMPIRE_EVENT_GET_ACK.EndGS_EMPIRE_EVENT_GET_ACK(builder);
  }

  public static void StartGS_EMPIRE_EVENT_GET_ACK(FlatBufferBuilder builder) { builder.StartObject(4); }
  /// <summary>
  /// AddLong skips 0, so a DropBoxInitTime of 0 leaves the slot empty.
  /// </summary>
  public static void AddDropBoxInitTime(FlatBufferBuilder builder, long DropBoxInitTime) { builder.AddLong(0, DropBoxInitTime, 0); }
  public static void AddDropCount(FlatBufferBuilder builder, int DropCount) { builder.AddInt(1, DropCount, 0); }
  public static void AddResult(FlatBufferBuilder builder, int Result) { builder.AddInt(2, Result, 0); }
  public static void AddWaitTime(FlatBufferBuilder builder, long WaitTime) { builder.AddLong(3, WaitTime, 0); }
  public static Offset<GS_EMPIRE_EVENT_GET_ACK> EndGS_EMPIRE_EVENT_GET_ACK(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_EMPIRE_EVENT_GET_ACK>(o);
  }
  /// <summary>
  /// Finish writes the root offset so that GetRootAsGS_EMPIRE_EVENT_GET_ACK can locate this table.
  /// </summary>
  public static void FinishGS_EMPIRE_EVENT_GET_ACKBuffer(FlatBufferBuilder builder, Offset<GS_EMPIRE_EVENT_GET_ACK> offset) { builder.Finish(offset.Value); }
};


}
