/*
 * Reads and writes a one-field FlatBuffers table holding a long UserID in field 0.
 * GetRootAsGS_GUILD_ATTENDANCETIME_GET_REQ decodes it from a buffer.
 * CreateGS_GUILD_ATTENDANCETIME_GET_REQ, or Start, AddUserID and End, builds it.
 * FinishGS_GUILD_ATTENDANCETIME_GET_REQBuffer then writes the root offset so the receiver can
 * locate the table.
 */
namespace PROTOCOL.FLATBUFFERS
{
using global::System;
using global::FlatBuffers;

public sealed class GS_GUILD_ATTENDANCETIME_GET_REQ : Table {
  public static GS_GUILD_ATTENDANCETIME_GET_REQ GetRootAsGS_GUILD_ATTENDANCETIME_GET_REQ(ByteBuffer _bb) { return GetRootAsGS_GUILD_ATTENDANCETIME_GET_REQ(_bb, new GS_GUILD_ATTENDANCETIME_GET_REQ()); }
  /// <summary>
  /// Adds the root offset read at Position to Position itself, because the stored value is relative
  /// to where it was read.
  /// </summary>
  public static GS_GUILD_ATTENDANCETIME_GET_REQ GetRootAsGS_GUILD_ATTENDANCETIME_GET_REQ(ByteBuffer _bb, GS_GUILD_ATTENDANCETIME_GET_REQ obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_GUILD_ATTENDANCETIME_GET_REQ __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  /// <summary>
  /// Reads slot 4, which is the first vtable entry. An absent field and an explicit 0 both give 0.
  /// </summary>
  public long UserID { get { int o = __offset(4); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0L; } }

  public static Offset<GS_GUILD_ATTENDANCETIME_GET_REQ> CreateGS_GUILD_ATTENDANCETIME_GET_REQ(FlatBufferBuilder builder,
      long UserID = 0) {
    builder.StartObject(1);
    GS_GUILD_ATTENDANCETIME_GET_REQ.AddUserID(builder, UserID);
    return GS_GUILD_ATTENDANCETIME_GET_REQ.EndGS_GUILD_ATTENDANCETIME_GET_REQ(builder);
  }

  public static void StartGS_GUILD_ATTENDANCETIME_GET_REQ(FlatBufferBuilder builder) { builder.StartObject(1); }
  public static void AddUserID(FlatBufferBuilder builder, long UserID) { builder.AddLong(0, UserID, 0L); }
  public static Offset<GS_GUILD_ATTENDANCETIME_GET_REQ> EndGS_GUILD_ATTENDANCETIME_GET_REQ(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_GUILD_ATTENDANCETIME_GET_REQ>(o);
  }
  public static void FinishGS_GUILD_ATTENDANCETIME_GET_REQBuffer(FlatBufferBuilder builder, Offset<GS_GUILD_ATTENDANCETIME_GET_REQ> offset) { builder.Finish(offset.Value); }
};


}
