/*
 * Writes and reads a two-field FlatBuffers table with a chat room ID and a chat ID, both 64-bit.
 * The layout is the same as GS_CHATROOM_READ_ACK, so either class can parse the other's bytes.
 * Readers go through GetRootAsGS_CHATROOM_READ_REQ, and writers use CreateGS_CHATROOM_READ_REQ or
 * the Start/Add/End sequence before FinishGS_CHATROOM_READ_REQBuffer.
 */
namespace PROTOCOL.FLATBUFFERS
{
	using global::System;
	using global::FlatBuffers;

public sealed class GS_CHATROOM_READ_REQ : Table {
  public GS_CHATROOM_READ_REQ() {}
  public static GS_CHATROOM_READ_REQ GetRootAsGS_CHATROOM_READ_REQ(ByteBuffer _bb) { return GetRootAsGS_CHATROOM_READ_REQ(_bb, new GS_CHATROOM_READ_REQ()); }
  /// <summary>
  /// obj is reinitialised and returned, which lets a caller reuse one accessor for many buffers
  /// instead of allocating a new one each time.
  /// </summary>
  public static GS_CHATROOM_READ_REQ GetRootAsGS_CHATROOM_READ_REQ(ByteBuffer _bb, GS_CHATROOM_READ_REQ obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_CHATROOM_READ_REQ __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public long ChatRoomID { get { int o = __offset(4); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  /// <summary>
  /// A missing ChatID reads as 0, the same value the builder skips when asked to write 0.
  /// </summary>
  public long ChatID { get { int o = __offset(6); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }

  public static Offset<GS_CHATROOM_READ_REQ> CreateGS_CHATROOM_READ_REQ(FlatBufferBuilder builder,
      long ChatRoomID = 0,
      long ChatID = 0) {
    // The count passed here must cover the highest field index used by the Add methods, which is 1
    // in this table.
    builder.StartObject(2);
    GS_CHATROOM_READ_REQ.AddChatID(builder, ChatID);
    GS_CHATROOM_READ_REQ.AddChatRoomID(builder, ChatRoomID);
    return GS_CHATROOM_READ_REQ.EndGS_CHATROOM_READ_REQ(builder);
  }

  public static void StartGS_CHATROOM_READ_REQ(FlatBufferBuilder builder) { builder.StartObject(2); }
  public static void AddChatRoomID(FlatBufferBuilder builder, long ChatRoomID) { builder.AddLong(0, ChatRoomID, 0); }
  public static void AddChatID(FlatBufferBuilder builder, long ChatID) { builder.AddLong(1, ChatID, 0); }
  public static Offset<GS_CHATROOM_READ_REQ> EndGS_CHATROOM_READ_REQ(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_CHATROOM_READ_REQ>(o);
  }
  public static void FinishGS_CHATROOM_READ_REQBuffer(FlatBufferBuilder builder, Offset<GS_CHATROOM_READ_REQ> offset) { builder.Finish(offset.Value); }
};


}
