/*
 * Carries a vector of 32-bit ints in a one-field FlatBuffers table. Writers build the vector with
 * CreateBuffuidsVector, or with StartBuffuidsVector, AddInt calls and EndVector, before starting
 * the table. Readers get the count from BuffuidsLength, single values from GetBuffuids, or the raw
 * bytes from GetBuffuidsBytes.
 */
namespace PROTOCOL.FLATBUFFERS
{
	using global::System;
	using global::FlatBuffers;

public sealed class GS_CHEATBUFF_LIST_NFY : Table {
  public GS_CHEATBUFF_LIST_NFY() {}
  public static GS_CHEATBUFF_LIST_NFY GetRootAsGS_CHEATBUFF_LIST_NFY(ByteBuffer _bb) { return GetRootAsGS_CHEATBUFF_LIST_NFY(_bb, new GS_CHEATBUFF_LIST_NFY()); }
  public static GS_CHEATBUFF_LIST_NFY GetRootAsGS_CHEATBUFF_LIST_NFY(ByteBuffer _bb, GS_CHEATBUFF_LIST_NFY obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_CHEATBUFF_LIST_NFY __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  /// <summary>
  /// Values are stored inline, so entry j is read directly at the vector start plus j * 4, with no
  /// indirection. j must be below BuffuidsLength, and when the vector is absent every index returns
  /// 0.
  /// </summary>
  public int GetBuffuids(int j) { int o = __offset(4); return o != 0 ? bb.GetInt(__vector(o) + j * 4) : (int)0; }
  public int BuffuidsLength { get { int o = __offset(4); return o != 0 ? __vector_len(o) : 0; } }
  /// <summary>
  /// Returns the vector's bytes as a segment of the underlying array, or null when the field is
  /// absent. The ints in it are in FlatBuffers' little-endian order.
  /// </summary>
  public ArraySegment<byte>? GetBuffuidsBytes() { return __vector_as_arraysegment(4); }

  public static Offset<GS_CHEATBUFF_LIST_NFY> CreateGS_CHEATBUFF_LIST_NFY(FlatBufferBuilder builder,
      VectorOffset buffuidsOffset = default(VectorOffset)) {
    builder.StartObject(1);
    GS_CHEATBUFF_LIST_NFY.AddBuffuids(builder, buffuidsOffset);
    return GS_CHEATBUFF_LIST_NFY.EndGS_CHEATBUFF_LIST_NFY(builder);
  }

  public static void StartGS_CHEATBUFF_LIST_NFY(FlatBufferBuilder builder) { builder.StartObject(1); }
  public static void AddBuffuids(FlatBufferBuilder builder, VectorOffset buffuidsOffset) { builder.AddOffset(0, buffuidsOffset.Value, 0); }
  /// <summary>
  /// Ints are added from last to first because the builder grows downward. For {7, 9} it adds 9
  /// then 7, and GetBuffuids(0) returns 7.
  /// </summary>
  public static VectorOffset CreateBuffuidsVector(FlatBufferBuilder builder, int[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddInt(data[i]); return builder.EndVector(); }
  public static void StartBuffuidsVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(4, numElems, 4); }
  public static Offset<GS_CHEATBUFF_LIST_NFY> EndGS_CHEATBUFF_LIST_NFY(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_CHEATBUFF_LIST_NFY>(o);
  }
  public static void FinishGS_CHEATBUFF_LIST_NFYBuffer(FlatBufferBuilder builder, Offset<GS_CHEATBUFF_LIST_NFY> offset) { builder.Finish(offset.Value); }
};


}
