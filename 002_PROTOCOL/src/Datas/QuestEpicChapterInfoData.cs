// Written from its callers, in the form of the generated tables beside it.

namespace Datas
{

using global::System;
using global::FlatBuffers;

/// <summary>
/// Chapter record with 11 fields: six strings, two enums stored as ints, the int Kind, and a vector
/// of IntPairList tables. The vtable slot for field n is 4 + 2n. Reader offsets 4 to 24 therefore
/// pair with Add indexes 0 to 10, and changing either side alone breaks reading.
/// </summary>
public sealed class QuestEpicChapterInfoData : Table {
  public static QuestEpicChapterInfoData GetRootAsQuestEpicChapterInfoData(ByteBuffer _bb) { return GetRootAsQuestEpicChapterInfoData(_bb, new QuestEpicChapterInfoData()); }
  public static QuestEpicChapterInfoData GetRootAsQuestEpicChapterInfoData(ByteBuffer _bb, QuestEpicChapterInfoData obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public QuestEpicChapterInfoData __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  /// <summary>
  /// A missing field gives null. Otherwise __string follows the relative offset stored at o +
  /// bb_pos to a length-prefixed UTF-8 string and decodes it.
  /// </summary>
  public string BlIconAtlas { get { int o = __offset(4); return o != 0 ? __string(o + bb_pos) : null; } }
  /// <summary>
  /// Returns the raw UTF-8 bytes of the same field without building a string, or null when the
  /// field is absent.
  /// </summary>
  public ArraySegment<byte>? GetBlIconAtlasBytes() { return __vector_as_arraysegment(4); }
  public string BlIconSprite { get { int o = __offset(6); return o != 0 ? __string(o + bb_pos) : null; } }
  public ArraySegment<byte>? GetBlIconSpriteBytes() { return __vector_as_arraysegment(6); }
  public string BtnIconAtlas { get { int o = __offset(8); return o != 0 ? __string(o + bb_pos) : null; } }
  public ArraySegment<byte>? GetBtnIconAtlasBytes() { return __vector_as_arraysegment(8); }
  public string BtnIconSprite { get { int o = __offset(10); return o != 0 ? __string(o + bb_pos) : null; } }
  public ArraySegment<byte>? GetBtnIconSpriteBytes() { return __vector_as_arraysegment(10); }
  public string ChapterDesc { get { int o = __offset(12); return o != 0 ? __string(o + bb_pos) : null; } }
  public ArraySegment<byte>? GetChapterDescBytes() { return __vector_as_arraysegment(12); }
  /// <summary>
  /// An absent field reads as 0 and is cast to eCHAPTER_STATE. The builder skips values whose int
  /// is 0, so writing a 0 and writing nothing read back the same.
  /// </summary>
  public eCHAPTER_STATE ChapterState { get { int o = __offset(14); return (eCHAPTER_STATE)(o != 0 ? bb.GetInt(o + bb_pos) : (int)0); } }
  public string ChapterTitle { get { int o = __offset(16); return o != 0 ? __string(o + bb_pos) : null; } }
  public ArraySegment<byte>? GetChapterTitleBytes() { return __vector_as_arraysegment(16); }
  /// <summary>
  /// Same rule as ChapterState: an absent field or a 0 both read back as (eEventID)0.
  /// </summary>
  public eEventID CompleteEvent { get { int o = __offset(18); return (eEventID)(o != 0 ? bb.GetInt(o + bb_pos) : (int)0); } }
  public string Dialog { get { int o = __offset(20); return o != 0 ? __string(o + bb_pos) : null; } }
  public ArraySegment<byte>? GetDialogBytes() { return __vector_as_arraysegment(20); }
  public int RewardItemLength { get { int o = __offset(22); return o != 0 ? __vector_len(o) : 0; } }
  public IntPairList GetRewardItem(int j) { return GetRewardItem(new IntPairList(), j); }
  /// <summary>
  /// Each reward element is a separate IntPairList table reached through a 4-byte offset. j must be
  /// below RewardItemLength.
  /// </summary>
  public IntPairList GetRewardItem(IntPairList obj, int j) { int o = __offset(22); return o != 0 ? obj.__init(__indirect(__vector(o) + j * 4), bb) : null; }
  public int Kind { get { int o = __offset(24); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }

  /// <summary>
  /// All string offsets and the reward vector must be created before this call, because StartObject
  /// opens the table and the builder allows no nested building while it is open. Any parameter left
  /// at its default is not stored and reads back as null, 0 or an empty vector.
  /// </summary>
  public static Offset<QuestEpicChapterInfoData> CreateQuestEpicChapterInfoData(FlatBufferBuilder builder,
      StringOffset blIconAtlasOffset = default(StringOffset),
      StringOffset blIconSpriteOffset = default(StringOffset),
      StringOffset btnIconAtlasOffset = default(StringOffset),
      StringOffset btnIconSpriteOffset = default(StringOffset),
      StringOffset chapterDescOffset = default(StringOffset),
      eCHAPTER_STATE chapterState = eCHAPTER_STATE.NORMAL,
      StringOffset chapterTitleOffset = default(StringOffset),
      eEventID completeEvent = eEventID.NONE,
      StringOffset dialogOffset = default(StringOffset),
      VectorOffset rewardItemOffset = default(VectorOffset),
      int kind = 0) {
    // Fields are added from last to first. Every field here is a 4-byte int or offset, so the
    // order adds no padding, and the vtable records where each index landed whatever the order.
    builder.StartObject(11);
    QuestEpicChapterInfoData.AddKind(builder, kind);
    QuestEpicChapterInfoData.AddRewardItem(builder, rewardItemOffset);
    QuestEpicChapterInfoData.AddDialog(builder, dialogOffset);
    QuestEpicChapterInfoData.AddCompleteEvent(builder, completeEvent);
    QuestEpicChapterInfoData.AddChapterTitle(builder, chapterTitleOffset);
    QuestEpicChapterInfoData.AddChapterState(builder, chapterState);
    QuestEpicChapterInfoData.AddChapterDesc(builder, chapterDescOffset);
    QuestEpicChapterInfoData.AddBtnIconSprite(builder, btnIconSpriteOffset);
    QuestEpicChapterInfoData.AddBtnIconAtlas(builder, btnIconAtlasOffset);
    QuestEpicChapterInfoData.AddBlIconSprite(builder, blIconSpriteOffset);
    QuestEpicChapterInfoData.AddBlIconAtlas(builder, blIconAtlasOffset);
    return QuestEpicChapterInfoData.EndQuestEpicChapterInfoData(builder);
  }

  public static void StartQuestEpicChapterInfoData(FlatBufferBuilder builder) { builder.StartObject(11); }
  public static void AddBlIconAtlas(FlatBufferBuilder builder, StringOffset blIconAtlasOffset) { builder.AddOffset(0, blIconAtlasOffset.Value, 0); }
  public static void AddBlIconSprite(FlatBufferBuilder builder, StringOffset blIconSpriteOffset) { builder.AddOffset(1, blIconSpriteOffset.Value, 0); }
  public static void AddBtnIconAtlas(FlatBufferBuilder builder, StringOffset btnIconAtlasOffset) { builder.AddOffset(2, btnIconAtlasOffset.Value, 0); }
  public static void AddBtnIconSprite(FlatBufferBuilder builder, StringOffset btnIconSpriteOffset) { builder.AddOffset(3, btnIconSpriteOffset.Value, 0); }
  public static void AddChapterDesc(FlatBufferBuilder builder, StringOffset chapterDescOffset) { builder.AddOffset(4, chapterDescOffset.Value, 0); }
  /// <summary>
  /// The enum is stored as its int and written only when that int is not 0.
  /// </summary>
  public static void AddChapterState(FlatBufferBuilder builder, eCHAPTER_STATE chapterState) { builder.AddInt(5, (int)chapterState, 0); }
  public static void AddChapterTitle(FlatBufferBuilder builder, StringOffset chapterTitleOffset) { builder.AddOffset(6, chapterTitleOffset.Value, 0); }
  public static void AddCompleteEvent(FlatBufferBuilder builder, eEventID completeEvent) { builder.AddInt(7, (int)completeEvent, 0); }
  public static void AddDialog(FlatBufferBuilder builder, StringOffset dialogOffset) { builder.AddOffset(8, dialogOffset.Value, 0); }
  /// <summary>
  /// The offset should come from CreateRewardItemVector, or from StartRewardItemVector followed by
  /// builder.EndVector, on the same builder.
  /// </summary>
  public static void AddRewardItem(FlatBufferBuilder builder, VectorOffset rewardItemOffset) { builder.AddOffset(9, rewardItemOffset.Value, 0); }
  public static void AddKind(FlatBufferBuilder builder, int kind) { builder.AddInt(10, kind, 0); }
  /// <summary>
  /// Builds the reward vector back to front so that data[0] reads as element 0. Each IntPairList
  /// must be finished before the vector starts.
  /// </summary>
  public static VectorOffset CreateRewardItemVector(FlatBufferBuilder builder, Offset<IntPairList>[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddOffset(data[i].Value); return builder.EndVector(); }
  /// <summary>
  /// Manual form of CreateRewardItemVector. After it, the caller adds numElems offsets from last to
  /// first and then calls builder.EndVector to get the VectorOffset.
  /// </summary>
  public static void StartRewardItemVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(4, numElems, 4); }
  public static Offset<QuestEpicChapterInfoData> EndQuestEpicChapterInfoData(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<QuestEpicChapterInfoData>(o);
  }
};


}
