// automatically generated, do not modify

namespace PROTOCOL.FLATBUFFERS
{
using FlatBuffers;

/// <summary>
/// Uses the same layout as the attendance get response: Result (int, slot 0), AttendanceTime (long,
/// slot 1) and ReceivedRewardCount (int, slot 2) in one FlatBuffers table. Accessors look up each
/// slot through __offset and read the buffer in place, giving 0 for fields that are not present.
/// Builders must open the table with StartObject(3), add fields, close it with EndObject, and call
/// Finish only for the root.
/// </summary>
public sealed class GS_ATTENDANCE_SHORT_TERM_SET_ACK : Table {
  public static GS_ATTENDANCE_SHORT_TERM_SET_ACK GetRootAsGS_ATTENDANCE_SHORT_TERM_SET_ACK(ByteBuffer _bb) { return GetRootAsGS_ATTENDANCE_SHORT_TERM_SET_ACK(_bb, new GS_ATTENDANCE_SHORT_TERM_SET_ACK()); }
  /// <summary>
  /// obj is reset onto the new buffer and returned, so one instance can be reused across many
  /// received messages.
  /// </summary>
  public static GS_ATTENDANCE_SHORT_TERM_SET_ACK GetRootAsGS_ATTENDANCE_SHORT_TERM_SET_ACK(ByteBuffer _bb, GS_ATTENDANCE_SHORT_TERM_SET_ACK obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_ATTENDANCE_SHORT_TERM_SET_ACK __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public int Result { get { int o = __offset(4); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public long AttendanceTime { get { int o = __offset(6); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  /// <summary>
  /// Slot 2 sits at vtable offset 4 + 2 × 2 = 8.
  /// </summary>
  public int ReceivedRewardCount { get { int o = __offset(8); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }

  public static Offset<GS_ATTENDANCE_SHORT_TERM_SET_ACK> CreateGS_ATTENDANCE_SHORT_TERM_SET_ACK(FlatBufferBuilder builder,
      int Result = 0,
      long AttendanceTime = 0,
      int ReceivedRewardCount = 0) {
    builder.StartObject(3);
    // The long is added before the ints so the builder needs less alignment padding.
    GS_ATTENDANCE_SHORT_TERM_SET_ACK.AddAttendanceTime(builder, AttendanceTime);
    GS_ATTENDANCE_SHORT_TERM_SET_ACK.AddReceivedRewardCount(builder, ReceivedRewardCount);
    GS_ATTENDANCE_SHORT_TERM_SET_ACK.AddResult(builder, Result);
    return GS_ATTENDANCE_SHORT_TERM_SET_ACK.EndGS_ATTENDANCE_SHORT_TERM_SET_ACK(builder);
  }

  public static void StartGS_ATTENDANCE_SHORT_TERM_SET_ACK(FlatBufferBuilder builder) { builder.StartObject(3); }
  public static void AddResult(FlatBufferBuilder builder, int Result) { builder.AddInt(0, Result, 0); }
  public static void AddAttendanceTime(FlatBufferBuilder builder, long AttendanceTime) { builder.AddLong(1, AttendanceTime, 0); }
  /// <summary>
  /// A count of 0 matches the default and is dropped, so it reads back through the absent path as
  /// 0.
  /// </summary>
  public static void AddReceivedRewardCount(FlatBufferBuilder builder, int ReceivedRewardCount) { builder.AddInt(2, ReceivedRewardCount, 0); }
  public static Offset<GS_ATTENDANCE_SHORT_TERM_SET_ACK> EndGS_ATTENDANCE_SHORT_TERM_SET_ACK(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_ATTENDANCE_SHORT_TERM_SET_ACK>(o);
  }
  public static void FinishGS_ATTENDANCE_SHORT_TERM_SET_ACKBuffer(FlatBufferBuilder builder, Offset<GS_ATTENDANCE_SHORT_TERM_SET_ACK> offset) { builder.Finish(offset.Value); }
};


}
