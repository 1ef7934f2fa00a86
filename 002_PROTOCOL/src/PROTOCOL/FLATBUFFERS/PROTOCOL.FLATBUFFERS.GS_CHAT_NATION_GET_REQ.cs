/*
 * Encodes a request of a long starting chat id and an int count, shaped like the guild get
 * request. Both fields are scalars, so the Create helper builds the table in one call. Readers
 * receive 0 for a field that was not written.
 */
namespace PROTOCOL.FLATBUFFERS
{
using FlatBuffers;

public sealed class GS_CHAT_NATION_GET_REQ : Table {
  public static GS_CHAT_NATION_GET_REQ GetRootAsGS_CHAT_NATION_GET_REQ(ByteBuffer _bb) { return GetRootAsGS_CHAT_NATION_GET_REQ(_bb, new GS_CHAT_NATION_GET_REQ()); }
  public static GS_CHAT_NATION_GET_REQ GetRootAsGS_CHAT_NATION_GET_REQ(ByteBuffer _bb, GS_CHAT_NATION_GET_REQ obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  /// <summary>
  /// __init only records the table position and buffer, so one object can be pointed at many tables
  /// in turn.
  /// </summary>
  public GS_CHAT_NATION_GET_REQ __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  /// <summary>
  /// Returns 0 both when the field is absent and when 0 was written, since the builder leaves a
  /// default-valued field out.
  /// </summary>
  public long FromChatID { get { int o = __offset(4); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public int ChatCnt { get { int o = __offset(6); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }

  public static Offset<GS_CHAT_NATION_GET_REQ> CreateGS_CHAT_NATION_GET_REQ(FlatBufferBuilder builder,
      long FromChatID = 0,
      int ChatCnt = 0) {
    // Adding the eight-byte long before the four-byte int keeps alignment padding small; the
    // indices 0 and 1 fix where each value is found.
    builder.StartObject(2);
    GS_CHAT_NATION_GET_REQ.AddFromChatID(builder, FromChatID);
    GS_CHAT_NATION_GET_REQ.AddChatCnt(builder, ChatCnt);
    return GS_CHAT_NATION_GET_REQ.EndGS_CHAT_NATION_GET_REQ(builder);
  }

  public static void StartGS_CHAT_NATION_GET_REQ(FlatBufferBuilder builder) { builder.StartObject(2); }
  public static void AddFromChatID(FlatBufferBuilder builder, long FromChatID) { builder.AddLong(0, FromChatID, 0); }
  public static void AddChatCnt(FlatBufferBuilder builder, int ChatCnt) { builder.AddInt(1, ChatCnt, 0); }
  public static Offset<GS_CHAT_NATION_GET_REQ> EndGS_CHAT_NATION_GET_REQ(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_CHAT_NATION_GET_REQ>(o);
  }
  public static void FinishGS_CHAT_NATION_GET_REQBuffer(FlatBufferBuilder builder, Offset<GS_CHAT_NATION_GET_REQ> offset) { builder.Finish(offset.Value); }
};
}
