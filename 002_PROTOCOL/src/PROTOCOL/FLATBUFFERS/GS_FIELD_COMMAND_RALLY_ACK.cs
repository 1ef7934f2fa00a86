// Written from its callers, in the form of the generated tables beside it.

namespace PROTOCOL.FLATBUFFERS
{

using global::System;
using global::FlatBuffers;

/// <summary>
/// Wraps an acknowledgment that holds a nested GS_FIELD_COMMAND_ACK table and an int Result. Static
/// helpers build one and finish it as a root buffer.
/// </summary>
public sealed class GS_FIELD_COMMAND_RALLY_ACK : Table {
  public static GS_FIELD_COMMAND_RALLY_ACK GetRootAsGS_FIELD_COMMAND_RALLY_ACK(ByteBuffer _bb) { return GetRootAsGS_FIELD_COMMAND_RALLY_ACK(_bb, new GS_FIELD_COMMAND_RALLY_ACK()); }
  public static GS_FIELD_COMMAND_RALLY_ACK GetRootAsGS_FIELD_COMMAND_RALLY_ACK(ByteBuffer _bb, GS_FIELD_COMMAND_RALLY_ACK obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_FIELD_COMMAND_RALLY_ACK __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  /// <summary>
  /// A new GS_FIELD_COMMAND_ACK wrapper over the same buffer is allocated on every read. Null comes
  /// back when no Data offset was stored.
  /// </summary>
  public GS_FIELD_COMMAND_ACK Data { get { int o = __offset(4); return o != 0 ? new GS_FIELD_COMMAND_ACK().__init(__indirect(o + bb_pos), bb) : null; } }
  public int Result { get { int o = __offset(6); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }

  public static Offset<GS_FIELD_COMMAND_RALLY_ACK> CreateGS_FIELD_COMMAND_RALLY_ACK(FlatBufferBuilder builder,
      Offset<GS_FIELD_COMMAND_ACK> DataOffset = default(Offset<GS_FIELD_COMMAND_ACK>),
      int Result = 0) {
    // The nested Data table has to be finished before StartObject, since tables cannot be built
    // inside one another. Both fields are 4 bytes, so adding Result first costs no padding.
    builder.StartObject(2);
    GS_FIELD_COMMAND_RALLY_ACK.AddResult(builder, Result);
    GS_FIELD_COMMAND_RALLY_ACK.AddData(builder, DataOffset);
    return GS_FIELD_COMMAND_RALLY_ACK.EndGS_FIELD_COMMAND_RALLY_ACK(builder);
  }

  public static void StartGS_FIELD_COMMAND_RALLY_ACK(FlatBufferBuilder builder) { builder.StartObject(2); }
  public static void AddData(FlatBufferBuilder builder, Offset<GS_FIELD_COMMAND_ACK> DataOffset) { builder.AddOffset(0, DataOffset.Value, 0); }
  public static void AddResult(FlatBufferBuilder builder, int Result) { builder.AddInt(1, Result, 0); }
  public static Offset<GS_FIELD_COMMAND_RALLY_ACK> EndGS_FIELD_COMMAND_RALLY_ACK(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_FIELD_COMMAND_RALLY_ACK>(o);
  }
  /// <summary>
  /// Records the root offset that GetRootAsGS_FIELD_COMMAND_RALLY_ACK later adds to the buffer
  /// Position.
  /// </summary>
  public static void FinishGS_FIELD_COMMAND_RALLY_ACKBuffer(FlatBufferBuilder builder, Offset<GS_FIELD_COMMAND_RALLY_ACK> offset) { builder.Finish(offset.Value); }
};


}
