// Written from its callers, in the form of the generated tables beside it.

namespace Datas
{

using global::System;
using global::FlatBuffers;

/// <summary>
/// Stores one accumulated-shop reward step as a five-slot FlatBuffers table: Grade, Image, an
/// inline IntPair Reward, Step and TableStep. Instances are read from a root or through
/// ShopAccumulateRewardInfoDatas; ints read 0 and Reward reads null when absent. There is no
/// single-call Create helper. Writers call StartShopAccumulateRewardInfoData, builds the IntPair
/// inline with the Add calls, then EndShopAccumulateRewardInfoData.
/// </summary>
public sealed class ShopAccumulateRewardInfoData : Table {
  public static ShopAccumulateRewardInfoData GetRootAsShopAccumulateRewardInfoData(ByteBuffer _bb) { return GetRootAsShopAccumulateRewardInfoData(_bb, new ShopAccumulateRewardInfoData()); }
  public static ShopAccumulateRewardInfoData GetRootAsShopAccumulateRewardInfoData(ByteBuffer _bb, ShopAccumulateRewardInfoData obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public ShopAccumulateRewardInfoData __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  /// <summary>
  /// Slots 0 to 4 map to vtable entries 4, 6, 8, 10 and 12. A 0 passed to an Add method is not
  /// stored and reads back as 0.
  /// </summary>
  public int Grade { get { int o = __offset(4); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int Image { get { int o = __offset(6); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  /// <summary>
  /// Allocates per access; GetReward with a reused IntPair avoids that allocation.
  /// </summary>
  public IntPair Reward { get { return GetReward(new IntPair()); } }
  public IntPair GetReward(IntPair obj) { int o = __offset(8); return o != 0 ? obj.__init(o + bb_pos, bb) : null; }
  public int Step { get { int o = __offset(10); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int TableStep { get { int o = __offset(12); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }

  public static void StartShopAccumulateRewardInfoData(FlatBufferBuilder builder) { builder.StartObject(5); }
  public static void AddGrade(FlatBufferBuilder builder, int Grade) { builder.AddInt(0, Grade, 0); }
  public static void AddImage(FlatBufferBuilder builder, int Image) { builder.AddInt(1, Image, 0); }
  /// <summary>
  /// The IntPair must be written inline just before this call, while the table is open.
  /// </summary>
  public static void AddReward(FlatBufferBuilder builder, Offset<IntPair> RewardOffset) { builder.AddStruct(2, RewardOffset.Value, 0); }
  public static void AddStep(FlatBufferBuilder builder, int Step) { builder.AddInt(3, Step, 0); }
  public static void AddTableStep(FlatBufferBuilder builder, int TableStep) { builder.AddInt(4, TableStep, 0); }
  public static Offset<ShopAccumulateRewardInfoData> EndShopAccumulateRewardInfoData(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<ShopAccumulateRewardInfoData>(o);
  }
};


}
