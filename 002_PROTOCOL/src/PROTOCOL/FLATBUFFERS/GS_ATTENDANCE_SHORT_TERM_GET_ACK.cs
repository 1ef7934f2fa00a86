// automatically generated, do not modify

namespace PROTOCOL.FLATBUFFERS
{
using FlatBuffers;

/// <summary>
/// Encodes and decodes a table with an int Result in slot 0, a long AttendanceTime in slot 1 and an
/// int ReceivedRewardCount in slot 2. Decoding wraps a ByteBuffer at its root offset and reads each
/// slot from the buffer on demand; absent fields give 0. Encoding uses one builder through
/// StartObject(3), the Add calls and EndObject, followed by Finish for a root table.
/// </summary>
public sealed class GS_ATTENDANCE_SHORT_TERM_GET_ACK : Table {
  public static GS_ATTENDANCE_SHORT_TERM_GET_ACK GetRootAsGS_ATTENDANCE_SHORT_TERM_GET_ACK(ByteBuffer _bb) { return GetRootAsGS_ATTENDANCE_SHORT_TERM_GET_ACK(_bb, new GS_ATTENDANCE_SHORT_TERM_GET_ACK()); }
  public static GS_ATTENDANCE_SHORT_TERM_GET_ACK GetRootAsGS_ATTENDANCE_SHORT_TERM_GET_ACK(ByteBuffer _bb, GS_ATTENDANCE_SHORT_TERM_GET_ACK obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_ATTENDANCE_SHORT_TERM_GET_ACK __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public int Result { get { int o = __offset(4); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  /// <summary>
  /// Read from the shared ByteBuffer on each access, so the value reflects the buffer's contents at
  /// the time of the call.
  /// </summary>
  public long AttendanceTime { get { int o = __offset(6); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public int ReceivedRewardCount { get { int o = __offset(8); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }

  public static Offset<GS_ATTENDANCE_SHORT_TERM_GET_ACK> CreateGS_ATTENDANCE_SHORT_TERM_GET_ACK(FlatBufferBuilder builder,
      int Result = 0,
      long AttendanceTime = 0,
      int ReceivedRewardCount = 0) {
    builder.StartObject(3);
    // The 8-byte AttendanceTime is added ahead of the two ints to keep alignment padding low.
    GS_ATTENDANCE_SHORT_TERM_GET_ACK.AddAttendanceTime(builder, AttendanceTime);
    GS_ATTENDANCE_SHORT_TERM_GET_ACK.AddReceivedRewardCount(builder, ReceivedRewardCount);
    GS_ATTENDANCE_SHORT_TERM_GET_ACK.AddResult(builder, Result);
    return GS_ATTENDANCE_SHORT_TERM_GET_ACK.EndGS_ATTENDANCE_SHORT_TERM_GET_ACK(builder);
  }

  public static void StartGS_ATTENDANCE_SHORT_TERM_GET_ACK(FlatBufferBuilder builder) { builder.StartObject(3); }
  /// <summary>
  /// A Result of 0 equals the default and is not stored, so readers cannot tell it apart from a
  /// missing field.
  /// </summary>
  public static void AddResult(FlatBufferBuilder builder, int Result) { builder.AddInt(0, Result, 0); }
  public static void AddAttendanceTime(FlatBufferBuilder builder, long AttendanceTime) { builder.AddLong(1, AttendanceTime, 0); }
  public static void AddReceivedRewardCount(FlatBufferBuilder builder, int ReceivedRewardCount) { builder.AddInt(2, ReceivedRewardCount, 0); }
  public static Offset<GS_ATTENDANCE_SHORT_TERM_GET_ACK> EndGS_ATTENDANCE_SHORT_TERM_GET_ACK(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_ATTENDANCE_SHORT_TERM_GET_ACK>(o);
  }
  /// <summary>
  /// Call this only for the outermost table. It records the offset that GetRootAs resolves.
  /// </summary>
  public static void FinishGS_ATTENDANCE_SHORT_TERM_GET_ACKBuffer(FlatBufferBuilder builder, Offset<GS_ATTENDANCE_SHORT_TERM_GET_ACK> offset) { builder.Finish(offset.Value); }
};


}
