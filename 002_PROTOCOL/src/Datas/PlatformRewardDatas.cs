/*
 * Wraps a root FlatBuffers table whose one field is a vector of PlatformRewardData tables. Reading
 * starts at GetRootAsPlatformRewardDatas and fetches reward tables by index as views into the same
 * ByteBuffer. Writing builds each PlatformRewardData first, gathers their offsets with
 * CreatePlatformRewardsVector, creates this table, then calls FinishPlatformRewardDatasBuffer.
 */
using FlatBuffers;

namespace Datas
{
using global::System;
using global::System.Collections.Generic;
using global::FlatBuffers;

public sealed class PlatformRewardDatas : Table {
  public PlatformRewardDatas() { }
  public static PlatformRewardDatas GetRootAsPlatformRewardDatas(ByteBuffer _bb) { return GetRootAsPlatformRewardDatas(_bb, new PlatformRewardDatas()); }
  public static PlatformRewardDatas GetRootAsPlatformRewardDatas(ByteBuffer _bb, PlatformRewardDatas obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public PlatformRewardDatas __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public PlatformRewardData GetPlatformRewards(int j) { return GetPlatformRewards(new PlatformRewardData(), j); }
  /// <summary>
  /// Returns null when the vector was not stored; otherwise follows the 4-byte offset at slot j.
  /// PlatformRewardsLength is 0 in the absent case, so loops bounded by it never reach the null
  /// path.
  /// </summary>
  public PlatformRewardData GetPlatformRewards(PlatformRewardData obj, int j) { int o = __offset(4); return o != 0 ? obj.__init(__indirect(__vector(o) + j * 4), bb) : null; }
  public int PlatformRewardsLength { get { int o = __offset(4); return o != 0 ? __vector_len(o) : 0; } }

  public static Offset<PlatformRewardDatas> CreatePlatformRewardDatas(FlatBufferBuilder builder,
      VectorOffset platformRewardsOffset = default(VectorOffset)) {
    builder.StartObject(1);
    AddPlatformRewards(builder, platformRewardsOffset);
    return EndPlatformRewardDatas(builder);
  }

  public static void StartPlatformRewardDatas(FlatBufferBuilder builder) { builder.StartObject(1); }
  public static void AddPlatformRewards(FlatBufferBuilder builder, VectorOffset platformRewardsOffset) { builder.AddOffset(0, platformRewardsOffset.Value, 0); }
  /// <summary>
  /// Adds offsets from last to first because the builder grows downward; an empty array still
  /// yields a stored empty vector rather than an absent field.
  /// </summary>
  public static VectorOffset CreatePlatformRewardsVector(FlatBufferBuilder builder, Offset<PlatformRewardData>[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddOffset(data[i].Value); return builder.EndVector(); }
  public static void StartPlatformRewardsVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(4, numElems, 4); }
  public static Offset<PlatformRewardDatas> EndPlatformRewardDatas(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<PlatformRewardDatas>(o);
  }
  public static void FinishPlatformRewardDatasBuffer(FlatBufferBuilder builder, Offset<PlatformRewardDatas> offset) { builder.Finish(offset.Value); }
};


}
