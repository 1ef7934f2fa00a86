/*
 * Reads and writes a FlatBuffers reply table with an int Result in slot 0 and a long NoticeID in
 * slot 1. Writers use Create, or Start, the Add calls and End, then Finish. Readers use GetRoot
 * and the two properties.
 */
namespace PROTOCOL.FLATBUFFERS
{

using global::System;
using global::FlatBuffers;

public sealed class GS_GUILD_NOTICE_BOARD_DEL_ACK : Table {
  public GS_GUILD_NOTICE_BOARD_DEL_ACK() { }
  public static GS_GUILD_NOTICE_BOARD_DEL_ACK GetRootAsGS_GUILD_NOTICE_BOARD_DEL_ACK(ByteBuffer _bb) { return GetRootAsGS_GUILD_NOTICE_BOARD_DEL_ACK(_bb, new GS_GUILD_NOTICE_BOARD_DEL_ACK()); }
  public static GS_GUILD_NOTICE_BOARD_DEL_ACK GetRootAsGS_GUILD_NOTICE_BOARD_DEL_ACK(ByteBuffer _bb, GS_GUILD_NOTICE_BOARD_DEL_ACK obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_GUILD_NOTICE_BOARD_DEL_ACK __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public int Result { get { int o = __offset(4); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  /// <summary>
  /// NoticeID sits at vtable offset 6, which is slot 1. An ID of 0 is never stored, so it reads as
  /// 0 whether it was sent or not.
  /// </summary>
  public long NoticeID { get { int o = __offset(6); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }

  public static Offset<GS_GUILD_NOTICE_BOARD_DEL_ACK> CreateGS_GUILD_NOTICE_BOARD_DEL_ACK(FlatBufferBuilder builder,
      int Result = 0,
      long NoticeID = 0) {
    builder.StartObject(2);
    // NoticeID is added before Result even though its slot is higher. The 8-byte field goes first
    // so the 4-byte one packs after it with less padding.
    GS_GUILD_NOTICE_BOARD_DEL_ACK.AddNoticeID(builder, NoticeID);
    GS_GUILD_NOTICE_BOARD_DEL_ACK.AddResult(builder, Result);
    return GS_GUILD_NOTICE_BOARD_DEL_ACK.EndGS_GUILD_NOTICE_BOARD_DEL_ACK(builder);
  }

  public static void StartGS_GUILD_NOTICE_BOARD_DEL_ACK(FlatBufferBuilder builder) { builder.StartObject(2); }
  public static void AddResult(FlatBufferBuilder builder, int Result) { builder.AddInt(0, Result, 0); }
  public static void AddNoticeID(FlatBufferBuilder builder, long NoticeID) { builder.AddLong(1, NoticeID, 0); }
  public static Offset<GS_GUILD_NOTICE_BOARD_DEL_ACK> EndGS_GUILD_NOTICE_BOARD_DEL_ACK(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_GUILD_NOTICE_BOARD_DEL_ACK>(o);
  }
  public static void FinishGS_GUILD_NOTICE_BOARD_DEL_ACKBuffer(FlatBufferBuilder builder, Offset<GS_GUILD_NOTICE_BOARD_DEL_ACK> offset) { builder.Finish(offset.Value); }
};


}
