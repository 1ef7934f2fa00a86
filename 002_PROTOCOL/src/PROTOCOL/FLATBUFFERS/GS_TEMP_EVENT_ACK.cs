/*
 * Serializes and reads a two-field FlatBuffers table made of a result code and a vector of
 * TEMP_EVENT_ITEM tables. A writer finishes every item table, packs their offsets with
 * CreateItemsVector, and then adds the vector and result between Start and End before Finish. A
 * reader gets the table with GetRootAs and indexes items through GetItems, bounded by ItemsLength.
 */
using FlatBuffers;

namespace PROTOCOL.FLATBUFFERS
{
public sealed class GS_TEMP_EVENT_ACK : Table {
  public static GS_TEMP_EVENT_ACK GetRootAsGS_TEMP_EVENT_ACK(ByteBuffer _bb) { return GetRootAsGS_TEMP_EVENT_ACK(_bb, new GS_TEMP_EVENT_ACK()); }
  public static GS_TEMP_EVENT_ACK GetRootAsGS_TEMP_EVENT_ACK(ByteBuffer _bb, GS_TEMP_EVENT_ACK obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_TEMP_EVENT_ACK __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public int Result { get { int o = __offset(4); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public TEMP_EVENT_ITEM GetItems(int j) { return GetItems(new TEMP_EVENT_ITEM(), j); }
  /// <summary>
  /// Element j is a 4-byte relative offset at the vector data start plus j × 4, and __indirect
  /// follows it to the item table. A missing vector gives null.
  /// </summary>
  public TEMP_EVENT_ITEM GetItems(TEMP_EVENT_ITEM obj, int j) { int o = __offset(6); return o != 0 ? obj.__init(__indirect(__vector(o) + j * 4), bb) : null; }
  public int ItemsLength { get { int o = __offset(6); return o != 0 ? __vector_len(o) : 0; } }

  public static Offset<GS_TEMP_EVENT_ACK> CreateGS_TEMP_EVENT_ACK(FlatBufferBuilder builder,
      int Result = 0,
      VectorOffset ItemsOffset = default(VectorOffset)) {
    builder.StartObject(2);
    // The vector offset must refer to a vector already ended on this builder, because it cannot be
    // built while this object is open.
    GS_TEMP_EVENT_ACK.AddItems(builder, ItemsOffset);
    GS_TEMP_EVENT_ACK.AddResult(builder, Result);
    return GS_TEMP_EVENT_ACK.EndGS_TEMP_EVENT_ACK(builder);
  }

  public static void StartGS_TEMP_EVENT_ACK(FlatBufferBuilder builder) { builder.StartObject(2); }
  public static void AddResult(FlatBufferBuilder builder, int Result) { builder.AddInt(0, Result, 0); }
  public static void AddItems(FlatBufferBuilder builder, VectorOffset ItemsOffset) { builder.AddOffset(1, ItemsOffset.Value, 0); }
  /// <summary>
  /// Offsets are pushed from the last element to the first because the builder grows toward the
  /// front of the buffer. That leaves data[0] first for GetItems(0).
  /// </summary>
  public static VectorOffset CreateItemsVector(FlatBufferBuilder builder, Offset<TEMP_EVENT_ITEM>[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddOffset(data[i].Value); return builder.EndVector(); }
  /// <summary>
  /// Use this only when adding elements by hand: push numElems offsets in reverse, then call
  /// builder.EndVector.
  /// </summary>
  public static void StartItemsVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(4, numElems, 4); }
  public static Offset<GS_TEMP_EVENT_ACK> EndGS_TEMP_EVENT_ACK(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_TEMP_EVENT_ACK>(o);
  }
  public static void FinishGS_TEMP_EVENT_ACKBuffer(FlatBufferBuilder builder, Offset<GS_TEMP_EVENT_ACK> offset) { builder.Finish(offset.Value); }
};


}
