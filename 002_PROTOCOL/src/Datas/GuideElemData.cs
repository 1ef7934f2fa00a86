// Auto Generated! Do not edit!

namespace Datas
{
using global::System;
using global::FlatBuffers;

public sealed class GuideElemData : Table {
  public static GuideElemData GetRootAsGuideElemData(ByteBuffer _bb) { return GetRootAsGuideElemData(_bb, new GuideElemData()); }
  public static GuideElemData GetRootAsGuideElemData(ByteBuffer _bb, GuideElemData obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GuideElemData __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public int Kind { get { int o = __offset(4); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public string IconAtlas { get { int o = __offset(6); return o != 0 ? __string(o + bb_pos) : null; } }
#if ENABLE_SPAN_T
  public Span<byte> GetIconAtlasBytes() { return __vector_as_span(6); }
#else
  public ArraySegment<byte>? GetIconAtlasBytes() { return __vector_as_arraysegment(6); }
#endif
  public string Icon { get { int o = __offset(8); return o != 0 ? __string(o + bb_pos) : null; } }
#if ENABLE_SPAN_T
  public Span<byte> GetIconBytes() { return __vector_as_span(8); }
#else
  public ArraySegment<byte>? GetIconBytes() { return __vector_as_arraysegment(8); }
#endif
  public string Desc { get { int o = __offset(10); return o != 0 ? __string(o + bb_pos) : null; } }
#if ENABLE_SPAN_T
  public Span<byte> GetDescBytes() { return __vector_as_span(10); }
#else
  public ArraySegment<byte>? GetDescBytes() { return __vector_as_arraysegment(10); }
#endif
  public bool Action { get { int o = __offset(12); return o != 0 ? 0!=bb.Get(o + bb_pos) : (bool)false; } }

  public static Offset<GuideElemData> CreateGuideElemData(FlatBufferBuilder builder,
      int kind = 0,
      StringOffset iconAtlasOffset = default(StringOffset),
      StringOffset iconOffset = default(StringOffset),
      StringOffset descOffset = default(StringOffset),
      bool action = false) {
    builder.StartObject(5);
    GuideElemData.AddDesc(builder, descOffset);
    GuideElemData.AddIcon(builder, iconOffset);
    GuideElemData.AddIconAtlas(builder, iconAtlasOffset);
    GuideElemData.AddKind(builder, kind);
    GuideElemData.AddAction(builder, action);
    return GuideElemData.EndGuideElemData(builder);
  }

  public static void StartGuideElemData(FlatBufferBuilder builder) { builder.StartObject(5); }
  public static void AddKind(FlatBufferBuilder builder, int kind) { builder.AddInt(0, kind, 0); }
  public static void AddIconAtlas(FlatBufferBuilder builder, StringOffset iconAtlasOffset) { builder.AddOffset(1, iconAtlasOffset.Value, 0); }
  public static void AddIcon(FlatBufferBuilder builder, StringOffset iconOffset) { builder.AddOffset(2, iconOffset.Value, 0); }
  public static void AddDesc(FlatBufferBuilder builder, StringOffset descOffset) { builder.AddOffset(3, descOffset.Value, 0); }
  public static void AddAction(FlatBufferBuilder builder, bool action) { builder.AddBool(4, action, false); }
  public static Offset<GuideElemData> EndGuideElemData(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GuideElemData>(o);
  }
};


}
