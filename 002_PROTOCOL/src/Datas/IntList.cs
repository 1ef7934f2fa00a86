namespace Datas
{

using System;
using FlatBuffers;

public sealed class IntList : Table {
  public IntList() { }
  public static IntList GetRootAsIntList(ByteBuffer _bb) { return GetRootAsIntList(_bb, new IntList()); }
  public static IntList GetRootAsIntList(ByteBuffer _bb, IntList obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public IntList __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public int GetValues(int j) { int o = __offset(4); return o != 0 ? bb.GetInt(__vector(o) + j * 4) : (int)0; }
  public int ValuesLength { get { int o = __offset(4); return o != 0 ? __vector_len(o) : 0; } }
#if ENABLE_SPAN_T
  public Span<byte> GetValuesBytes() { return __vector_as_span(4); }
#else
  public ArraySegment<byte>? GetValuesBytes() { return __vector_as_arraysegment(4); }
#endif

  public static Offset<IntList> CreateIntList(FlatBufferBuilder builder,
      VectorOffset valuesOffset = default(VectorOffset)) {
    builder.StartObject(1);
    IntList.AddValues(builder, valuesOffset);
    return IntList.EndIntList(builder);
  }

  public static void StartIntList(FlatBufferBuilder builder) { builder.StartObject(1); }
  public static void AddValues(FlatBufferBuilder builder, VectorOffset valuesOffset) { builder.AddOffset(0, valuesOffset.Value, 0); }
  public static VectorOffset CreateValuesVector(FlatBufferBuilder builder, int[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddInt(data[i]); return builder.EndVector(); }
  public static void StartValuesVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(4, numElems, 4); }
  public static Offset<IntList> EndIntList(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<IntList>(o);
  }
};


}
