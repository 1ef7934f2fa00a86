/*
 * Reads and writes one battle power reward record in FlatBuffers form: an integer Kind, a
 * BattlePower value, and a vector of IntPair structs holding reward items. Readers bind a view and
 * index the vector by position. Writers build the IntPair vector first, then call
 * CreateBattlepowerRewardData or the Start/Add/End methods.
 */
namespace Datas
{
using global::System;
using global::FlatBuffers;

/// <summary>
/// 战力奖励
/// </summary>
public sealed class BattlepowerRewardData : Table {
  public BattlepowerRewardData() { }
  public static BattlepowerRewardData GetRootAsBattlepowerRewardData(ByteBuffer _bb) { return GetRootAsBattlepowerRewardData(_bb, new BattlepowerRewardData()); }
  public static BattlepowerRewardData GetRootAsBattlepowerRewardData(ByteBuffer _bb, BattlepowerRewardData obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public BattlepowerRewardData __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  /// <summary>
  /// 唯一ID【随机范围0001~9999，不允许重复】
  /// </summary>
  public int Kind { get { int o = __offset(4); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  /// <summary>
  /// 战力值
  /// </summary>
  public int BattlePower { get { int o = __offset(6); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  /// <summary>
  /// 奖励道具
  /// </summary>
  public IntPair GetRewardItem(int j) { return GetRewardItem(new IntPair(), j); }
  /// <summary>
  /// Elements are 8-byte structs stored inline, so element j starts at the vector's data plus j*8,
  /// with no indirection. Callers keep j below RewardItemLength, because the position is not
  /// checked.
  /// </summary>
  public IntPair GetRewardItem(IntPair obj, int j) { int o = __offset(8); return o != 0 ? obj.__init(__vector(o) + j * 8, bb) : null; }
  /// <summary>
  /// Gives 0 when the vector is absent, so a loop bounded by this length runs zero times.
  /// </summary>
  public int RewardItemLength { get { int o = __offset(8); return o != 0 ? __vector_len(o) : 0; } }

  public static Offset<BattlepowerRewardData> CreateBattlepowerRewardData(FlatBufferBuilder builder,
      int Kind = 0,
      int Battle_Power = 0,
      VectorOffset Reward_ItemOffset = default(VectorOffset)) {
    // Fields are added in reverse slot order. The slots, not the call order, decide where a reader
    // finds each field.
    builder.StartObject(3);
    BattlepowerRewardData.AddRewardItem(builder, Reward_ItemOffset);
    BattlepowerRewardData.AddBattlePower(builder, Battle_Power);
    BattlepowerRewardData.AddKind(builder, Kind);
    return BattlepowerRewardData.EndBattlepowerRewardData(builder);
  }

  public static void StartBattlepowerRewardData(FlatBufferBuilder builder) { builder.StartObject(3); }
  public static void AddKind(FlatBufferBuilder builder, int Kind) { builder.AddInt(0, Kind, 0); }
  public static void AddBattlePower(FlatBufferBuilder builder, int BattlePower) { builder.AddInt(1, BattlePower, 0); }
  public static void AddRewardItem(FlatBufferBuilder builder, VectorOffset RewardItemOffset) { builder.AddOffset(2, RewardItemOffset.Value, 0); }
  /// <summary>
  /// Elements are 8 bytes with 4-byte alignment. The builder prepends, so push the IntPair structs
  /// from last to first, then call EndVector for the offset.
  /// </summary>
  public static void StartRewardItemVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(8, numElems, 4); }
  public static Offset<BattlepowerRewardData> EndBattlepowerRewardData(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<BattlepowerRewardData>(o);
  }
};

}
