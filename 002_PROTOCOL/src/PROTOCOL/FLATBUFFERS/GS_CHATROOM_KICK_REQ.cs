/*
 * Reads and writes a two-field FlatBuffers table that holds a chat room ID and a nested
 * CHATROOMMEMBER table. Readers call GetRootAsGS_CHATROOM_KICK_REQ on a received ByteBuffer and
 * then read each field on demand straight from that buffer. Writers build and end the member table
 * first, then build this table with either CreateGS_CHATROOM_KICK_REQ or the Start/Add/End
 * sequence, and finally call FinishGS_CHATROOM_KICK_REQBuffer.
 */
namespace PROTOCOL.FLATBUFFERS
{
	using global::System;
	using global::FlatBuffers;

public sealed class GS_CHATROOM_KICK_REQ : Table {
  public GS_CHATROOM_KICK_REQ() {}
  public static GS_CHATROOM_KICK_REQ GetRootAsGS_CHATROOM_KICK_REQ(ByteBuffer _bb) { return GetRootAsGS_CHATROOM_KICK_REQ(_bb, new GS_CHATROOM_KICK_REQ()); }
  /// <summary>
  /// The root is found by reading the 32-bit offset stored at the buffer's current Position and
  /// adding Position to it. For example, if Position is 0 and the stored offset is 12, the table
  /// starts at byte 12.
  /// </summary>
  public static GS_CHATROOM_KICK_REQ GetRootAsGS_CHATROOM_KICK_REQ(ByteBuffer _bb, GS_CHATROOM_KICK_REQ obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_CHATROOM_KICK_REQ __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  /// <summary>
  /// __offset(4) is vtable slot 0. It returns 0 when the field was not written, so a missing ID
  /// reads as 0.
  /// </summary>
  public long ChatRoomID { get { int o = __offset(4); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public CHATROOMMEMBER Member { get { return GetMember(new CHATROOMMEMBER()); } }
  /// <summary>
  /// Slot 6 is field index 1, since the slot is 4 + 2 × index. __indirect follows the stored
  /// relative offset to the child table, and an absent member gives null.
  /// </summary>
  public CHATROOMMEMBER GetMember(CHATROOMMEMBER obj) { int o = __offset(6); return o != 0 ? (obj.__init(__indirect(o + bb_pos), bb)) : null; }

  public static Offset<GS_CHATROOM_KICK_REQ> CreateGS_CHATROOM_KICK_REQ(FlatBufferBuilder builder,
      long ChatRoomID = 0,
      Offset<CHATROOMMEMBER> MemberOffset = default(Offset<CHATROOMMEMBER>)) {
    // MemberOffset must come from a CHATROOMMEMBER that was ended before this StartObject, because
    // the builder cannot build one object inside another.
    builder.StartObject(2);
    GS_CHATROOM_KICK_REQ.AddChatRoomID(builder, ChatRoomID);
    GS_CHATROOM_KICK_REQ.AddMember(builder, MemberOffset);
    return GS_CHATROOM_KICK_REQ.EndGS_CHATROOM_KICK_REQ(builder);
  }

  public static void StartGS_CHATROOM_KICK_REQ(FlatBufferBuilder builder) { builder.StartObject(2); }
  public static void AddChatRoomID(FlatBufferBuilder builder, long ChatRoomID) { builder.AddLong(0, ChatRoomID, 0); }
  /// <summary>
  /// An offset value of 0 equals the default, so the builder leaves the field out and readers get
  /// null.
  /// </summary>
  public static void AddMember(FlatBufferBuilder builder, Offset<CHATROOMMEMBER> MemberOffset) { builder.AddOffset(1, MemberOffset.Value, 0); }
  public static Offset<GS_CHATROOM_KICK_REQ> EndGS_CHATROOM_KICK_REQ(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_CHATROOM_KICK_REQ>(o);
  }
  public static void FinishGS_CHATROOM_KICK_REQBuffer(FlatBufferBuilder builder, Offset<GS_CHATROOM_KICK_REQ> offset) { builder.Finish(offset.Value); }
};


}
