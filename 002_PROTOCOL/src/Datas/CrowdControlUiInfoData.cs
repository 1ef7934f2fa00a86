namespace Datas
{

using global::System;
using global::FlatBuffers;

public sealed class CrowdControlUiInfoData : Table {
  public CrowdControlUiInfoData() {}
  public static CrowdControlUiInfoData GetRootAsCrowdControlUiInfoData(ByteBuffer _bb) { return GetRootAsCrowdControlUiInfoData(_bb, new CrowdControlUiInfoData()); }
  public static CrowdControlUiInfoData GetRootAsCrowdControlUiInfoData(ByteBuffer _bb, CrowdControlUiInfoData obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public CrowdControlUiInfoData __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public int Kind { get { int o = __offset(4); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public string Name { get { int o = __offset(6); return o != 0 ? __string(o + bb_pos) : null; } }
#if ENABLE_SPAN_T
  public Span<byte> GetNameBytes() { return __vector_as_span(6); }
#else
  public ArraySegment<byte>? GetNameBytes() { return __vector_as_arraysegment(6); }
#endif
  public string Instruction { get { int o = __offset(8); return o != 0 ? __string(o + bb_pos) : null; } }
#if ENABLE_SPAN_T
  public Span<byte> GetInstructionBytes() { return __vector_as_span(8); }
#else
  public ArraySegment<byte>? GetInstructionBytes() { return __vector_as_arraysegment(8); }
#endif
  public string Icon { get { int o = __offset(10); return o != 0 ? __string(o + bb_pos) : null; } }
#if ENABLE_SPAN_T
  public Span<byte> GetIconBytes() { return __vector_as_span(10); }
#else
  public ArraySegment<byte>? GetIconBytes() { return __vector_as_arraysegment(10); }
#endif

  public static Offset<CrowdControlUiInfoData> CreateCrowdControlUiInfoData(FlatBufferBuilder builder,
      int kind = 0,
      StringOffset nameOffset = default(StringOffset),
      StringOffset instructionOffset = default(StringOffset),
      StringOffset iconOffset = default(StringOffset)) {
    builder.StartObject(4);
    CrowdControlUiInfoData.AddIcon(builder, iconOffset);
    CrowdControlUiInfoData.AddInstruction(builder, instructionOffset);
    CrowdControlUiInfoData.AddName(builder, nameOffset);
    CrowdControlUiInfoData.AddKind(builder, kind);
    return CrowdControlUiInfoData.EndCrowdControlUiInfoData(builder);
  }

  public static void StartCrowdControlUiInfoData(FlatBufferBuilder builder) { builder.StartObject(4); }
  public static void AddKind(FlatBufferBuilder builder, int kind) { builder.AddInt(0, kind, 0); }
  public static void AddName(FlatBufferBuilder builder, StringOffset nameOffset) { builder.AddOffset(1, nameOffset.Value, 0); }
  public static void AddInstruction(FlatBufferBuilder builder, StringOffset instructionOffset) { builder.AddOffset(2, instructionOffset.Value, 0); }
  public static void AddIcon(FlatBufferBuilder builder, StringOffset iconOffset) { builder.AddOffset(3, iconOffset.Value, 0); }
  public static Offset<CrowdControlUiInfoData> EndCrowdControlUiInfoData(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<CrowdControlUiInfoData>(o);
  }
}


}
