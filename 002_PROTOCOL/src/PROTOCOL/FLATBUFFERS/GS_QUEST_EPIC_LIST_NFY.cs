// Written from its callers, in the form of the generated tables beside it.

namespace PROTOCOL.FLATBUFFERS
{

using global::System;
using global::FlatBuffers;

/// <summary>
/// Sends the epic quest state: a current chapter index plus two lists of nested tables, one of
/// chapter records and one of quest records. Both lists are vectors of 4-byte offsets into child
/// tables, so reading element j means finding the vector, stepping j*4 bytes and following that
/// offset. When building, all child tables and both vectors must be finished before
/// StartGS_QUEST_EPIC_LIST_NFY opens this object.
/// </summary>
public sealed class GS_QUEST_EPIC_LIST_NFY : Table {
  public static GS_QUEST_EPIC_LIST_NFY GetRootAsGS_QUEST_EPIC_LIST_NFY(ByteBuffer _bb) { return GetRootAsGS_QUEST_EPIC_LIST_NFY(_bb, new GS_QUEST_EPIC_LIST_NFY()); }
  public static GS_QUEST_EPIC_LIST_NFY GetRootAsGS_QUEST_EPIC_LIST_NFY(ByteBuffer _bb, GS_QUEST_EPIC_LIST_NFY obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_QUEST_EPIC_LIST_NFY __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public int ChapterIndex { get { int o = __offset(4); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  /// <summary>
  /// Returns 0 when the vector was never added, so a loop from 0 to ChapterLength does nothing for
  /// an absent list.
  /// </summary>
  public int ChapterLength { get { int o = __offset(6); return o != 0 ? __vector_len(o) : 0; } }
  public QUEST_EPIC_CHAPTER GetChapter(int j) { return GetChapter(new QUEST_EPIC_CHAPTER(), j); }
  /// <summary>
  /// Returns null only when the whole vector is absent; j must be below ChapterLength to land on a
  /// real element.
  /// </summary>
  public QUEST_EPIC_CHAPTER GetChapter(QUEST_EPIC_CHAPTER obj, int j) { int o = __offset(6); return o != 0 ? obj.__init(__indirect(__vector(o) + j * 4), bb) : null; }
  public int QuestsListLength { get { int o = __offset(8); return o != 0 ? __vector_len(o) : 0; } }
  public QUEST_EPIC GetQuestsList(int j) { return GetQuestsList(new QUEST_EPIC(), j); }
  /// <summary>
  /// Works the same way as GetChapter but on slot 2, at vtable offset 8, whose elements are offsets
  /// to QUEST_EPIC tables.
  /// </summary>
  public QUEST_EPIC GetQuestsList(QUEST_EPIC obj, int j) { int o = __offset(8); return o != 0 ? obj.__init(__indirect(__vector(o) + j * 4), bb) : null; }

  public static Offset<GS_QUEST_EPIC_LIST_NFY> CreateGS_QUEST_EPIC_LIST_NFY(FlatBufferBuilder builder,
      int ChapterIndex = 0,
      VectorOffset ChapterOffset = default(VectorOffset),
      VectorOffset QuestsListOffset = default(VectorOffset)) {
    builder.StartObject(3);
    // The vectors must already exist in the builder at this point, because their offsets are only
    // recorded here and not built.
    GS_QUEST_EPIC_LIST_NFY.AddQuestsList(builder, QuestsListOffset);
    GS_QUEST_EPIC_LIST_NFY.AddChapter(builder, ChapterOffset);
    GS_QUEST_EPIC_LIST_NFY.AddChapterIndex(builder, ChapterIndex);
    return GS_QUEST_EPIC_LIST_NFY.EndGS_QUEST_EPIC_LIST_NFY(builder);
  }

  public static void StartGS_QUEST_EPIC_LIST_NFY(FlatBufferBuilder builder) { builder.StartObject(3); }
  public static void AddChapterIndex(FlatBufferBuilder builder, int ChapterIndex) { builder.AddInt(0, ChapterIndex, 0); }
  public static void AddChapter(FlatBufferBuilder builder, VectorOffset ChapterOffset) { builder.AddOffset(1, ChapterOffset.Value, 0); }
  public static void AddQuestsList(FlatBufferBuilder builder, VectorOffset QuestsListOffset) { builder.AddOffset(2, QuestsListOffset.Value, 0); }
  public static VectorOffset CreateChapterVector(FlatBufferBuilder builder, Offset<QUEST_EPIC_CHAPTER>[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddOffset(data[i].Value); return builder.EndVector(); }
  /// <summary>
  /// Builds the vector element by element: after this call the caller adds each offset from last to
  /// first, then calls EndVector on the builder to get the VectorOffset for AddChapter.
  /// </summary>
  public static void StartChapterVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(4, numElems, 4); }
  public static VectorOffset CreateQuestsListVector(FlatBufferBuilder builder, Offset<QUEST_EPIC>[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddOffset(data[i].Value); return builder.EndVector(); }
  public static void StartQuestsListVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(4, numElems, 4); }
  public static Offset<GS_QUEST_EPIC_LIST_NFY> EndGS_QUEST_EPIC_LIST_NFY(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_QUEST_EPIC_LIST_NFY>(o);
  }
  public static void FinishGS_QUEST_EPIC_LIST_NFYBuffer(FlatBufferBuilder builder, Offset<GS_QUEST_EPIC_LIST_NFY> offset) { builder.Finish(offset.Value); }
};


}
