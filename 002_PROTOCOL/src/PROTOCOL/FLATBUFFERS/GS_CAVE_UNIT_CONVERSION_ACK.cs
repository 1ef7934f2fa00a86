// Written from its callers, in the form of the generated tables beside it.

namespace PROTOCOL.FLATBUFFERS
{

using global::System;
using global::FlatBuffers;

/// <summary>
/// A table with a vector of UNIT tables, ConUnit, in slot 0 and an int, Result, in slot 1.
/// </summary>
public sealed class GS_CAVE_UNIT_CONVERSION_ACK : Table {
  public static GS_CAVE_UNIT_CONVERSION_ACK GetRootAsGS_CAVE_UNIT_CONVERSION_ACK(ByteBuffer _bb) { return GetRootAsGS_CAVE_UNIT_CONVERSION_ACK(_bb, new GS_CAVE_UNIT_CONVERSION_ACK()); }
  public static GS_CAVE_UNIT_CONVERSION_ACK GetRootAsGS_CAVE_UNIT_CONVERSION_ACK(ByteBuffer _bb, GS_CAVE_UNIT_CONVERSION_ACK obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_CAVE_UNIT_CONVERSION_ACK __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  /// <summary>
  /// Returns the element count stored before the vector's data, or 0 when the field is absent. This
  /// makes it the safe bound for GetConUnit.
  /// </summary>
  public int ConUnitLength { get { int o = __offset(4); return o != 0 ? __vector_len(o) : 0; } }
  public UNIT GetConUnit(int j) { return GetConUnit(new UNIT(), j); }
  /// <summary>
  /// Each element is a 4-byte offset. __vector(o) + j × 4 finds element j, and __indirect follows
  /// its stored offset to the UNIT table. j is not checked, so callers must keep 0 ≤ j &lt;
  /// ConUnitLength. It returns null when the vector is absent.
  /// </summary>
  public UNIT GetConUnit(UNIT obj, int j) { int o = __offset(4); return o != 0 ? obj.__init(__indirect(__vector(o) + j * 4), bb) : null; }
  public int Result { get { int o = __offset(6); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }

  public static Offset<GS_CAVE_UNIT_CONVERSION_ACK> CreateGS_CAVE_UNIT_CONVERSION_ACK(FlatBufferBuilder builder,
      VectorOffset ConUnitOffset = default(VectorOffset),
      int Result = 0) {
    // ConUnitOffset must come from CreateConUnitVector or Start/EndVector called before
    // StartObject, because a vector cannot be built while a table is open.
    builder.StartObject(2);
    GS_CAVE_UNIT_CONVERSION_ACK.AddResult(builder, Result);
    GS_CAVE_UNIT_CONVERSION_ACK.AddConUnit(builder, ConUnitOffset);
    return GS_CAVE_UNIT_CONVERSION_ACK.EndGS_CAVE_UNIT_CONVERSION_ACK(builder);
  }

  public static void StartGS_CAVE_UNIT_CONVERSION_ACK(FlatBufferBuilder builder) { builder.StartObject(2); }
  public static void AddConUnit(FlatBufferBuilder builder, VectorOffset ConUnitOffset) { builder.AddOffset(0, ConUnitOffset.Value, 0); }
  public static void AddResult(FlatBufferBuilder builder, int Result) { builder.AddInt(1, Result, 0); }
  /// <summary>
  /// The builder grows toward lower addresses, so adding data from last to first leaves data[0] at
  /// index 0. For [a, b, c] the loop adds c, b, a, and GetConUnit(0) returns a.
  /// </summary>
  public static VectorOffset CreateConUnitVector(FlatBufferBuilder builder, Offset<UNIT>[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddOffset(data[i].Value); return builder.EndVector(); }
  /// <summary>
  /// For hand-built vectors, call this, then AddOffset exactly numElems times in reverse order,
  /// then EndVector.
  /// </summary>
  public static void StartConUnitVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(4, numElems, 4); }
  public static Offset<GS_CAVE_UNIT_CONVERSION_ACK> EndGS_CAVE_UNIT_CONVERSION_ACK(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_CAVE_UNIT_CONVERSION_ACK>(o);
  }
  /// <summary>
  /// Makes the built table the buffer root so that GetRoot can read it back.
  /// </summary>
  public static void FinishGS_CAVE_UNIT_CONVERSION_ACKBuffer(FlatBufferBuilder builder, Offset<GS_CAVE_UNIT_CONVERSION_ACK> offset) { builder.Finish(offset.Value); }
};


}
