// Written from its callers, in the form of the generated tables beside it.

namespace Datas
{

using global::System;
using global::FlatBuffers;

/// <summary>
/// One reward row: RankingMin and RankingMax bounds, Kind and Type numbers, and a vector of IntPair
/// structs stored inline in the vector rather than as separate tables.
/// </summary>
public sealed class RankingEventRewardInfoData : Table {
  public static RankingEventRewardInfoData GetRootAsRankingEventRewardInfoData(ByteBuffer _bb) { return GetRootAsRankingEventRewardInfoData(_bb, new RankingEventRewardInfoData()); }
  public static RankingEventRewardInfoData GetRootAsRankingEventRewardInfoData(ByteBuffer _bb, RankingEventRewardInfoData obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public RankingEventRewardInfoData __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public int RankingRewardLength { get { int o = __offset(4); return o != 0 ? __vector_len(o) : 0; } }
  public IntPair GetRankingReward(int j) { return GetRankingReward(new IntPair(), j); }
  /// <summary>
  /// The vector holds 8-byte structs back to back, so element j starts at the vector start plus j*8
  /// and is used in place without __indirect. With j = 2 that is 16 bytes in. j must be below
  /// RankingRewardLength.
  /// </summary>
  public IntPair GetRankingReward(IntPair obj, int j) { int o = __offset(4); return o != 0 ? obj.__init(__vector(o) + j * 8, bb) : null; }
  public int Kind { get { int o = __offset(6); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  /// <summary>
  /// Both bounds read 0 when absent, the same as a stored 0.
  /// </summary>
  public int RankingMax { get { int o = __offset(8); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int RankingMin { get { int o = __offset(10); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int Type { get { int o = __offset(12); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }

  public static void StartRankingEventRewardInfoData(FlatBufferBuilder builder) { builder.StartObject(5); }
  public static void AddRankingReward(FlatBufferBuilder builder, VectorOffset rankingRewardOffset) { builder.AddOffset(0, rankingRewardOffset.Value, 0); }
  public static void AddKind(FlatBufferBuilder builder, int kind) { builder.AddInt(1, kind, 0); }
  public static void AddRankingMax(FlatBufferBuilder builder, int rankingMax) { builder.AddInt(2, rankingMax, 0); }
  public static void AddRankingMin(FlatBufferBuilder builder, int rankingMin) { builder.AddInt(3, rankingMin, 0); }
  public static void AddType(FlatBufferBuilder builder, int type) { builder.AddInt(4, type, 0); }
  /// <summary>
  /// Opens a vector of 8-byte, 4-aligned elements. The caller then writes numElems IntPair structs,
  /// last one first, and calls builder.EndVector before StartRankingEventRewardInfoData, since a
  /// vector can't be built while an object is open.
  /// </summary>
  public static void StartRankingRewardVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(8, numElems, 4); }
  /// <summary>
  /// No create-all helper exists for this row, so it is built only through Start, the Add calls and
  /// this End.
  /// </summary>
  public static Offset<RankingEventRewardInfoData> EndRankingEventRewardInfoData(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<RankingEventRewardInfoData>(o);
  }
};


}
