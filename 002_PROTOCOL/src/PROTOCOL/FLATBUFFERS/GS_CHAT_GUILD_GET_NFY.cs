/*
 * Wraps a GS_CHAT_GUILD_GET_ACK table inside a table that also carries its own int result code.
 * Reading goes through GetRootAs, then Result and Data. Data returns null when the nested table
 * was never added. For building, the inner table must be ended first, since AddData stores only
 * its offset; the outer table is then started, filled, ended and finished.
 */
namespace PROTOCOL.FLATBUFFERS
{
using FlatBuffers;

public sealed class GS_CHAT_GUILD_GET_NFY : Table {
  public static GS_CHAT_GUILD_GET_NFY GetRootAsGS_CHAT_GUILD_GET_NFY(ByteBuffer _bb) { return GetRootAsGS_CHAT_GUILD_GET_NFY(_bb, new GS_CHAT_GUILD_GET_NFY()); }
  public static GS_CHAT_GUILD_GET_NFY GetRootAsGS_CHAT_GUILD_GET_NFY(ByteBuffer _bb, GS_CHAT_GUILD_GET_NFY obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_CHAT_GUILD_GET_NFY __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public int Result { get { int o = __offset(4); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  /// <summary>
  /// Allocates a new wrapper on each read; calling GetData with a reused object avoids that
  /// allocation.
  /// </summary>
  public GS_CHAT_GUILD_GET_ACK Data { get { return GetData(new GS_CHAT_GUILD_GET_ACK()); } }
  public GS_CHAT_GUILD_GET_ACK GetData(GS_CHAT_GUILD_GET_ACK obj) { int o = __offset(6); return o != 0 ? obj.__init(__indirect(o + bb_pos), bb) : null; }

  public static Offset<GS_CHAT_GUILD_GET_NFY> CreateGS_CHAT_GUILD_GET_NFY(FlatBufferBuilder builder,
      int Result = 0,
      Offset<GS_CHAT_GUILD_GET_ACK> DataOffset = default(Offset<GS_CHAT_GUILD_GET_ACK>)) {
    builder.StartObject(2);
    GS_CHAT_GUILD_GET_NFY.AddData(builder, DataOffset);
    GS_CHAT_GUILD_GET_NFY.AddResult(builder, Result);
    return GS_CHAT_GUILD_GET_NFY.EndGS_CHAT_GUILD_GET_NFY(builder);
  }

  public static void StartGS_CHAT_GUILD_GET_NFY(FlatBufferBuilder builder) { builder.StartObject(2); }
  public static void AddResult(FlatBufferBuilder builder, int Result) { builder.AddInt(0, Result, 0); }
  /// <summary>
  /// An offset of 0, which is what a default Offset holds, equals the default and is left out, so
  /// Data reads back as null.
  /// </summary>
  public static void AddData(FlatBufferBuilder builder, Offset<GS_CHAT_GUILD_GET_ACK> DataOffset) { builder.AddOffset(1, DataOffset.Value, 0); }
  public static Offset<GS_CHAT_GUILD_GET_NFY> EndGS_CHAT_GUILD_GET_NFY(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_CHAT_GUILD_GET_NFY>(o);
  }
  public static void FinishGS_CHAT_GUILD_GET_NFYBuffer(FlatBufferBuilder builder, Offset<GS_CHAT_GUILD_GET_NFY> offset) { builder.Finish(offset.Value); }
};
}
