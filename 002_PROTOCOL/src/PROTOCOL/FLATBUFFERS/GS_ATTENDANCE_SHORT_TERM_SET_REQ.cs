// automatically generated, do not modify

namespace PROTOCOL.FLATBUFFERS
{
using FlatBuffers;

/// <summary>
/// A request carrying a long UserID in slot 0 and an int ReceivedRewardCount in slot 1. Reading
/// resolves the table from the buffer root and each field through the vtable, giving 0 for absent
/// fields. Writing goes through Create or the Start, Add, End sequence on one builder, then Finish.
/// </summary>
public sealed class GS_ATTENDANCE_SHORT_TERM_SET_REQ : Table {
  public static GS_ATTENDANCE_SHORT_TERM_SET_REQ GetRootAsGS_ATTENDANCE_SHORT_TERM_SET_REQ(ByteBuffer _bb) { return GetRootAsGS_ATTENDANCE_SHORT_TERM_SET_REQ(_bb, new GS_ATTENDANCE_SHORT_TERM_SET_REQ()); }
  public static GS_ATTENDANCE_SHORT_TERM_SET_REQ GetRootAsGS_ATTENDANCE_SHORT_TERM_SET_REQ(ByteBuffer _bb, GS_ATTENDANCE_SHORT_TERM_SET_REQ obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_ATTENDANCE_SHORT_TERM_SET_REQ __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public long UserID { get { int o = __offset(4); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  /// <summary>
  /// Slot 1 is at vtable offset 6. A result of 0 may mean the count was 0 or that it was never
  /// stored.
  /// </summary>
  public int ReceivedRewardCount { get { int o = __offset(6); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }

  public static Offset<GS_ATTENDANCE_SHORT_TERM_SET_REQ> CreateGS_ATTENDANCE_SHORT_TERM_SET_REQ(FlatBufferBuilder builder,
      long UserID = 0,
      int ReceivedRewardCount = 0) {
    builder.StartObject(2);
    // UserID, the 8-byte field, is added first, ahead of the 4-byte count.
    GS_ATTENDANCE_SHORT_TERM_SET_REQ.AddUserID(builder, UserID);
    GS_ATTENDANCE_SHORT_TERM_SET_REQ.AddReceivedRewardCount(builder, ReceivedRewardCount);
    return GS_ATTENDANCE_SHORT_TERM_SET_REQ.EndGS_ATTENDANCE_SHORT_TERM_SET_REQ(builder);
  }

  public static void StartGS_ATTENDANCE_SHORT_TERM_SET_REQ(FlatBufferBuilder builder) { builder.StartObject(2); }
  public static void AddUserID(FlatBufferBuilder builder, long UserID) { builder.AddLong(0, UserID, 0); }
  /// <summary>
  /// AddInt drops a count of 0 because it matches the default.
  /// </summary>
  public static void AddReceivedRewardCount(FlatBufferBuilder builder, int ReceivedRewardCount) { builder.AddInt(1, ReceivedRewardCount, 0); }
  public static Offset<GS_ATTENDANCE_SHORT_TERM_SET_REQ> EndGS_ATTENDANCE_SHORT_TERM_SET_REQ(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_ATTENDANCE_SHORT_TERM_SET_REQ>(o);
  }
  public static void FinishGS_ATTENDANCE_SHORT_TERM_SET_REQBuffer(FlatBufferBuilder builder, Offset<GS_ATTENDANCE_SHORT_TERM_SET_REQ> offset) { builder.Finish(offset.Value); }
};


}
