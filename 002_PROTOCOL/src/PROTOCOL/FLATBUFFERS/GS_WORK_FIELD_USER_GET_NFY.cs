// Written from its callers, in the form of the generated tables beside it.

namespace PROTOCOL.FLATBUFFERS
{

using global::System;
using global::FlatBuffers;

/// <summary>
/// Read view over a table with two fields: a vector of FIELD_WORK table references in slot 0
/// (vtable offset 4) and an int in slot 1 (vtable offset 6). Each accessor looks the field up in
/// the vtable. If the field was never written, it returns 0 or null.
/// </summary>
public sealed class GS_WORK_FIELD_USER_GET_NFY : Table {
  public static GS_WORK_FIELD_USER_GET_NFY GetRootAsGS_WORK_FIELD_USER_GET_NFY(ByteBuffer _bb) { return GetRootAsGS_WORK_FIELD_USER_GET_NFY(_bb, new GS_WORK_FIELD_USER_GET_NFY()); }
  /// <summary>
  /// The four bytes at Position hold the offset to the root table, and that offset is added to
  /// Position to get bb_pos. For example, Position 0 with a stored value of 12 gives bb_pos 12.
  /// Passing an existing obj lets a caller reuse one accessor instead of allocating a new one per
  /// message.
  /// </summary>
  public static GS_WORK_FIELD_USER_GET_NFY GetRootAsGS_WORK_FIELD_USER_GET_NFY(ByteBuffer _bb, GS_WORK_FIELD_USER_GET_NFY obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_WORK_FIELD_USER_GET_NFY __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public int FieldWorkInfoLength { get { int o = __offset(4); return o != 0 ? __vector_len(o) : 0; } }
  public FIELD_WORK GetFieldWorkInfo(int j) { return GetFieldWorkInfo(new FIELD_WORK(), j); }
  /// <summary>
  /// Each vector slot holds a 4-byte relative offset, so element j sits at the vector start plus
  /// j*4. __indirect turns that offset into the FIELD_WORK table position. Callers keep j in 0 to
  /// FieldWorkInfoLength - 1. An absent vector yields null for any j.
  /// </summary>
  public FIELD_WORK GetFieldWorkInfo(FIELD_WORK obj, int j) { int o = __offset(4); return o != 0 ? obj.__init(__indirect(__vector(o) + j * 4), bb) : null; }
  /// <summary>
  /// WorkCnt is stored on its own, and nothing in this table ties it to FieldWorkInfoLength.
  /// </summary>
  public int WorkCnt { get { int o = __offset(6); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }

  public static Offset<GS_WORK_FIELD_USER_GET_NFY> CreateGS_WORK_FIELD_USER_GET_NFY(FlatBufferBuilder builder,
      VectorOffset FieldWorkInfoOffset = default(VectorOffset),
      int WorkCnt = 0) {
    // The FIELD_WORK vector must be finished before this call, because the builder refuses to
    // start a vector while an object is open.
    builder.StartObject(2);
    GS_WORK_FIELD_USER_GET_NFY.AddWorkCnt(builder, WorkCnt);
    GS_WORK_FIELD_USER_GET_NFY.AddFieldWorkInfo(builder, FieldWorkInfoOffset);
    return GS_WORK_FIELD_USER_GET_NFY.EndGS_WORK_FIELD_USER_GET_NFY(builder);
  }

  public static void StartGS_WORK_FIELD_USER_GET_NFY(FlatBufferBuilder builder) { builder.StartObject(2); }
  /// <summary>
  /// A value equal to the default 0 is skipped unless the builder forces defaults. So a default
  /// VectorOffset here, or a zero WorkCnt below, leaves the field absent, and readers see null or
  /// 0.
  /// </summary>
  public static void AddFieldWorkInfo(FlatBufferBuilder builder, VectorOffset FieldWorkInfoOffset) { builder.AddOffset(0, FieldWorkInfoOffset.Value, 0); }
  public static void AddWorkCnt(FlatBufferBuilder builder, int WorkCnt) { builder.AddInt(1, WorkCnt, 0); }
  /// <summary>
  /// The builder writes from the back of the buffer, so elements are added last to first to come
  /// out in index order. StartVector(4, n, 4) declares 4-byte elements with 4-byte alignment.
  /// </summary>
  public static VectorOffset CreateFieldWorkInfoVector(FlatBufferBuilder builder, Offset<FIELD_WORK>[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddOffset(data[i].Value); return builder.EndVector(); }
  public static void StartFieldWorkInfoVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(4, numElems, 4); }
  public static Offset<GS_WORK_FIELD_USER_GET_NFY> EndGS_WORK_FIELD_USER_GET_NFY(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_WORK_FIELD_USER_GET_NFY>(o);
  }
  /// <summary>
  /// Finish writes the root offset that GetRootAsGS_WORK_FIELD_USER_GET_NFY reads back from
  /// Position.
  /// </summary>
  public static void FinishGS_WORK_FIELD_USER_GET_NFYBuffer(FlatBufferBuilder builder, Offset<GS_WORK_FIELD_USER_GET_NFY> offset) { builder.Finish(offset.Value); }
};


}
