/*
 * Packs a notification of seven scalar fields: a long id, four ints and two bools, with no vectors
 * or nested tables. Because of that, building needs no earlier steps. A sender either calls
 * CreateGS_TUTORIAL_REWARD_NFY with all the values, or calls Start, any subset of the Add methods
 * and End; Finish then writes the root. A reader gets each field through its vtable slot and
 * receives 0 or false for any field left out.
 */
namespace PROTOCOL.FLATBUFFERS
{
    using global::System;
    using global::System.Collections.Generic;
    using global::FlatBuffers;

    public sealed class GS_TUTORIAL_REWARD_NFY : Table {
      public GS_TUTORIAL_REWARD_NFY() { }
      public static GS_TUTORIAL_REWARD_NFY GetRootAsGS_TUTORIAL_REWARD_NFY(ByteBuffer _bb) { return GetRootAsGS_TUTORIAL_REWARD_NFY(_bb, new GS_TUTORIAL_REWARD_NFY()); }
      public static GS_TUTORIAL_REWARD_NFY GetRootAsGS_TUTORIAL_REWARD_NFY(ByteBuffer _bb, GS_TUTORIAL_REWARD_NFY obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
      public GS_TUTORIAL_REWARD_NFY __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

      /// <summary>
      /// Vtable offsets step by 2 from 4, one per slot. So offset 4 is slot 0 (UserID) and offset
      /// 16 is slot 6 (ActionField), matching the slot numbers in the Add methods below.
      /// </summary>
      public long UserID { get { int o = __offset(4); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
      public int TutorialKind { get { int o = __offset(6); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
      public int RewardIndex { get { int o = __offset(8); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
      public int ConditionQuestKind { get { int o = __offset(10); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
      /// <summary>
      /// Each bool is stored as one byte, and any nonzero byte reads as true.
      /// </summary>
      public bool HasCompleted { get { int o = __offset(12); return o != 0 ? ((sbyte)bb.Get(o + bb_pos) != 0) : (bool)false; } }
      public bool HasRewarded { get { int o = __offset(14); return o != 0 ? ((sbyte)bb.Get(o + bb_pos) != 0) : (bool)false; } }
      public int ActionField { get { int o = __offset(16); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }

      public static Offset<GS_TUTORIAL_REWARD_NFY> CreateGS_TUTORIAL_REWARD_NFY(FlatBufferBuilder builder,
          long UserID = 0,
          int TutorialKind = 0,
          int RewardIndex = 0,
          int ConditionQuestKind = 0,
          bool HasCompleted = false,
          bool HasRewarded = false,
          int ActionField = 0) {
        builder.StartObject(7);
        // The order runs from the widest field down: the long, then the four ints in reverse slot
        // order, then the two one-byte bools. This keeps alignment padding inside the table small.
        GS_TUTORIAL_REWARD_NFY.AddUserID(builder, UserID);
        GS_TUTORIAL_REWARD_NFY.AddActionField(builder, ActionField);
        GS_TUTORIAL_REWARD_NFY.AddConditionQuestKind(builder, ConditionQuestKind);
        GS_TUTORIAL_REWARD_NFY.AddRewardIndex(builder, RewardIndex);
        GS_TUTORIAL_REWARD_NFY.AddTutorialKind(builder, TutorialKind);
        GS_TUTORIAL_REWARD_NFY.AddHasRewarded(builder, HasRewarded);
        GS_TUTORIAL_REWARD_NFY.AddHasCompleted(builder, HasCompleted);
        return GS_TUTORIAL_REWARD_NFY.EndGS_TUTORIAL_REWARD_NFY(builder);
      }

      public static void StartGS_TUTORIAL_REWARD_NFY(FlatBufferBuilder builder) { builder.StartObject(7); }
      public static void AddUserID(FlatBufferBuilder builder, long UserID) { builder.AddLong(0, UserID, 0); }
      public static void AddTutorialKind(FlatBufferBuilder builder, int TutorialKind) { builder.AddInt(1, TutorialKind, 0); }
      public static void AddRewardIndex(FlatBufferBuilder builder, int RewardIndex) { builder.AddInt(2, RewardIndex, 0); }
      public static void AddConditionQuestKind(FlatBufferBuilder builder, int ConditionQuestKind) { builder.AddInt(3, ConditionQuestKind, 0); }
      /// <summary>
      /// The default is false, so the field is skipped when HasCompleted is false and only true
      /// values take space.
      /// </summary>
      public static void AddHasCompleted(FlatBufferBuilder builder, bool HasCompleted) { builder.AddBool(4, HasCompleted, false); }
      public static void AddHasRewarded(FlatBufferBuilder builder, bool HasRewarded) { builder.AddBool(5, HasRewarded, false); }
      public static void AddActionField(FlatBufferBuilder builder, int ActionField) { builder.AddInt(6, ActionField, 0); }
      public static Offset<GS_TUTORIAL_REWARD_NFY> EndGS_TUTORIAL_REWARD_NFY(FlatBufferBuilder builder) {
        int o = builder.EndObject();
        return new Offset<GS_TUTORIAL_REWARD_NFY>(o);
      }
      public static void FinishGS_TUTORIAL_REWARD_NFYBuffer(FlatBufferBuilder builder, Offset<GS_TUTORIAL_REWARD_NFY> offset) { builder.Finish(offset.Value); }
    };
}
