namespace Datas
{

using System;
using FlatBuffers;

public sealed class StringIntPair : Table {
  public StringIntPair() { }
  public static StringIntPair GetRootAsStringIntPair(ByteBuffer _bb) { return GetRootAsStringIntPair(_bb, new StringIntPair()); }
  public static StringIntPair GetRootAsStringIntPair(ByteBuffer _bb, StringIntPair obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public StringIntPair __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public string Key { get { int o = __offset(4); return o != 0 ? __string(o + bb_pos) : null; }  }
#if ENABLE_SPAN_T
  public Span<byte> GetKeyBytes() { return __vector_as_span(4); }
#else
  public ArraySegment<byte>? GetKeyBytes() { return __vector_as_arraysegment(4); }
#endif
  public int Value { get { int o = __offset(6); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }

  public static Offset<StringIntPair> CreateStringIntPair(FlatBufferBuilder builder,
      StringOffset keyOffset = default(StringOffset),
      int value = 0) {
    builder.StartObject(2);
    StringIntPair.AddValue(builder, value);
    StringIntPair.AddKey(builder, keyOffset);
    return StringIntPair.EndStringIntPair(builder);
  }

  public static void StartStringIntPair(FlatBufferBuilder builder) { builder.StartObject(2); }
  public static void AddKey(FlatBufferBuilder builder, StringOffset keyOffset) { builder.AddOffset(0, keyOffset.Value, 0); }
  public static void AddValue(FlatBufferBuilder builder, int value) { builder.AddInt(1, value, 0); }
  public static Offset<StringIntPair> EndStringIntPair(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<StringIntPair>(o);
  }
};


}
