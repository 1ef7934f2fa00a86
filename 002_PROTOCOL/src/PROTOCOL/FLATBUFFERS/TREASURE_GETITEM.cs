// Written from its callers, in the form of the generated tables beside it.

namespace PROTOCOL.FLATBUFFERS
{

using global::System;
using global::FlatBuffers;

/// <summary>
/// Carries two int vectors in a FlatBuffers table, read element by element from a ByteBuffer
/// without copying. Both vectors are created with CreateGiveItemCntVector and
/// CreateGiveItemKindVector before the table is started. Their offsets are then stored in field
/// indexes 0 and 1. Nothing here ties the two lengths together, so code that walks them side by
/// side must check both Length properties.
/// </summary>
public sealed class TREASURE_GETITEM : Table {
  public static TREASURE_GETITEM GetRootAsTREASURE_GETITEM(ByteBuffer _bb) { return GetRootAsTREASURE_GETITEM(_bb, new TREASURE_GETITEM()); }
  public static TREASURE_GETITEM GetRootAsTREASURE_GETITEM(ByteBuffer _bb, TREASURE_GETITEM obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public TREASURE_GETITEM __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public int GiveItemCntLength { get { int o = __offset(4); return o != 0 ? __vector_len(o) : 0; } }
  /// <summary>
  /// Each element is four bytes, so element j sits at the vector's data start plus j × 4; for j = 2
  /// that is 8 bytes in. j is not checked against GiveItemCntLength.
  /// </summary>
  public int GetGiveItemCnt(int j) { int o = __offset(4); return o != 0 ? bb.GetInt(__vector(o) + j * 4) : (int)0; }
  /// <summary>
  /// The segment spans the raw little-endian bytes of the ints, four per element, not the int
  /// values themselves. It is null when the field is absent.
  /// </summary>
  public ArraySegment<byte>? GetGiveItemCntBytes() { return __vector_as_arraysegment(4); }
  public int GiveItemKindLength { get { int o = __offset(6); return o != 0 ? __vector_len(o) : 0; } }
  public int GetGiveItemKind(int j) { int o = __offset(6); return o != 0 ? bb.GetInt(__vector(o) + j * 4) : (int)0; }
  public ArraySegment<byte>? GetGiveItemKindBytes() { return __vector_as_arraysegment(6); }

  public static Offset<TREASURE_GETITEM> CreateTREASURE_GETITEM(FlatBufferBuilder builder,
      VectorOffset GiveItemCntOffset = default(VectorOffset),
      VectorOffset GiveItemKindOffset = default(VectorOffset)) {
    builder.StartObject(2);
    // Kind is added before Cnt. Both are offsets of the same size, and the vtable lets each getter
    // find its field whatever the order.
    TREASURE_GETITEM.AddGiveItemKind(builder, GiveItemKindOffset);
    TREASURE_GETITEM.AddGiveItemCnt(builder, GiveItemCntOffset);
    return TREASURE_GETITEM.EndTREASURE_GETITEM(builder);
  }

  public static void StartTREASURE_GETITEM(FlatBufferBuilder builder) { builder.StartObject(2); }
  public static void AddGiveItemCnt(FlatBufferBuilder builder, VectorOffset GiveItemCntOffset) { builder.AddOffset(0, GiveItemCntOffset.Value, 0); }
  public static void AddGiveItemKind(FlatBufferBuilder builder, VectorOffset GiveItemKindOffset) { builder.AddOffset(1, GiveItemKindOffset.Value, 0); }
  /// <summary>
  /// StartVector(4, n, 4) reserves n four-byte elements aligned to four bytes. The ints are pushed
  /// last to first so data[0] ends up at index 0 when read back.
  /// </summary>
  public static VectorOffset CreateGiveItemCntVector(FlatBufferBuilder builder, int[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddInt(data[i]); return builder.EndVector(); }
  /// <summary>
  /// After this call, push exactly numElems ints with AddInt in reverse order, then call EndVector.
  /// </summary>
  public static void StartGiveItemCntVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(4, numElems, 4); }
  public static VectorOffset CreateGiveItemKindVector(FlatBufferBuilder builder, int[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddInt(data[i]); return builder.EndVector(); }
  public static void StartGiveItemKindVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(4, numElems, 4); }
  public static Offset<TREASURE_GETITEM> EndTREASURE_GETITEM(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<TREASURE_GETITEM>(o);
  }
};


}
