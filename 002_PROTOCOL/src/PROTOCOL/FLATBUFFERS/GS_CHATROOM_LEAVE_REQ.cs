/*
 * Writes and parses a single-field FlatBuffers table that holds a chat room ID. It is built with
 * CreateGS_CHATROOM_LEAVE_REQ or with Start, AddChatRoomID and End, and read back through
 * GetRootAsGS_CHATROOM_LEAVE_REQ.
 */
namespace PROTOCOL.FLATBUFFERS
{
	using global::System;
	using global::FlatBuffers;

public sealed class GS_CHATROOM_LEAVE_REQ : Table {
  public GS_CHATROOM_LEAVE_REQ() {}
  public static GS_CHATROOM_LEAVE_REQ GetRootAsGS_CHATROOM_LEAVE_REQ(ByteBuffer _bb) { return GetRootAsGS_CHATROOM_LEAVE_REQ(_bb, new GS_CHATROOM_LEAVE_REQ()); }
  public static GS_CHATROOM_LEAVE_REQ GetRootAsGS_CHATROOM_LEAVE_REQ(ByteBuffer _bb, GS_CHATROOM_LEAVE_REQ obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_CHATROOM_LEAVE_REQ __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  /// <summary>
  /// A buffer written with ChatRoomID 0 stores no field at all, and this getter then returns 0.
  /// </summary>
  public long ChatRoomID { get { int o = __offset(4); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }

  public static Offset<GS_CHATROOM_LEAVE_REQ> CreateGS_CHATROOM_LEAVE_REQ(FlatBufferBuilder builder,
      long ChatRoomID = 0) {
    builder.StartObject(1);
    GS_CHATROOM_LEAVE_REQ.AddChatRoomID(builder, ChatRoomID);
    return GS_CHATROOM_LEAVE_REQ.EndGS_CHATROOM_LEAVE_REQ(builder);
  }

  public static void StartGS_CHATROOM_LEAVE_REQ(FlatBufferBuilder builder) { builder.StartObject(1); }
  public static void AddChatRoomID(FlatBufferBuilder builder, long ChatRoomID) { builder.AddLong(0, ChatRoomID, 0); }
  public static Offset<GS_CHATROOM_LEAVE_REQ> EndGS_CHATROOM_LEAVE_REQ(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_CHATROOM_LEAVE_REQ>(o);
  }
  /// <summary>
  /// Finish writes the root offset that GetRootAsGS_CHATROOM_LEAVE_REQ later reads. It must come
  /// after EndGS_CHATROOM_LEAVE_REQ and be called once per builder.
  /// </summary>
  public static void FinishGS_CHATROOM_LEAVE_REQBuffer(FlatBufferBuilder builder, Offset<GS_CHATROOM_LEAVE_REQ> offset) { builder.Finish(offset.Value); }
};


}
