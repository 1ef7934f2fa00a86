/*
 * Serializes and reads a one-field FlatBuffers table holding a 64-bit UserID. GetRootAs locates
 * the table in a received buffer, and Create, or Start, AddUserID and End followed by Finish,
 * produces one.
 */
using FlatBuffers;

namespace PROTOCOL.FLATBUFFERS
{
public sealed class GS_TDSHOP_REFRESH_REQ : Table {
  public static GS_TDSHOP_REFRESH_REQ GetRootAsGS_TDSHOP_REFRESH_REQ(ByteBuffer _bb) { return GetRootAsGS_TDSHOP_REFRESH_REQ(_bb, new GS_TDSHOP_REFRESH_REQ()); }
  /// <summary>
  /// The root offset stored at Position is relative to Position, so the two are summed to find the
  /// table.
  /// </summary>
  public static GS_TDSHOP_REFRESH_REQ GetRootAsGS_TDSHOP_REFRESH_REQ(ByteBuffer _bb, GS_TDSHOP_REFRESH_REQ obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_TDSHOP_REFRESH_REQ __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public long UserID { get { int o = __offset(4); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }

  public static Offset<GS_TDSHOP_REFRESH_REQ> CreateGS_TDSHOP_REFRESH_REQ(FlatBufferBuilder builder,
      long UserID = 0) {
    builder.StartObject(1);
    GS_TDSHOP_REFRESH_REQ.AddUserID(builder, UserID);
    return GS_TDSHOP_REFRESH_REQ.EndGS_TDSHOP_REFRESH_REQ(builder);
  }

  public static void StartGS_TDSHOP_REFRESH_REQ(FlatBufferBuilder builder) { builder.StartObject(1); }
  /// <summary>
  /// A UserID equal to the default 0 is skipped, and the reader then returns 0 from the missing
  /// field.
  /// </summary>
  public static void AddUserID(FlatBufferBuilder builder, long UserID) { builder.AddLong(0, UserID, 0); }
  public static Offset<GS_TDSHOP_REFRESH_REQ> EndGS_TDSHOP_REFRESH_REQ(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_TDSHOP_REFRESH_REQ>(o);
  }
  public static void FinishGS_TDSHOP_REFRESH_REQBuffer(FlatBufferBuilder builder, Offset<GS_TDSHOP_REFRESH_REQ> offset) { builder.Finish(offset.Value); }
};


}
