namespace Datas
{

using global::System;
using global::System.Collections.Generic;
using global::FlatBuffers;

public sealed class CityBuffInfoData : Table {
  public CityBuffInfoData() { }
  public static CityBuffInfoData GetRootAsCityBuffInfoData(ByteBuffer _bb) { return GetRootAsCityBuffInfoData(_bb, new CityBuffInfoData()); }
  public static CityBuffInfoData GetRootAsCityBuffInfoData(ByteBuffer _bb, CityBuffInfoData obj) {  return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public CityBuffInfoData __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public int Kind { get { int o = __offset(4); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public string Icon { get { int o = __offset(6); return o != 0 ? __string(o + bb_pos) : null; } }
#if ENABLE_SPAN_T
  public Span<byte> GetIconBytes() { return __vector_as_span(6); }
#else
  public ArraySegment<byte>? GetIconBytes() { return __vector_as_arraysegment(6); }
#endif
  public string Name { get { int o = __offset(8); return o != 0 ? __string(o + bb_pos) : null; } }
#if ENABLE_SPAN_T
  public Span<byte> GetNameBytes() { return __vector_as_span(8); }
#else
  public ArraySegment<byte>? GetNameBytes() { return __vector_as_arraysegment(8); }
#endif
  public string Comment { get { int o = __offset(10); return o != 0 ? __string(o + bb_pos) : null; } }
#if ENABLE_SPAN_T
  public Span<byte> GetCommentBytes() { return __vector_as_span(10); }
#else
  public ArraySegment<byte>? GetCommentBytes() { return __vector_as_arraysegment(10); }
#endif
  public string Tip { get { int o = __offset(12); return o != 0 ? __string(o + bb_pos) : null; } }
#if ENABLE_SPAN_T
  public Span<byte> GetTipBytes() { return __vector_as_span(12); }
#else
  public ArraySegment<byte>? GetTipBytes() { return __vector_as_arraysegment(12); }
#endif
  public int GetPosition(int j) { int o = __offset(14); return o != 0 ? bb.GetInt(__vector(o) + j * 4) : (int)0; }
  public int PositionLength { get { int o = __offset(14); return o != 0 ? __vector_len(o) : 0; } }
#if ENABLE_SPAN_T
  public Span<byte> GetPositionBytes() { return __vector_as_span(14); }
#else
  public ArraySegment<byte>? GetPositionBytes() { return __vector_as_arraysegment(14); }
#endif

  public static Offset<CityBuffInfoData> CreateCityBuffInfoData(FlatBufferBuilder builder,
      int kind = 0,
      StringOffset iconOffset = default(StringOffset),
      StringOffset nameOffset = default(StringOffset),
      StringOffset commentOffset = default(StringOffset),
      StringOffset tipOffset = default(StringOffset),
      VectorOffset positionOffset = default(VectorOffset)) {
    builder.StartObject(6);
    AddPosition(builder, positionOffset);
    AddTip(builder, tipOffset);
    AddComment(builder, commentOffset);
    AddName(builder, nameOffset);
    AddIcon(builder, iconOffset);
    AddKind(builder, kind);
    return EndCityBuffInfoData(builder);
  }

  public static void StartCityBuffInfoData(FlatBufferBuilder builder) { builder.StartObject(6); }
  public static void AddKind(FlatBufferBuilder builder, int kind) { builder.AddInt(0, kind, 0); }
  public static void AddIcon(FlatBufferBuilder builder, StringOffset iconOffset) { builder.AddOffset(1, iconOffset.Value, 0); }
  public static void AddName(FlatBufferBuilder builder, StringOffset nameOffset) { builder.AddOffset(2, nameOffset.Value, 0); }
  public static void AddComment(FlatBufferBuilder builder, StringOffset commentOffset) { builder.AddOffset(3, commentOffset.Value, 0); }
  public static void AddTip(FlatBufferBuilder builder, StringOffset tipOffset) { builder.AddOffset(4, tipOffset.Value, 0); }
  public static void AddPosition(FlatBufferBuilder builder, VectorOffset positionOffset) { builder.AddOffset(5, positionOffset.Value, 0); }
  public static VectorOffset CreatePositionVector(FlatBufferBuilder builder, int[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddInt(data[i]); return builder.EndVector(); }
  public static void StartPositionVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(4, numElems, 4); }
  public static Offset<CityBuffInfoData> EndCityBuffInfoData(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<CityBuffInfoData>(o);
  }
}
}
