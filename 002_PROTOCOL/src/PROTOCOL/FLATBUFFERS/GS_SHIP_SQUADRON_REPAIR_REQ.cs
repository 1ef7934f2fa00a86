// Written from its callers, in the form of the generated tables beside it.

namespace PROTOCOL.FLATBUFFERS
{

using global::System;
using global::FlatBuffers;

/// <summary>
/// Wraps a table with four slots: long vectors ShipID (slot 0) and SquadronID (slot 1), then bools
/// Value2 (slot 2) and Value3 (slot 3). A reader keeps only bb and bb_pos, so every getter reads
/// straight from the buffer on each call.
/// </summary>
public sealed class GS_SHIP_SQUADRON_REPAIR_REQ : Table {
  /// <summary>
  /// This overload allocates a new wrapper on every call. Code that reads many messages can pass an
  /// existing instance to the overload below instead.
  /// </summary>
  public static GS_SHIP_SQUADRON_REPAIR_REQ GetRootAsGS_SHIP_SQUADRON_REPAIR_REQ(ByteBuffer _bb) { return GetRootAsGS_SHIP_SQUADRON_REPAIR_REQ(_bb, new GS_SHIP_SQUADRON_REPAIR_REQ()); }
  /// <summary>
  /// The int at Position is the root offset, counted from Position, so adding the two gives the
  /// table start. For example, Position 0 with a stored 12 sets bb_pos to 12. The buffer must be
  /// positioned at the start of a finished buffer.
  /// </summary>
  public static GS_SHIP_SQUADRON_REPAIR_REQ GetRootAsGS_SHIP_SQUADRON_REPAIR_REQ(ByteBuffer _bb, GS_SHIP_SQUADRON_REPAIR_REQ obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_SHIP_SQUADRON_REPAIR_REQ __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  /// <summary>
  /// __offset(4) looks up slot 0 in the vtable, where slot n sits at 4 + 2n. A result of 0 means
  /// the vector was never written, and the length then reads as 0.
  /// </summary>
  public int ShipIDLength { get { int o = __offset(4); return o != 0 ? __vector_len(o) : 0; } }
  /// <summary>
  /// Each element is 8 bytes, so element j is at the vector start plus j*8; j = 2 reads 16 bytes
  /// in. This code does not check j against ShipIDLength, so callers must keep it below that
  /// length.
  /// </summary>
  public long GetShipID(int j) { int o = __offset(4); return o != 0 ? bb.GetLong(__vector(o) + j * 8) : (long)0; }
  /// <summary>
  /// Returns the vector's raw bytes, or null when slot 0 was never written.
  /// </summary>
  public ArraySegment<byte>? GetShipIDBytes() { return __vector_as_arraysegment(4); }
  public int SquadronIDLength { get { int o = __offset(6); return o != 0 ? __vector_len(o) : 0; } }
  /// <summary>
  /// Uses the same layout as GetShipID but reads slot 1, which is vtable offset 6.
  /// </summary>
  public long GetSquadronID(int j) { int o = __offset(6); return o != 0 ? bb.GetLong(__vector(o) + j * 8) : (long)0; }
  public ArraySegment<byte>? GetSquadronIDBytes() { return __vector_as_arraysegment(6); }
  /// <summary>
  /// Any nonzero byte reads as true. An absent slot reads as false, exactly like a written false,
  /// because AddBool leaves out values that equal the default.
  /// </summary>
  public bool Value2 { get { int o = __offset(8); return o != 0 ? 0!=bb.Get(o + bb_pos) : (bool)false; } }
  public bool Value3 { get { int o = __offset(10); return o != 0 ? 0!=bb.Get(o + bb_pos) : (bool)false; } }

  /// <summary>
  /// Both vectors must already be built with the Create…Vector helpers, because the builder cannot
  /// start a vector while a table is open. A default VectorOffset has Value 0, which AddOffset
  /// leaves out, so the reader sees length 0.
  /// </summary>
  public static Offset<GS_SHIP_SQUADRON_REPAIR_REQ> CreateGS_SHIP_SQUADRON_REPAIR_REQ(FlatBufferBuilder builder,
      VectorOffset ShipIDOffset = default(VectorOffset),
      VectorOffset SquadronIDOffset = default(VectorOffset),
      bool Value2 = false,
      bool Value3 = false) {
    builder.StartObject(4);
    // The order of the Add calls affects only the byte layout. Putting the 4-byte offsets before
    // the 1-byte bools keeps padding low, and the reader finds each field by its slot number
    // alone.
    GS_SHIP_SQUADRON_REPAIR_REQ.AddSquadronID(builder, SquadronIDOffset);
    GS_SHIP_SQUADRON_REPAIR_REQ.AddShipID(builder, ShipIDOffset);
    GS_SHIP_SQUADRON_REPAIR_REQ.AddValue3(builder, Value3);
    GS_SHIP_SQUADRON_REPAIR_REQ.AddValue2(builder, Value2);
    return GS_SHIP_SQUADRON_REPAIR_REQ.EndGS_SHIP_SQUADRON_REPAIR_REQ(builder);
  }

  /// <summary>
  /// The step-by-step path is Start, then any Add calls, then End. Fields that are not added read
  /// back as their defaults.
  /// </summary>
  public static void StartGS_SHIP_SQUADRON_REPAIR_REQ(FlatBufferBuilder builder) { builder.StartObject(4); }
  public static void AddShipID(FlatBufferBuilder builder, VectorOffset ShipIDOffset) { builder.AddOffset(0, ShipIDOffset.Value, 0); }
  public static void AddSquadronID(FlatBufferBuilder builder, VectorOffset SquadronIDOffset) { builder.AddOffset(1, SquadronIDOffset.Value, 0); }
  public static void AddValue2(FlatBufferBuilder builder, bool Value2) { builder.AddBool(2, Value2, false); }
  public static void AddValue3(FlatBufferBuilder builder, bool Value3) { builder.AddBool(3, Value3, false); }
  /// <summary>
  /// The builder writes from back to front, so pushing from the last element to the first leaves
  /// data[0] at index 0. An empty array gives a zero-length vector rather than an absent field.
  /// </summary>
  public static VectorOffset CreateShipIDVector(FlatBufferBuilder builder, long[] data) { builder.StartVector(8, data.Length, 8); for (int i = data.Length - 1; i >= 0; i--) builder.AddLong(data[i]); return builder.EndVector(); }
  /// <summary>
  /// After this call, the caller must add numElems longs in reverse order and then call
  /// builder.EndVector to get the VectorOffset.
  /// </summary>
  public static void StartShipIDVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(8, numElems, 8); }
  public static VectorOffset CreateSquadronIDVector(FlatBufferBuilder builder, long[] data) { builder.StartVector(8, data.Length, 8); for (int i = data.Length - 1; i >= 0; i--) builder.AddLong(data[i]); return builder.EndVector(); }
  public static void StartSquadronIDVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(8, numElems, 8); }
  /// <summary>
  /// EndObject writes the vtable and returns the table's position, which a parent table or Finish
  /// then uses.
  /// </summary>
  public static Offset<GS_SHIP_SQUADRON_REPAIR_REQ> EndGS_SHIP_SQUADRON_REPAIR_REQ(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_SHIP_SQUADRON_REPAIR_REQ>(o);
  }
};


}
