/*
 * Carries one field, a vector of EVENT_SCHEDULER tables in slot 0. A reader gets the count from
 * RunningEventKindLength and each entry from GetRunningEventKind(j), which decodes that table in
 * place. A writer first builds every EVENT_SCHEDULER and the vector, and only then opens this
 * table with Create or Start, AddRunningEventKind and End.
 */
namespace PROTOCOL.FLATBUFFERS
{

using global::System;
using global::FlatBuffers;

public sealed class GS_EVENT_RUNNING_LIST_GET_ACK : Table {
  public static GS_EVENT_RUNNING_LIST_GET_ACK GetRootAsGS_EVENT_RUNNING_LIST_GET_ACK(ByteBuffer _bb) { return GetRootAsGS_EVENT_RUNNING_LIST_GET_ACK(_bb, new GS_EVENT_RUNNING_LIST_GET_ACK()); }
  public static GS_EVENT_RUNNING_LIST_GET_ACK GetRootAsGS_EVENT_RUNNING_LIST_GET_ACK(ByteBuffer _bb, GS_EVENT_RUNNING_LIST_GET_ACK obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_EVENT_RUNNING_LIST_GET_ACK __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public EVENT_SCHEDULER GetRunningEventKind(int j) { return GetRunningEventKind(new EVENT_SCHEDULER(), j); }
  /// <summary>
  /// The vector holds 4-byte relative offsets, and __indirect turns entry j into a table position.
  /// The index is not range-checked, and null is returned when the field is absent. A caller can
  /// pass one obj and reuse it for each index.
  /// </summary>
  public EVENT_SCHEDULER GetRunningEventKind(EVENT_SCHEDULER obj, int j) { int o = __offset(4); return o != 0 ? obj.__init(__indirect(__vector(o) + j * 4), bb) : null; }
  /// <summary>
  /// Returns 0 when the vector was never written, so a loop bounded by this length reads nothing.
  /// </summary>
  public int RunningEventKindLength { get { int o = __offset(4); return o != 0 ? __vector_len(o) : 0; } }

  public static Offset<GS_EVENT_RUNNING_LIST_GET_ACK> CreateGS_EVENT_RUNNING_LIST_GET_ACK(FlatBufferBuilder builder,
      VectorOffset RunningEventKindOffset = default(VectorOffset)) {
    builder.StartObject(1);
    GS_EVENT_RUNNING_LIST_GET_ACK.AddRunningEventKind(builder, RunningEventKindOffset);
    return GS_EVENT_RUNNING_LIST_GET_ACK.EndGS_EVENT_RUNNING_LIST_GET_ACK(builder);
  }

  public static void StartGS_EVENT_RUNNING_LIST_GET_ACK(FlatBufferBuilder builder) { builder.StartObject(1); }
  public static void AddRunningEventKind(FlatBufferBuilder builder, VectorOffset RunningEventKindOffset) { builder.AddOffset(0, RunningEventKindOffset.Value, 0); }
  /// <summary>
  /// Offsets are added in reverse because the builder fills the buffer from the end, which keeps
  /// data[0] first when read back.
  /// </summary>
  public static VectorOffset CreateRunningEventKindVector(FlatBufferBuilder builder, Offset<EVENT_SCHEDULER>[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddOffset(data[i].Value); return builder.EndVector(); }
  /// <summary>
  /// After this call the caller adds numElems offsets itself, last element first, and closes the
  /// vector with builder.EndVector.
  /// </summary>
  public static void StartRunningEventKindVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(4, numElems, 4); }
  public static Offset<GS_EVENT_RUNNING_LIST_GET_ACK> EndGS_EVENT_RUNNING_LIST_GET_ACK(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_EVENT_RUNNING_LIST_GET_ACK>(o);
  }
  public static void FinishGS_EVENT_RUNNING_LIST_GET_ACKBuffer(FlatBufferBuilder builder, Offset<GS_EVENT_RUNNING_LIST_GET_ACK> offset) { builder.Finish(offset.Value); }
};


}
