namespace Datas
{

using global::System;
using global::System.Collections.Generic;
using global::FlatBuffers;

public sealed class EventInfoData : Table {
  public static EventInfoData GetRootAsEventInfoData(ByteBuffer _bb) { return GetRootAsEventInfoData(_bb, new EventInfoData()); }
  public static EventInfoData GetRootAsEventInfoData(ByteBuffer _bb, EventInfoData obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public EventInfoData __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public int Index { get { int o = __offset(4); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public EVENT_TYPE Type { get { int o = __offset(6); return (EVENT_TYPE)(o != 0 ? bb.GetInt(o + bb_pos) : (int)EVENT_TYPE.EVENT_TYPE_DAILY); } }
  public string Name { get { int o = __offset(8); return o != 0 ? __string(o + bb_pos) : null; } }
  #if ENABLE_SPAN_T
  public Span<byte> GetNameBytes() { return __vector_as_span<byte>(8); }
  #else
  public ArraySegment<byte>? GetNameBytes() { return __vector_as_arraysegment(8); }
  #endif
  public string Desc { get { int o = __offset(10); return o != 0 ? __string(o + bb_pos) : null; } }
  #if ENABLE_SPAN_T
  public Span<byte> GetDescBytes() { return __vector_as_span<byte>(10); }
  #else
  public ArraySegment<byte>? GetDescBytes() { return __vector_as_arraysegment(10); }
  #endif
  public int ControlType { get { int o = __offset(12); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int ConditionValue { get { int o = __offset(14); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public bool Enable { get { int o = __offset(16); return o != 0 ? (bb.Get(o + bb_pos) != 0) : (bool)false; } }
  public int ConductRewardKind { get { int o = __offset(18); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int ConductRewardValue { get { int o = __offset(20); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }

  public static Offset<EventInfoData> CreateEventInfoData(FlatBufferBuilder builder,
      int index = 0,
      EVENT_TYPE type = EVENT_TYPE.EVENT_TYPE_DAILY,
      StringOffset nameOffset = default(StringOffset),
      StringOffset descOffset = default(StringOffset),
      int controlType = 0,
      int conditionValue = 0,
      bool enable = false,
      int conductRewardKind = 0,
      int conductRewardValue = 0) {
    builder.StartObject(9);
    EventInfoData.AddConductRewardValue(builder, conductRewardValue);
    EventInfoData.AddConductRewardKind(builder, conductRewardKind);
    EventInfoData.AddConditionValue(builder, conditionValue);
    EventInfoData.AddControlType(builder, controlType);
    EventInfoData.AddDesc(builder, descOffset);
    EventInfoData.AddName(builder, nameOffset);
    EventInfoData.AddType(builder, type);
    EventInfoData.AddIndex(builder, index);
    EventInfoData.AddEnable(builder, enable);
    return EventInfoData.EndEventInfoData(builder);
  }

  public static void StartEventInfoData(FlatBufferBuilder builder) { builder.StartObject(9); }
  public static void AddIndex(FlatBufferBuilder builder, int index) { builder.AddInt(0, index, 0); }
  public static void AddType(FlatBufferBuilder builder, EVENT_TYPE type) { builder.AddInt(1, (int)type, 0); }
  public static void AddName(FlatBufferBuilder builder, StringOffset nameOffset) { builder.AddOffset(2, nameOffset.Value, 0); }
  public static void AddDesc(FlatBufferBuilder builder, StringOffset descOffset) { builder.AddOffset(3, descOffset.Value, 0); }
  public static void AddControlType(FlatBufferBuilder builder, int controlType) { builder.AddInt(4, controlType, 0); }
  public static void AddConditionValue(FlatBufferBuilder builder, int conditionValue) { builder.AddInt(5, conditionValue, 0); }
  public static void AddEnable(FlatBufferBuilder builder, bool enable) { builder.AddBool(6, enable, false); }
  public static void AddConductRewardKind(FlatBufferBuilder builder, int conductRewardKind) { builder.AddInt(7, conductRewardKind, 0); }
  public static void AddConductRewardValue(FlatBufferBuilder builder, int conductRewardValue) { builder.AddInt(8, conductRewardValue, 0); }
  public static Offset<EventInfoData> EndEventInfoData(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<EventInfoData>(o);
  }
};


}
