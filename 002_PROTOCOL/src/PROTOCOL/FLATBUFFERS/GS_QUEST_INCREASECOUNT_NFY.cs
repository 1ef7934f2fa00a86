// Written from its callers, in the form of the generated tables beside it.

namespace PROTOCOL.FLATBUFFERS
{

using global::System;
using global::FlatBuffers;

/// <summary>
/// Notifies a quest counter update holding five ints: a condition value, a condition kind, the
/// quest kind, a result code and a total value. Every field is a plain int in slots 0 to 4, at
/// vtable offsets 4 to 12, and reads with a zero default. The message is built by Create or by
/// Start/Add/End, followed by the Finish method.
/// </summary>
public sealed class GS_QUEST_INCREASECOUNT_NFY : Table {
  public static GS_QUEST_INCREASECOUNT_NFY GetRootAsGS_QUEST_INCREASECOUNT_NFY(ByteBuffer _bb) { return GetRootAsGS_QUEST_INCREASECOUNT_NFY(_bb, new GS_QUEST_INCREASECOUNT_NFY()); }
  public static GS_QUEST_INCREASECOUNT_NFY GetRootAsGS_QUEST_INCREASECOUNT_NFY(ByteBuffer _bb, GS_QUEST_INCREASECOUNT_NFY obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_QUEST_INCREASECOUNT_NFY __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  /// <summary>
  /// Slot 0 sits at vtable offset 4, and AddConditioniValue writes the same slot, so the getter and
  /// the adder must change together if the layout moves.
  /// </summary>
  public int ConditioniValue { get { int o = __offset(4); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int ConditionKind { get { int o = __offset(6); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int QuestKind { get { int o = __offset(8); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int Result { get { int o = __offset(10); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int TotalValue { get { int o = __offset(12); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }

  public static Offset<GS_QUEST_INCREASECOUNT_NFY> CreateGS_QUEST_INCREASECOUNT_NFY(FlatBufferBuilder builder,
      int ConditioniValue = 0,
      int ConditionKind = 0,
      int QuestKind = 0,
      int Result = 0,
      int TotalValue = 0) {
    builder.StartObject(5);
    // Fields are added from slot 4 down to slot 0. Every field is an int, so the order does not
    // change the padding, and the vtable maps each slot for the reader.
    GS_QUEST_INCREASECOUNT_NFY.AddTotalValue(builder, TotalValue);
    GS_QUEST_INCREASECOUNT_NFY.AddResult(builder, Result);
    GS_QUEST_INCREASECOUNT_NFY.AddQuestKind(builder, QuestKind);
    GS_QUEST_INCREASECOUNT_NFY.AddConditionKind(builder, ConditionKind);
    GS_QUEST_INCREASECOUNT_NFY.AddConditioniValue(builder, ConditioniValue);
    return GS_QUEST_INCREASECOUNT_NFY.EndGS_QUEST_INCREASECOUNT_NFY(builder);
  }

  public static void StartGS_QUEST_INCREASECOUNT_NFY(FlatBufferBuilder builder) { builder.StartObject(5); }
  public static void AddConditioniValue(FlatBufferBuilder builder, int ConditioniValue) { builder.AddInt(0, ConditioniValue, 0); }
  public static void AddConditionKind(FlatBufferBuilder builder, int ConditionKind) { builder.AddInt(1, ConditionKind, 0); }
  public static void AddQuestKind(FlatBufferBuilder builder, int QuestKind) { builder.AddInt(2, QuestKind, 0); }
  public static void AddResult(FlatBufferBuilder builder, int Result) { builder.AddInt(3, Result, 0); }
  /// <summary>
  /// The default of 0 means a zero total is skipped; a sender reporting a total of 0 produces a
  /// smaller table, and TotalValue still reads back 0.
  /// </summary>
  public static void AddTotalValue(FlatBufferBuilder builder, int TotalValue) { builder.AddInt(4, TotalValue, 0); }
  public static Offset<GS_QUEST_INCREASECOUNT_NFY> EndGS_QUEST_INCREASECOUNT_NFY(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_QUEST_INCREASECOUNT_NFY>(o);
  }
  /// <summary>
  /// Writes the root offset in front of the ended table so that GetRootAsGS_QUEST_INCREASECOUNT_NFY
  /// can find it at the buffer position.
  /// </summary>
  public static void FinishGS_QUEST_INCREASECOUNT_NFYBuffer(FlatBufferBuilder builder, Offset<GS_QUEST_INCREASECOUNT_NFY> offset) { builder.Finish(offset.Value); }
};


}
