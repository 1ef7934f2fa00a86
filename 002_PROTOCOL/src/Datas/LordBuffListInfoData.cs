namespace Datas
{

using global::System;
using global::System.Collections.Generic;
using global::FlatBuffers;

public sealed class LordBuffListInfoData : Table {
  public static LordBuffListInfoData GetRootAsLordBuffListInfoData(ByteBuffer _bb) { return GetRootAsLordBuffListInfoData(_bb, new LordBuffListInfoData()); }
  public static LordBuffListInfoData GetRootAsLordBuffListInfoData(ByteBuffer _bb, LordBuffListInfoData obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public LordBuffListInfoData __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public LordBuffGroup BuffGroup { get { int o = __offset(4); return (LordBuffGroup)(o != 0 ? bb.GetInt(o + bb_pos) : (int)LordBuffGroup.None); } }
  public int BuffOrder { get { int o = __offset(6); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int BuffStatKind { get { int o = __offset(8); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int TargetType { get { int o = __offset(10); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int SituationType { get { int o = __offset(12); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public LordBuffShowType ShowStatType { get { int o = __offset(14); return (LordBuffShowType)(o != 0 ? bb.GetInt(o + bb_pos) : (int)LordBuffShowType.Both); } }
  public bool DisplayType { get { int o = __offset(16); return o != 0 ? 0!=bb.Get(o + bb_pos) : (bool)false; } }
  public string Icon { get { int o = __offset(18); return o != 0 ? __string(o + bb_pos) : null; } }
#if ENABLE_SPAN_T
  public Span<byte> GetIconBytes() { return __vector_as_span<byte>(18, 1); }
#else
  public ArraySegment<byte>? GetIconBytes() { return __vector_as_arraysegment(18); }
#endif
  public string BuffText { get { int o = __offset(20); return o != 0 ? __string(o + bb_pos) : null; } }
#if ENABLE_SPAN_T
  public Span<byte> GetBuffTextBytes() { return __vector_as_span<byte>(20, 1); }
#else
  public ArraySegment<byte>? GetBuffTextBytes() { return __vector_as_arraysegment(20); }
#endif

  public static Offset<LordBuffListInfoData> CreateLordBuffListInfoData(FlatBufferBuilder builder,
      LordBuffGroup buffGroup = LordBuffGroup.None,
      int buffOrder = 0,
      int buffStatKind = 0,
      int targetType = 0,
      int situationType = 0,
      LordBuffShowType showStatType = LordBuffShowType.Both,
      bool displayType = false,
      StringOffset iconOffset = default(StringOffset),
      StringOffset buffTextOffset = default(StringOffset)) {
    builder.StartObject(9);
    LordBuffListInfoData.AddBuffText(builder, buffTextOffset);
    LordBuffListInfoData.AddIcon(builder, iconOffset);
    LordBuffListInfoData.AddShowStatType(builder, showStatType);
    LordBuffListInfoData.AddSituationType(builder, situationType);
    LordBuffListInfoData.AddTargetType(builder, targetType);
    LordBuffListInfoData.AddBuffStatKind(builder, buffStatKind);
    LordBuffListInfoData.AddBuffOrder(builder, buffOrder);
    LordBuffListInfoData.AddBuffGroup(builder, buffGroup);
    LordBuffListInfoData.AddDisplayType(builder, displayType);
    return LordBuffListInfoData.EndLordBuffListInfoData(builder);
  }

  public static void StartLordBuffListInfoData(FlatBufferBuilder builder) { builder.StartObject(9); }
  public static void AddBuffGroup(FlatBufferBuilder builder, LordBuffGroup buffGroup) { builder.AddInt(0, (int)buffGroup, 0); }
  public static void AddBuffOrder(FlatBufferBuilder builder, int buffOrder) { builder.AddInt(1, buffOrder, 0); }
  public static void AddBuffStatKind(FlatBufferBuilder builder, int buffStatKind) { builder.AddInt(2, buffStatKind, 0); }
  public static void AddTargetType(FlatBufferBuilder builder, int targetType) { builder.AddInt(3, targetType, 0); }
  public static void AddSituationType(FlatBufferBuilder builder, int situationType) { builder.AddInt(4, situationType, 0); }
  public static void AddShowStatType(FlatBufferBuilder builder, LordBuffShowType showStatType) { builder.AddInt(5, (int)showStatType, 0); }
  public static void AddDisplayType(FlatBufferBuilder builder, bool displayType) { builder.AddBool(6, displayType, false); }
  public static void AddIcon(FlatBufferBuilder builder, StringOffset iconOffset) { builder.AddOffset(7, iconOffset.Value, 0); }
  public static void AddBuffText(FlatBufferBuilder builder, StringOffset buffTextOffset) { builder.AddOffset(8, buffTextOffset.Value, 0); }
  public static Offset<LordBuffListInfoData> EndLordBuffListInfoData(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<LordBuffListInfoData>(o);
  }
};


}
