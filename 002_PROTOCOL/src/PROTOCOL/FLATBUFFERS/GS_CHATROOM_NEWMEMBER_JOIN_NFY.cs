/*
 * Holds a chat room ID and a nested CHATROOMMEMBER table in a two-field FlatBuffers message, with
 * the same field layout as GS_CHATROOM_KICK_REQ. Decoding starts at
 * GetRootAsGS_CHATROOM_NEWMEMBER_JOIN_NFY and reads fields on demand from the ByteBuffer. Encoding
 * ends the member table first, builds this table around that member's offset, and then calls
 * FinishGS_CHATROOM_NEWMEMBER_JOIN_NFYBuffer.
 */
namespace PROTOCOL.FLATBUFFERS
{
	using global::System;
	using global::FlatBuffers;

public sealed class GS_CHATROOM_NEWMEMBER_JOIN_NFY : Table {
  public GS_CHATROOM_NEWMEMBER_JOIN_NFY() {}
  public static GS_CHATROOM_NEWMEMBER_JOIN_NFY GetRootAsGS_CHATROOM_NEWMEMBER_JOIN_NFY(ByteBuffer _bb) { return GetRootAsGS_CHATROOM_NEWMEMBER_JOIN_NFY(_bb, new GS_CHATROOM_NEWMEMBER_JOIN_NFY()); }
  public static GS_CHATROOM_NEWMEMBER_JOIN_NFY GetRootAsGS_CHATROOM_NEWMEMBER_JOIN_NFY(ByteBuffer _bb, GS_CHATROOM_NEWMEMBER_JOIN_NFY obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  /// <summary>
  /// Only records the table position and the buffer reference. Every later read goes straight to
  /// that buffer.
  /// </summary>
  public GS_CHATROOM_NEWMEMBER_JOIN_NFY __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public long ChatRoomID { get { int o = __offset(4); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public CHATROOMMEMBER Member { get { return GetMember(new CHATROOMMEMBER()); } }
  /// <summary>
  /// Returns null when the member field was left out, for example when AddMember was given a
  /// default offset of 0.
  /// </summary>
  public CHATROOMMEMBER GetMember(CHATROOMMEMBER obj) { int o = __offset(6); return o != 0 ? (obj.__init(__indirect(o + bb_pos), bb)) : null; }

  public static Offset<GS_CHATROOM_NEWMEMBER_JOIN_NFY> CreateGS_CHATROOM_NEWMEMBER_JOIN_NFY(FlatBufferBuilder builder,
      long ChatRoomID = 0,
      Offset<CHATROOMMEMBER> MemberOffset = default(Offset<CHATROOMMEMBER>)) {
    builder.StartObject(2);
    GS_CHATROOM_NEWMEMBER_JOIN_NFY.AddChatRoomID(builder, ChatRoomID);
    // ChatRoomID, which is 8 bytes, is added before the 4-byte member offset to limit padding. The
    // slot indexes keep the reader unaffected by this order.
    GS_CHATROOM_NEWMEMBER_JOIN_NFY.AddMember(builder, MemberOffset);
    return GS_CHATROOM_NEWMEMBER_JOIN_NFY.EndGS_CHATROOM_NEWMEMBER_JOIN_NFY(builder);
  }

  public static void StartGS_CHATROOM_NEWMEMBER_JOIN_NFY(FlatBufferBuilder builder) { builder.StartObject(2); }
  public static void AddChatRoomID(FlatBufferBuilder builder, long ChatRoomID) { builder.AddLong(0, ChatRoomID, 0); }
  public static void AddMember(FlatBufferBuilder builder, Offset<CHATROOMMEMBER> MemberOffset) { builder.AddOffset(1, MemberOffset.Value, 0); }
  public static Offset<GS_CHATROOM_NEWMEMBER_JOIN_NFY> EndGS_CHATROOM_NEWMEMBER_JOIN_NFY(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_CHATROOM_NEWMEMBER_JOIN_NFY>(o);
  }
  public static void FinishGS_CHATROOM_NEWMEMBER_JOIN_NFYBuffer(FlatBufferBuilder builder, Offset<GS_CHATROOM_NEWMEMBER_JOIN_NFY> offset) { builder.Finish(offset.Value); }
};


}
