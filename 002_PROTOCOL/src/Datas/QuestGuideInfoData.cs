// Written from its callers, in the form of the generated tables beside it.

namespace Datas
{

using global::System;
using global::FlatBuffers;

/// <summary>
/// Guide record with six fields: two ints, a vector of strings, a vector of StringList tables, a
/// string, and a single StringList table. Reader slots 4 to 14 match Add indexes 0 to 5.
/// </summary>
public sealed class QuestGuideInfoData : Table {
  public static QuestGuideInfoData GetRootAsQuestGuideInfoData(ByteBuffer _bb) { return GetRootAsQuestGuideInfoData(_bb, new QuestGuideInfoData()); }
  public static QuestGuideInfoData GetRootAsQuestGuideInfoData(ByteBuffer _bb, QuestGuideInfoData obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public QuestGuideInfoData __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public int BuildingKind { get { int o = __offset(4); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int HighlightRingMenuSpriteLength { get { int o = __offset(6); return o != 0 ? __vector_len(o) : 0; } }
  /// <summary>
  /// Elements of a string vector are offsets straight to strings, so __string follows element j
  /// directly with no __indirect step. j must be below HighlightRingMenuSpriteLength.
  /// </summary>
  public string GetHighlightRingMenuSprite(int j) { int o = __offset(6); return o != 0 ? __string(__vector(o) + j * 4) : null; }
  public int StepLength { get { int o = __offset(8); return o != 0 ? __vector_len(o) : 0; } }
  public StringList GetStep(int j) { return GetStep(new StringList(), j); }
  /// <summary>
  /// Each step is its own StringList table, reached through the j-th 4-byte offset. j must be below
  /// StepLength.
  /// </summary>
  public StringList GetStep(StringList obj, int j) { int o = __offset(8); return o != 0 ? obj.__init(__indirect(__vector(o) + j * 4), bb) : null; }
  public int Kind { get { int o = __offset(10); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public string StartDialog { get { int o = __offset(12); return o != 0 ? __string(o + bb_pos) : null; } }
  public ArraySegment<byte>? GetStartDialogBytes() { return __vector_as_arraysegment(12); }
  /// <summary>
  /// Creates a new StringList reader on every read. Calling GetStartNpcTalk with a reused object
  /// avoids that, and both return null when the field is absent.
  /// </summary>
  public StringList StartNpcTalk { get { return GetStartNpcTalk(new StringList()); } }
  /// <summary>
  /// A single table field stores a relative offset at o + bb_pos, and __indirect follows it to the
  /// StringList.
  /// </summary>
  public StringList GetStartNpcTalk(StringList obj) { int o = __offset(14); return o != 0 ? obj.__init(__indirect(o + bb_pos), bb) : null; }

  /// <summary>
  /// Every string, both vectors and the StartNpcTalk table must be finished before this call,
  /// because no nested building is allowed while the object is open. Default offsets of 0 are not
  /// stored and read back as null or length 0.
  /// </summary>
  public static Offset<QuestGuideInfoData> CreateQuestGuideInfoData(FlatBufferBuilder builder,
      int buildingKind = 0,
      VectorOffset highlightRingMenuSpriteOffset = default(VectorOffset),
      VectorOffset stepOffset = default(VectorOffset),
      int kind = 0,
      StringOffset startDialogOffset = default(StringOffset),
      Offset<StringList> startNpcTalkOffset = default(Offset<StringList>)) {
    // Fields go in from last to first. All six are 4 bytes wide, so the order causes no padding.
    builder.StartObject(6);
    QuestGuideInfoData.AddStartNpcTalk(builder, startNpcTalkOffset);
    QuestGuideInfoData.AddStartDialog(builder, startDialogOffset);
    QuestGuideInfoData.AddKind(builder, kind);
    QuestGuideInfoData.AddStep(builder, stepOffset);
    QuestGuideInfoData.AddHighlightRingMenuSprite(builder, highlightRingMenuSpriteOffset);
    QuestGuideInfoData.AddBuildingKind(builder, buildingKind);
    return QuestGuideInfoData.EndQuestGuideInfoData(builder);
  }

  public static void StartQuestGuideInfoData(FlatBufferBuilder builder) { builder.StartObject(6); }
  public static void AddBuildingKind(FlatBufferBuilder builder, int buildingKind) { builder.AddInt(0, buildingKind, 0); }
  public static void AddHighlightRingMenuSprite(FlatBufferBuilder builder, VectorOffset highlightRingMenuSpriteOffset) { builder.AddOffset(1, highlightRingMenuSpriteOffset.Value, 0); }
  public static void AddStep(FlatBufferBuilder builder, VectorOffset stepOffset) { builder.AddOffset(2, stepOffset.Value, 0); }
  public static void AddKind(FlatBufferBuilder builder, int kind) { builder.AddInt(3, kind, 0); }
  public static void AddStartDialog(FlatBufferBuilder builder, StringOffset startDialogOffset) { builder.AddOffset(4, startDialogOffset.Value, 0); }
  public static void AddStartNpcTalk(FlatBufferBuilder builder, Offset<StringList> startNpcTalkOffset) { builder.AddOffset(5, startNpcTalkOffset.Value, 0); }
  /// <summary>
  /// Each entry must be a string already created on this builder. The offsets are pushed in reverse
  /// so that data[0] reads back as element 0.
  /// </summary>
  public static VectorOffset CreateHighlightRingMenuSpriteVector(FlatBufferBuilder builder, StringOffset[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddOffset(data[i].Value); return builder.EndVector(); }
  public static void StartHighlightRingMenuSpriteVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(4, numElems, 4); }
  /// <summary>
  /// Builds the step vector the same way from finished StringList tables, last to first.
  /// </summary>
  public static VectorOffset CreateStepVector(FlatBufferBuilder builder, Offset<StringList>[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddOffset(data[i].Value); return builder.EndVector(); }
  public static void StartStepVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(4, numElems, 4); }
  public static Offset<QuestGuideInfoData> EndQuestGuideInfoData(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<QuestGuideInfoData>(o);
  }
};


}
