/*
 * Table wrapping a single vector of inline IntPair structs, read by index and built through
 * StartValuesVector.
 */
namespace Datas
{
using FlatBuffers;

public sealed class IntPairList : Table {
  public IntPairList() { }
  public static IntPairList GetRootAsIntPairList(ByteBuffer _bb) { return GetRootAsIntPairList(_bb, new IntPairList()); }
  public static IntPairList GetRootAsIntPairList(ByteBuffer _bb, IntPairList obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public IntPairList __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public IntPair GetValues(int j) { return GetValues(new IntPair(), j); }
  /// <summary>
  /// Element j sits at vector start plus j*8; for example, j = 2 starts at byte 16. j should stay
  /// below ValuesLength, and a null result means the vector is absent.
  /// </summary>
  public IntPair GetValues(IntPair obj, int j) { int o = __offset(4); return o != 0 ? obj.__init(__vector(o) + j * 8, bb) : null; }
  public int ValuesLength { get { int o = __offset(4); return o != 0 ? __vector_len(o) : 0; } }

  public static Offset<IntPairList> CreateIntPairList(FlatBufferBuilder builder,
      VectorOffset valuesOffset = default(VectorOffset)) {
    builder.StartObject(1);
    IntPairList.AddValues(builder, valuesOffset);
    return IntPairList.EndIntPairList(builder);
  }

  public static void StartIntPairList(FlatBufferBuilder builder) { builder.StartObject(1); }
  public static void AddValues(FlatBufferBuilder builder, VectorOffset valuesOffset) { builder.AddOffset(0, valuesOffset.Value, 0); }
  /// <summary>
  /// There is no CreateValuesVector here. After this call the caller writes each IntPair with
  /// CreateIntPair, last element first, ends with builder.EndVector and passes the result to
  /// AddValues.
  /// </summary>
  public static void StartValuesVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(8, numElems, 4); }
  public static Offset<IntPairList> EndIntPairList(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<IntPairList>(o);
  }
};


}
