namespace Datas
{
using System;
using FlatBuffers;

public sealed class QuestInfoData : Table {
  public static QuestInfoData GetRootAsQuestInfoData(ByteBuffer _bb) { return GetRootAsQuestInfoData(_bb, new QuestInfoData()); }
  public static QuestInfoData GetRootAsQuestInfoData(ByteBuffer _bb, QuestInfoData obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public QuestInfoData __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public int Kind { get { int o = __offset(4); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int CastleLevel { get { int o = __offset(6); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int GetEventId(int j) { int o = __offset(8); return o != 0 ? bb.GetInt(__vector(o) + j * 4) : (int)0; }
  public int EventIdLength { get { int o = __offset(8); return o != 0 ? __vector_len(o) : 0; } }
#if ENABLE_SPAN_T && UNSAFE_BYTEBUFFER
  public Span<byte> GetEventIdBytes() { return __vector_as_span(8); }
#else
  public ArraySegment<byte>? GetEventIdBytes() { return __vector_as_arraysegment(8); }
#endif
  public int GetQuestKind(int j) { int o = __offset(10); return o != 0 ? bb.GetInt(__vector(o) + j * 4) : (int)0; }
  public int QuestKindLength { get { int o = __offset(10); return o != 0 ? __vector_len(o) : 0; } }
#if ENABLE_SPAN_T && UNSAFE_BYTEBUFFER
  public Span<byte> GetQuestKindBytes() { return __vector_as_span(10); }
#else
  public ArraySegment<byte>? GetQuestKindBytes() { return __vector_as_arraysegment(10); }
#endif
  public int ConditionKind { get { int o = __offset(12); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int ConditionValue { get { int o = __offset(14); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int TargetValue { get { int o = __offset(16); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public IntPair GetRewardItem1(int j) { return GetRewardItem1(new IntPair(), j); }
  public IntPair GetRewardItem1(IntPair obj, int j) { int o = __offset(18); return o != 0 ? obj.__init(__vector(o) + j * 8, bb) : null; }
  public int RewardItem1Length { get { int o = __offset(18); return o != 0 ? __vector_len(o) : 0; } }
  public string Subject { get { int o = __offset(20); return o != 0 ? __string(o + bb_pos) : null; } }
#if ENABLE_SPAN_T && UNSAFE_BYTEBUFFER
  public Span<byte> GetSubjectBytes() { return __vector_as_span(20); }
#else
  public ArraySegment<byte>? GetSubjectBytes() { return __vector_as_arraysegment(20); }
#endif
  public string Contents { get { int o = __offset(22); return o != 0 ? __string(o + bb_pos) : null; } }
#if ENABLE_SPAN_T && UNSAFE_BYTEBUFFER
  public Span<byte> GetContentsBytes() { return __vector_as_span(22); }
#else
  public ArraySegment<byte>? GetContentsBytes() { return __vector_as_arraysegment(22); }
#endif
  public int RecommendIndex { get { int o = __offset(24); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int ValidSwitch { get { int o = __offset(26); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int RecommendLabel { get { int o = __offset(28); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int RecommendEffect { get { int o = __offset(30); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int RecommendFieldEffect { get { int o = __offset(32); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int RecommendStartingPosition { get { int o = __offset(34); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int CashpackKind { get { int o = __offset(36); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int QuestGuideKind { get { int o = __offset(38); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }

  public static Offset<QuestInfoData> CreateQuestInfoData(FlatBufferBuilder builder,
      int kind = 0,
      int castleLevel = 0,
      VectorOffset eventIdOffset = default(VectorOffset),
      VectorOffset questKindOffset = default(VectorOffset),
      int conditionKind = 0,
      int conditionValue = 0,
      int targetValue = 0,
      VectorOffset rewardItem1Offset = default(VectorOffset),
      StringOffset subjectOffset = default(StringOffset),
      StringOffset contentsOffset = default(StringOffset),
      int recommendIndex = 0,
      int validSwitch = 0,
      int recommendLabel = 0,
      int recommendEffect = 0,
      int recommendFieldEffect = 0,
      int recommendStartingPosition = 0,
      int cashpackKind = 0,
      int questGuideKind = 0) {
    builder.StartObject(18);
    AddQuestGuideKind(builder, questGuideKind);
    AddCashpackKind(builder, cashpackKind);
    AddRecommendStartingPosition(builder, recommendStartingPosition);
    AddRecommendFieldEffect(builder, recommendFieldEffect);
    AddRecommendEffect(builder, recommendEffect);
    AddRecommendLabel(builder, recommendLabel);
    AddValidSwitch(builder, validSwitch);
    AddRecommendIndex(builder, recommendIndex);
    AddContents(builder, contentsOffset);
    AddSubject(builder, subjectOffset);
    AddRewardItem1(builder, rewardItem1Offset);
    AddTargetValue(builder, targetValue);
    AddConditionValue(builder, conditionValue);
    AddConditionKind(builder, conditionKind);
    AddQuestKind(builder, questKindOffset);
    AddEventId(builder, eventIdOffset);
    AddCastleLevel(builder, castleLevel);
    AddKind(builder, kind);
    return EndQuestInfoData(builder);
  }

  public static void StartQuestInfoData(FlatBufferBuilder builder) { builder.StartObject(18); }
  public static void AddKind(FlatBufferBuilder builder, int kind) { builder.AddInt(0, kind, 0); }
  public static void AddCastleLevel(FlatBufferBuilder builder, int castleLevel) { builder.AddInt(1, castleLevel, 0); }
  public static void AddEventId(FlatBufferBuilder builder, VectorOffset eventIdOffset) { builder.AddOffset(2, eventIdOffset.Value, 0); }
  public static VectorOffset CreateEventIdVector(FlatBufferBuilder builder, int[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddInt(data[i]); return builder.EndVector(); }
  public static void StartEventIdVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(4, numElems, 4); }
  public static void AddQuestKind(FlatBufferBuilder builder, VectorOffset questKindOffset) { builder.AddOffset(3, questKindOffset.Value, 0); }
  public static VectorOffset CreateQuestKindVector(FlatBufferBuilder builder, int[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddInt(data[i]); return builder.EndVector(); }
  public static void StartQuestKindVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(4, numElems, 4); }
  public static void AddConditionKind(FlatBufferBuilder builder, int conditionKind) { builder.AddInt(4, conditionKind, 0); }
  public static void AddConditionValue(FlatBufferBuilder builder, int conditionValue) { builder.AddInt(5, conditionValue, 0); }
  public static void AddTargetValue(FlatBufferBuilder builder, int targetValue) { builder.AddInt(6, targetValue, 0); }
  public static void AddRewardItem1(FlatBufferBuilder builder, VectorOffset rewardItem1Offset) { builder.AddOffset(7, rewardItem1Offset.Value, 0); }
  public static void StartRewardItem1Vector(FlatBufferBuilder builder, int numElems) { builder.StartVector(8, numElems, 4); }
  public static void AddSubject(FlatBufferBuilder builder, StringOffset subjectOffset) { builder.AddOffset(8, subjectOffset.Value, 0); }
  public static void AddContents(FlatBufferBuilder builder, StringOffset contentsOffset) { builder.AddOffset(9, contentsOffset.Value, 0); }
  public static void AddRecommendIndex(FlatBufferBuilder builder, int recommendIndex) { builder.AddInt(10, recommendIndex, 0); }
  public static void AddValidSwitch(FlatBufferBuilder builder, int validSwitch) { builder.AddInt(11, validSwitch, 0); }
  public static void AddRecommendLabel(FlatBufferBuilder builder, int recommendLabel) { builder.AddInt(12, recommendLabel, 0); }
  public static void AddRecommendEffect(FlatBufferBuilder builder, int recommendEffect) { builder.AddInt(13, recommendEffect, 0); }
  public static void AddRecommendFieldEffect(FlatBufferBuilder builder, int recommendFieldEffect) { builder.AddInt(14, recommendFieldEffect, 0); }
  public static void AddRecommendStartingPosition(FlatBufferBuilder builder, int recommendStartingPosition) { builder.AddInt(15, recommendStartingPosition, 0); }
  public static void AddCashpackKind(FlatBufferBuilder builder, int cashpackKind) { builder.AddInt(16, cashpackKind, 0); }
  public static void AddQuestGuideKind(FlatBufferBuilder builder, int questGuideKind) { builder.AddInt(17, questGuideKind, 0); }
  public static Offset<QuestInfoData> EndQuestInfoData(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<QuestInfoData>(o);
  }
}

}
