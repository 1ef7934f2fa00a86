// Written from its callers, in the form of the generated tables beside it.

namespace PROTOCOL.FLATBUFFERS
{

using global::System;
using global::FlatBuffers;

/// <summary>
/// Returns the outcome of a chapter reward claim for epic quests: a nested asset snapshot, the
/// chapter kind, an experience total, the rewarded items, a result code and a reward level. Reads
/// go through vtable slots 0 to 5 with zero or null defaults. Writes follow the usual order: finish
/// the child tables and the rewards vector, open a 6-slot object, add the fields, end it, and call
/// the Finish method.
/// </summary>
public sealed class GS_QUEST_EPIC_REWARD_CHAPTER_ACK : Table {
  public static GS_QUEST_EPIC_REWARD_CHAPTER_ACK GetRootAsGS_QUEST_EPIC_REWARD_CHAPTER_ACK(ByteBuffer _bb) { return GetRootAsGS_QUEST_EPIC_REWARD_CHAPTER_ACK(_bb, new GS_QUEST_EPIC_REWARD_CHAPTER_ACK()); }
  public static GS_QUEST_EPIC_REWARD_CHAPTER_ACK GetRootAsGS_QUEST_EPIC_REWARD_CHAPTER_ACK(ByteBuffer _bb, GS_QUEST_EPIC_REWARD_CHAPTER_ACK obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_QUEST_EPIC_REWARD_CHAPTER_ACK __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public GS_ASSET_UPDATE_NFY AsestTotal { get { return GetAsestTotal(new GS_ASSET_UPDATE_NFY()); } }
  /// <summary>
  /// Re-points the passed wrapper instead of allocating one, so repeated reads can share a single
  /// GS_ASSET_UPDATE_NFY instance.
  /// </summary>
  public GS_ASSET_UPDATE_NFY GetAsestTotal(GS_ASSET_UPDATE_NFY obj) { int o = __offset(4); return o != 0 ? obj.__init(__indirect(o + bb_pos), bb) : null; }
  public int ChapterKind { get { int o = __offset(6); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int ExpTotal { get { int o = __offset(8); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  /// <summary>
  /// Rewards sits in slot 3, at vtable offset 10, after ChapterKind and ExpTotal; moving a field to
  /// another slot would change these numbers on both the reading and the writing side.
  /// </summary>
  public int RewardsLength { get { int o = __offset(10); return o != 0 ? __vector_len(o) : 0; } }
  public ITEM GetRewards(int j) { return GetRewards(new ITEM(), j); }
  public ITEM GetRewards(ITEM obj, int j) { int o = __offset(10); return o != 0 ? obj.__init(__indirect(__vector(o) + j * 4), bb) : null; }
  public int Result { get { int o = __offset(12); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  /// <summary>
  /// RewardLevel is one byte read with Get, so it ranges from 0 to 255; a level of 0 is never
  /// stored and reads back through the absent branch.
  /// </summary>
  public byte RewardLevel { get { int o = __offset(14); return o != 0 ? bb.Get(o + bb_pos) : (byte)0; } }

  public static Offset<GS_QUEST_EPIC_REWARD_CHAPTER_ACK> CreateGS_QUEST_EPIC_REWARD_CHAPTER_ACK(FlatBufferBuilder builder,
      Offset<GS_ASSET_UPDATE_NFY> AsestTotalOffset = default(Offset<GS_ASSET_UPDATE_NFY>),
      int ChapterKind = 0,
      int ExpTotal = 0,
      VectorOffset RewardsOffset = default(VectorOffset),
      int Result = 0,
      byte RewardLevel = 0) {
    // The fields are added in an order that differs from their slot order; the vtable ties each
    // value to its slot, so the reader is unaffected.
    builder.StartObject(6);
    GS_QUEST_EPIC_REWARD_CHAPTER_ACK.AddRewardLevel(builder, RewardLevel);
    GS_QUEST_EPIC_REWARD_CHAPTER_ACK.AddResult(builder, Result);
    GS_QUEST_EPIC_REWARD_CHAPTER_ACK.AddRewards(builder, RewardsOffset);
    GS_QUEST_EPIC_REWARD_CHAPTER_ACK.AddExpTotal(builder, ExpTotal);
    GS_QUEST_EPIC_REWARD_CHAPTER_ACK.AddChapterKind(builder, ChapterKind);
    GS_QUEST_EPIC_REWARD_CHAPTER_ACK.AddAsestTotal(builder, AsestTotalOffset);
    return GS_QUEST_EPIC_REWARD_CHAPTER_ACK.EndGS_QUEST_EPIC_REWARD_CHAPTER_ACK(builder);
  }

  public static void StartGS_QUEST_EPIC_REWARD_CHAPTER_ACK(FlatBufferBuilder builder) { builder.StartObject(6); }
  public static void AddAsestTotal(FlatBufferBuilder builder, Offset<GS_ASSET_UPDATE_NFY> AsestTotalOffset) { builder.AddOffset(0, AsestTotalOffset.Value, 0); }
  public static void AddChapterKind(FlatBufferBuilder builder, int ChapterKind) { builder.AddInt(1, ChapterKind, 0); }
  public static void AddExpTotal(FlatBufferBuilder builder, int ExpTotal) { builder.AddInt(2, ExpTotal, 0); }
  public static void AddRewards(FlatBufferBuilder builder, VectorOffset RewardsOffset) { builder.AddOffset(3, RewardsOffset.Value, 0); }
  public static void AddResult(FlatBufferBuilder builder, int Result) { builder.AddInt(4, Result, 0); }
  public static void AddRewardLevel(FlatBufferBuilder builder, byte RewardLevel) { builder.AddByte(5, RewardLevel, 0); }
  /// <summary>
  /// Walks data from its last index down to 0 because the builder fills from the end, which leaves
  /// data[0] at vector index 0.
  /// </summary>
  public static VectorOffset CreateRewardsVector(FlatBufferBuilder builder, Offset<ITEM>[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddOffset(data[i].Value); return builder.EndVector(); }
  public static void StartRewardsVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(4, numElems, 4); }
  public static Offset<GS_QUEST_EPIC_REWARD_CHAPTER_ACK> EndGS_QUEST_EPIC_REWARD_CHAPTER_ACK(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_QUEST_EPIC_REWARD_CHAPTER_ACK>(o);
  }
  /// <summary>
  /// Must come after EndGS_QUEST_EPIC_REWARD_CHAPTER_ACK, since it writes the root offset that
  /// GetRoot reads to find this table.
  /// </summary>
  public static void FinishGS_QUEST_EPIC_REWARD_CHAPTER_ACKBuffer(FlatBufferBuilder builder, Offset<GS_QUEST_EPIC_REWARD_CHAPTER_ACK> offset) { builder.Finish(offset.Value); }
};


}
