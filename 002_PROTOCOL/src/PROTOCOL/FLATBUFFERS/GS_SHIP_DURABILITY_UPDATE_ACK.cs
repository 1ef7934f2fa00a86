// Written from its callers, in the form of the generated tables beside it.

namespace PROTOCOL.FLATBUFFERS
{

using global::System;
using global::FlatBuffers;

/// <summary>
/// Reads and builds a table holding two int vectors, MaxDurability in slot 0 and ShipID in slot 1.
/// An instance is only a view over a ByteBuffer, so every getter reads the buffer again when
/// called.
/// </summary>
public sealed class GS_SHIP_DURABILITY_UPDATE_ACK : Table {
  public static GS_SHIP_DURABILITY_UPDATE_ACK GetRootAsGS_SHIP_DURABILITY_UPDATE_ACK(ByteBuffer _bb) { return GetRootAsGS_SHIP_DURABILITY_UPDATE_ACK(_bb, new GS_SHIP_DURABILITY_UPDATE_ACK()); }
  /// <summary>
  /// The four bytes at the buffer's Position hold the distance from there to the root table. For
  /// example, Position 0 with a stored 12 puts the table at byte 12. Passing obj lets a caller
  /// reuse one instance instead of allocating.
  /// </summary>
  public static GS_SHIP_DURABILITY_UPDATE_ACK GetRootAsGS_SHIP_DURABILITY_UPDATE_ACK(ByteBuffer _bb, GS_SHIP_DURABILITY_UPDATE_ACK obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_SHIP_DURABILITY_UPDATE_ACK __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  /// <summary>
  /// Vtable offset 4 is slot 0, following 4 + 2 × slot. __offset gives 0 when the field was never
  /// written, so an absent vector and an empty one both report length 0.
  /// </summary>
  public int MaxDurabilityLength { get { int o = __offset(4); return o != 0 ? __vector_len(o) : 0; } }
  /// <summary>
  /// Element j sits j*4 bytes past the vector start, so j=2 is read 8 bytes in. j must be below
  /// MaxDurabilityLength because no range check is made here.
  /// </summary>
  public int GetMaxDurability(int j) { int o = __offset(4); return o != 0 ? bb.GetInt(__vector(o) + j * 4) : (int)0; }
  /// <summary>
  /// Returns null when slot 0 is absent. Otherwise it returns the raw little-endian bytes, four per
  /// element.
  /// </summary>
  public ArraySegment<byte>? GetMaxDurabilityBytes() { return __vector_as_arraysegment(4); }
  public int ShipIDLength { get { int o = __offset(6); return o != 0 ? __vector_len(o) : 0; } }
  public int GetShipID(int j) { int o = __offset(6); return o != 0 ? bb.GetInt(__vector(o) + j * 4) : (int)0; }
  public ArraySegment<byte>? GetShipIDBytes() { return __vector_as_arraysegment(6); }

  /// <summary>
  /// Both vectors must be finished before this call, because the builder cannot build a vector
  /// while an object is open. A default VectorOffset of 0 makes AddOffset leave that field out.
  /// </summary>
  public static Offset<GS_SHIP_DURABILITY_UPDATE_ACK> CreateGS_SHIP_DURABILITY_UPDATE_ACK(FlatBufferBuilder builder,
      VectorOffset MaxDurabilityOffset = default(VectorOffset),
      VectorOffset ShipIDOffset = default(VectorOffset)) {
    builder.StartObject(2);
    GS_SHIP_DURABILITY_UPDATE_ACK.AddShipID(builder, ShipIDOffset);
    GS_SHIP_DURABILITY_UPDATE_ACK.AddMaxDurability(builder, MaxDurabilityOffset);
    return GS_SHIP_DURABILITY_UPDATE_ACK.EndGS_SHIP_DURABILITY_UPDATE_ACK(builder);
  }

  public static void StartGS_SHIP_DURABILITY_UPDATE_ACK(FlatBufferBuilder builder) { builder.StartObject(2); }
  public static void AddMaxDurability(FlatBufferBuilder builder, VectorOffset MaxDurabilityOffset) { builder.AddOffset(0, MaxDurabilityOffset.Value, 0); }
  public static void AddShipID(FlatBufferBuilder builder, VectorOffset ShipIDOffset) { builder.AddOffset(1, ShipIDOffset.Value, 0); }
  /// <summary>
  /// The builder grows from the back, so elements are added from the last index down. That way
  /// data[0] is the element GetMaxDurability(0) returns.
  /// </summary>
  public static VectorOffset CreateMaxDurabilityVector(FlatBufferBuilder builder, int[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddInt(data[i]); return builder.EndVector(); }
  /// <summary>
  /// After this the caller adds numElems ints, last one first, and then calls builder.EndVector to
  /// get the VectorOffset.
  /// </summary>
  public static void StartMaxDurabilityVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(4, numElems, 4); }
  public static VectorOffset CreateShipIDVector(FlatBufferBuilder builder, int[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddInt(data[i]); return builder.EndVector(); }
  public static void StartShipIDVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(4, numElems, 4); }
  public static Offset<GS_SHIP_DURABILITY_UPDATE_ACK> EndGS_SHIP_DURABILITY_UPDATE_ACK(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_SHIP_DURABILITY_UPDATE_ACK>(o);
  }
  public static void FinishGS_SHIP_DURABILITY_UPDATE_ACKBuffer(FlatBufferBuilder builder, Offset<GS_SHIP_DURABILITY_UPDATE_ACK> offset) { builder.Finish(offset.Value); }
};


}
