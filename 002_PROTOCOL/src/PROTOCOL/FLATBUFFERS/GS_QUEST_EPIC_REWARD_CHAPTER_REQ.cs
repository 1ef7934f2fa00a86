// Written from its callers, in the form of the generated tables beside it.

namespace PROTOCOL.FLATBUFFERS
{

using global::System;
using global::FlatBuffers;

/// <summary>
/// Carries a chapter reward request holding only a chapter kind in slot 0. Create builds it in one
/// call and ChapterKind reads it back.
/// </summary>
public sealed class GS_QUEST_EPIC_REWARD_CHAPTER_REQ : Table {
  public static GS_QUEST_EPIC_REWARD_CHAPTER_REQ GetRootAsGS_QUEST_EPIC_REWARD_CHAPTER_REQ(ByteBuffer _bb) { return GetRootAsGS_QUEST_EPIC_REWARD_CHAPTER_REQ(_bb, new GS_QUEST_EPIC_REWARD_CHAPTER_REQ()); }
  public static GS_QUEST_EPIC_REWARD_CHAPTER_REQ GetRootAsGS_QUEST_EPIC_REWARD_CHAPTER_REQ(ByteBuffer _bb, GS_QUEST_EPIC_REWARD_CHAPTER_REQ obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_QUEST_EPIC_REWARD_CHAPTER_REQ __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  /// <summary>
  /// __offset(4) is the vtable entry for slot 0. When the sender passed 0, the field was skipped,
  /// so the getter's absent branch returns 0 again.
  /// </summary>
  public int ChapterKind { get { int o = __offset(4); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }

  public static Offset<GS_QUEST_EPIC_REWARD_CHAPTER_REQ> CreateGS_QUEST_EPIC_REWARD_CHAPTER_REQ(FlatBufferBuilder builder,
      int ChapterKind = 0) {
    // Reserves one slot for the single field; the count must cover every slot index the Add
    // methods use, which here is only slot 0.
    builder.StartObject(1);
    GS_QUEST_EPIC_REWARD_CHAPTER_REQ.AddChapterKind(builder, ChapterKind);
    return GS_QUEST_EPIC_REWARD_CHAPTER_REQ.EndGS_QUEST_EPIC_REWARD_CHAPTER_REQ(builder);
  }

  public static void StartGS_QUEST_EPIC_REWARD_CHAPTER_REQ(FlatBufferBuilder builder) { builder.StartObject(1); }
  public static void AddChapterKind(FlatBufferBuilder builder, int ChapterKind) { builder.AddInt(0, ChapterKind, 0); }
  public static Offset<GS_QUEST_EPIC_REWARD_CHAPTER_REQ> EndGS_QUEST_EPIC_REWARD_CHAPTER_REQ(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_QUEST_EPIC_REWARD_CHAPTER_REQ>(o);
  }
};


}
