// Written from its callers, in the form of the generated tables beside it.

namespace PROTOCOL.FLATBUFFERS
{

using global::System;
using global::FlatBuffers;

/// <summary>
/// Carries the outcome of a daily quest reward claim: a nested asset snapshot, point and honor
/// totals, a list of item tables and several small counters. Readers find the table with GetRoot
/// and then call the accessors; each accessor looks up its slot in the vtable and falls back to
/// zero or null when the slot is absent. Writers must build the nested asset table and the item
/// vector first, then open this object, add the fields, end it, and call the Finish method so the
/// root offset gets written.
/// </summary>
public sealed class GS_QUEST_DAILY_REWARD_GET_ACK : Table {
  public static GS_QUEST_DAILY_REWARD_GET_ACK GetRootAsGS_QUEST_DAILY_REWARD_GET_ACK(ByteBuffer _bb) { return GetRootAsGS_QUEST_DAILY_REWARD_GET_ACK(_bb, new GS_QUEST_DAILY_REWARD_GET_ACK()); }
  public static GS_QUEST_DAILY_REWARD_GET_ACK GetRootAsGS_QUEST_DAILY_REWARD_GET_ACK(ByteBuffer _bb, GS_QUEST_DAILY_REWARD_GET_ACK obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_QUEST_DAILY_REWARD_GET_ACK __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public GS_ASSET_UPDATE_NFY AssetTotal { get { return GetAssetTotal(new GS_ASSET_UPDATE_NFY()); } }
  /// <summary>
  /// Follows the stored relative offset to the nested table and re-points obj at it, so a caller
  /// can reuse one wrapper across many reads; the property above allocates a new wrapper on every
  /// call.
  /// </summary>
  public GS_ASSET_UPDATE_NFY GetAssetTotal(GS_ASSET_UPDATE_NFY obj) { int o = __offset(4); return o != 0 ? obj.__init(__indirect(o + bb_pos), bb) : null; }
  /// <summary>
  /// AddDailyPointTotal skips any value equal to its default 0, so a zero total is never stored and
  /// reads back through the absent branch; zero and missing look the same to the reader.
  /// </summary>
  public int DailyPointTotal { get { int o = __offset(6); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int ItemTotalLength { get { int o = __offset(8); return o != 0 ? __vector_len(o) : 0; } }
  public ITEM GetItemTotal(int j) { return GetItemTotal(new ITEM(), j); }
  /// <summary>
  /// Each vector element is a 4-byte offset, so element j sits at the vector start plus j*4, and
  /// __indirect then follows it to the ITEM table; j must stay below ItemTotalLength, e.g. 0..2 for
  /// three items.
  /// </summary>
  public ITEM GetItemTotal(ITEM obj, int j) { int o = __offset(8); return o != 0 ? obj.__init(__indirect(__vector(o) + j * 4), bb) : null; }
  public long GuildHonor { get { int o = __offset(10); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public long MemberContribution { get { int o = __offset(12); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public int QuestKind { get { int o = __offset(14); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int Result { get { int o = __offset(16); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public byte RewardLevel { get { int o = __offset(18); return o != 0 ? bb.Get(o + bb_pos) : (byte)0; } }
  public int UserHonorPoint { get { int o = __offset(20); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }

  public static Offset<GS_QUEST_DAILY_REWARD_GET_ACK> CreateGS_QUEST_DAILY_REWARD_GET_ACK(FlatBufferBuilder builder,
      Offset<GS_ASSET_UPDATE_NFY> AssetTotalOffset = default(Offset<GS_ASSET_UPDATE_NFY>),
      int DailyPointTotal = 0,
      VectorOffset ItemTotalOffset = default(VectorOffset),
      long GuildHonor = 0,
      long MemberContribution = 0,
      int QuestKind = 0,
      int Result = 0,
      byte RewardLevel = 0,
      int UserHonorPoint = 0) {
    // Opens an object with 9 slots. The add calls below may run in any order, because the vtable
    // records where each slot's value landed.
    builder.StartObject(9);
    GS_QUEST_DAILY_REWARD_GET_ACK.AddMemberContribution(builder, MemberContribution);
    GS_QUEST_DAILY_REWARD_GET_ACK.AddGuildHonor(builder, GuildHonor);
    GS_QUEST_DAILY_REWARD_GET_ACK.AddUserHonorPoint(builder, UserHonorPoint);
    GS_QUEST_DAILY_REWARD_GET_ACK.AddRewardLevel(builder, RewardLevel);
    GS_QUEST_DAILY_REWARD_GET_ACK.AddResult(builder, Result);
    GS_QUEST_DAILY_REWARD_GET_ACK.AddQuestKind(builder, QuestKind);
    GS_QUEST_DAILY_REWARD_GET_ACK.AddItemTotal(builder, ItemTotalOffset);
    GS_QUEST_DAILY_REWARD_GET_ACK.AddDailyPointTotal(builder, DailyPointTotal);
    GS_QUEST_DAILY_REWARD_GET_ACK.AddAssetTotal(builder, AssetTotalOffset);
    return GS_QUEST_DAILY_REWARD_GET_ACK.EndGS_QUEST_DAILY_REWARD_GET_ACK(builder);
  }

  public static void StartGS_QUEST_DAILY_REWARD_GET_ACK(FlatBufferBuilder builder) { builder.StartObject(9); }
  /// <summary>
  /// Slot 0 maps to vtable offset 4, matching __offset(4) in the reader, and each later slot adds
  /// 2, so slot 8 is offset 20, as UserHonorPoint reads. A default Offset has Value 0 and is
  /// skipped, which leaves AssetTotal null.
  /// </summary>
  public static void AddAssetTotal(FlatBufferBuilder builder, Offset<GS_ASSET_UPDATE_NFY> AssetTotalOffset) { builder.AddOffset(0, AssetTotalOffset.Value, 0); }
  public static void AddDailyPointTotal(FlatBufferBuilder builder, int DailyPointTotal) { builder.AddInt(1, DailyPointTotal, 0); }
  public static void AddItemTotal(FlatBufferBuilder builder, VectorOffset ItemTotalOffset) { builder.AddOffset(2, ItemTotalOffset.Value, 0); }
  public static void AddGuildHonor(FlatBufferBuilder builder, long GuildHonor) { builder.AddLong(3, GuildHonor, 0); }
  public static void AddMemberContribution(FlatBufferBuilder builder, long MemberContribution) { builder.AddLong(4, MemberContribution, 0); }
  public static void AddQuestKind(FlatBufferBuilder builder, int QuestKind) { builder.AddInt(5, QuestKind, 0); }
  public static void AddResult(FlatBufferBuilder builder, int Result) { builder.AddInt(6, Result, 0); }
  public static void AddRewardLevel(FlatBufferBuilder builder, byte RewardLevel) { builder.AddByte(7, RewardLevel, 0); }
  public static void AddUserHonorPoint(FlatBufferBuilder builder, int UserHonorPoint) { builder.AddInt(8, UserHonorPoint, 0); }
  /// <summary>
  /// Offsets are pushed from the last element down because the builder writes backwards, so data[0]
  /// ends up first and GetItemTotal(0) returns it; every ITEM table must already be finished before
  /// StartVector.
  /// </summary>
  public static VectorOffset CreateItemTotalVector(FlatBufferBuilder builder, Offset<ITEM>[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddOffset(data[i].Value); return builder.EndVector(); }
  public static void StartItemTotalVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(4, numElems, 4); }
  public static Offset<GS_QUEST_DAILY_REWARD_GET_ACK> EndGS_QUEST_DAILY_REWARD_GET_ACK(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_QUEST_DAILY_REWARD_GET_ACK>(o);
  }
  public static void FinishGS_QUEST_DAILY_REWARD_GET_ACKBuffer(FlatBufferBuilder builder, Offset<GS_QUEST_DAILY_REWARD_GET_ACK> offset) { builder.Finish(offset.Value); }
};


}
