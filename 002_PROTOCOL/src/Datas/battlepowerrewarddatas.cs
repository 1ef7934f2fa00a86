/*
 * Keeps the list of BattlepowerRewardData tables as the root of a FlatBuffers buffer. To build it,
 * end each reward table first and put the offsets in a vector with CreateBattlepowerRewardsVector.
 * Then wrap the vector with CreateBattlepowerRewardDatas and mark it as root with
 * FinishBattlepowerRewardDatasBuffer. Readers call GetRootAsBattlepowerRewardDatas and index up to
 * BattlepowerRewardsLength.
 */
namespace Datas
{
using global::System;
using global::FlatBuffers;

public sealed class BattlepowerRewardDatas : Table {
  public BattlepowerRewardDatas() { }
  public static BattlepowerRewardDatas GetRootAsBattlepowerRewardDatas(ByteBuffer _bb) { return GetRootAsBattlepowerRewardDatas(_bb, new BattlepowerRewardDatas()); }
  public static BattlepowerRewardDatas GetRootAsBattlepowerRewardDatas(ByteBuffer _bb, BattlepowerRewardDatas obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public BattlepowerRewardDatas __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public BattlepowerRewardData GetBattlepowerRewards(int j) { return GetBattlepowerRewards(new BattlepowerRewardData(), j); }
  /// <summary>
  /// Elements are 4-byte offsets to child tables and __indirect resolves them, unlike the inline
  /// 8-byte IntPair entries inside each reward. Callers keep j below BattlepowerRewardsLength,
  /// because the position is not checked.
  /// </summary>
  public BattlepowerRewardData GetBattlepowerRewards(BattlepowerRewardData obj, int j) { int o = __offset(4); return o != 0 ? obj.__init(__indirect(__vector(o) + j * 4), bb) : null; }
  /// <summary>
  /// Gives 0 when the vector is absent, so iteration is simply skipped.
  /// </summary>
  public int BattlepowerRewardsLength { get { int o = __offset(4); return o != 0 ? __vector_len(o) : 0; } }

  public static Offset<BattlepowerRewardDatas> CreateBattlepowerRewardDatas(FlatBufferBuilder builder,
      VectorOffset battlepowerRewardsOffset = default(VectorOffset)) {
    builder.StartObject(1);
    BattlepowerRewardDatas.AddBattlepowerRewards(builder, battlepowerRewardsOffset);
    return BattlepowerRewardDatas.EndBattlepowerRewardDatas(builder);
  }

  public static void StartBattlepowerRewardDatas(FlatBufferBuilder builder) { builder.StartObject(1); }
  public static void AddBattlepowerRewards(FlatBufferBuilder builder, VectorOffset battlepowerRewardsOffset) { builder.AddOffset(0, battlepowerRewardsOffset.Value, 0); }
  /// <summary>
  /// Offsets are pushed from the last element to the first, because the builder grows toward the
  /// front; the result keeps the array's order.
  /// </summary>
  public static VectorOffset CreateBattlepowerRewardsVector(FlatBufferBuilder builder, Offset<BattlepowerRewardData>[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddOffset(data[i].Value); return builder.EndVector(); }
  /// <summary>
  /// Manual form of the vector: push numElems offsets in reverse with AddOffset, then call
  /// EndVector.
  /// </summary>
  public static void StartBattlepowerRewardsVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(4, numElems, 4); }
  public static Offset<BattlepowerRewardDatas> EndBattlepowerRewardDatas(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<BattlepowerRewardDatas>(o);
  }
  /// <summary>
  /// Marks the table as root so GetRootAsBattlepowerRewardDatas can find it.
  /// </summary>
  public static void FinishBattlepowerRewardDatasBuffer(FlatBufferBuilder builder, Offset<BattlepowerRewardDatas> offset) { builder.Finish(offset.Value); }
};

}
