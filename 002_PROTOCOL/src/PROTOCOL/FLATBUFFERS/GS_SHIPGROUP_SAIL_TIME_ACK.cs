// Written from its callers, in the form of the generated tables beside it.

namespace PROTOCOL.FLATBUFFERS
{

using global::System;
using global::FlatBuffers;

/// <summary>
/// A two-slot table: a vector of GOAL_SAIL_TIME_INFO tables in slot 0 and an int Result in slot 1.
/// Its members read fields in place from bb at bb_pos.
/// </summary>
public sealed class GS_SHIPGROUP_SAIL_TIME_ACK : Table {
  public static GS_SHIPGROUP_SAIL_TIME_ACK GetRootAsGS_SHIPGROUP_SAIL_TIME_ACK(ByteBuffer _bb) { return GetRootAsGS_SHIPGROUP_SAIL_TIME_ACK(_bb, new GS_SHIPGROUP_SAIL_TIME_ACK()); }
  /// <summary>
  /// Locates the root table by adding the 4-byte offset stored at Position to Position. A passed-in
  /// obj is reused.
  /// </summary>
  public static GS_SHIPGROUP_SAIL_TIME_ACK GetRootAsGS_SHIPGROUP_SAIL_TIME_ACK(ByteBuffer _bb, GS_SHIPGROUP_SAIL_TIME_ACK obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_SHIPGROUP_SAIL_TIME_ACK __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  /// <summary>
  /// Returns 0 when slot 0 (vtable entry 4) is absent, so an empty vector and a missing one cannot
  /// be told apart here.
  /// </summary>
  public int GoalSailTimeLength { get { int o = __offset(4); return o != 0 ? __vector_len(o) : 0; } }
  public GOAL_SAIL_TIME_INFO GetGoalSailTime(int j) { return GetGoalSailTime(new GOAL_SAIL_TIME_INFO(), j); }
  /// <summary>
  /// The index must be below GoalSailTimeLength, because it is not checked. Element j is the 4-byte
  /// offset at j × 4 into the vector; for j = 3 that is 12 bytes in. Returns null if the vector is
  /// absent.
  /// </summary>
  public GOAL_SAIL_TIME_INFO GetGoalSailTime(GOAL_SAIL_TIME_INFO obj, int j) { int o = __offset(4); return o != 0 ? obj.__init(__indirect(__vector(o) + j * 4), bb) : null; }
  public int Result { get { int o = __offset(6); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }

  /// <summary>
  /// Build the goal vector before calling, since no second object may be open inside StartObject.
  /// Result is added before the vector offset, and both are 4 bytes, so no padding falls between
  /// them.
  /// </summary>
  public static Offset<GS_SHIPGROUP_SAIL_TIME_ACK> CreateGS_SHIPGROUP_SAIL_TIME_ACK(FlatBufferBuilder builder,
      VectorOffset GoalSailTimeOffset = default(VectorOffset),
      int Result = 0) {
    builder.StartObject(2);
    GS_SHIPGROUP_SAIL_TIME_ACK.AddResult(builder, Result);
    GS_SHIPGROUP_SAIL_TIME_ACK.AddGoalSailTime(builder, GoalSailTimeOffset);
    return GS_SHIPGROUP_SAIL_TIME_ACK.EndGS_SHIPGROUP_SAIL_TIME_ACK(builder);
  }

  public static void StartGS_SHIPGROUP_SAIL_TIME_ACK(FlatBufferBuilder builder) { builder.StartObject(2); }
  public static void AddGoalSailTime(FlatBufferBuilder builder, VectorOffset GoalSailTimeOffset) { builder.AddOffset(0, GoalSailTimeOffset.Value, 0); }
  public static void AddResult(FlatBufferBuilder builder, int Result) { builder.AddInt(1, Result, 0); }
  /// <summary>
  /// Iterates from data.Length-1 down to 0 because the builder prepends, which keeps the caller's
  /// element order in the final vector. An empty array yields a vector of length 0, not an absent
  /// field.
  /// </summary>
  public static VectorOffset CreateGoalSailTimeVector(FlatBufferBuilder builder, Offset<GOAL_SAIL_TIME_INFO>[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddOffset(data[i].Value); return builder.EndVector(); }
  /// <summary>
  /// Opens a vector of numElems 4-byte offsets. The caller must add them in reverse and close it
  /// with builder.EndVector.
  /// </summary>
  public static void StartGoalSailTimeVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(4, numElems, 4); }
  public static Offset<GS_SHIPGROUP_SAIL_TIME_ACK> EndGS_SHIPGROUP_SAIL_TIME_ACK(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_SHIPGROUP_SAIL_TIME_ACK>(o);
  }
  /// <summary>
  /// Finalises the buffer with this table as root, after which GetRootAsGS_SHIPGROUP_SAIL_TIME_ACK
  /// can read it.
  /// </summary>
  public static void FinishGS_SHIPGROUP_SAIL_TIME_ACKBuffer(FlatBufferBuilder builder, Offset<GS_SHIPGROUP_SAIL_TIME_ACK> offset) { builder.Finish(offset.Value); }
};


}
