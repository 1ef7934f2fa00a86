/*
 * Holds two int fields, StoryID in slot 0 and StoryStep in slot 1, as a FlatBuffers table.
 * GetRootAsCS_GS_FIELD_STORY_COMPLETE_NFY reads it back. CreateCS_GS_FIELD_STORY_COMPLETE_NFY, or
 * the Start, Add and End methods, build it before FinishCS_GS_FIELD_STORY_COMPLETE_NFYBuffer
 * writes the root offset.
 */
namespace PROTOCOL.FLATBUFFERS
{

using global::System;
using global::FlatBuffers;

public sealed class CS_GS_FIELD_STORY_COMPLETE_NFY : Table {
  public static CS_GS_FIELD_STORY_COMPLETE_NFY GetRootAsCS_GS_FIELD_STORY_COMPLETE_NFY(ByteBuffer _bb) { return GetRootAsCS_GS_FIELD_STORY_COMPLETE_NFY(_bb, new CS_GS_FIELD_STORY_COMPLETE_NFY()); }
  public static CS_GS_FIELD_STORY_COMPLETE_NFY GetRootAsCS_GS_FIELD_STORY_COMPLETE_NFY(ByteBuffer _bb, CS_GS_FIELD_STORY_COMPLETE_NFY obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public CS_GS_FIELD_STORY_COMPLETE_NFY __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public int StoryID { get { int o = __offset(4); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  /// <summary>
  /// AddInt drops any value equal to the default 0, so a step of 0 is never stored and comes back
  /// through the absent-slot branch. A missing field and an explicit 0 cannot be told apart.
  /// </summary>
  public int StoryStep { get { int o = __offset(6); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }

  public static Offset<CS_GS_FIELD_STORY_COMPLETE_NFY> CreateCS_GS_FIELD_STORY_COMPLETE_NFY(FlatBufferBuilder builder,
      int StoryID = 0,
      int StoryStep = 0) {
    builder.StartObject(2);
    // Adding StoryStep before StoryID does not swap them, because each Add call names its own slot
    // (1 and 0) and the getters look up those slots.
    CS_GS_FIELD_STORY_COMPLETE_NFY.AddStoryStep(builder, StoryStep);
    CS_GS_FIELD_STORY_COMPLETE_NFY.AddStoryID(builder, StoryID);
    return CS_GS_FIELD_STORY_COMPLETE_NFY.EndCS_GS_FIELD_STORY_COMPLETE_NFY(builder);
  }

  public static void StartCS_GS_FIELD_STORY_COMPLETE_NFY(FlatBufferBuilder builder) { builder.StartObject(2); }
  public static void AddStoryID(FlatBufferBuilder builder, int StoryID) { builder.AddInt(0, StoryID, 0); }
  public static void AddStoryStep(FlatBufferBuilder builder, int StoryStep) { builder.AddInt(1, StoryStep, 0); }
  public static Offset<CS_GS_FIELD_STORY_COMPLETE_NFY> EndCS_GS_FIELD_STORY_COMPLETE_NFY(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<CS_GS_FIELD_STORY_COMPLETE_NFY>(o);
  }
  public static void FinishCS_GS_FIELD_STORY_COMPLETE_NFYBuffer(FlatBufferBuilder builder, Offset<CS_GS_FIELD_STORY_COMPLETE_NFY> offset) { builder.Finish(offset.Value); }
};


}
