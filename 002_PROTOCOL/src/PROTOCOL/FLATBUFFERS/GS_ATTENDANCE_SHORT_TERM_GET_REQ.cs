// automatically generated, do not modify

namespace PROTOCOL.FLATBUFFERS
{
using FlatBuffers;

/// <summary>
/// Wraps a one-field table that holds a 64-bit UserID in slot 0. The value is read through the
/// vtable and is 0 when absent; it is written with Create, or with Start, AddUserID and End on one
/// builder, before Finish.
/// </summary>
public sealed class GS_ATTENDANCE_SHORT_TERM_GET_REQ : Table {
  public static GS_ATTENDANCE_SHORT_TERM_GET_REQ GetRootAsGS_ATTENDANCE_SHORT_TERM_GET_REQ(ByteBuffer _bb) { return GetRootAsGS_ATTENDANCE_SHORT_TERM_GET_REQ(_bb, new GS_ATTENDANCE_SHORT_TERM_GET_REQ()); }
  /// <summary>
  /// The 32-bit value at the current position is added to that position to locate the table. For
  /// example, position 0 holding 12 puts the table at byte 12.
  /// </summary>
  public static GS_ATTENDANCE_SHORT_TERM_GET_REQ GetRootAsGS_ATTENDANCE_SHORT_TERM_GET_REQ(ByteBuffer _bb, GS_ATTENDANCE_SHORT_TERM_GET_REQ obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_ATTENDANCE_SHORT_TERM_GET_REQ __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  /// <summary>
  /// AddUserID does not write a UserID of 0, so a zero ID and a missing one both read as 0.
  /// </summary>
  public long UserID { get { int o = __offset(4); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }

  public static Offset<GS_ATTENDANCE_SHORT_TERM_GET_REQ> CreateGS_ATTENDANCE_SHORT_TERM_GET_REQ(FlatBufferBuilder builder,
      long UserID = 0) {
    builder.StartObject(1);
    GS_ATTENDANCE_SHORT_TERM_GET_REQ.AddUserID(builder, UserID);
    return GS_ATTENDANCE_SHORT_TERM_GET_REQ.EndGS_ATTENDANCE_SHORT_TERM_GET_REQ(builder);
  }

  public static void StartGS_ATTENDANCE_SHORT_TERM_GET_REQ(FlatBufferBuilder builder) { builder.StartObject(1); }
  public static void AddUserID(FlatBufferBuilder builder, long UserID) { builder.AddLong(0, UserID, 0); }
  public static Offset<GS_ATTENDANCE_SHORT_TERM_GET_REQ> EndGS_ATTENDANCE_SHORT_TERM_GET_REQ(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_ATTENDANCE_SHORT_TERM_GET_REQ>(o);
  }
  public static void FinishGS_ATTENDANCE_SHORT_TERM_GET_REQBuffer(FlatBufferBuilder builder, Offset<GS_ATTENDANCE_SHORT_TERM_GET_REQ> offset) { builder.Finish(offset.Value); }
};


}
