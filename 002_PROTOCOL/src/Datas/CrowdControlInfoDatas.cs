/*
 * Holds a list of CrowdControlInfoData tables as the single field of a FlatBuffers root table. A
 * reader binds it with GetRootAsCrowdControlInfoDatas and walks CrowdControlInfosLength items
 * through GetCrowdControlInfos. A writer must complete every CrowdControlInfoData first and
 * collect their offsets into a vector. Only then can it create and finish this table.
 */
namespace Datas
{

using global::System;
using global::FlatBuffers;

public sealed class CrowdControlInfoDatas : Table {
  public CrowdControlInfoDatas() {}
  public static CrowdControlInfoDatas GetRootAsCrowdControlInfoDatas(ByteBuffer _bb) { return GetRootAsCrowdControlInfoDatas(_bb, new CrowdControlInfoDatas()); }
  public static CrowdControlInfoDatas GetRootAsCrowdControlInfoDatas(ByteBuffer _bb, CrowdControlInfoDatas obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public CrowdControlInfoDatas __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }
  public CrowdControlInfoData GetCrowdControlInfos(int j) { return GetCrowdControlInfos(new CrowdControlInfoData(), j); }
  /// <summary>
  /// Callers must keep j between 0 and CrowdControlInfosLength - 1, because the getter does no
  /// range check.
  /// </summary>
  public CrowdControlInfoData GetCrowdControlInfos(CrowdControlInfoData obj, int j) { int o = __offset(4); return o != 0 ? obj.__init(__indirect(__vector(o) + j * 4), bb) : null; }
  public int CrowdControlInfosLength { get { int o = __offset(4); return o != 0 ? __vector_len(o) : 0; } }

  public static Offset<CrowdControlInfoDatas> CreateCrowdControlInfoDatas(FlatBufferBuilder builder,
      VectorOffset crowdControlInfosOffset = default(VectorOffset)) {
    builder.StartObject(1);
    CrowdControlInfoDatas.AddCrowdControlInfos(builder, crowdControlInfosOffset);
    return CrowdControlInfoDatas.EndCrowdControlInfoDatas(builder);
  }

  public static void StartCrowdControlInfoDatas(FlatBufferBuilder builder) { builder.StartObject(1); }
  public static void AddCrowdControlInfos(FlatBufferBuilder builder, VectorOffset crowdControlInfosOffset) { builder.AddOffset(0, crowdControlInfosOffset.Value, 0); }
  /// <summary>
  /// Each element occupies 4 bytes. The loop runs backwards so that the first array entry ends up
  /// lowest in the finished buffer.
  /// </summary>
  public static VectorOffset CreateCrowdControlInfosVector(FlatBufferBuilder builder, Offset<CrowdControlInfoData>[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddOffset(data[i].Value); return builder.EndVector(); }
  public static void StartCrowdControlInfosVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(4, numElems, 4); }
  public static Offset<CrowdControlInfoDatas> EndCrowdControlInfoDatas(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<CrowdControlInfoDatas>(o);
  }
  /// <summary>
  /// Finish writes the root offset that GetRootAsCrowdControlInfoDatas later reads at the buffer's
  /// Position.
  /// </summary>
  public static void FinishCrowdControlInfoDatasBuffer(FlatBufferBuilder builder, Offset<CrowdControlInfoDatas> offset) { builder.Finish(offset.Value); }
}


}
