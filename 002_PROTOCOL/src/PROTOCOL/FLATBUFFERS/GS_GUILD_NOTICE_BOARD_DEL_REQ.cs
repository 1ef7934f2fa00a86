/*
 * Reads and writes a one-field FlatBuffers request table that carries a long NoticeID. Create
 * wraps StartObject(1), AddNoticeID and End. Finish must then be called on the result so that
 * GetRoot on the receiving side can find the table through the root offset at the start of the
 * buffer.
 */
namespace PROTOCOL.FLATBUFFERS
{

using global::System;
using global::FlatBuffers;

public sealed class GS_GUILD_NOTICE_BOARD_DEL_REQ : Table {
  public GS_GUILD_NOTICE_BOARD_DEL_REQ() { }
  public static GS_GUILD_NOTICE_BOARD_DEL_REQ GetRootAsGS_GUILD_NOTICE_BOARD_DEL_REQ(ByteBuffer _bb) { return GetRootAsGS_GUILD_NOTICE_BOARD_DEL_REQ(_bb, new GS_GUILD_NOTICE_BOARD_DEL_REQ()); }
  /// <summary>
  /// Passing obj lets a caller reuse one accessor across messages.
  /// </summary>
  public static GS_GUILD_NOTICE_BOARD_DEL_REQ GetRootAsGS_GUILD_NOTICE_BOARD_DEL_REQ(ByteBuffer _bb, GS_GUILD_NOTICE_BOARD_DEL_REQ obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_GUILD_NOTICE_BOARD_DEL_REQ __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  /// <summary>
  /// Returns 0 both when the ID was 0 and when the field is absent, because AddNoticeID skips any
  /// value equal to its default 0.
  /// </summary>
  public long NoticeID { get { int o = __offset(4); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }

  public static Offset<GS_GUILD_NOTICE_BOARD_DEL_REQ> CreateGS_GUILD_NOTICE_BOARD_DEL_REQ(FlatBufferBuilder builder,
      long NoticeID = 0) {
    builder.StartObject(1);
    GS_GUILD_NOTICE_BOARD_DEL_REQ.AddNoticeID(builder, NoticeID);
    return GS_GUILD_NOTICE_BOARD_DEL_REQ.EndGS_GUILD_NOTICE_BOARD_DEL_REQ(builder);
  }

  public static void StartGS_GUILD_NOTICE_BOARD_DEL_REQ(FlatBufferBuilder builder) { builder.StartObject(1); }
  public static void AddNoticeID(FlatBufferBuilder builder, long NoticeID) { builder.AddLong(0, NoticeID, 0); }
  public static Offset<GS_GUILD_NOTICE_BOARD_DEL_REQ> EndGS_GUILD_NOTICE_BOARD_DEL_REQ(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_GUILD_NOTICE_BOARD_DEL_REQ>(o);
  }
  public static void FinishGS_GUILD_NOTICE_BOARD_DEL_REQBuffer(FlatBufferBuilder builder, Offset<GS_GUILD_NOTICE_BOARD_DEL_REQ> offset) { builder.Finish(offset.Value); }
};


}
