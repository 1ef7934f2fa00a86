// Written from its callers, in the form of the generated tables beside it.

namespace Datas
{

using global::System;
using global::FlatBuffers;

/// <summary>
/// Root container for RestrictionData rows, stored as a vector of table offsets in slot 0.
/// </summary>
public sealed class RestrictionDatas : Table {
  public static RestrictionDatas GetRootAsRestrictionDatas(ByteBuffer _bb) { return GetRootAsRestrictionDatas(_bb, new RestrictionDatas()); }
  public static RestrictionDatas GetRootAsRestrictionDatas(ByteBuffer _bb, RestrictionDatas obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public RestrictionDatas __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  /// <summary>
  /// Gives 0 when slot 0 is absent, which is what a default VectorOffset passed to
  /// CreateRestrictionDatas produces.
  /// </summary>
  public int RestrictionsLength { get { int o = __offset(4); return o != 0 ? __vector_len(o) : 0; } }
  public RestrictionData GetRestrictions(int j) { return GetRestrictions(new RestrictionData(), j); }
  /// <summary>
  /// Row j is reached through the 4-byte offset at the vector start plus j*4. j is not checked
  /// against RestrictionsLength here.
  /// </summary>
  public RestrictionData GetRestrictions(RestrictionData obj, int j) { int o = __offset(4); return o != 0 ? obj.__init(__indirect(__vector(o) + j * 4), bb) : null; }

  public static Offset<RestrictionDatas> CreateRestrictionDatas(FlatBufferBuilder builder,
      VectorOffset restrictionsOffset = default(VectorOffset)) {
    builder.StartObject(1);
    RestrictionDatas.AddRestrictions(builder, restrictionsOffset);
    return RestrictionDatas.EndRestrictionDatas(builder);
  }

  public static void StartRestrictionDatas(FlatBufferBuilder builder) { builder.StartObject(1); }
  public static void AddRestrictions(FlatBufferBuilder builder, VectorOffset restrictionsOffset) { builder.AddOffset(0, restrictionsOffset.Value, 0); }
  /// <summary>
  /// Rows are pushed from the last to the first so the stored order matches the array. Every row
  /// must be ended before this call.
  /// </summary>
  public static VectorOffset CreateRestrictionsVector(FlatBufferBuilder builder, Offset<RestrictionData>[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddOffset(data[i].Value); return builder.EndVector(); }
  public static void StartRestrictionsVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(4, numElems, 4); }
  public static Offset<RestrictionDatas> EndRestrictionDatas(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<RestrictionDatas>(o);
  }
  /// <summary>
  /// Makes this table the buffer root; GetRootAsRestrictionDatas later reads the offset written
  /// here.
  /// </summary>
  public static void FinishRestrictionDatasBuffer(FlatBufferBuilder builder, Offset<RestrictionDatas> offset) { builder.Finish(offset.Value); }
};


}
