/*
 * Serializes and reads a one-field FlatBuffers table holding a long UserID, using the same
 * GetRootAs, Start/Add/End and Finish sequence as the other message tables.
 */
namespace PROTOCOL.FLATBUFFERS
{
using FlatBuffers;

public sealed class GS_ISLE_STATUS_GET_REQ : Table {
  public GS_ISLE_STATUS_GET_REQ() { }
  public static GS_ISLE_STATUS_GET_REQ GetRootAsGS_ISLE_STATUS_GET_REQ(ByteBuffer _bb) { return GetRootAsGS_ISLE_STATUS_GET_REQ(_bb, new GS_ISLE_STATUS_GET_REQ()); }
  public static GS_ISLE_STATUS_GET_REQ GetRootAsGS_ISLE_STATUS_GET_REQ(ByteBuffer _bb, GS_ISLE_STATUS_GET_REQ obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_ISLE_STATUS_GET_REQ __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  /// <summary>
  /// Vtable slot 4 is field index 0. The builder omits a value equal to its default 0, so a UserID
  /// of 0 and a missing field both read back as 0.
  /// </summary>
  public long UserID { get { int o = __offset(4); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }

  public static Offset<GS_ISLE_STATUS_GET_REQ> CreateGS_ISLE_STATUS_GET_REQ(FlatBufferBuilder builder,
      long UserID = 0) {
    builder.StartObject(1);
    GS_ISLE_STATUS_GET_REQ.AddUserID(builder, UserID);
    return GS_ISLE_STATUS_GET_REQ.EndGS_ISLE_STATUS_GET_REQ(builder);
  }

  public static void StartGS_ISLE_STATUS_GET_REQ(FlatBufferBuilder builder) { builder.StartObject(1); }
  public static void AddUserID(FlatBufferBuilder builder, long UserID) { builder.AddLong(0, UserID, 0); }
  public static Offset<GS_ISLE_STATUS_GET_REQ> EndGS_ISLE_STATUS_GET_REQ(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_ISLE_STATUS_GET_REQ>(o);
  }
  /// <summary>
  /// Finish writes the root offset that GetRootAsGS_ISLE_STATUS_GET_REQ later reads, so a buffer
  /// must be finished before it is sent or parsed.
  /// </summary>
  public static void FinishGS_ISLE_STATUS_GET_REQBuffer(FlatBufferBuilder builder, Offset<GS_ISLE_STATUS_GET_REQ> offset) { builder.Finish(offset.Value); }
};


}
