/*
 * Represents one daily quest as a four-field FlatBuffers table. Slots 0 to 2 hold the same kind,
 * total and reward level fields as QUEST_CHALLENGE, and LastActTime sits in slot 3. Reading goes
 * through GetRootAsQUEST_DAILY. Writing goes through CreateQUEST_DAILY, or the Start, Add and End
 * methods called in that order.
 */
namespace PROTOCOL.FLATBUFFERS {
using FlatBuffers;

/// <summary>
///x_
///[ 일일 퀘스트 ]
///x_]
/// </summary>
public sealed class QUEST_DAILY : Table {
  public static QUEST_DAILY GetRootAsQUEST_DAILY(ByteBuffer _bb) { return GetRootAsQUEST_DAILY(_bb, new QUEST_DAILY()); }
  public static QUEST_DAILY GetRootAsQUEST_DAILY(ByteBuffer _bb, QUEST_DAILY obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public QUEST_DAILY __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public int QuestKind { get { int o = __offset(4); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public long TotalValue { get { int o = __offset(6); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public byte RewardLevel { get { int o = __offset(8); return o != 0 ? bb.Get(o + bb_pos) : (byte)0; } }
  /// <summary>
  /// Slot 3 gives vtable offset 4 + 2 × 3 = 10. An unwritten time reads as 0.
  /// </summary>
  public long LastActTime { get { int o = __offset(10); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }

  public static Offset<QUEST_DAILY> CreateQUEST_DAILY(FlatBufferBuilder builder,
      int QuestKind = 0,
      long TotalValue = 0,
      byte RewardLevel = 0,
      long LastActTime = 0) {
    builder.StartObject(4);
    // Both longs are added before the int and the byte, which keeps the 8-byte fields aligned.
    QUEST_DAILY.AddLastActTime(builder, LastActTime);
    QUEST_DAILY.AddTotalValue(builder, TotalValue);
    QUEST_DAILY.AddQuestKind(builder, QuestKind);
    QUEST_DAILY.AddRewardLevel(builder, RewardLevel);
    return QUEST_DAILY.EndQUEST_DAILY(builder);
  }

  public static void StartQUEST_DAILY(FlatBufferBuilder builder) { builder.StartObject(4); }
  public static void AddQuestKind(FlatBufferBuilder builder, int QuestKind) { builder.AddInt(0, QuestKind, 0); }
  public static void AddTotalValue(FlatBufferBuilder builder, long TotalValue) { builder.AddLong(1, TotalValue, 0); }
  public static void AddRewardLevel(FlatBufferBuilder builder, byte RewardLevel) { builder.AddByte(2, RewardLevel, 0); }
  public static void AddLastActTime(FlatBufferBuilder builder, long LastActTime) { builder.AddLong(3, LastActTime, 0); }
  /// <summary>
  /// Call this only after StartQUEST_DAILY on the same builder; EndObject writes the vtable for the
  /// fields added since then.
  /// </summary>
  public static Offset<QUEST_DAILY> EndQUEST_DAILY(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<QUEST_DAILY>(o);
  }
};


}
