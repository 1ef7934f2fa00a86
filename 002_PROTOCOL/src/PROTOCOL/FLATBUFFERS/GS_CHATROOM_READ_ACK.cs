/*
 * Encodes and decodes a FlatBuffers table of two 64-bit values, a chat room ID and a chat ID. Its
 * field layout matches GS_CHATROOM_READ_REQ exactly. Both getters return 0 for missing fields, and
 * building follows Start, the Add calls, End, then Finish.
 */
namespace PROTOCOL.FLATBUFFERS
{
	using global::System;
	using global::FlatBuffers;

public sealed class GS_CHATROOM_READ_ACK : Table {
  public GS_CHATROOM_READ_ACK() {}
  public static GS_CHATROOM_READ_ACK GetRootAsGS_CHATROOM_READ_ACK(ByteBuffer _bb) { return GetRootAsGS_CHATROOM_READ_ACK(_bb, new GS_CHATROOM_READ_ACK()); }
  public static GS_CHATROOM_READ_ACK GetRootAsGS_CHATROOM_READ_ACK(ByteBuffer _bb, GS_CHATROOM_READ_ACK obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_CHATROOM_READ_ACK __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public long ChatRoomID { get { int o = __offset(4); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  /// <summary>
  /// Slot 6 is field index 1, and AddChatID writes that same index. This shared index is what ties
  /// the writer and the reader together.
  /// </summary>
  public long ChatID { get { int o = __offset(6); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }

  public static Offset<GS_CHATROOM_READ_ACK> CreateGS_CHATROOM_READ_ACK(FlatBufferBuilder builder,
      long ChatRoomID = 0,
      long ChatID = 0) {
    builder.StartObject(2);
    // Both values are 8 bytes, so adding ChatID first changes only where they sit in the buffer,
    // not their slot numbers.
    GS_CHATROOM_READ_ACK.AddChatID(builder, ChatID);
    GS_CHATROOM_READ_ACK.AddChatRoomID(builder, ChatRoomID);
    return GS_CHATROOM_READ_ACK.EndGS_CHATROOM_READ_ACK(builder);
  }

  public static void StartGS_CHATROOM_READ_ACK(FlatBufferBuilder builder) { builder.StartObject(2); }
  /// <summary>
  /// Slot index 0 here must match __offset(4) in the ChatRoomID getter. Renumbering one without the
  /// other breaks decoding.
  /// </summary>
  public static void AddChatRoomID(FlatBufferBuilder builder, long ChatRoomID) { builder.AddLong(0, ChatRoomID, 0); }
  public static void AddChatID(FlatBufferBuilder builder, long ChatID) { builder.AddLong(1, ChatID, 0); }
  public static Offset<GS_CHATROOM_READ_ACK> EndGS_CHATROOM_READ_ACK(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_CHATROOM_READ_ACK>(o);
  }
  public static void FinishGS_CHATROOM_READ_ACKBuffer(FlatBufferBuilder builder, Offset<GS_CHATROOM_READ_ACK> offset) { builder.Finish(offset.Value); }
};


}
