// Written from its callers, in the form of the generated tables beside it.

namespace PROTOCOL.FLATBUFFERS
{

using global::System;
using global::FlatBuffers;

/// <summary>
/// Holds a vector of ints in slot 0 and one int in slot 1.
/// </summary>
public sealed class GS_NEWITEM_DELETE_ACK : Table {
  public static GS_NEWITEM_DELETE_ACK GetRootAsGS_NEWITEM_DELETE_ACK(ByteBuffer _bb) { return GetRootAsGS_NEWITEM_DELETE_ACK(_bb, new GS_NEWITEM_DELETE_ACK()); }
  public static GS_NEWITEM_DELETE_ACK GetRootAsGS_NEWITEM_DELETE_ACK(ByteBuffer _bb, GS_NEWITEM_DELETE_ACK obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_NEWITEM_DELETE_ACK __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public int ItemKindLength { get { int o = __offset(4); return o != 0 ? __vector_len(o) : 0; } }
  /// <summary>
  /// Reads the j-th int straight from the vector at 4 bytes per element, so j = 3 reads 12 bytes
  /// past the first element. j is not checked against ItemKindLength, and an absent vector gives 0
  /// for any j.
  /// </summary>
  public int GetItemKind(int j) { int o = __offset(4); return o != 0 ? bb.GetInt(__vector(o) + j * 4) : (int)0; }
  /// <summary>
  /// Returns the vector's raw bytes, 4 per int in little-endian order, without reading them element
  /// by element; null when slot 0 is absent.
  /// </summary>
  public ArraySegment<byte>? GetItemKindBytes() { return __vector_as_arraysegment(4); }
  public int Result { get { int o = __offset(6); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }

  public static Offset<GS_NEWITEM_DELETE_ACK> CreateGS_NEWITEM_DELETE_ACK(FlatBufferBuilder builder,
      VectorOffset ItemKindOffset = default(VectorOffset),
      int Result = 0) {
    // The int vector must already be built with CreateItemKindVector or StartItemKindVector, since
    // no vector can be started inside an open table.
    builder.StartObject(2);
    GS_NEWITEM_DELETE_ACK.AddResult(builder, Result);
    GS_NEWITEM_DELETE_ACK.AddItemKind(builder, ItemKindOffset);
    return GS_NEWITEM_DELETE_ACK.EndGS_NEWITEM_DELETE_ACK(builder);
  }

  public static void StartGS_NEWITEM_DELETE_ACK(FlatBufferBuilder builder) { builder.StartObject(2); }
  public static void AddItemKind(FlatBufferBuilder builder, VectorOffset ItemKindOffset) { builder.AddOffset(0, ItemKindOffset.Value, 0); }
  public static void AddResult(FlatBufferBuilder builder, int Result) { builder.AddInt(1, Result, 0); }
  /// <summary>
  /// Writes the ints from last to first, so {7, 9} is laid out as 7 then 9 once the builder's
  /// back-to-front writing is accounted for.
  /// </summary>
  public static VectorOffset CreateItemKindVector(FlatBufferBuilder builder, int[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddInt(data[i]); return builder.EndVector(); }
  public static void StartItemKindVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(4, numElems, 4); }
  public static Offset<GS_NEWITEM_DELETE_ACK> EndGS_NEWITEM_DELETE_ACK(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_NEWITEM_DELETE_ACK>(o);
  }
  public static void FinishGS_NEWITEM_DELETE_ACKBuffer(FlatBufferBuilder builder, Offset<GS_NEWITEM_DELETE_ACK> offset) { builder.Finish(offset.Value); }
};


}
