// Written from its callers, in the form of the generated tables beside it.

namespace PROTOCOL.FLATBUFFERS
{

using global::System;
using global::FlatBuffers;

/// <summary>
/// Table with no fields: only the arrival of the message carries meaning.
/// </summary>
public sealed class GS_KEEP_ALIVE_ACK : Table {
  public static GS_KEEP_ALIVE_ACK GetRootAsGS_KEEP_ALIVE_ACK(ByteBuffer _bb) { return GetRootAsGS_KEEP_ALIVE_ACK(_bb, new GS_KEEP_ALIVE_ACK()); }
  public static GS_KEEP_ALIVE_ACK GetRootAsGS_KEEP_ALIVE_ACK(ByteBuffer _bb, GS_KEEP_ALIVE_ACK obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_KEEP_ALIVE_ACK __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }


  /// <summary>
  /// Writes an empty object with zero vtable slots.
  /// </summary>
  public static Offset<GS_KEEP_ALIVE_ACK> CreateGS_KEEP_ALIVE_ACK(FlatBufferBuilder builder) {
    builder.StartObject(0);
    return GS_KEEP_ALIVE_ACK.EndGS_KEEP_ALIVE_ACK(builder);
  }

  public static void StartGS_KEEP_ALIVE_ACK(FlatBufferBuilder builder) { builder.StartObject(0); }
  public static Offset<GS_KEEP_ALIVE_ACK> EndGS_KEEP_ALIVE_ACK(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_KEEP_ALIVE_ACK>(o);
  }
  /// <summary>
  /// Sets the root offset so that GetRootAsGS_KEEP_ALIVE_ACK can find the empty table. Call it
  /// once, after the table is ended.
  /// </summary>
  public static void FinishGS_KEEP_ALIVE_ACKBuffer(FlatBufferBuilder builder, Offset<GS_KEEP_ALIVE_ACK> offset) { builder.Finish(offset.Value); }
};


}
