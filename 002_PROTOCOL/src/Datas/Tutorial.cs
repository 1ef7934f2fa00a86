namespace Datas
{

using global::System;
using global::System.Collections.Generic;
using global::FlatBuffers;

/// 新手教程对话列表
public sealed class TutorialTalkData : Table {
  public TutorialTalkData() { }
  public static TutorialTalkData GetRootAsTutorialTalkData(ByteBuffer _bb) { return GetRootAsTutorialTalkData(_bb, new TutorialTalkData()); }
  public static TutorialTalkData GetRootAsTutorialTalkData(ByteBuffer _bb, TutorialTalkData obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public TutorialTalkData __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public int Index { get { int o = __offset(4); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int TutorialType { get { int o = __offset(6); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public POSITION_TYPE ActiveCharacter { get { int o = __offset(8); return (POSITION_TYPE)(o != 0 ? bb.GetInt(o + bb_pos) : (int)0); } }
  public string CharacterSpriteLeft { get { int o = __offset(10); return o != 0 ? __string(o + bb_pos) : null; } }
#if ENABLE_SPAN_T
  public Span<byte> GetCharacterSpriteLeftBytes() { return __vector_as_span(10); }
#else
  public ArraySegment<byte>? GetCharacterSpriteLeftBytes() { return __vector_as_arraysegment(10); }
#endif
  public string CharacterSpriteRight { get { int o = __offset(12); return o != 0 ? __string(o + bb_pos) : null; } }
#if ENABLE_SPAN_T
  public Span<byte> GetCharacterSpriteRightBytes() { return __vector_as_span(12); }
#else
  public ArraySegment<byte>? GetCharacterSpriteRightBytes() { return __vector_as_arraysegment(12); }
#endif
  public string CharacterName { get { int o = __offset(14); return o != 0 ? __string(o + bb_pos) : null; } }
#if ENABLE_SPAN_T
  public Span<byte> GetCharacterNameBytes() { return __vector_as_span(14); }
#else
  public ArraySegment<byte>? GetCharacterNameBytes() { return __vector_as_arraysegment(14); }
#endif
  public string GetStep(int j) { int o = __offset(16); return o != 0 ? __string(__vector(o) + j * 4) : null; }
  public int StepLength { get { int o = __offset(16); return o != 0 ? __vector_len(o) : 0; } }
  public string BgSprite { get { int o = __offset(18); return o != 0 ? __string(o + bb_pos) : null; } }
#if ENABLE_SPAN_T
  public Span<byte> GetBgSpriteBytes() { return __vector_as_span(18); }
#else
  public ArraySegment<byte>? GetBgSpriteBytes() { return __vector_as_arraysegment(18); }
#endif

  public static Offset<TutorialTalkData> CreateTutorialTalkData(FlatBufferBuilder builder,
      int index = 0,
      int tutorialType = 0,
      POSITION_TYPE activeCharacter = POSITION_TYPE.NONE,
      StringOffset characterSpriteLeftOffset = default(StringOffset),
      StringOffset characterSpriteRightOffset = default(StringOffset),
      StringOffset characterNameOffset = default(StringOffset),
      VectorOffset stepOffset = default(VectorOffset),
      StringOffset bgSpriteOffset = default(StringOffset)) {
    builder.StartObject(8);
    TutorialTalkData.AddBgSprite(builder, bgSpriteOffset);
    TutorialTalkData.AddStep(builder, stepOffset);
    TutorialTalkData.AddCharacterName(builder, characterNameOffset);
    TutorialTalkData.AddCharacterSpriteRight(builder, characterSpriteRightOffset);
    TutorialTalkData.AddCharacterSpriteLeft(builder, characterSpriteLeftOffset);
    TutorialTalkData.AddActiveCharacter(builder, activeCharacter);
    TutorialTalkData.AddTutorialType(builder, tutorialType);
    TutorialTalkData.AddIndex(builder, index);
    return TutorialTalkData.EndTutorialTalkData(builder);
  }

  public static void StartTutorialTalkData(FlatBufferBuilder builder) { builder.StartObject(8); }
  public static void AddIndex(FlatBufferBuilder builder, int index) { builder.AddInt(0, index, 0); }
  public static void AddTutorialType(FlatBufferBuilder builder, int tutorialType) { builder.AddInt(1, tutorialType, 0); }
  public static void AddActiveCharacter(FlatBufferBuilder builder, POSITION_TYPE activeCharacter) { builder.AddInt(2, (int)activeCharacter, 0); }
  public static void AddCharacterSpriteLeft(FlatBufferBuilder builder, StringOffset characterSpriteLeftOffset) { builder.AddOffset(3, characterSpriteLeftOffset.Value, 0); }
  public static void AddCharacterSpriteRight(FlatBufferBuilder builder, StringOffset characterSpriteRightOffset) { builder.AddOffset(4, characterSpriteRightOffset.Value, 0); }
  public static void AddCharacterName(FlatBufferBuilder builder, StringOffset characterNameOffset) { builder.AddOffset(5, characterNameOffset.Value, 0); }
  public static void AddStep(FlatBufferBuilder builder, VectorOffset stepOffset) { builder.AddOffset(6, stepOffset.Value, 0); }
  public static VectorOffset CreateStepVector(FlatBufferBuilder builder, StringOffset[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddOffset(data[i].Value); return builder.EndVector(); }
  public static void StartStepVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(4, numElems, 4); }
  public static void AddBgSprite(FlatBufferBuilder builder, StringOffset bgSpriteOffset) { builder.AddOffset(7, bgSpriteOffset.Value, 0); }
  public static Offset<TutorialTalkData> EndTutorialTalkData(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<TutorialTalkData>(o);
  }
};

/// 新手教程表
public sealed class TutorialTalkDatas : Table {
  public TutorialTalkDatas() { }
  public static TutorialTalkDatas GetRootAsTutorialTalkDatas(ByteBuffer _bb) { return GetRootAsTutorialTalkDatas(_bb, new TutorialTalkDatas()); }
  public static TutorialTalkDatas GetRootAsTutorialTalkDatas(ByteBuffer _bb, TutorialTalkDatas obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public TutorialTalkDatas __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public TutorialTalkData GetTutorialTalks(int j) { return GetTutorialTalks(new TutorialTalkData(), j); }
  public TutorialTalkData GetTutorialTalks(TutorialTalkData obj, int j) { int o = __offset(4); return o != 0 ? obj.__init(__indirect(__vector(o) + j * 4), bb) : null; }
  public int TutorialTalksLength { get { int o = __offset(4); return o != 0 ? __vector_len(o) : 0; } }

  public static Offset<TutorialTalkDatas> CreateTutorialTalkDatas(FlatBufferBuilder builder,
      VectorOffset tutorialTalksOffset = default(VectorOffset)) {
    builder.StartObject(1);
    TutorialTalkDatas.AddTutorialTalks(builder, tutorialTalksOffset);
    return TutorialTalkDatas.EndTutorialTalkDatas(builder);
  }

  public static void StartTutorialTalkDatas(FlatBufferBuilder builder) { builder.StartObject(1); }
  public static void AddTutorialTalks(FlatBufferBuilder builder, VectorOffset tutorialTalksOffset) { builder.AddOffset(0, tutorialTalksOffset.Value, 0); }
  public static VectorOffset CreateTutorialTalksVector(FlatBufferBuilder builder, Offset<TutorialTalkData>[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddOffset(data[i].Value); return builder.EndVector(); }
  public static void StartTutorialTalksVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(4, numElems, 4); }
  public static Offset<TutorialTalkDatas> EndTutorialTalkDatas(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<TutorialTalkDatas>(o);
  }
  public static void FinishTutorialTalkDatasBuffer(FlatBufferBuilder builder, Offset<TutorialTalkDatas> offset) { builder.Finish(offset.Value); }
};


}
