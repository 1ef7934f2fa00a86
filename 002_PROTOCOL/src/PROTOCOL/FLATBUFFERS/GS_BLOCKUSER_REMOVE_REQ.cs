/*
 * Reads and writes a one-field FlatBuffers table that holds a vector of 64-bit IDs in slot 0. The
 * vector must be built before the table is started. Readers get the table from GetRootAs and read
 * the elements with GetBlockUserID, bounded by BlockUserIDLength.
 */
namespace PROTOCOL.FLATBUFFERS
{

using global::System;
using global::FlatBuffers;

public sealed class GS_BLOCKUSER_REMOVE_REQ : Table {
  public static GS_BLOCKUSER_REMOVE_REQ GetRootAsGS_BLOCKUSER_REMOVE_REQ(ByteBuffer _bb) { return GetRootAsGS_BLOCKUSER_REMOVE_REQ(_bb, new GS_BLOCKUSER_REMOVE_REQ()); }
  public static GS_BLOCKUSER_REMOVE_REQ GetRootAsGS_BLOCKUSER_REMOVE_REQ(ByteBuffer _bb, GS_BLOCKUSER_REMOVE_REQ obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_BLOCKUSER_REMOVE_REQ __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  /// <summary>
  /// If the vector is missing, this returns 0 for any j and BlockUserIDLength is 0; a present
  /// vector is not bounds-checked against j.
  /// </summary>
  public long GetBlockUserID(int j) { int o = __offset(4); return o != 0 ? bb.GetLong(__vector(o) + j * 8) : (long)0; }
  public int BlockUserIDLength { get { int o = __offset(4); return o != 0 ? __vector_len(o) : 0; } }
  /// <summary>
  /// Returns the vector's raw bytes without copying them into longs, or null when the field is
  /// absent.
  /// </summary>
  public ArraySegment<byte>? GetBlockUserIDBytes() { return __vector_as_arraysegment(4); }

  public static Offset<GS_BLOCKUSER_REMOVE_REQ> CreateGS_BLOCKUSER_REMOVE_REQ(FlatBufferBuilder builder,
      VectorOffset BlockUserIDOffset = default(VectorOffset)) {
    // BlockUserIDOffset must already exist, because the builder refuses to start a vector while an
    // object is open.
    builder.StartObject(1);
    GS_BLOCKUSER_REMOVE_REQ.AddBlockUserID(builder, BlockUserIDOffset);
    return GS_BLOCKUSER_REMOVE_REQ.EndGS_BLOCKUSER_REMOVE_REQ(builder);
  }

  public static void StartGS_BLOCKUSER_REMOVE_REQ(FlatBufferBuilder builder) { builder.StartObject(1); }
  /// <summary>
  /// When the offset is the default 0, the field is left out, so readers see an empty vector.
  /// </summary>
  public static void AddBlockUserID(FlatBufferBuilder builder, VectorOffset BlockUserIDOffset) { builder.AddOffset(0, BlockUserIDOffset.Value, 0); }
  public static VectorOffset CreateBlockUserIDVector(FlatBufferBuilder builder, long[] data) { builder.StartVector(8, data.Length, 8); for (int i = data.Length - 1; i >= 0; i--) builder.AddLong(data[i]); return builder.EndVector(); }
  /// <summary>
  /// After this call, add numElems longs in reverse order, then call builder.EndVector to get the
  /// VectorOffset.
  /// </summary>
  public static void StartBlockUserIDVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(8, numElems, 8); }
  public static Offset<GS_BLOCKUSER_REMOVE_REQ> EndGS_BLOCKUSER_REMOVE_REQ(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_BLOCKUSER_REMOVE_REQ>(o);
  }
  public static void FinishGS_BLOCKUSER_REMOVE_REQBuffer(FlatBufferBuilder builder, Offset<GS_BLOCKUSER_REMOVE_REQ> offset) { builder.Finish(offset.Value); }
}


}
