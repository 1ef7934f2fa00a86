// Written from its callers, in the form of the generated tables beside it.

namespace Datas
{

using global::System;
using global::FlatBuffers;

/// <summary>
/// The root table of a buffer that holds a vector of FreeRewardData tables. To write one, build
/// each FreeRewardData first, pass their offsets to CreateFreeRewardsVector, give that VectorOffset
/// to CreateFreeRewardDatas, and end with FinishFreeRewardDatasBuffer. To read one, call
/// GetRootAsFreeRewardDatas and fetch indexes 0 to FreeRewardsLength - 1.
/// </summary>
public sealed class FreeRewardDatas : Table {
  public static FreeRewardDatas GetRootAsFreeRewardDatas(ByteBuffer _bb) { return GetRootAsFreeRewardDatas(_bb, new FreeRewardDatas()); }
  public static FreeRewardDatas GetRootAsFreeRewardDatas(ByteBuffer _bb, FreeRewardDatas obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public FreeRewardDatas __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  /// <summary>
  /// Returns 0 both when the vector is empty and when the field was never written.
  /// </summary>
  public int FreeRewardsLength { get { int o = __offset(4); return o != 0 ? __vector_len(o) : 0; } }
  public FreeRewardData GetFreeRewards(int j) { return GetFreeRewards(new FreeRewardData(), j); }
  /// <summary>
  /// Each element is a 4-byte offset at the vector start plus j * 4, and __indirect follows it to
  /// the table. Callers keep j below FreeRewardsLength. Reusing one obj across a loop re-points
  /// that instance instead of allocating a new one.
  /// </summary>
  public FreeRewardData GetFreeRewards(FreeRewardData obj, int j) { int o = __offset(4); return o != 0 ? obj.__init(__indirect(__vector(o) + j * 4), bb) : null; }

  public static Offset<FreeRewardDatas> CreateFreeRewardDatas(FlatBufferBuilder builder,
      VectorOffset freeRewardsOffset = default(VectorOffset)) {
    builder.StartObject(1);
    FreeRewardDatas.AddFreeRewards(builder, freeRewardsOffset);
    return FreeRewardDatas.EndFreeRewardDatas(builder);
  }

  public static void StartFreeRewardDatas(FlatBufferBuilder builder) { builder.StartObject(1); }
  public static void AddFreeRewards(FlatBufferBuilder builder, VectorOffset freeRewardsOffset) { builder.AddOffset(0, freeRewardsOffset.Value, 0); }
  /// <summary>
  /// The builder fills its buffer from the back, so the offsets are pushed from data[Length - 1]
  /// down to data[0]. That leaves data[0] at read index 0.
  /// </summary>
  public static VectorOffset CreateFreeRewardsVector(FlatBufferBuilder builder, Offset<FreeRewardData>[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddOffset(data[i].Value); return builder.EndVector(); }
  public static void StartFreeRewardsVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(4, numElems, 4); }
  public static Offset<FreeRewardDatas> EndFreeRewardDatas(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<FreeRewardDatas>(o);
  }
  public static void FinishFreeRewardDatasBuffer(FlatBufferBuilder builder, Offset<FreeRewardDatas> offset) { builder.Finish(offset.Value); }
};


}
