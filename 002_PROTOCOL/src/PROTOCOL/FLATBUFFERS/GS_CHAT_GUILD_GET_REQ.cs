/*
 * Encodes a request made of a long starting chat id and an int count as a two-field FlatBuffers
 * table. Both fields are plain scalars, so CreateGS_CHAT_GUILD_GET_REQ can build the whole table
 * in one call with nothing prepared beforehand. Readers get 0 for any field that was not written.
 */
namespace PROTOCOL.FLATBUFFERS
{
using FlatBuffers;

public sealed class GS_CHAT_GUILD_GET_REQ : Table {
  public static GS_CHAT_GUILD_GET_REQ GetRootAsGS_CHAT_GUILD_GET_REQ(ByteBuffer _bb) { return GetRootAsGS_CHAT_GUILD_GET_REQ(_bb, new GS_CHAT_GUILD_GET_REQ()); }
  public static GS_CHAT_GUILD_GET_REQ GetRootAsGS_CHAT_GUILD_GET_REQ(ByteBuffer _bb, GS_CHAT_GUILD_GET_REQ obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_CHAT_GUILD_GET_REQ __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public long FromChatID { get { int o = __offset(4); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public int ChatCnt { get { int o = __offset(6); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }

  public static Offset<GS_CHAT_GUILD_GET_REQ> CreateGS_CHAT_GUILD_GET_REQ(FlatBufferBuilder builder,
      long FromChatID = 0,
      int ChatCnt = 0) {
    // The eight-byte long is added before the four-byte int so that larger values are laid down
    // first, which keeps alignment padding small.
    builder.StartObject(2);
    GS_CHAT_GUILD_GET_REQ.AddFromChatID(builder, FromChatID);
    GS_CHAT_GUILD_GET_REQ.AddChatCnt(builder, ChatCnt);
    return GS_CHAT_GUILD_GET_REQ.EndGS_CHAT_GUILD_GET_REQ(builder);
  }

  public static void StartGS_CHAT_GUILD_GET_REQ(FlatBufferBuilder builder) { builder.StartObject(2); }
  /// <summary>
  /// A value equal to the default 0 is not written, and the reader's fallback of 0 gives back the
  /// same result.
  /// </summary>
  public static void AddFromChatID(FlatBufferBuilder builder, long FromChatID) { builder.AddLong(0, FromChatID, 0); }
  public static void AddChatCnt(FlatBufferBuilder builder, int ChatCnt) { builder.AddInt(1, ChatCnt, 0); }
  public static Offset<GS_CHAT_GUILD_GET_REQ> EndGS_CHAT_GUILD_GET_REQ(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_CHAT_GUILD_GET_REQ>(o);
  }
  public static void FinishGS_CHAT_GUILD_GET_REQBuffer(FlatBufferBuilder builder, Offset<GS_CHAT_GUILD_GET_REQ> offset) { builder.Finish(offset.Value); }
};
}
