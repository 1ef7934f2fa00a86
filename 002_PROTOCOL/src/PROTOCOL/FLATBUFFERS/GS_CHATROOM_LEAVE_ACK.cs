/*
 * Encodes and decodes a three-field FlatBuffers table that carries an int Result plus a chat room
 * ID and a user ID. GS_CHATROOM_LEAVE_NFY embeds this same table as its Data field, so one layout
 * serves both as a root message and as a nested value. Reading starts at
 * GetRootAsGS_CHATROOM_LEAVE_ACK, and writing follows Create or Start/Add/End, then Finish.
 */
namespace PROTOCOL.FLATBUFFERS
{
	using global::System;
	using global::FlatBuffers;

public sealed class GS_CHATROOM_LEAVE_ACK : Table {
  public GS_CHATROOM_LEAVE_ACK() {}
  public static GS_CHATROOM_LEAVE_ACK GetRootAsGS_CHATROOM_LEAVE_ACK(ByteBuffer _bb) { return GetRootAsGS_CHATROOM_LEAVE_ACK(_bb, new GS_CHATROOM_LEAVE_ACK()); }
  public static GS_CHATROOM_LEAVE_ACK GetRootAsGS_CHATROOM_LEAVE_ACK(ByteBuffer _bb, GS_CHATROOM_LEAVE_ACK obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_CHATROOM_LEAVE_ACK __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  /// <summary>
  /// Unset fields read as 0, so a Result of 0 cannot be told apart from one that was left out.
  /// </summary>
  public int Result { get { int o = __offset(4); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public long ChatRoomID { get { int o = __offset(6); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public long UserID { get { int o = __offset(8); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }

  public static Offset<GS_CHATROOM_LEAVE_ACK> CreateGS_CHATROOM_LEAVE_ACK(FlatBufferBuilder builder,
      int Result = 0,
      long ChatRoomID = 0,
      long UserID = 0) {
    builder.StartObject(3);
    // The two 8-byte fields are added before the 4-byte Result to keep padding low. Readers find
    // fields by slot index, so this order does not change what they read.
    GS_CHATROOM_LEAVE_ACK.AddUserID(builder, UserID);
    GS_CHATROOM_LEAVE_ACK.AddChatRoomID(builder, ChatRoomID);
    GS_CHATROOM_LEAVE_ACK.AddResult(builder, Result);
    return GS_CHATROOM_LEAVE_ACK.EndGS_CHATROOM_LEAVE_ACK(builder);
  }

  public static void StartGS_CHATROOM_LEAVE_ACK(FlatBufferBuilder builder) { builder.StartObject(3); }
  /// <summary>
  /// Passing 0 as the default lets the builder skip writing a 0 value entirely, and the getter
  /// still returns 0 for it.
  /// </summary>
  public static void AddResult(FlatBufferBuilder builder, int Result) { builder.AddInt(0, Result, 0); }
  public static void AddChatRoomID(FlatBufferBuilder builder, long ChatRoomID) { builder.AddLong(1, ChatRoomID, 0); }
  public static void AddUserID(FlatBufferBuilder builder, long UserID) { builder.AddLong(2, UserID, 0); }
  public static Offset<GS_CHATROOM_LEAVE_ACK> EndGS_CHATROOM_LEAVE_ACK(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_CHATROOM_LEAVE_ACK>(o);
  }
  public static void FinishGS_CHATROOM_LEAVE_ACKBuffer(FlatBufferBuilder builder, Offset<GS_CHATROOM_LEAVE_ACK> offset) { builder.Finish(offset.Value); }
};


}
