// Written from its callers, in the form of the generated tables beside it.

namespace Datas
{

using global::System;
using global::FlatBuffers;

/// <summary>
/// Quest record with 12 fields: eleven 4-byte values (ints, two enums and two offsets) and the
/// one-byte bool GuideEffect. Reader slots 4 to 26 map to Add indexes 0 to 11.
/// </summary>
public sealed class QuestEpicInfoData : Table {
  public static QuestEpicInfoData GetRootAsQuestEpicInfoData(ByteBuffer _bb) { return GetRootAsQuestEpicInfoData(_bb, new QuestEpicInfoData()); }
  public static QuestEpicInfoData GetRootAsQuestEpicInfoData(ByteBuffer _bb, QuestEpicInfoData obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public QuestEpicInfoData __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public int ChapterIndex { get { int o = __offset(4); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int ConditionKind { get { int o = __offset(6); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int ConditionValue { get { int o = __offset(8); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  /// <summary>
  /// The reward vector sits at slot 10, which is field index 3. An absent vector gives length 0.
  /// </summary>
  public int RewardItemLength { get { int o = __offset(10); return o != 0 ? __vector_len(o) : 0; } }
  public IntPairList GetRewardItem(int j) { return GetRewardItem(new IntPairList(), j); }
  /// <summary>
  /// Follows the j-th 4-byte offset to an IntPairList table. j must be below RewardItemLength.
  /// </summary>
  public IntPairList GetRewardItem(IntPairList obj, int j) { int o = __offset(10); return o != 0 ? obj.__init(__indirect(__vector(o) + j * 4), bb) : null; }
  /// <summary>
  /// Stored as a single byte, where any nonzero byte means true. An absent field reads as false,
  /// matching the default that AddGuideEffect skips.
  /// </summary>
  public bool GuideEffect { get { int o = __offset(12); return o != 0 ? 0!=bb.Get(o + bb_pos) : (bool)false; } }
  public int GuideKind { get { int o = __offset(14); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  /// <summary>
  /// An absent field reads as 0 cast to eEPIC_QUEST_GUIDE. The builder does not store a 0, so the
  /// two cases cannot be told apart.
  /// </summary>
  public eEPIC_QUEST_GUIDE GuideType { get { int o = __offset(16); return (eEPIC_QUEST_GUIDE)(o != 0 ? bb.GetInt(o + bb_pos) : (int)0); } }
  public int Index { get { int o = __offset(18); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public string QuestDesc { get { int o = __offset(20); return o != 0 ? __string(o + bb_pos) : null; } }
  public ArraySegment<byte>? GetQuestDescBytes() { return __vector_as_arraysegment(20); }
  public int QuestSort { get { int o = __offset(22); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  /// <summary>
  /// Same rule as GuideType: an absent field or a stored 0 both read back as (eEPIC_QUEST_STATE)0.
  /// </summary>
  public eEPIC_QUEST_STATE QuestState { get { int o = __offset(24); return (eEPIC_QUEST_STATE)(o != 0 ? bb.GetInt(o + bb_pos) : (int)0); } }
  public int TargetValue { get { int o = __offset(26); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }

  /// <summary>
  /// The reward vector and the QuestDesc string must be built before this call, since StartObject
  /// leaves the builder unable to create other objects until EndObject.
  /// </summary>
  public static Offset<QuestEpicInfoData> CreateQuestEpicInfoData(FlatBufferBuilder builder,
      int chapterIndex = 0,
      int conditionKind = 0,
      int conditionValue = 0,
      VectorOffset rewardItemOffset = default(VectorOffset),
      bool guideEffect = false,
      int guideKind = 0,
      eEPIC_QUEST_GUIDE guideType = eEPIC_QUEST_GUIDE.NONE,
      int index = 0,
      StringOffset questDescOffset = default(StringOffset),
      int questSort = 0,
      eEPIC_QUEST_STATE questState = eEPIC_QUEST_STATE.NORMAL,
      int targetValue = 0) {
    // The eleven 4-byte fields are added first and the one-byte GuideEffect last. This keeps each
    // int aligned without padding between them, whereas putting the bool earlier could force
    // padding before the next int.
    builder.StartObject(12);
    QuestEpicInfoData.AddTargetValue(builder, targetValue);
    QuestEpicInfoData.AddQuestState(builder, questState);
    QuestEpicInfoData.AddQuestSort(builder, questSort);
    QuestEpicInfoData.AddQuestDesc(builder, questDescOffset);
    QuestEpicInfoData.AddIndex(builder, index);
    QuestEpicInfoData.AddGuideType(builder, guideType);
    QuestEpicInfoData.AddGuideKind(builder, guideKind);
    QuestEpicInfoData.AddRewardItem(builder, rewardItemOffset);
    QuestEpicInfoData.AddConditionValue(builder, conditionValue);
    QuestEpicInfoData.AddConditionKind(builder, conditionKind);
    QuestEpicInfoData.AddChapterIndex(builder, chapterIndex);
    QuestEpicInfoData.AddGuideEffect(builder, guideEffect);
    return QuestEpicInfoData.EndQuestEpicInfoData(builder);
  }

  public static void StartQuestEpicInfoData(FlatBufferBuilder builder) { builder.StartObject(12); }
  public static void AddChapterIndex(FlatBufferBuilder builder, int chapterIndex) { builder.AddInt(0, chapterIndex, 0); }
  public static void AddConditionKind(FlatBufferBuilder builder, int conditionKind) { builder.AddInt(1, conditionKind, 0); }
  public static void AddConditionValue(FlatBufferBuilder builder, int conditionValue) { builder.AddInt(2, conditionValue, 0); }
  public static void AddRewardItem(FlatBufferBuilder builder, VectorOffset rewardItemOffset) { builder.AddOffset(3, rewardItemOffset.Value, 0); }
  /// <summary>
  /// A false value equals the default and is not stored, so the field reads back as false either
  /// way.
  /// </summary>
  public static void AddGuideEffect(FlatBufferBuilder builder, bool guideEffect) { builder.AddBool(4, guideEffect, false); }
  public static void AddGuideKind(FlatBufferBuilder builder, int guideKind) { builder.AddInt(5, guideKind, 0); }
  public static void AddGuideType(FlatBufferBuilder builder, eEPIC_QUEST_GUIDE guideType) { builder.AddInt(6, (int)guideType, 0); }
  public static void AddIndex(FlatBufferBuilder builder, int index) { builder.AddInt(7, index, 0); }
  public static void AddQuestDesc(FlatBufferBuilder builder, StringOffset questDescOffset) { builder.AddOffset(8, questDescOffset.Value, 0); }
  public static void AddQuestSort(FlatBufferBuilder builder, int questSort) { builder.AddInt(9, questSort, 0); }
  public static void AddQuestState(FlatBufferBuilder builder, eEPIC_QUEST_STATE questState) { builder.AddInt(10, (int)questState, 0); }
  public static void AddTargetValue(FlatBufferBuilder builder, int targetValue) { builder.AddInt(11, targetValue, 0); }
  /// <summary>
  /// Builds back to front so data[0] becomes element 0. The IntPairList tables must be finished
  /// beforehand.
  /// </summary>
  public static VectorOffset CreateRewardItemVector(FlatBufferBuilder builder, Offset<IntPairList>[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddOffset(data[i].Value); return builder.EndVector(); }
  public static void StartRewardItemVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(4, numElems, 4); }
  public static Offset<QuestEpicInfoData> EndQuestEpicInfoData(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<QuestEpicInfoData>(o);
  }
};


}
