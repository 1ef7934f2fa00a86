// Written from its callers, in the form of the generated tables beside it.

namespace PROTOCOL.FLATBUFFERS
{

using global::System;
using global::FlatBuffers;

/// <summary>
/// A table with a long, UID, in slot 0 and a vector of ints, Value1, in slot 1.
/// </summary>
public sealed class GS_CAVE_UNIT_CONVERSION_REQ : Table {
  public static GS_CAVE_UNIT_CONVERSION_REQ GetRootAsGS_CAVE_UNIT_CONVERSION_REQ(ByteBuffer _bb) { return GetRootAsGS_CAVE_UNIT_CONVERSION_REQ(_bb, new GS_CAVE_UNIT_CONVERSION_REQ()); }
  public static GS_CAVE_UNIT_CONVERSION_REQ GetRootAsGS_CAVE_UNIT_CONVERSION_REQ(ByteBuffer _bb, GS_CAVE_UNIT_CONVERSION_REQ obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_CAVE_UNIT_CONVERSION_REQ __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public long UID { get { int o = __offset(4); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public int Value1Length { get { int o = __offset(6); return o != 0 ? __vector_len(o) : 0; } }
  /// <summary>
  /// Reads element j as 4 bytes at __vector(o) + j × 4 without a bound check. It returns 0 when the
  /// vector is absent, so check Value1Length first.
  /// </summary>
  public int GetValue1(int j) { int o = __offset(6); return o != 0 ? bb.GetInt(__vector(o) + j * 4) : (int)0; }
  /// <summary>
  /// Returns the vector's raw bytes, 4 per element: three ints give a 12-byte segment. It returns
  /// null when the field is absent, so callers must handle the nullable.
  /// </summary>
  public ArraySegment<byte>? GetValue1Bytes() { return __vector_as_arraysegment(6); }

  public static Offset<GS_CAVE_UNIT_CONVERSION_REQ> CreateGS_CAVE_UNIT_CONVERSION_REQ(FlatBufferBuilder builder,
      long UID = 0,
      VectorOffset Value1Offset = default(VectorOffset)) {
    builder.StartObject(2);
    // UID is added before the vector offset, so the 8-byte field comes first. The vector itself
    // must already exist, made before StartObject.
    GS_CAVE_UNIT_CONVERSION_REQ.AddUID(builder, UID);
    GS_CAVE_UNIT_CONVERSION_REQ.AddValue1(builder, Value1Offset);
    return GS_CAVE_UNIT_CONVERSION_REQ.EndGS_CAVE_UNIT_CONVERSION_REQ(builder);
  }

  public static void StartGS_CAVE_UNIT_CONVERSION_REQ(FlatBufferBuilder builder) { builder.StartObject(2); }
  public static void AddUID(FlatBufferBuilder builder, long UID) { builder.AddLong(0, UID, 0); }
  public static void AddValue1(FlatBufferBuilder builder, VectorOffset Value1Offset) { builder.AddOffset(1, Value1Offset.Value, 0); }
  /// <summary>
  /// Adds the ints from last to first, because the builder writes backwards. An empty array gives a
  /// zero-length vector, which is not the same as an absent one, although both report length 0.
  /// </summary>
  public static VectorOffset CreateValue1Vector(FlatBufferBuilder builder, int[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddInt(data[i]); return builder.EndVector(); }
  /// <summary>
  /// After this, call AddInt numElems times in reverse order, then EndVector.
  /// </summary>
  public static void StartValue1Vector(FlatBufferBuilder builder, int numElems) { builder.StartVector(4, numElems, 4); }
  public static Offset<GS_CAVE_UNIT_CONVERSION_REQ> EndGS_CAVE_UNIT_CONVERSION_REQ(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_CAVE_UNIT_CONVERSION_REQ>(o);
  }
};


}
