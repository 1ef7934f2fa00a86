// Written from its callers, in the form of the generated tables beside it.

namespace PROTOCOL.FLATBUFFERS
{

using global::System;
using global::FlatBuffers;

/// <summary>
/// Reads five vector fields, each with its own element width: ushort (2 bytes), long (8 bytes) and
/// three uint (4 bytes). The static helpers build those vectors and the table that points to them.
/// Each vector carries its own length, and nothing here ties those lengths together.
/// </summary>
public sealed class SHIP_SAIL_PAINTING_BROAD : Table {
  public static SHIP_SAIL_PAINTING_BROAD GetRootAsSHIP_SAIL_PAINTING_BROAD(ByteBuffer _bb) { return GetRootAsSHIP_SAIL_PAINTING_BROAD(_bb, new SHIP_SAIL_PAINTING_BROAD()); }
  public static SHIP_SAIL_PAINTING_BROAD GetRootAsSHIP_SAIL_PAINTING_BROAD(ByteBuffer _bb, SHIP_SAIL_PAINTING_BROAD obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public SHIP_SAIL_PAINTING_BROAD __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  /// <summary>
  /// Each Length is 0 when its field is absent, so loops over an absent vector do nothing.
  /// </summary>
  public int ShipColorIndexLength { get { int o = __offset(4); return o != 0 ? __vector_len(o) : 0; } }
  /// <summary>
  /// Elements are 2 bytes wide, so GetShipColorIndex(3) reads 6 bytes past the vector start.
  /// </summary>
  public ushort GetShipColorIndex(int j) { int o = __offset(4); return o != 0 ? bb.GetUshort(__vector(o) + j * 2) : (ushort)0; }
  public ArraySegment<byte>? GetShipColorIndexBytes() { return __vector_as_arraysegment(4); }
  public int ShipIDLength { get { int o = __offset(6); return o != 0 ? __vector_len(o) : 0; } }
  /// <summary>
  /// Elements are 8 bytes wide, so GetShipID(2) reads 16 bytes past the vector start.
  /// </summary>
  public long GetShipID(int j) { int o = __offset(6); return o != 0 ? bb.GetLong(__vector(o) + j * 8) : (long)0; }
  public ArraySegment<byte>? GetShipIDBytes() { return __vector_as_arraysegment(6); }
  public int ShipPatternIndexLength { get { int o = __offset(8); return o != 0 ? __vector_len(o) : 0; } }
  /// <summary>
  /// Elements are 4-byte uints, so index j reads at j × 4.
  /// </summary>
  public uint GetShipPatternIndex(int j) { int o = __offset(8); return o != 0 ? bb.GetUint(__vector(o) + j * 4) : (uint)0; }
  public ArraySegment<byte>? GetShipPatternIndexBytes() { return __vector_as_arraysegment(8); }
  public int ShipScaleLength { get { int o = __offset(10); return o != 0 ? __vector_len(o) : 0; } }
  /// <summary>
  /// Same 4-byte stride as ShipPatternIndex, read from its own slot 10.
  /// </summary>
  public uint GetShipScale(int j) { int o = __offset(10); return o != 0 ? bb.GetUint(__vector(o) + j * 4) : (uint)0; }
  public ArraySegment<byte>? GetShipScaleBytes() { return __vector_as_arraysegment(10); }
  /// <summary>
  /// Same 4-byte stride again, read from slot 12 (4 + 2 × 4).
  /// </summary>
  public int ShipTypeLength { get { int o = __offset(12); return o != 0 ? __vector_len(o) : 0; } }
  public uint GetShipType(int j) { int o = __offset(12); return o != 0 ? bb.GetUint(__vector(o) + j * 4) : (uint)0; }
  public ArraySegment<byte>? GetShipTypeBytes() { return __vector_as_arraysegment(12); }

  /// <summary>
  /// All five vectors must be built before this call, because the builder cannot start a vector
  /// inside an open table. A default VectorOffset leaves its field out.
  /// </summary>
  public static Offset<SHIP_SAIL_PAINTING_BROAD> CreateSHIP_SAIL_PAINTING_BROAD(FlatBufferBuilder builder,
      VectorOffset ShipColorIndexOffset = default(VectorOffset),
      VectorOffset ShipIDOffset = default(VectorOffset),
      VectorOffset ShipPatternIndexOffset = default(VectorOffset),
      VectorOffset ShipScaleOffset = default(VectorOffset),
      VectorOffset ShipTypeOffset = default(VectorOffset)) {
    builder.StartObject(5);
    // Every field is a 4-byte offset, so order makes no difference to padding. They are added from
    // slot 4 down to slot 0.
    SHIP_SAIL_PAINTING_BROAD.AddShipType(builder, ShipTypeOffset);
    SHIP_SAIL_PAINTING_BROAD.AddShipScale(builder, ShipScaleOffset);
    SHIP_SAIL_PAINTING_BROAD.AddShipPatternIndex(builder, ShipPatternIndexOffset);
    SHIP_SAIL_PAINTING_BROAD.AddShipID(builder, ShipIDOffset);
    SHIP_SAIL_PAINTING_BROAD.AddShipColorIndex(builder, ShipColorIndexOffset);
    return SHIP_SAIL_PAINTING_BROAD.EndSHIP_SAIL_PAINTING_BROAD(builder);
  }

  public static void StartSHIP_SAIL_PAINTING_BROAD(FlatBufferBuilder builder) { builder.StartObject(5); }
  /// <summary>
  /// Slot 0 pairs with reader offset 4. A Value of 0 from a default VectorOffset equals the
  /// default, so the field is left out.
  /// </summary>
  public static void AddShipColorIndex(FlatBufferBuilder builder, VectorOffset ShipColorIndexOffset) { builder.AddOffset(0, ShipColorIndexOffset.Value, 0); }
  public static void AddShipID(FlatBufferBuilder builder, VectorOffset ShipIDOffset) { builder.AddOffset(1, ShipIDOffset.Value, 0); }
  public static void AddShipPatternIndex(FlatBufferBuilder builder, VectorOffset ShipPatternIndexOffset) { builder.AddOffset(2, ShipPatternIndexOffset.Value, 0); }
  public static void AddShipScale(FlatBufferBuilder builder, VectorOffset ShipScaleOffset) { builder.AddOffset(3, ShipScaleOffset.Value, 0); }
  public static void AddShipType(FlatBufferBuilder builder, VectorOffset ShipTypeOffset) { builder.AddOffset(4, ShipTypeOffset.Value, 0); }
  /// <summary>
  /// StartVector(2, n, 2) aligns the block to 2 bytes, matching the reader's j * 2 stride. Values
  /// are pushed last to first because the builder writes backward.
  /// </summary>
  public static VectorOffset CreateShipColorIndexVector(FlatBufferBuilder builder, ushort[] data) { builder.StartVector(2, data.Length, 2); for (int i = data.Length - 1; i >= 0; i--) builder.AddUshort(data[i]); return builder.EndVector(); }
  public static void StartShipColorIndexVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(2, numElems, 2); }
  /// <summary>
  /// The block is aligned to 8 bytes so each long sits at j * 8 from the start. {10,20} is added as
  /// 20,10 and reads back as 10,20.
  /// </summary>
  public static VectorOffset CreateShipIDVector(FlatBufferBuilder builder, long[] data) { builder.StartVector(8, data.Length, 8); for (int i = data.Length - 1; i >= 0; i--) builder.AddLong(data[i]); return builder.EndVector(); }
  /// <summary>
  /// After this, add numElems longs in reverse order and call EndVector, all before
  /// StartSHIP_SAIL_PAINTING_BROAD.
  /// </summary>
  public static void StartShipIDVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(8, numElems, 8); }
  /// <summary>
  /// A 4-byte element size and alignment match GetShipPatternIndex's j * 4 stride. The same pattern
  /// is used for ShipScale and ShipType below.
  /// </summary>
  public static VectorOffset CreateShipPatternIndexVector(FlatBufferBuilder builder, uint[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddUint(data[i]); return builder.EndVector(); }
  public static void StartShipPatternIndexVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(4, numElems, 4); }
  public static VectorOffset CreateShipScaleVector(FlatBufferBuilder builder, uint[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddUint(data[i]); return builder.EndVector(); }
  public static void StartShipScaleVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(4, numElems, 4); }
  public static VectorOffset CreateShipTypeVector(FlatBufferBuilder builder, uint[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddUint(data[i]); return builder.EndVector(); }
  public static void StartShipTypeVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(4, numElems, 4); }
  public static Offset<SHIP_SAIL_PAINTING_BROAD> EndSHIP_SAIL_PAINTING_BROAD(FlatBufferBuilder builder) {
    // Writes the vtable for the five offset slots and returns the table's offset for a parent
    // field or for Finish.
    int o = builder.EndObject();
    return new Offset<SHIP_SAIL_PAINTING_BROAD>(o);
  }
};


}
