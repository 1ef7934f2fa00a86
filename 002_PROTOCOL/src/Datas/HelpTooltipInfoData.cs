namespace Datas
{

using global::System;
using global::System.Collections.Generic;
using global::FlatBuffers;

public sealed class HelpTooltipInfoData : Table {
  public static HelpTooltipInfoData GetRootAsHelpTooltipInfoData(ByteBuffer _bb) { return GetRootAsHelpTooltipInfoData(_bb, new HelpTooltipInfoData()); }
  public static HelpTooltipInfoData GetRootAsHelpTooltipInfoData(ByteBuffer _bb, HelpTooltipInfoData obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public HelpTooltipInfoData __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public int Index { get { int o = __offset(4); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public string DlgName { get { int o = __offset(6); return o != 0 ? __string(o + bb_pos) : null; } }
#if ENABLE_SPAN_T
  public Span<byte> GetDlgNameBytes() { return __vector_as_span(6); }
#else
  public ArraySegment<byte>? GetDlgNameBytes() { return __vector_as_arraysegment(6); }
#endif
  public int DlgIndex { get { int o = __offset(8); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public string WidgetName { get { int o = __offset(10); return o != 0 ? __string(o + bb_pos) : null; } }
#if ENABLE_SPAN_T
  public Span<byte> GetWidgetNameBytes() { return __vector_as_span(10); }
#else
  public ArraySegment<byte>? GetWidgetNameBytes() { return __vector_as_arraysegment(10); }
#endif
  public eHelpType Type { get { int o = __offset(12); return o != 0 ? (eHelpType)bb.GetInt(o + bb_pos) : eHelpType.Notice; } }
  public eHelpPivot Pivot { get { int o = __offset(14); return o != 0 ? (eHelpPivot)bb.GetInt(o + bb_pos) : eHelpPivot.left_up; } }
  public bool WidgetMakeButton { get { int o = __offset(16); return o != 0 ? 0!=bb.Get(o + bb_pos) : (bool)false; } }
  public bool HelpIconVisible { get { int o = __offset(18); return o != 0 ? 0!=bb.Get(o + bb_pos) : (bool)false; } }
  public eHelpButtonSize HelpIconSize { get { int o = __offset(20); return o != 0 ? (eHelpButtonSize)bb.GetInt(o + bb_pos) : eHelpButtonSize.normal; } }
  public eHelpPivot HelpIconPivot { get { int o = __offset(22); return o != 0 ? (eHelpPivot)bb.GetInt(o + bb_pos) : eHelpPivot.left_up; } }
  public Vector2 HELPICONXtraOffset { get { return GetHELPICONXtraOffset(new Vector2()); } }
  public Vector2 GetHELPICONXtraOffset(Vector2 obj) { int o = __offset(24); return o != 0 ? obj.__init(o + bb_pos, bb) : null; }
  public int Sort { get { int o = __offset(26); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public string IconAtlas { get { int o = __offset(28); return o != 0 ? __string(o + bb_pos) : null; } }
#if ENABLE_SPAN_T
  public Span<byte> GetIconAtlasBytes() { return __vector_as_span(28); }
#else
  public ArraySegment<byte>? GetIconAtlasBytes() { return __vector_as_arraysegment(28); }
#endif
  public string Icon { get { int o = __offset(30); return o != 0 ? __string(o + bb_pos) : null; } }
#if ENABLE_SPAN_T
  public Span<byte> GetIconBytes() { return __vector_as_span(30); }
#else
  public ArraySegment<byte>? GetIconBytes() { return __vector_as_arraysegment(30); }
#endif
  public string Title { get { int o = __offset(32); return o != 0 ? __string(o + bb_pos) : null; } }
#if ENABLE_SPAN_T
  public Span<byte> GetTitleBytes() { return __vector_as_span(32); }
#else
  public ArraySegment<byte>? GetTitleBytes() { return __vector_as_arraysegment(32); }
#endif
  public string Desc { get { int o = __offset(34); return o != 0 ? __string(o + bb_pos) : null; } }
#if ENABLE_SPAN_T
  public Span<byte> GetDescBytes() { return __vector_as_span(34); }
#else
  public ArraySegment<byte>? GetDescBytes() { return __vector_as_arraysegment(34); }
#endif

  public static void StartHelpTooltipInfoData(FlatBufferBuilder builder) { builder.StartObject(16); }
  public static void AddIndex(FlatBufferBuilder builder, int index) { builder.AddInt(0, index, 0); }
  public static void AddDlgName(FlatBufferBuilder builder, StringOffset dlgNameOffset) { builder.AddOffset(1, dlgNameOffset.Value, 0); }
  public static void AddDlgIndex(FlatBufferBuilder builder, int dlgIndex) { builder.AddInt(2, dlgIndex, 0); }
  public static void AddWidgetName(FlatBufferBuilder builder, StringOffset widgetNameOffset) { builder.AddOffset(3, widgetNameOffset.Value, 0); }
  public static void AddType(FlatBufferBuilder builder, eHelpType type) { builder.AddInt(4, (int)type, 0); }
  public static void AddPivot(FlatBufferBuilder builder, eHelpPivot pivot) { builder.AddInt(5, (int)pivot, 0); }
  public static void AddWidgetMakeButton(FlatBufferBuilder builder, bool widgetMakeButton) { builder.AddBool(6, widgetMakeButton, false); }
  public static void AddHelpIconVisible(FlatBufferBuilder builder, bool helpIconVisible) { builder.AddBool(7, helpIconVisible, false); }
  public static void AddHelpIconSize(FlatBufferBuilder builder, eHelpButtonSize helpIconSize) { builder.AddInt(8, (int)helpIconSize, 0); }
  public static void AddHelpIconPivot(FlatBufferBuilder builder, eHelpPivot helpIconPivot) { builder.AddInt(9, (int)helpIconPivot, 0); }
  public static void AddHELPICONXtraOffset(FlatBufferBuilder builder, Offset<Vector2> HELPICONXtraOffsetOffset) { builder.AddStruct(10, HELPICONXtraOffsetOffset.Value, 0); }
  public static void AddSort(FlatBufferBuilder builder, int sort) { builder.AddInt(11, sort, 0); }
  public static void AddIconAtlas(FlatBufferBuilder builder, StringOffset iconAtlasOffset) { builder.AddOffset(12, iconAtlasOffset.Value, 0); }
  public static void AddIcon(FlatBufferBuilder builder, StringOffset iconOffset) { builder.AddOffset(13, iconOffset.Value, 0); }
  public static void AddTitle(FlatBufferBuilder builder, StringOffset titleOffset) { builder.AddOffset(14, titleOffset.Value, 0); }
  public static void AddDesc(FlatBufferBuilder builder, StringOffset descOffset) { builder.AddOffset(15, descOffset.Value, 0); }
  public static Offset<HelpTooltipInfoData> EndHelpTooltipInfoData(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<HelpTooltipInfoData>(o);
  }
}


}
