// Auto Generated! Do not edit!

namespace Datas
{
using global::System;
using global::FlatBuffers;

public sealed class GuideInfoData : Table {
  public static GuideInfoData GetRootAsGuideInfoData(ByteBuffer _bb) { return GetRootAsGuideInfoData(_bb, new GuideInfoData()); }
  public static GuideInfoData GetRootAsGuideInfoData(ByteBuffer _bb, GuideInfoData obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GuideInfoData __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public int Kind { get { int o = __offset(4); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int ItemKind { get { int o = __offset(6); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int GetElemKind(int j) { int o = __offset(8); return o != 0 ? bb.GetInt(__vector(o) + j * 4) : (int)0; }
  public int ElemKindLength { get { int o = __offset(8); return o != 0 ? __vector_len(o) : 0; } }
#if ENABLE_SPAN_T
  public Span<byte> GetElemKindBytes() { return __vector_as_span(8); }
#else
  public ArraySegment<byte>? GetElemKindBytes() { return __vector_as_arraysegment(8); }
#endif
  public string IconAtlas { get { int o = __offset(10); return o != 0 ? __string(o + bb_pos) : null; } }
#if ENABLE_SPAN_T
  public Span<byte> GetIconAtlasBytes() { return __vector_as_span(10); }
#else
  public ArraySegment<byte>? GetIconAtlasBytes() { return __vector_as_arraysegment(10); }
#endif
  public string Icon { get { int o = __offset(12); return o != 0 ? __string(o + bb_pos) : null; } }
#if ENABLE_SPAN_T
  public Span<byte> GetIconBytes() { return __vector_as_span(12); }
#else
  public ArraySegment<byte>? GetIconBytes() { return __vector_as_arraysegment(12); }
#endif
  public string Title { get { int o = __offset(14); return o != 0 ? __string(o + bb_pos) : null; } }
#if ENABLE_SPAN_T
  public Span<byte> GetTitleBytes() { return __vector_as_span(14); }
#else
  public ArraySegment<byte>? GetTitleBytes() { return __vector_as_arraysegment(14); }
#endif
  public string Name { get { int o = __offset(16); return o != 0 ? __string(o + bb_pos) : null; } }
#if ENABLE_SPAN_T
  public Span<byte> GetNameBytes() { return __vector_as_span(16); }
#else
  public ArraySegment<byte>? GetNameBytes() { return __vector_as_arraysegment(16); }
#endif
  public string Desc { get { int o = __offset(18); return o != 0 ? __string(o + bb_pos) : null; } }
#if ENABLE_SPAN_T
  public Span<byte> GetDescBytes() { return __vector_as_span(18); }
#else
  public ArraySegment<byte>? GetDescBytes() { return __vector_as_arraysegment(18); }
#endif

  public static Offset<GuideInfoData> CreateGuideInfoData(FlatBufferBuilder builder,
      int kind = 0,
      int itemKind = 0,
      VectorOffset elemKindOffset = default(VectorOffset),
      StringOffset iconAtlasOffset = default(StringOffset),
      StringOffset iconOffset = default(StringOffset),
      StringOffset titleOffset = default(StringOffset),
      StringOffset nameOffset = default(StringOffset),
      StringOffset descOffset = default(StringOffset)) {
    builder.StartObject(8);
    GuideInfoData.AddDesc(builder, descOffset);
    GuideInfoData.AddName(builder, nameOffset);
    GuideInfoData.AddTitle(builder, titleOffset);
    GuideInfoData.AddIcon(builder, iconOffset);
    GuideInfoData.AddIconAtlas(builder, iconAtlasOffset);
    GuideInfoData.AddElemKind(builder, elemKindOffset);
    GuideInfoData.AddItemKind(builder, itemKind);
    GuideInfoData.AddKind(builder, kind);
    return GuideInfoData.EndGuideInfoData(builder);
  }

  public static void StartGuideInfoData(FlatBufferBuilder builder) { builder.StartObject(8); }
  public static void AddKind(FlatBufferBuilder builder, int kind) { builder.AddInt(0, kind, 0); }
  public static void AddItemKind(FlatBufferBuilder builder, int itemKind) { builder.AddInt(1, itemKind, 0); }
  public static void AddElemKind(FlatBufferBuilder builder, VectorOffset elemKindOffset) { builder.AddOffset(2, elemKindOffset.Value, 0); }
  public static VectorOffset CreateElemKindVector(FlatBufferBuilder builder, int[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddInt(data[i]); return builder.EndVector(); }
  public static void StartElemKindVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(4, numElems, 4); }
  public static void AddIconAtlas(FlatBufferBuilder builder, StringOffset iconAtlasOffset) { builder.AddOffset(3, iconAtlasOffset.Value, 0); }
  public static void AddIcon(FlatBufferBuilder builder, StringOffset iconOffset) { builder.AddOffset(4, iconOffset.Value, 0); }
  public static void AddTitle(FlatBufferBuilder builder, StringOffset titleOffset) { builder.AddOffset(5, titleOffset.Value, 0); }
  public static void AddName(FlatBufferBuilder builder, StringOffset nameOffset) { builder.AddOffset(6, nameOffset.Value, 0); }
  public static void AddDesc(FlatBufferBuilder builder, StringOffset descOffset) { builder.AddOffset(7, descOffset.Value, 0); }
  public static Offset<GuideInfoData> EndGuideInfoData(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GuideInfoData>(o);
  }
};


}
