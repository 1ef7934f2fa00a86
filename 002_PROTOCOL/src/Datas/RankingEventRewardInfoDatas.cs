// Written from its callers, in the form of the generated tables beside it.

namespace Datas
{

using global::System;
using global::FlatBuffers;

/// <summary>
/// Container whose slot 0 vector lists RankingEventRewardInfoData rows. It can be finished as the
/// buffer root and read back with GetRootAsRankingEventRewardInfoDatas.
/// </summary>
public sealed class RankingEventRewardInfoDatas : Table {
  public static RankingEventRewardInfoDatas GetRootAsRankingEventRewardInfoDatas(ByteBuffer _bb) { return GetRootAsRankingEventRewardInfoDatas(_bb, new RankingEventRewardInfoDatas()); }
  public static RankingEventRewardInfoDatas GetRootAsRankingEventRewardInfoDatas(ByteBuffer _bb, RankingEventRewardInfoDatas obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public RankingEventRewardInfoDatas __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  /// <summary>
  /// Returns 0 when slot 0 was never written, for example when the default VectorOffset was passed
  /// to CreateRankingEventRewardInfoDatas.
  /// </summary>
  public int RankingEventRewardInfosLength { get { int o = __offset(4); return o != 0 ? __vector_len(o) : 0; } }
  public RankingEventRewardInfoData GetRankingEventRewardInfos(int j) { return GetRankingEventRewardInfos(new RankingEventRewardInfoData(), j); }
  /// <summary>
  /// Each 4-byte element is a relative offset to a row table; element j lives at the vector start
  /// plus j*4. j must lie in 0..Length-1.
  /// </summary>
  public RankingEventRewardInfoData GetRankingEventRewardInfos(RankingEventRewardInfoData obj, int j) { int o = __offset(4); return o != 0 ? obj.__init(__indirect(__vector(o) + j * 4), bb) : null; }

  /// <summary>
  /// Wraps Start, AddRankingEventRewardInfos and End in one call. The vector must already be
  /// finished in the builder.
  /// </summary>
  public static Offset<RankingEventRewardInfoDatas> CreateRankingEventRewardInfoDatas(FlatBufferBuilder builder,
      VectorOffset rankingEventRewardInfosOffset = default(VectorOffset)) {
    builder.StartObject(1);
    RankingEventRewardInfoDatas.AddRankingEventRewardInfos(builder, rankingEventRewardInfosOffset);
    return RankingEventRewardInfoDatas.EndRankingEventRewardInfoDatas(builder);
  }

  public static void StartRankingEventRewardInfoDatas(FlatBufferBuilder builder) { builder.StartObject(1); }
  public static void AddRankingEventRewardInfos(FlatBufferBuilder builder, VectorOffset rankingEventRewardInfosOffset) { builder.AddOffset(0, rankingEventRewardInfosOffset.Value, 0); }
  /// <summary>
  /// The loop runs from the end of data so the first array entry becomes index 0 in the stored
  /// vector. Element tables must be ended first.
  /// </summary>
  public static VectorOffset CreateRankingEventRewardInfosVector(FlatBufferBuilder builder, Offset<RankingEventRewardInfoData>[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddOffset(data[i].Value); return builder.EndVector(); }
  public static void StartRankingEventRewardInfosVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(4, numElems, 4); }
  public static Offset<RankingEventRewardInfoDatas> EndRankingEventRewardInfoDatas(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<RankingEventRewardInfoDatas>(o);
  }
  /// <summary>
  /// Finish aligns the buffer and writes the root offset in front, so the finished bytes begin with
  /// the value GetRootAsRankingEventRewardInfoDatas reads. Call it once, after
  /// EndRankingEventRewardInfoDatas.
  /// </summary>
  public static void FinishRankingEventRewardInfoDatasBuffer(FlatBufferBuilder builder, Offset<RankingEventRewardInfoDatas> offset) { builder.Finish(offset.Value); }
};


}
