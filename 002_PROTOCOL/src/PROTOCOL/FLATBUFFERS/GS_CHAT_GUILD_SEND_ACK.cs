/*
 * Describes a table of an int result, two short sender coordinates and one nested CHAT_INFO_BASE
 * table. The nested table must be finished before this table starts, since AddChatInfo stores only
 * its offset. Getters read straight from the buffer and fall back to 0 when a field is missing, or
 * to null for ChatInfo.
 */
namespace PROTOCOL.FLATBUFFERS
{
using FlatBuffers;

public sealed class GS_CHAT_GUILD_SEND_ACK : Table {
  public static GS_CHAT_GUILD_SEND_ACK GetRootAsGS_CHAT_GUILD_SEND_ACK(ByteBuffer _bb) { return GetRootAsGS_CHAT_GUILD_SEND_ACK(_bb, new GS_CHAT_GUILD_SEND_ACK()); }
  public static GS_CHAT_GUILD_SEND_ACK GetRootAsGS_CHAT_GUILD_SEND_ACK(ByteBuffer _bb, GS_CHAT_GUILD_SEND_ACK obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_CHAT_GUILD_SEND_ACK __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public int Result { get { int o = __offset(4); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  /// <summary>
  /// Vtable slots rise by two bytes per field index starting at 4, so field 1 is at slot 6, field 2
  /// at 8 and field 3 at 10.
  /// </summary>
  public short SenderPosX { get { int o = __offset(6); return o != 0 ? bb.GetShort(o + bb_pos) : (short)0; } }
  public short SenderPosY { get { int o = __offset(8); return o != 0 ? bb.GetShort(o + bb_pos) : (short)0; } }
  public CHAT_INFO_BASE ChatInfo { get { return GetChatInfo(new CHAT_INFO_BASE()); } }
  /// <summary>
  /// The stored value is an offset relative to its own position, which __indirect turns into the
  /// start of the nested table.
  /// </summary>
  public CHAT_INFO_BASE GetChatInfo(CHAT_INFO_BASE obj) { int o = __offset(10); return o != 0 ? obj.__init(__indirect(o + bb_pos), bb) : null; }

  public static Offset<GS_CHAT_GUILD_SEND_ACK> CreateGS_CHAT_GUILD_SEND_ACK(FlatBufferBuilder builder,
      int Result = 0,
      short SenderPosX = 0,
      short SenderPosY = 0,
      Offset<CHAT_INFO_BASE> ChatInfoOffset = default(Offset<CHAT_INFO_BASE>)) {
    // Fields are added in falling size order, the four-byte offset and int before the two-byte
    // shorts, to limit padding. The field index, not this order, decides which getter finds each
    // value.
    builder.StartObject(4);
    GS_CHAT_GUILD_SEND_ACK.AddChatInfo(builder, ChatInfoOffset);
    GS_CHAT_GUILD_SEND_ACK.AddResult(builder, Result);
    GS_CHAT_GUILD_SEND_ACK.AddSenderPosY(builder, SenderPosY);
    GS_CHAT_GUILD_SEND_ACK.AddSenderPosX(builder, SenderPosX);
    return GS_CHAT_GUILD_SEND_ACK.EndGS_CHAT_GUILD_SEND_ACK(builder);
  }

  public static void StartGS_CHAT_GUILD_SEND_ACK(FlatBufferBuilder builder) { builder.StartObject(4); }
  public static void AddResult(FlatBufferBuilder builder, int Result) { builder.AddInt(0, Result, 0); }
  public static void AddSenderPosX(FlatBufferBuilder builder, short SenderPosX) { builder.AddShort(1, SenderPosX, 0); }
  public static void AddSenderPosY(FlatBufferBuilder builder, short SenderPosY) { builder.AddShort(2, SenderPosY, 0); }
  public static void AddChatInfo(FlatBufferBuilder builder, Offset<CHAT_INFO_BASE> ChatInfoOffset) { builder.AddOffset(3, ChatInfoOffset.Value, 0); }
  public static Offset<GS_CHAT_GUILD_SEND_ACK> EndGS_CHAT_GUILD_SEND_ACK(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_CHAT_GUILD_SEND_ACK>(o);
  }
  public static void FinishGS_CHAT_GUILD_SEND_ACKBuffer(FlatBufferBuilder builder, Offset<GS_CHAT_GUILD_SEND_ACK> offset) { builder.Finish(offset.Value); }
};
}
