namespace Datas
{
using System;
using FlatBuffers;

public sealed class QuestIconData : Table {
  public static QuestIconData GetRootAsQuestIconData(ByteBuffer _bb) { return GetRootAsQuestIconData(_bb, new QuestIconData()); }
  public static QuestIconData GetRootAsQuestIconData(ByteBuffer _bb, QuestIconData obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public QuestIconData __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public int ConditionKind { get { int o = __offset(4); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public string IconName { get { int o = __offset(6); return o != 0 ? __string(o + bb_pos) : null; } }
#if ENABLE_SPAN_T && UNSAFE_BYTEBUFFER
  public Span<byte> GetIconNameBytes() { return __vector_as_span(6); }
#else
  public ArraySegment<byte>? GetIconNameBytes() { return __vector_as_arraysegment(6); }
#endif

  public static Offset<QuestIconData> CreateQuestIconData(FlatBufferBuilder builder,
      int conditionKind = 0,
      StringOffset iconNameOffset = default(StringOffset)) {
    builder.StartObject(2);
    AddIconName(builder, iconNameOffset);
    AddConditionKind(builder, conditionKind);
    return EndQuestIconData(builder);
  }

  public static void StartQuestIconData(FlatBufferBuilder builder) { builder.StartObject(2); }
  public static void AddConditionKind(FlatBufferBuilder builder, int conditionKind) { builder.AddInt(0, conditionKind, 0); }
  public static void AddIconName(FlatBufferBuilder builder, StringOffset iconNameOffset) { builder.AddOffset(1, iconNameOffset.Value, 0); }
  public static Offset<QuestIconData> EndQuestIconData(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<QuestIconData>(o);
  }
}

}
