/*
 * Table wrapping one vector of inline IntTriple structs. Readers index it with GetValues, and
 * writers fill it between StartValuesVector and builder.EndVector.
 */
namespace Datas
{
using FlatBuffers;

public sealed class IntTripleList : Table {
  public IntTripleList() { }
  public static IntTripleList GetRootAsIntTripleList(ByteBuffer _bb) { return GetRootAsIntTripleList(_bb, new IntTripleList()); }
  public static IntTripleList GetRootAsIntTripleList(ByteBuffer _bb, IntTripleList obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public IntTripleList __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public IntTriple GetValues(int j) { return GetValues(new IntTriple(), j); }
  /// <summary>
  /// Each element takes 12 bytes, so j = 2 starts at byte 24 of the vector body. Keep j below
  /// ValuesLength, and expect null when the field is absent.
  /// </summary>
  public IntTriple GetValues(IntTriple obj, int j) { int o = __offset(4); return o != 0 ? obj.__init(__vector(o) + j * 12, bb) : null; }
  public int ValuesLength { get { int o = __offset(4); return o != 0 ? __vector_len(o) : 0; } }

  public static Offset<IntTripleList> CreateIntTripleList(FlatBufferBuilder builder,
      VectorOffset valuesOffset = default(VectorOffset)) {
    builder.StartObject(1);
    IntTripleList.AddValues(builder, valuesOffset);
    return IntTripleList.EndIntTripleList(builder);
  }

  public static void StartIntTripleList(FlatBufferBuilder builder) { builder.StartObject(1); }
  public static void AddValues(FlatBufferBuilder builder, VectorOffset valuesOffset) { builder.AddOffset(0, valuesOffset.Value, 0); }
  /// <summary>
  /// Element size 12 with 4-byte alignment matches IntTriple's layout. numElems should equal the
  /// number of CreateIntTriple calls made before EndVector, written last element first.
  /// </summary>
  public static void StartValuesVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(12, numElems, 4); }
  public static Offset<IntTripleList> EndIntTripleList(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<IntTripleList>(o);
  }
};


}
