// Written from its callers, in the form of the generated tables beside it.

namespace Datas
{

using global::System;
using global::FlatBuffers;

/// <summary>
/// Wraps a FlatBuffers table whose only slot is a vector of DailybonusInfoData references. Readers
/// iterate with DailybonusInfosLength and GetDailybonusInfos. Writers finish every
/// DailybonusInfoData, pack their offsets with CreateDailybonusInfosVector and then build this
/// table, all on one builder.
/// </summary>
public sealed class DailybonusInfoDatas : Table {
  public static DailybonusInfoDatas GetRootAsDailybonusInfoDatas(ByteBuffer _bb) { return GetRootAsDailybonusInfoDatas(_bb, new DailybonusInfoDatas()); }
  public static DailybonusInfoDatas GetRootAsDailybonusInfoDatas(ByteBuffer _bb, DailybonusInfoDatas obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public DailybonusInfoDatas __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public int DailybonusInfosLength { get { int o = __offset(4); return o != 0 ? __vector_len(o) : 0; } }
  public DailybonusInfoData GetDailybonusInfos(int j) { return GetDailybonusInfos(new DailybonusInfoData(), j); }
  /// <summary>
  /// j is unchecked; the 4-byte slot at j*4 is followed by __indirect to the element table, and the
  /// reused obj is returned pointing there.
  /// </summary>
  public DailybonusInfoData GetDailybonusInfos(DailybonusInfoData obj, int j) { int o = __offset(4); return o != 0 ? obj.__init(__indirect(__vector(o) + j * 4), bb) : null; }

  public static Offset<DailybonusInfoDatas> CreateDailybonusInfoDatas(FlatBufferBuilder builder,
      VectorOffset dailybonusInfosOffset = default(VectorOffset)) {
    builder.StartObject(1);
    // If the vector offset is left at its default of 0, the field is omitted and readers see
    // length 0.
    DailybonusInfoDatas.AddDailybonusInfos(builder, dailybonusInfosOffset);
    return DailybonusInfoDatas.EndDailybonusInfoDatas(builder);
  }

  public static void StartDailybonusInfoDatas(FlatBufferBuilder builder) { builder.StartObject(1); }
  public static void AddDailybonusInfos(FlatBufferBuilder builder, VectorOffset dailybonusInfosOffset) { builder.AddOffset(0, dailybonusInfosOffset.Value, 0); }
  /// <summary>
  /// Reverse pushing keeps data[0] as element 0 once the builder, which writes back to front,
  /// closes the vector.
  /// </summary>
  public static VectorOffset CreateDailybonusInfosVector(FlatBufferBuilder builder, Offset<DailybonusInfoData>[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddOffset(data[i].Value); return builder.EndVector(); }
  public static void StartDailybonusInfosVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(4, numElems, 4); }
  public static Offset<DailybonusInfoDatas> EndDailybonusInfoDatas(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<DailybonusInfoDatas>(o);
  }
};


}
