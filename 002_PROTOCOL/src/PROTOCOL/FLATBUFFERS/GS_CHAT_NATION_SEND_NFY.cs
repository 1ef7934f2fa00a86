// Written from its callers, in the form of the generated tables beside it.

namespace PROTOCOL.FLATBUFFERS
{

using global::System;
using global::FlatBuffers;

/// <summary>
/// A wrapper table whose slot 0 holds one nested GS_CHAT_NATION_SEND_ACK table, Data.
/// </summary>
public sealed class GS_CHAT_NATION_SEND_NFY : Table {
  public static GS_CHAT_NATION_SEND_NFY GetRootAsGS_CHAT_NATION_SEND_NFY(ByteBuffer _bb) { return GetRootAsGS_CHAT_NATION_SEND_NFY(_bb, new GS_CHAT_NATION_SEND_NFY()); }
  public static GS_CHAT_NATION_SEND_NFY GetRootAsGS_CHAT_NATION_SEND_NFY(ByteBuffer _bb, GS_CHAT_NATION_SEND_NFY obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_CHAT_NATION_SEND_NFY __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  /// <summary>
  /// Follows the offset in slot 0 to the nested table and wraps it in a new accessor on the same
  /// buffer. The result is null when Data was not written.
  /// </summary>
  public GS_CHAT_NATION_SEND_ACK Data { get { int o = __offset(4); return o != 0 ? new GS_CHAT_NATION_SEND_ACK().__init(__indirect(o + bb_pos), bb) : null; } }

  public static Offset<GS_CHAT_NATION_SEND_NFY> CreateGS_CHAT_NATION_SEND_NFY(FlatBufferBuilder builder,
      Offset<GS_CHAT_NATION_SEND_ACK> DataOffset = default(Offset<GS_CHAT_NATION_SEND_ACK>)) {
    // DataOffset must point to a GS_CHAT_NATION_SEND_ACK already finished by this same builder,
    // made before this StartObject because tables cannot nest while open.
    builder.StartObject(1);
    GS_CHAT_NATION_SEND_NFY.AddData(builder, DataOffset);
    return GS_CHAT_NATION_SEND_NFY.EndGS_CHAT_NATION_SEND_NFY(builder);
  }

  public static void StartGS_CHAT_NATION_SEND_NFY(FlatBufferBuilder builder) { builder.StartObject(1); }
  /// <summary>
  /// A default offset of 0 is skipped, leaving Data null on read.
  /// </summary>
  public static void AddData(FlatBufferBuilder builder, Offset<GS_CHAT_NATION_SEND_ACK> DataOffset) { builder.AddOffset(0, DataOffset.Value, 0); }
  public static Offset<GS_CHAT_NATION_SEND_NFY> EndGS_CHAT_NATION_SEND_NFY(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_CHAT_NATION_SEND_NFY>(o);
  }
  /// <summary>
  /// Makes the wrapper, not the nested table, the buffer root, so readers must call this type's
  /// GetRoot.
  /// </summary>
  public static void FinishGS_CHAT_NATION_SEND_NFYBuffer(FlatBufferBuilder builder, Offset<GS_CHAT_NATION_SEND_NFY> offset) { builder.Finish(offset.Value); }
};


}
