// Written from its callers, in the form of the generated tables beside it.

namespace PROTOCOL.FLATBUFFERS
{

using global::System;
using global::FlatBuffers;

/// <summary>
/// Slot 0 is a vector of 64-bit ids, slot 1 an int, slots 2 to 5 longs, and slots 6 and 7 bools.
/// </summary>
public sealed class GS_SHIP_REPAIR_REQ : Table {
  public static GS_SHIP_REPAIR_REQ GetRootAsGS_SHIP_REPAIR_REQ(ByteBuffer _bb) { return GetRootAsGS_SHIP_REPAIR_REQ(_bb, new GS_SHIP_REPAIR_REQ()); }
  public static GS_SHIP_REPAIR_REQ GetRootAsGS_SHIP_REPAIR_REQ(ByteBuffer _bb, GS_SHIP_REPAIR_REQ obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_SHIP_REPAIR_REQ __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public int ShipIDLength { get { int o = __offset(4); return o != 0 ? __vector_len(o) : 0; } }
  /// <summary>
  /// Elements are eight bytes, so j=3 is read 24 bytes past the vector start. j must stay below
  /// ShipIDLength.
  /// </summary>
  public long GetShipID(int j) { int o = __offset(4); return o != 0 ? bb.GetLong(__vector(o) + j * 8) : (long)0; }
  /// <summary>
  /// Returns the raw bytes, eight per id, or null when slot 0 is absent.
  /// </summary>
  public ArraySegment<byte>? GetShipIDBytes() { return __vector_as_arraysegment(4); }
  public int MaxDurability { get { int o = __offset(6); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  /// <summary>
  /// The four Need values are stored as longs, unlike the int resource fields read back by
  /// GS_SHIP_REPAIR_ACK.
  /// </summary>
  public long NeedFood { get { int o = __offset(8); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public long NeedIron { get { int o = __offset(10); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public long NeedOil { get { int o = __offset(12); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public long NeedSilver { get { int o = __offset(14); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  /// <summary>
  /// Single bytes read as true when nonzero. An absent field, and a false left out by the builder,
  /// both read false.
  /// </summary>
  public bool Value6 { get { int o = __offset(16); return o != 0 ? 0!=bb.Get(o + bb_pos) : (bool)false; } }
  public bool Value7 { get { int o = __offset(18); return o != 0 ? 0!=bb.Get(o + bb_pos) : (bool)false; } }

  public static Offset<GS_SHIP_REPAIR_REQ> CreateGS_SHIP_REPAIR_REQ(FlatBufferBuilder builder,
      VectorOffset ShipIDOffset = default(VectorOffset),
      int MaxDurability = 0,
      long NeedFood = 0,
      long NeedIron = 0,
      long NeedOil = 0,
      long NeedSilver = 0,
      bool Value6 = false,
      bool Value7 = false) {
    // Eight slots. Fields go in by width: the four longs, then the int and the vector offset, then
    // the two bools. This keeps alignment padding small.
    builder.StartObject(8);
    GS_SHIP_REPAIR_REQ.AddNeedSilver(builder, NeedSilver);
    GS_SHIP_REPAIR_REQ.AddNeedOil(builder, NeedOil);
    GS_SHIP_REPAIR_REQ.AddNeedIron(builder, NeedIron);
    GS_SHIP_REPAIR_REQ.AddNeedFood(builder, NeedFood);
    GS_SHIP_REPAIR_REQ.AddMaxDurability(builder, MaxDurability);
    GS_SHIP_REPAIR_REQ.AddShipID(builder, ShipIDOffset);
    GS_SHIP_REPAIR_REQ.AddValue7(builder, Value7);
    GS_SHIP_REPAIR_REQ.AddValue6(builder, Value6);
    return GS_SHIP_REPAIR_REQ.EndGS_SHIP_REPAIR_REQ(builder);
  }

  public static void StartGS_SHIP_REPAIR_REQ(FlatBufferBuilder builder) { builder.StartObject(8); }
  public static void AddShipID(FlatBufferBuilder builder, VectorOffset ShipIDOffset) { builder.AddOffset(0, ShipIDOffset.Value, 0); }
  public static void AddMaxDurability(FlatBufferBuilder builder, int MaxDurability) { builder.AddInt(1, MaxDurability, 0); }
  public static void AddNeedFood(FlatBufferBuilder builder, long NeedFood) { builder.AddLong(2, NeedFood, 0); }
  public static void AddNeedIron(FlatBufferBuilder builder, long NeedIron) { builder.AddLong(3, NeedIron, 0); }
  public static void AddNeedOil(FlatBufferBuilder builder, long NeedOil) { builder.AddLong(4, NeedOil, 0); }
  public static void AddNeedSilver(FlatBufferBuilder builder, long NeedSilver) { builder.AddLong(5, NeedSilver, 0); }
  public static void AddValue6(FlatBufferBuilder builder, bool Value6) { builder.AddBool(6, Value6, false); }
  public static void AddValue7(FlatBufferBuilder builder, bool Value7) { builder.AddBool(7, Value7, false); }
  /// <summary>
  /// Element size and alignment are both 8, so each long is aligned. Values are added last first so
  /// data[0] reads as GetShipID(0).
  /// </summary>
  public static VectorOffset CreateShipIDVector(FlatBufferBuilder builder, long[] data) { builder.StartVector(8, data.Length, 8); for (int i = data.Length - 1; i >= 0; i--) builder.AddLong(data[i]); return builder.EndVector(); }
  /// <summary>
  /// The caller must then add numElems longs in reverse with builder.AddLong and call
  /// builder.EndVector.
  /// </summary>
  public static void StartShipIDVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(8, numElems, 8); }
  /// <summary>
  /// Ends the object. Making it the root needs a direct builder.Finish on the returned Value.
  /// </summary>
  public static Offset<GS_SHIP_REPAIR_REQ> EndGS_SHIP_REPAIR_REQ(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_SHIP_REPAIR_REQ>(o);
  }
};


}
