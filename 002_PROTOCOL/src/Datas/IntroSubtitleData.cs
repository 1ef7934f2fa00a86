namespace Datas
{

using global::System;
using global::System.Collections.Generic;
using global::FlatBuffers;

public sealed class IntroSubtitleData : Table {
  public static IntroSubtitleData GetRootAsIntroSubtitleData(ByteBuffer _bb) { return GetRootAsIntroSubtitleData(_bb, new IntroSubtitleData()); }
  public static IntroSubtitleData GetRootAsIntroSubtitleData(ByteBuffer _bb, IntroSubtitleData obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public IntroSubtitleData __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public int Kind { get { int o = __offset(4); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int SubtitleStartTime { get { int o = __offset(6); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int SubtitleEndTime { get { int o = __offset(8); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public string Textkey { get { int o = __offset(10); return o != 0 ? __string(o + bb_pos) : null; } }
#if ENABLE_SPAN_T
  public Span<byte> GetTextkeyBytes() { return __vector_as_span(10); }
#else
  public ArraySegment<byte>? GetTextkeyBytes() { return __vector_as_arraysegment(10); }
#endif

  public static Offset<IntroSubtitleData> CreateIntroSubtitleData(FlatBufferBuilder builder,
      int kind = 0,
      int subtitleStartTime = 0,
      int subtitleEndTime = 0,
      StringOffset textkeyOffset = default(StringOffset)) {
    builder.StartObject(4);
    AddTextkey(builder, textkeyOffset);
    AddSubtitleEndTime(builder, subtitleEndTime);
    AddSubtitleStartTime(builder, subtitleStartTime);
    AddKind(builder, kind);
    return EndIntroSubtitleData(builder);
  }

  public static void StartIntroSubtitleData(FlatBufferBuilder builder) { builder.StartObject(4); }
  public static void AddKind(FlatBufferBuilder builder, int kind) { builder.AddInt(0, kind, 0); }
  public static void AddSubtitleStartTime(FlatBufferBuilder builder, int subtitleStartTime) { builder.AddInt(1, subtitleStartTime, 0); }
  public static void AddSubtitleEndTime(FlatBufferBuilder builder, int subtitleEndTime) { builder.AddInt(2, subtitleEndTime, 0); }
  public static void AddTextkey(FlatBufferBuilder builder, StringOffset textkeyOffset) { builder.AddOffset(3, textkeyOffset.Value, 0); }
  public static Offset<IntroSubtitleData> EndIntroSubtitleData(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<IntroSubtitleData>(o);
  }
}


}
