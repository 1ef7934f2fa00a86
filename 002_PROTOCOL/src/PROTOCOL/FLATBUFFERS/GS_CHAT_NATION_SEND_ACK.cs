// Written from its callers, in the form of the generated tables beside it.

namespace PROTOCOL.FLATBUFFERS
{

using global::System;
using global::FlatBuffers;

/// <summary>
/// A read view with an int, Result, in slot 0 and a nested CHAT_INFO_BASE table in slot 1.
/// </summary>
public sealed class GS_CHAT_NATION_SEND_ACK : Table {
  public static GS_CHAT_NATION_SEND_ACK GetRootAsGS_CHAT_NATION_SEND_ACK(ByteBuffer _bb) { return GetRootAsGS_CHAT_NATION_SEND_ACK(_bb, new GS_CHAT_NATION_SEND_ACK()); }
  public static GS_CHAT_NATION_SEND_ACK GetRootAsGS_CHAT_NATION_SEND_ACK(ByteBuffer _bb, GS_CHAT_NATION_SEND_ACK obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_CHAT_NATION_SEND_ACK __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }
  /// <summary>
  /// Reads an int at vtable entry 4, returning 0 if the field is absent.
  /// </summary>
  public int Result { get { int o = __offset(4); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  /// <summary>
  /// Creates a new CHAT_INFO_BASE on every access. Keep the result, or call GetChatInfo with a
  /// reused object, when reading it repeatedly.
  /// </summary>
  public CHAT_INFO_BASE ChatInfo { get { return GetChatInfo(new CHAT_INFO_BASE()); } }
  /// <summary>
  /// Entry 6 holds a 4-byte offset, and __indirect follows it to the nested table. The result is
  /// null when the field is absent, so callers must check for null.
  /// </summary>
  public CHAT_INFO_BASE GetChatInfo(CHAT_INFO_BASE obj) { int o = __offset(6); return o != 0 ? obj.__init(__indirect(o + bb_pos), bb) : null; }


  public static Offset<GS_CHAT_NATION_SEND_ACK> CreateGS_CHAT_NATION_SEND_ACK(FlatBufferBuilder builder) {
    builder.StartObject(0);
    return GS_CHAT_NATION_SEND_ACK.EndGS_CHAT_NATION_SEND_ACK(builder);
  }

  public static void StartGS_CHAT_NATION_SEND_ACK(FlatBufferBuilder builder) { builder.StartObject(0); }
  public static Offset<GS_CHAT_NATION_SEND_ACK> EndGS_CHAT_NATION_SEND_ACK(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_CHAT_NATION_SEND_ACK>(o);
  }
  /// <summary>
  /// Writes the root offset to the table that End returned.
  /// </summary>
  public static void FinishGS_CHAT_NATION_SEND_ACKBuffer(FlatBufferBuilder builder, Offset<GS_CHAT_NATION_SEND_ACK> offset) { builder.Finish(offset.Value); }
};


}
