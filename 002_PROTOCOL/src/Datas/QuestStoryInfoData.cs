namespace Datas
{
using System;
using FlatBuffers;

public sealed class QuestStoryInfoData : Table {
  public static QuestStoryInfoData GetRootAsQuestStoryInfoData(ByteBuffer _bb) { return GetRootAsQuestStoryInfoData(_bb, new QuestStoryInfoData()); }
  public static QuestStoryInfoData GetRootAsQuestStoryInfoData(ByteBuffer _bb, QuestStoryInfoData obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public QuestStoryInfoData __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public int Kind { get { int o = __offset(4); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int CastleLevel { get { int o = __offset(6); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public string Dialogue1 { get { int o = __offset(8); return o != 0 ? __string(o + bb_pos) : null; } }
#if ENABLE_SPAN_T && UNSAFE_BYTEBUFFER
  public Span<byte> GetDialogue1Bytes() { return __vector_as_span(8); }
#else
  public ArraySegment<byte>? GetDialogue1Bytes() { return __vector_as_arraysegment(8); }
#endif
  public string Dialogue2 { get { int o = __offset(10); return o != 0 ? __string(o + bb_pos) : null; } }
#if ENABLE_SPAN_T && UNSAFE_BYTEBUFFER
  public Span<byte> GetDialogue2Bytes() { return __vector_as_span(10); }
#else
  public ArraySegment<byte>? GetDialogue2Bytes() { return __vector_as_arraysegment(10); }
#endif
  public string Dialogue3 { get { int o = __offset(12); return o != 0 ? __string(o + bb_pos) : null; } }
#if ENABLE_SPAN_T && UNSAFE_BYTEBUFFER
  public Span<byte> GetDialogue3Bytes() { return __vector_as_span(12); }
#else
  public ArraySegment<byte>? GetDialogue3Bytes() { return __vector_as_arraysegment(12); }
#endif

  public static Offset<QuestStoryInfoData> CreateQuestStoryInfoData(FlatBufferBuilder builder,
      int kind = 0,
      int castleLevel = 0,
      StringOffset dialogue1Offset = default(StringOffset),
      StringOffset dialogue2Offset = default(StringOffset),
      StringOffset dialogue3Offset = default(StringOffset)) {
    builder.StartObject(5);
    AddDialogue3(builder, dialogue3Offset);
    AddDialogue2(builder, dialogue2Offset);
    AddDialogue1(builder, dialogue1Offset);
    AddCastleLevel(builder, castleLevel);
    AddKind(builder, kind);
    return EndQuestStoryInfoData(builder);
  }

  public static void StartQuestStoryInfoData(FlatBufferBuilder builder) { builder.StartObject(5); }
  public static void AddKind(FlatBufferBuilder builder, int kind) { builder.AddInt(0, kind, 0); }
  public static void AddCastleLevel(FlatBufferBuilder builder, int castleLevel) { builder.AddInt(1, castleLevel, 0); }
  public static void AddDialogue1(FlatBufferBuilder builder, StringOffset dialogue1Offset) { builder.AddOffset(2, dialogue1Offset.Value, 0); }
  public static void AddDialogue2(FlatBufferBuilder builder, StringOffset dialogue2Offset) { builder.AddOffset(3, dialogue2Offset.Value, 0); }
  public static void AddDialogue3(FlatBufferBuilder builder, StringOffset dialogue3Offset) { builder.AddOffset(4, dialogue3Offset.Value, 0); }
  public static Offset<QuestStoryInfoData> EndQuestStoryInfoData(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<QuestStoryInfoData>(o);
  }
}

}
