namespace Datas
{

using global::System;
using global::System.Collections.Generic;
using global::FlatBuffers;

public sealed class CarrierTipData : Table {
  public static CarrierTipData GetRootAsCarrierTipData(ByteBuffer _bb) { return GetRootAsCarrierTipData(_bb, new CarrierTipData()); }
  public static CarrierTipData GetRootAsCarrierTipData(ByteBuffer _bb, CarrierTipData obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public CarrierTipData __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public int Kind { get { int o = __offset(4); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int HqLevel { get { int o = __offset(6); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public string Textkey { get { int o = __offset(8); return o != 0 ? __string(o + bb_pos) : null; } }
#if ENABLE_SPAN_T
  public Span<byte> GetTextkeyBytes() { return __vector_as_span(8); }
#else
  public ArraySegment<byte>? GetTextkeyBytes() { return __vector_as_arraysegment(8); }
#endif

  public static Offset<CarrierTipData> CreateCarrierTipData(FlatBufferBuilder builder,
      int kind = 0,
      int hqLevel = 0,
      StringOffset textkeyOffset = default(StringOffset)) {
    builder.StartObject(3);
    AddTextkey(builder, textkeyOffset);
    AddHqLevel(builder, hqLevel);
    AddKind(builder, kind);
    return EndCarrierTipData(builder);
  }

  public static void StartCarrierTipData(FlatBufferBuilder builder) { builder.StartObject(3); }
  public static void AddKind(FlatBufferBuilder builder, int kind) { builder.AddInt(0, kind, 0); }
  public static void AddHqLevel(FlatBufferBuilder builder, int hqLevel) { builder.AddInt(1, hqLevel, 0); }
  public static void AddTextkey(FlatBufferBuilder builder, StringOffset textkeyOffset) { builder.AddOffset(2, textkeyOffset.Value, 0); }
  public static Offset<CarrierTipData> EndCarrierTipData(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<CarrierTipData>(o);
  }
};


}
