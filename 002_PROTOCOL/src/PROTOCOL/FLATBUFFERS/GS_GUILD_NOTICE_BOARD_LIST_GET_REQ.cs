/*
 * Reads and writes a three-field FlatBuffers request table holding a long GuildID, a long NoticeID
 * and an sbyte Direction, in slots 0 to 2. It is built with Create, or with Start, the three Add
 * calls and End, then Finish. A reader calls GetRoot and reads the properties, and any absent
 * field reads as 0.
 */
namespace PROTOCOL.FLATBUFFERS
{

using global::System;
using global::FlatBuffers;

public sealed class GS_GUILD_NOTICE_BOARD_LIST_GET_REQ : Table {
  public GS_GUILD_NOTICE_BOARD_LIST_GET_REQ() { }
  public static GS_GUILD_NOTICE_BOARD_LIST_GET_REQ GetRootAsGS_GUILD_NOTICE_BOARD_LIST_GET_REQ(ByteBuffer _bb) { return GetRootAsGS_GUILD_NOTICE_BOARD_LIST_GET_REQ(_bb, new GS_GUILD_NOTICE_BOARD_LIST_GET_REQ()); }
  public static GS_GUILD_NOTICE_BOARD_LIST_GET_REQ GetRootAsGS_GUILD_NOTICE_BOARD_LIST_GET_REQ(ByteBuffer _bb, GS_GUILD_NOTICE_BOARD_LIST_GET_REQ obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_GUILD_NOTICE_BOARD_LIST_GET_REQ __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public long GuildID { get { int o = __offset(4); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public long NoticeID { get { int o = __offset(6); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  /// <summary>
  /// Slot 2 is at vtable offset 4 + 2*2 = 8. As an sbyte, Direction ranges from -128 to 127.
  /// </summary>
  public sbyte Direction { get { int o = __offset(8); return o != 0 ? bb.GetSbyte(o + bb_pos) : (sbyte)0; } }

  public static Offset<GS_GUILD_NOTICE_BOARD_LIST_GET_REQ> CreateGS_GUILD_NOTICE_BOARD_LIST_GET_REQ(FlatBufferBuilder builder,
      long GuildID = 0,
      long NoticeID = 0,
      sbyte Direction = 0) {
    builder.StartObject(3);
    // NoticeID is added before GuildID. Both are 8 bytes, and only the slots decide which value is
    // which. The 1-byte Direction comes last to limit padding.
    GS_GUILD_NOTICE_BOARD_LIST_GET_REQ.AddNoticeID(builder, NoticeID);
    GS_GUILD_NOTICE_BOARD_LIST_GET_REQ.AddGuildID(builder, GuildID);
    GS_GUILD_NOTICE_BOARD_LIST_GET_REQ.AddDirection(builder, Direction);
    return GS_GUILD_NOTICE_BOARD_LIST_GET_REQ.EndGS_GUILD_NOTICE_BOARD_LIST_GET_REQ(builder);
  }

  public static void StartGS_GUILD_NOTICE_BOARD_LIST_GET_REQ(FlatBufferBuilder builder) { builder.StartObject(3); }
  public static void AddGuildID(FlatBufferBuilder builder, long GuildID) { builder.AddLong(0, GuildID, 0); }
  public static void AddNoticeID(FlatBufferBuilder builder, long NoticeID) { builder.AddLong(1, NoticeID, 0); }
  /// <summary>
  /// A Direction of 0 equals the default and is not written, which reads the same as leaving it
  /// out.
  /// </summary>
  public static void AddDirection(FlatBufferBuilder builder, sbyte Direction) { builder.AddSbyte(2, Direction, 0); }
  public static Offset<GS_GUILD_NOTICE_BOARD_LIST_GET_REQ> EndGS_GUILD_NOTICE_BOARD_LIST_GET_REQ(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_GUILD_NOTICE_BOARD_LIST_GET_REQ>(o);
  }
  public static void FinishGS_GUILD_NOTICE_BOARD_LIST_GET_REQBuffer(FlatBufferBuilder builder, Offset<GS_GUILD_NOTICE_BOARD_LIST_GET_REQ> offset) { builder.Finish(offset.Value); }
};


}
