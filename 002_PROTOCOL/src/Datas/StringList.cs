/*
 * Table wrapping one vector of strings, where each element is a 4-byte offset to a string stored
 * elsewhere in the buffer.
 */
namespace Datas
{
using FlatBuffers;

public sealed class StringList : Table {
  public StringList() { }
  public static StringList GetRootAsStringList(ByteBuffer _bb) { return GetRootAsStringList(_bb, new StringList()); }
  public static StringList GetRootAsStringList(ByteBuffer _bb, StringList obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public StringList __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  /// <summary>
  /// __string follows the offset stored at vector start plus j*4, so j = 1 reads the offset at byte
  /// 4. The result is null when the field is absent.
  /// </summary>
  public string GetValues(int j) { int o = __offset(4); return o != 0 ? __string(__vector(o) + j * 4) : null; }
  public int ValuesLength { get { int o = __offset(4); return o != 0 ? __vector_len(o) : 0; } }

  public static Offset<StringList> CreateStringList(FlatBufferBuilder builder,
      VectorOffset valuesOffset = default(VectorOffset)) {
    builder.StartObject(1);
    StringList.AddValues(builder, valuesOffset);
    return StringList.EndStringList(builder);
  }

  public static void StartStringList(FlatBufferBuilder builder) { builder.StartObject(1); }
  public static void AddValues(FlatBufferBuilder builder, VectorOffset valuesOffset) { builder.AddOffset(0, valuesOffset.Value, 0); }
  /// <summary>
  /// Strings must be created with the builder before this call. Their offsets are added last to
  /// first, so data[0] ends up at index 0.
  /// </summary>
  public static VectorOffset CreateValuesVector(FlatBufferBuilder builder, StringOffset[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddOffset(data[i].Value); return builder.EndVector(); }
  /// <summary>
  /// For filling the vector by hand: after this call, add one offset per string in reverse order,
  /// then call EndVector.
  /// </summary>
  public static void StartValuesVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(4, numElems, 4); }
  public static Offset<StringList> EndStringList(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<StringList>(o);
  }
};


}
