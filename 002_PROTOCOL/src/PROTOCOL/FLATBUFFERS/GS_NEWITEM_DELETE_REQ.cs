// Written from its callers, in the form of the generated tables beside it.

namespace PROTOCOL.FLATBUFFERS
{

using global::System;
using global::FlatBuffers;

/// <summary>
/// One int vector in slot 0 and no other fields.
/// </summary>
public sealed class GS_NEWITEM_DELETE_REQ : Table {
  public static GS_NEWITEM_DELETE_REQ GetRootAsGS_NEWITEM_DELETE_REQ(ByteBuffer _bb) { return GetRootAsGS_NEWITEM_DELETE_REQ(_bb, new GS_NEWITEM_DELETE_REQ()); }
  public static GS_NEWITEM_DELETE_REQ GetRootAsGS_NEWITEM_DELETE_REQ(ByteBuffer _bb, GS_NEWITEM_DELETE_REQ obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_NEWITEM_DELETE_REQ __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  /// <summary>
  /// 0 both when the vector is missing and when it was written with no elements.
  /// </summary>
  public int ItemKindLength { get { int o = __offset(4); return o != 0 ? __vector_len(o) : 0; } }
  public int GetItemKind(int j) { int o = __offset(4); return o != 0 ? bb.GetInt(__vector(o) + j * 4) : (int)0; }
  public ArraySegment<byte>? GetItemKindBytes() { return __vector_as_arraysegment(4); }

  public static Offset<GS_NEWITEM_DELETE_REQ> CreateGS_NEWITEM_DELETE_REQ(FlatBufferBuilder builder,
      VectorOffset ItemKindOffset = default(VectorOffset)) {
    // With the default VectorOffset, AddOffset skips the field, producing a table whose slot 0 is
    // empty.
    builder.StartObject(1);
    GS_NEWITEM_DELETE_REQ.AddItemKind(builder, ItemKindOffset);
    return GS_NEWITEM_DELETE_REQ.EndGS_NEWITEM_DELETE_REQ(builder);
  }

  public static void StartGS_NEWITEM_DELETE_REQ(FlatBufferBuilder builder) { builder.StartObject(1); }
  public static void AddItemKind(FlatBufferBuilder builder, VectorOffset ItemKindOffset) { builder.AddOffset(0, ItemKindOffset.Value, 0); }
  public static VectorOffset CreateItemKindVector(FlatBufferBuilder builder, int[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddInt(data[i]); return builder.EndVector(); }
  /// <summary>
  /// Opens a 4-byte-aligned vector of numElems ints; the caller then adds each with builder.AddInt,
  /// last first, and closes it with builder.EndVector to get the VectorOffset for AddItemKind.
  /// </summary>
  public static void StartItemKindVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(4, numElems, 4); }
  /// <summary>
  /// Returns the table's offset; to use it as the buffer's root, pass its Value to builder.Finish.
  /// </summary>
  public static Offset<GS_NEWITEM_DELETE_REQ> EndGS_NEWITEM_DELETE_REQ(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_NEWITEM_DELETE_REQ>(o);
  }
};


}
