// Written from its callers, in the form of the generated tables beside it.

namespace PROTOCOL.FLATBUFFERS
{

using global::System;
using global::FlatBuffers;

/// <summary>
/// Read-only view over one table in a FlatBuffers buffer: it keeps just the buffer and the table's
/// start, and each accessor decodes from the bytes on every call, so the buffer must not change
/// while the view is in use.
/// </summary>
public sealed class GS_MASTER_LIST_GET_ACK : Table {
  public static GS_MASTER_LIST_GET_ACK GetRootAsGS_MASTER_LIST_GET_ACK(ByteBuffer _bb) { return GetRootAsGS_MASTER_LIST_GET_ACK(_bb, new GS_MASTER_LIST_GET_ACK()); }
  /// <summary>
  /// The int at the buffer's current position is the root offset, relative to that position; with
  /// position 0 holding 16, the table starts at byte 16. Passing obj reuses that instance instead
  /// of allocating a new one.
  /// </summary>
  public static GS_MASTER_LIST_GET_ACK GetRootAsGS_MASTER_LIST_GET_ACK(ByteBuffer _bb, GS_MASTER_LIST_GET_ACK obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_MASTER_LIST_GET_ACK __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public int MastersLength { get { int o = __offset(4); return o != 0 ? __vector_len(o) : 0; } }
  public MASTER GetMasters(int j) { return GetMasters(new MASTER(), j); }
  /// <summary>
  /// Returns null when the field is absent; j is not range-checked and must be below MastersLength.
  /// Each element is a 4-byte offset, so j = 2 reads 8 bytes in and follows that offset to the
  /// MASTER table.
  /// </summary>
  public MASTER GetMasters(MASTER obj, int j) { int o = __offset(4); return o != 0 ? obj.__init(__indirect(__vector(o) + j * 4), bb) : null; }

  public static Offset<GS_MASTER_LIST_GET_ACK> CreateGS_MASTER_LIST_GET_ACK(FlatBufferBuilder builder,
      VectorOffset MastersOffset = default(VectorOffset)) {
    builder.StartObject(1);
    GS_MASTER_LIST_GET_ACK.AddMasters(builder, MastersOffset);
    return GS_MASTER_LIST_GET_ACK.EndGS_MASTER_LIST_GET_ACK(builder);
  }

  public static void StartGS_MASTER_LIST_GET_ACK(FlatBufferBuilder builder) { builder.StartObject(1); }
  public static void AddMasters(FlatBufferBuilder builder, VectorOffset MastersOffset) { builder.AddOffset(0, MastersOffset.Value, 0); }
  /// <summary>
  /// The builder writes back to front, so elements go in last first, which leaves data[0] at index
  /// 0.
  /// </summary>
  public static VectorOffset CreateMastersVector(FlatBufferBuilder builder, Offset<MASTER>[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddOffset(data[i].Value); return builder.EndVector(); }
  public static void StartMastersVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(4, numElems, 4); }
  public static Offset<GS_MASTER_LIST_GET_ACK> EndGS_MASTER_LIST_GET_ACK(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_MASTER_LIST_GET_ACK>(o);
  }
  public static void FinishGS_MASTER_LIST_GET_ACKBuffer(FlatBufferBuilder builder, Offset<GS_MASTER_LIST_GET_ACK> offset) { builder.Finish(offset.Value); }
};


}
