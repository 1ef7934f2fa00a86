namespace Datas
{

using global::System;
using global::System.Collections.Generic;
using global::FlatBuffers;

public sealed class CarrierUiInfoData : Table {
  public static CarrierUiInfoData GetRootAsCarrierUiInfoData(ByteBuffer _bb) { return GetRootAsCarrierUiInfoData(_bb, new CarrierUiInfoData()); }
  public static CarrierUiInfoData GetRootAsCarrierUiInfoData(ByteBuffer _bb, CarrierUiInfoData obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public CarrierUiInfoData __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public int Kind { get { int o = __offset(4); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public string Name { get { int o = __offset(6); return o != 0 ? __string(o + bb_pos) : null; } }
#if ENABLE_SPAN_T
  public Span<byte> GetNameBytes() { return __vector_as_span(6); }
#else
  public ArraySegment<byte>? GetNameBytes() { return __vector_as_arraysegment(6); }
#endif
  public string GetIcon(int j) { int o = __offset(8); return o != 0 ? __string(__vector(o) + j * 4) : null; }
  public int IconLength { get { int o = __offset(8); return o != 0 ? __vector_len(o) : 0; } }
  public string GetBuffName(int j) { int o = __offset(10); return o != 0 ? __string(__vector(o) + j * 4) : null; }
  public int BuffNameLength { get { int o = __offset(10); return o != 0 ? __vector_len(o) : 0; } }
  public string GetBuffDesc(int j) { int o = __offset(12); return o != 0 ? __string(__vector(o) + j * 4) : null; }
  public int BuffDescLength { get { int o = __offset(12); return o != 0 ? __vector_len(o) : 0; } }
  public string Instruction { get { int o = __offset(14); return o != 0 ? __string(o + bb_pos) : null; } }
#if ENABLE_SPAN_T
  public Span<byte> GetInstructionBytes() { return __vector_as_span(14); }
#else
  public ArraySegment<byte>? GetInstructionBytes() { return __vector_as_arraysegment(14); }
#endif
  public string CarrierImage { get { int o = __offset(16); return o != 0 ? __string(o + bb_pos) : null; } }
#if ENABLE_SPAN_T
  public Span<byte> GetCarrierImageBytes() { return __vector_as_span(16); }
#else
  public ArraySegment<byte>? GetCarrierImageBytes() { return __vector_as_arraysegment(16); }
#endif
  public string Distinct { get { int o = __offset(18); return o != 0 ? __string(o + bb_pos) : null; } }
#if ENABLE_SPAN_T
  public Span<byte> GetDistinctBytes() { return __vector_as_span(18); }
#else
  public ArraySegment<byte>? GetDistinctBytes() { return __vector_as_arraysegment(18); }
#endif
  public string History { get { int o = __offset(20); return o != 0 ? __string(o + bb_pos) : null; } }
#if ENABLE_SPAN_T
  public Span<byte> GetHistoryBytes() { return __vector_as_span(20); }
#else
  public ArraySegment<byte>? GetHistoryBytes() { return __vector_as_arraysegment(20); }
#endif

  public static Offset<CarrierUiInfoData> CreateCarrierUiInfoData(FlatBufferBuilder builder,
      int kind = 0,
      StringOffset nameOffset = default(StringOffset),
      VectorOffset iconOffset = default(VectorOffset),
      VectorOffset buffNameOffset = default(VectorOffset),
      VectorOffset buffDescOffset = default(VectorOffset),
      StringOffset instructionOffset = default(StringOffset),
      StringOffset carrierImageOffset = default(StringOffset),
      StringOffset distinctOffset = default(StringOffset),
      StringOffset historyOffset = default(StringOffset)) {
    builder.StartObject(9);
    AddHistory(builder, historyOffset);
    AddDistinct(builder, distinctOffset);
    AddCarrierImage(builder, carrierImageOffset);
    AddInstruction(builder, instructionOffset);
    AddBuffDesc(builder, buffDescOffset);
    AddBuffName(builder, buffNameOffset);
    AddIcon(builder, iconOffset);
    AddName(builder, nameOffset);
    AddKind(builder, kind);
    return EndCarrierUiInfoData(builder);
  }

  public static void StartCarrierUiInfoData(FlatBufferBuilder builder) { builder.StartObject(9); }
  public static void AddKind(FlatBufferBuilder builder, int kind) { builder.AddInt(0, kind, 0); }
  public static void AddName(FlatBufferBuilder builder, StringOffset nameOffset) { builder.AddOffset(1, nameOffset.Value, 0); }
  public static void AddIcon(FlatBufferBuilder builder, VectorOffset iconOffset) { builder.AddOffset(2, iconOffset.Value, 0); }
  public static VectorOffset CreateIconVector(FlatBufferBuilder builder, StringOffset[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddOffset(data[i].Value); return builder.EndVector(); }
  public static void StartIconVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(4, numElems, 4); }
  public static void AddBuffName(FlatBufferBuilder builder, VectorOffset buffNameOffset) { builder.AddOffset(3, buffNameOffset.Value, 0); }
  public static VectorOffset CreateBuffNameVector(FlatBufferBuilder builder, StringOffset[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddOffset(data[i].Value); return builder.EndVector(); }
  public static void StartBuffNameVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(4, numElems, 4); }
  public static void AddBuffDesc(FlatBufferBuilder builder, VectorOffset buffDescOffset) { builder.AddOffset(4, buffDescOffset.Value, 0); }
  public static VectorOffset CreateBuffDescVector(FlatBufferBuilder builder, StringOffset[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddOffset(data[i].Value); return builder.EndVector(); }
  public static void StartBuffDescVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(4, numElems, 4); }
  public static void AddInstruction(FlatBufferBuilder builder, StringOffset instructionOffset) { builder.AddOffset(5, instructionOffset.Value, 0); }
  public static void AddCarrierImage(FlatBufferBuilder builder, StringOffset carrierImageOffset) { builder.AddOffset(6, carrierImageOffset.Value, 0); }
  public static void AddDistinct(FlatBufferBuilder builder, StringOffset distinctOffset) { builder.AddOffset(7, distinctOffset.Value, 0); }
  public static void AddHistory(FlatBufferBuilder builder, StringOffset historyOffset) { builder.AddOffset(8, historyOffset.Value, 0); }
  public static Offset<CarrierUiInfoData> EndCarrierUiInfoData(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<CarrierUiInfoData>(o);
  }
};


}
