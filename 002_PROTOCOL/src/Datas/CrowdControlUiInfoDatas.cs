// Written from its callers, in the form of the generated tables beside it.

namespace Datas
{

using global::System;
using global::FlatBuffers;

/// <summary>
/// Wraps a FlatBuffers table whose only field, slot 0, is a vector of references to
/// CrowdControlUiInfoData tables. Reading starts at GetRootAsCrowdControlUiInfoDatas, or at __init
/// with a known table position, and then looks up the count and each element through the vtable.
/// Writing builds the element tables first and packs their offsets with
/// CreateCrowdControlUiInfosVector. It then calls either CreateCrowdControlUiInfoDatas or the
/// Start, Add and End methods on the same builder.
/// </summary>
public sealed class CrowdControlUiInfoDatas : Table {
  public static CrowdControlUiInfoDatas GetRootAsCrowdControlUiInfoDatas(ByteBuffer _bb) { return GetRootAsCrowdControlUiInfoDatas(_bb, new CrowdControlUiInfoDatas()); }
  /// <summary>
  /// The four bytes at Position hold the root table's offset relative to Position, so adding
  /// Position gives the absolute table start; the given obj is re-pointed rather than a new wrapper
  /// made.
  /// </summary>
  public static CrowdControlUiInfoDatas GetRootAsCrowdControlUiInfoDatas(ByteBuffer _bb, CrowdControlUiInfoDatas obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public CrowdControlUiInfoDatas __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public int CrowdControlUiInfosLength { get { int o = __offset(4); return o != 0 ? __vector_len(o) : 0; } }
  public CrowdControlUiInfoData GetCrowdControlUiInfos(int j) { return GetCrowdControlUiInfos(new CrowdControlUiInfoData(), j); }
  /// <summary>
  /// j is not range-checked, so keep 0 &lt;= j &lt; CrowdControlUiInfosLength. Each vector slot is
  /// a 4-byte relative offset that __indirect follows to the element table. The passed obj is
  /// re-pointed and returned, so results taken earlier from the same obj move with it.
  /// </summary>
  public CrowdControlUiInfoData GetCrowdControlUiInfos(CrowdControlUiInfoData obj, int j) { int o = __offset(4); return o != 0 ? obj.__init(__indirect(__vector(o) + j * 4), bb) : null; }

  public static Offset<CrowdControlUiInfoDatas> CreateCrowdControlUiInfoDatas(FlatBufferBuilder builder,
      VectorOffset crowdControlUiInfosOffset = default(VectorOffset)) {
    builder.StartObject(1);
    CrowdControlUiInfoDatas.AddCrowdControlUiInfos(builder, crowdControlUiInfosOffset);
    return CrowdControlUiInfoDatas.EndCrowdControlUiInfoDatas(builder);
  }

  public static void StartCrowdControlUiInfoDatas(FlatBufferBuilder builder) { builder.StartObject(1); }
  public static void AddCrowdControlUiInfos(FlatBufferBuilder builder, VectorOffset crowdControlUiInfosOffset) { builder.AddOffset(0, crowdControlUiInfosOffset.Value, 0); }
  /// <summary>
  /// The builder fills from the back, so pushing offsets from last to first leaves data[0] at index
  /// 0 when read.
  /// </summary>
  public static VectorOffset CreateCrowdControlUiInfosVector(FlatBufferBuilder builder, Offset<CrowdControlUiInfoData>[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddOffset(data[i].Value); return builder.EndVector(); }
  public static void StartCrowdControlUiInfosVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(4, numElems, 4); }
  public static Offset<CrowdControlUiInfoDatas> EndCrowdControlUiInfoDatas(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<CrowdControlUiInfoDatas>(o);
  }
};


}
