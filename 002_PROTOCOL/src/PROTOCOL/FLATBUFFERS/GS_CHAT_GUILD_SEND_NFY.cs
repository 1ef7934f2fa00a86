/*
 * Pairs an int result code with a nested GS_CHAT_GUILD_SEND_ACK table, in the same shape as the
 * guild get notify table. The inner table has to be built and ended before this one is started.
 * After that, Start, the two Add calls and End can replace the Create helper, followed by Finish
 * when this table is the root.
 */
namespace PROTOCOL.FLATBUFFERS
{
using FlatBuffers;

public sealed class GS_CHAT_GUILD_SEND_NFY : Table {
  public static GS_CHAT_GUILD_SEND_NFY GetRootAsGS_CHAT_GUILD_SEND_NFY(ByteBuffer _bb) { return GetRootAsGS_CHAT_GUILD_SEND_NFY(_bb, new GS_CHAT_GUILD_SEND_NFY()); }
  public static GS_CHAT_GUILD_SEND_NFY GetRootAsGS_CHAT_GUILD_SEND_NFY(ByteBuffer _bb, GS_CHAT_GUILD_SEND_NFY obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_CHAT_GUILD_SEND_NFY __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public int Result { get { int o = __offset(4); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public GS_CHAT_GUILD_SEND_ACK Data { get { return GetData(new GS_CHAT_GUILD_SEND_ACK()); } }
  /// <summary>
  /// Returns null when field 1 is absent, so callers need a null check before reading the inner
  /// result or chat info.
  /// </summary>
  public GS_CHAT_GUILD_SEND_ACK GetData(GS_CHAT_GUILD_SEND_ACK obj) { int o = __offset(6); return o != 0 ? obj.__init(__indirect(o + bb_pos), bb) : null; }

  public static Offset<GS_CHAT_GUILD_SEND_NFY> CreateGS_CHAT_GUILD_SEND_NFY(FlatBufferBuilder builder,
      int Result = 0,
      Offset<GS_CHAT_GUILD_SEND_ACK> DataOffset = default(Offset<GS_CHAT_GUILD_SEND_ACK>)) {
    builder.StartObject(2);
    GS_CHAT_GUILD_SEND_NFY.AddData(builder, DataOffset);
    GS_CHAT_GUILD_SEND_NFY.AddResult(builder, Result);
    return GS_CHAT_GUILD_SEND_NFY.EndGS_CHAT_GUILD_SEND_NFY(builder);
  }

  public static void StartGS_CHAT_GUILD_SEND_NFY(FlatBufferBuilder builder) { builder.StartObject(2); }
  public static void AddResult(FlatBufferBuilder builder, int Result) { builder.AddInt(0, Result, 0); }
  public static void AddData(FlatBufferBuilder builder, Offset<GS_CHAT_GUILD_SEND_ACK> DataOffset) { builder.AddOffset(1, DataOffset.Value, 0); }
  public static Offset<GS_CHAT_GUILD_SEND_NFY> EndGS_CHAT_GUILD_SEND_NFY(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_CHAT_GUILD_SEND_NFY>(o);
  }
  /// <summary>
  /// Finish writes the root offset that GetRootAsGS_CHAT_GUILD_SEND_NFY later reads from the
  /// buffer's Position.
  /// </summary>
  public static void FinishGS_CHAT_GUILD_SEND_NFYBuffer(FlatBufferBuilder builder, Offset<GS_CHAT_GUILD_SEND_NFY> offset) { builder.Finish(offset.Value); }
};
}
