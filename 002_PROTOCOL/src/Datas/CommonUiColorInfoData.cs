namespace Datas
{

using System;
using FlatBuffers;

public sealed class CommonUiColorInfoData : Table {
  public CommonUiColorInfoData() { }
  public static CommonUiColorInfoData GetRootAsCommonUiColorInfoData(ByteBuffer _bb) { return GetRootAsCommonUiColorInfoData(_bb, new CommonUiColorInfoData()); }
  public static CommonUiColorInfoData GetRootAsCommonUiColorInfoData(ByteBuffer _bb, CommonUiColorInfoData obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public CommonUiColorInfoData __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public COLOR_INDEX Index { get { int o = __offset(4); return o != 0 ? (COLOR_INDEX)bb.GetInt(o + bb_pos) : COLOR_INDEX.WHITE; } }
  public string ColorHex { get { int o = __offset(6); return o != 0 ? __string(o + bb_pos) : null; }  }
#if ENABLE_SPAN_T
  public Span<byte> GetColorHexBytes() { return __vector_as_span(6); }
#else
  public ArraySegment<byte>? GetColorHexBytes() { return __vector_as_arraysegment(6); }
#endif

  public static Offset<CommonUiColorInfoData> CreateCommonUiColorInfoData(FlatBufferBuilder builder,
      COLOR_INDEX index = COLOR_INDEX.WHITE,
      StringOffset colorHexOffset = default(StringOffset)) {
    builder.StartObject(2);
    CommonUiColorInfoData.AddColorHex(builder, colorHexOffset);
    CommonUiColorInfoData.AddIndex(builder, index);
    return CommonUiColorInfoData.EndCommonUiColorInfoData(builder);
  }

  public static void StartCommonUiColorInfoData(FlatBufferBuilder builder) { builder.StartObject(2); }
  public static void AddIndex(FlatBufferBuilder builder, COLOR_INDEX index) { builder.AddInt(0, (int)index, 0); }
  public static void AddColorHex(FlatBufferBuilder builder, StringOffset colorHexOffset) { builder.AddOffset(1, colorHexOffset.Value, 0); }
  public static Offset<CommonUiColorInfoData> EndCommonUiColorInfoData(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<CommonUiColorInfoData>(o);
  }
};


}
