// Written from its callers, in the form of the generated tables beside it.

namespace PROTOCOL.FLATBUFFERS
{

using global::System;
using global::FlatBuffers;

/// <summary>
/// Notifies a change in a daily quest's value, carrying the quest kind, a reward level and the
/// value itself. It is built with Create or with Start/Add/End, sealed with the Finish method, and
/// read by locating the root and calling the three getters.
/// </summary>
public sealed class GS_QUEST_DAILY_VALUE_SET_NFY : Table {
  public static GS_QUEST_DAILY_VALUE_SET_NFY GetRootAsGS_QUEST_DAILY_VALUE_SET_NFY(ByteBuffer _bb) { return GetRootAsGS_QUEST_DAILY_VALUE_SET_NFY(_bb, new GS_QUEST_DAILY_VALUE_SET_NFY()); }
  public static GS_QUEST_DAILY_VALUE_SET_NFY GetRootAsGS_QUEST_DAILY_VALUE_SET_NFY(ByteBuffer _bb, GS_QUEST_DAILY_VALUE_SET_NFY obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_QUEST_DAILY_VALUE_SET_NFY __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public int QuestKind { get { int o = __offset(4); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  /// <summary>
  /// RewardLevel is a 2-byte short here; the reader's GetShort and the writer's AddShort must agree
  /// on that width, or the bytes would be misread.
  /// </summary>
  public short RewardLevel { get { int o = __offset(6); return o != 0 ? bb.GetShort(o + bb_pos) : (short)0; } }
  public int Value { get { int o = __offset(8); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }

  public static Offset<GS_QUEST_DAILY_VALUE_SET_NFY> CreateGS_QUEST_DAILY_VALUE_SET_NFY(FlatBufferBuilder builder,
      int QuestKind = 0,
      short RewardLevel = 0,
      int Value = 0) {
    builder.StartObject(3);
    // The int fields are added before the short. Readers find each field through its slot, so this
    // order does not change what they read back.
    GS_QUEST_DAILY_VALUE_SET_NFY.AddValue(builder, Value);
    GS_QUEST_DAILY_VALUE_SET_NFY.AddRewardLevel(builder, RewardLevel);
    GS_QUEST_DAILY_VALUE_SET_NFY.AddQuestKind(builder, QuestKind);
    return GS_QUEST_DAILY_VALUE_SET_NFY.EndGS_QUEST_DAILY_VALUE_SET_NFY(builder);
  }

  public static void StartGS_QUEST_DAILY_VALUE_SET_NFY(FlatBufferBuilder builder) { builder.StartObject(3); }
  public static void AddQuestKind(FlatBufferBuilder builder, int QuestKind) { builder.AddInt(0, QuestKind, 0); }
  public static void AddRewardLevel(FlatBufferBuilder builder, short RewardLevel) { builder.AddShort(1, RewardLevel, 0); }
  public static void AddValue(FlatBufferBuilder builder, int Value) { builder.AddInt(2, Value, 0); }
  public static Offset<GS_QUEST_DAILY_VALUE_SET_NFY> EndGS_QUEST_DAILY_VALUE_SET_NFY(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_QUEST_DAILY_VALUE_SET_NFY>(o);
  }
  /// <summary>
  /// Writes the root offset in front of the finished table; GetRoot later reads that offset at the
  /// buffer position.
  /// </summary>
  public static void FinishGS_QUEST_DAILY_VALUE_SET_NFYBuffer(FlatBufferBuilder builder, Offset<GS_QUEST_DAILY_VALUE_SET_NFY> offset) { builder.Finish(offset.Value); }
};


}
