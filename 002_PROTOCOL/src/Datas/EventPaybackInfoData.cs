namespace Datas
{

using global::System;
using global::System.Collections.Generic;
using global::FlatBuffers;

public sealed class EventPaybackInfoData : Table {
  public static EventPaybackInfoData GetRootAsEventPaybackInfoData(ByteBuffer _bb) { return GetRootAsEventPaybackInfoData(_bb, new EventPaybackInfoData()); }
  public static EventPaybackInfoData GetRootAsEventPaybackInfoData(ByteBuffer _bb, EventPaybackInfoData obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public EventPaybackInfoData __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public int Index { get { int o = __offset(4); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int EventKind { get { int o = __offset(6); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int EventConditionKind { get { int o = __offset(8); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int EventConditionValue { get { int o = __offset(10); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int EventTargetValue { get { int o = __offset(12); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int Coefficient { get { int o = __offset(14); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public string EventTitle { get { int o = __offset(16); return o != 0 ? __string(o + bb_pos) : null; } }
  #if ENABLE_SPAN_T
  public Span<byte> GetEventTitleBytes() { return __vector_as_span<byte>(16); }
  #else
  public ArraySegment<byte>? GetEventTitleBytes() { return __vector_as_arraysegment(16); }
  #endif
  public string EventDesc { get { int o = __offset(18); return o != 0 ? __string(o + bb_pos) : null; } }
  #if ENABLE_SPAN_T
  public Span<byte> GetEventDescBytes() { return __vector_as_span<byte>(18); }
  #else
  public ArraySegment<byte>? GetEventDescBytes() { return __vector_as_arraysegment(18); }
  #endif
  public string MailTitle { get { int o = __offset(20); return o != 0 ? __string(o + bb_pos) : null; } }
  #if ENABLE_SPAN_T
  public Span<byte> GetMailTitleBytes() { return __vector_as_span<byte>(20); }
  #else
  public ArraySegment<byte>? GetMailTitleBytes() { return __vector_as_arraysegment(20); }
  #endif
  public string MailDesc { get { int o = __offset(22); return o != 0 ? __string(o + bb_pos) : null; } }
  #if ENABLE_SPAN_T
  public Span<byte> GetMailDescBytes() { return __vector_as_span<byte>(22); }
  #else
  public ArraySegment<byte>? GetMailDescBytes() { return __vector_as_arraysegment(22); }
  #endif

  public static Offset<EventPaybackInfoData> CreateEventPaybackInfoData(FlatBufferBuilder builder,
      int Index = 0,
      int EventKind = 0,
      int EventConditionKind = 0,
      int EventConditionValue = 0,
      int EventTargetValue = 0,
      int Coefficient = 0,
      StringOffset EventTitleOffset = default(StringOffset),
      StringOffset EventDescOffset = default(StringOffset),
      StringOffset MailTitleOffset = default(StringOffset),
      StringOffset MailDescOffset = default(StringOffset)) {
    builder.StartObject(10);
    EventPaybackInfoData.AddMailDesc(builder, MailDescOffset);
    EventPaybackInfoData.AddMailTitle(builder, MailTitleOffset);
    EventPaybackInfoData.AddEventDesc(builder, EventDescOffset);
    EventPaybackInfoData.AddEventTitle(builder, EventTitleOffset);
    EventPaybackInfoData.AddCoefficient(builder, Coefficient);
    EventPaybackInfoData.AddEventTargetValue(builder, EventTargetValue);
    EventPaybackInfoData.AddEventConditionValue(builder, EventConditionValue);
    EventPaybackInfoData.AddEventConditionKind(builder, EventConditionKind);
    EventPaybackInfoData.AddEventKind(builder, EventKind);
    EventPaybackInfoData.AddIndex(builder, Index);
    return EventPaybackInfoData.EndEventPaybackInfoData(builder);
  }

  public static void StartEventPaybackInfoData(FlatBufferBuilder builder) { builder.StartObject(10); }
  public static void AddIndex(FlatBufferBuilder builder, int Index) { builder.AddInt(0, Index, 0); }
  public static void AddEventKind(FlatBufferBuilder builder, int EventKind) { builder.AddInt(1, EventKind, 0); }
  public static void AddEventConditionKind(FlatBufferBuilder builder, int EventConditionKind) { builder.AddInt(2, EventConditionKind, 0); }
  public static void AddEventConditionValue(FlatBufferBuilder builder, int EventConditionValue) { builder.AddInt(3, EventConditionValue, 0); }
  public static void AddEventTargetValue(FlatBufferBuilder builder, int EventTargetValue) { builder.AddInt(4, EventTargetValue, 0); }
  public static void AddCoefficient(FlatBufferBuilder builder, int Coefficient) { builder.AddInt(5, Coefficient, 0); }
  public static void AddEventTitle(FlatBufferBuilder builder, StringOffset EventTitleOffset) { builder.AddOffset(6, EventTitleOffset.Value, 0); }
  public static void AddEventDesc(FlatBufferBuilder builder, StringOffset EventDescOffset) { builder.AddOffset(7, EventDescOffset.Value, 0); }
  public static void AddMailTitle(FlatBufferBuilder builder, StringOffset MailTitleOffset) { builder.AddOffset(8, MailTitleOffset.Value, 0); }
  public static void AddMailDesc(FlatBufferBuilder builder, StringOffset MailDescOffset) { builder.AddOffset(9, MailDescOffset.Value, 0); }
  public static Offset<EventPaybackInfoData> EndEventPaybackInfoData(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<EventPaybackInfoData>(o);
  }
};


}
