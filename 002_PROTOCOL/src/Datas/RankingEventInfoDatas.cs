// Written from its callers, in the form of the generated tables beside it.

namespace Datas
{

using global::System;
using global::FlatBuffers;

/// <summary>
/// Root container for RankingEventInfoData rows. Slot 0 holds a vector of table offsets, and
/// FinishRankingEventInfoDatasBuffer makes this table the root that GetRootAsRankingEventInfoDatas
/// reads back.
/// </summary>
public sealed class RankingEventInfoDatas : Table {
  public static RankingEventInfoDatas GetRootAsRankingEventInfoDatas(ByteBuffer _bb) { return GetRootAsRankingEventInfoDatas(_bb, new RankingEventInfoDatas()); }
  public static RankingEventInfoDatas GetRootAsRankingEventInfoDatas(ByteBuffer _bb, RankingEventInfoDatas obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public RankingEventInfoDatas __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  /// <summary>
  /// Reads 0 when the vector slot is absent, so an empty list and a missing one look the same to
  /// callers.
  /// </summary>
  public int RankingEventInfosLength { get { int o = __offset(4); return o != 0 ? __vector_len(o) : 0; } }
  public RankingEventInfoData GetRankingEventInfos(int j) { return GetRankingEventInfos(new RankingEventInfoData(), j); }
  /// <summary>
  /// Element j is found at the vector start plus j*4 and dereferenced with __indirect. j is not
  /// range-checked here, so callers bound it with RankingEventInfosLength.
  /// </summary>
  public RankingEventInfoData GetRankingEventInfos(RankingEventInfoData obj, int j) { int o = __offset(4); return o != 0 ? obj.__init(__indirect(__vector(o) + j * 4), bb) : null; }

  /// <summary>
  /// Calling this with no vector leaves slot 0 unwritten, so the result reads with length 0.
  /// </summary>
  public static Offset<RankingEventInfoDatas> CreateRankingEventInfoDatas(FlatBufferBuilder builder,
      VectorOffset rankingEventInfosOffset = default(VectorOffset)) {
    builder.StartObject(1);
    RankingEventInfoDatas.AddRankingEventInfos(builder, rankingEventInfosOffset);
    return RankingEventInfoDatas.EndRankingEventInfoDatas(builder);
  }

  public static void StartRankingEventInfoDatas(FlatBufferBuilder builder) { builder.StartObject(1); }
  public static void AddRankingEventInfos(FlatBufferBuilder builder, VectorOffset rankingEventInfosOffset) { builder.AddOffset(0, rankingEventInfosOffset.Value, 0); }
  /// <summary>
  /// Offsets are pushed last-first because the builder grows downward, so data[0] ends up at index
  /// 0. An empty array gives a present vector of length 0.
  /// </summary>
  public static VectorOffset CreateRankingEventInfosVector(FlatBufferBuilder builder, Offset<RankingEventInfoData>[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddOffset(data[i].Value); return builder.EndVector(); }
  /// <summary>
  /// Manual form of the call above: the caller adds numElems offsets last-first with
  /// builder.AddOffset and then calls builder.EndVector to get the VectorOffset.
  /// </summary>
  public static void StartRankingEventInfosVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(4, numElems, 4); }
  public static Offset<RankingEventInfoDatas> EndRankingEventInfoDatas(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<RankingEventInfoDatas>(o);
  }
  public static void FinishRankingEventInfoDatasBuffer(FlatBufferBuilder builder, Offset<RankingEventInfoDatas> offset) { builder.Finish(offset.Value); }
};


}
