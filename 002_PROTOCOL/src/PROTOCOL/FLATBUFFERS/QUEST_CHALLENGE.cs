/*
 * Represents one challenge quest as a three-field FlatBuffers table: a quest kind, a 64-bit total
 * and a reward level byte. A reader maps it with GetRootAsQUEST_CHALLENGE. A writer uses
 * CreateQUEST_CHALLENGE, or StartQUEST_CHALLENGE, the Add methods and EndQUEST_CHALLENGE on one
 * builder.
 */
namespace PROTOCOL.FLATBUFFERS {
using FlatBuffers;

/// <summary>
///x_
///[ 도전 과제 퀘스트 ]
///x_]
/// </summary>
public sealed class QUEST_CHALLENGE : Table {
  public static QUEST_CHALLENGE GetRootAsQUEST_CHALLENGE(ByteBuffer _bb) { return GetRootAsQUEST_CHALLENGE(_bb, new QUEST_CHALLENGE()); }
  public static QUEST_CHALLENGE GetRootAsQUEST_CHALLENGE(ByteBuffer _bb, QUEST_CHALLENGE obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public QUEST_CHALLENGE __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  /// <summary>
  /// Slots 0, 1 and 2 map to vtable offsets 4, 6 and 8. Any of these fields left unwritten reads as
  /// 0.
  /// </summary>
  public int QuestKind { get { int o = __offset(4); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public long TotalValue { get { int o = __offset(6); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public byte RewardLevel { get { int o = __offset(8); return o != 0 ? bb.Get(o + bb_pos) : (byte)0; } }

  public static Offset<QUEST_CHALLENGE> CreateQUEST_CHALLENGE(FlatBufferBuilder builder,
      int QuestKind = 0,
      long TotalValue = 0,
      byte RewardLevel = 0) {
    builder.StartObject(3);
    // TotalValue (8 bytes) goes first, then QuestKind (4 bytes), then RewardLevel (1 byte), so
    // each value lands aligned with minimal padding.
    QUEST_CHALLENGE.AddTotalValue(builder, TotalValue);
    QUEST_CHALLENGE.AddQuestKind(builder, QuestKind);
    QUEST_CHALLENGE.AddRewardLevel(builder, RewardLevel);
    return QUEST_CHALLENGE.EndQUEST_CHALLENGE(builder);
  }

  public static void StartQUEST_CHALLENGE(FlatBufferBuilder builder) { builder.StartObject(3); }
  public static void AddQuestKind(FlatBufferBuilder builder, int QuestKind) { builder.AddInt(0, QuestKind, 0); }
  public static void AddTotalValue(FlatBufferBuilder builder, long TotalValue) { builder.AddLong(1, TotalValue, 0); }
  public static void AddRewardLevel(FlatBufferBuilder builder, byte RewardLevel) { builder.AddByte(2, RewardLevel, 0); }
  public static Offset<QUEST_CHALLENGE> EndQUEST_CHALLENGE(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<QUEST_CHALLENGE>(o);
  }
};


}
