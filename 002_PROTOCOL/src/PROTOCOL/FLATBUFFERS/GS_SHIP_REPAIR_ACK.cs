// Written from its callers, in the form of the generated tables beside it.

namespace PROTOCOL.FLATBUFFERS
{

using global::System;
using global::FlatBuffers;

/// <summary>
/// Eight slots in order: bool, int, int, a vector of SHIP_REPAIR offsets, int, int, bool, int.
/// </summary>
public sealed class GS_SHIP_REPAIR_ACK : Table {
  public static GS_SHIP_REPAIR_ACK GetRootAsGS_SHIP_REPAIR_ACK(ByteBuffer _bb) { return GetRootAsGS_SHIP_REPAIR_ACK(_bb, new GS_SHIP_REPAIR_ACK()); }
  public static GS_SHIP_REPAIR_ACK GetRootAsGS_SHIP_REPAIR_ACK(ByteBuffer _bb, GS_SHIP_REPAIR_ACK obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_SHIP_REPAIR_ACK __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  /// <summary>
  /// One byte where any nonzero value reads true. A missing field reads false.
  /// </summary>
  public bool AllRepair { get { int o = __offset(4); return o != 0 ? 0!=bb.Get(o + bb_pos) : (bool)false; } }
  /// <summary>
  /// An absent field reads 0. Since AddFalieReason also drops a 0, a zero reason cannot be told
  /// apart from one that was never set.
  /// </summary>
  public int FalieReason { get { int o = __offset(6); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int Food { get { int o = __offset(8); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  /// <summary>
  /// Counts SHIP_REPAIR entries. It is 0 both when the vector is empty and when slot 3 is absent.
  /// </summary>
  public int ShipRepairLength { get { int o = __offset(10); return o != 0 ? __vector_len(o) : 0; } }
  public SHIP_REPAIR GetShipRepair(int j) { return GetShipRepair(new SHIP_REPAIR(), j); }
  /// <summary>
  /// Entry j's offset is at __vector(o)+j*4 and is followed to its SHIP_REPAIR table. Passing obj
  /// avoids allocating for each entry.
  /// </summary>
  public SHIP_REPAIR GetShipRepair(SHIP_REPAIR obj, int j) { int o = __offset(10); return o != 0 ? obj.__init(__indirect(__vector(o) + j * 4), bb) : null; }
  public int Iron { get { int o = __offset(12); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int Oil { get { int o = __offset(14); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public bool ShowAlram { get { int o = __offset(16); return o != 0 ? 0!=bb.Get(o + bb_pos) : (bool)false; } }
  public int Silver { get { int o = __offset(18); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }

  /// <summary>
  /// The ShipRepair vector and every SHIP_REPAIR table in it must be finished before this call,
  /// since the object opened here cannot contain other construction.
  /// </summary>
  public static Offset<GS_SHIP_REPAIR_ACK> CreateGS_SHIP_REPAIR_ACK(FlatBufferBuilder builder,
      bool AllRepair = false,
      int FalieReason = 0,
      int Food = 0,
      VectorOffset ShipRepairOffset = default(VectorOffset),
      int Iron = 0,
      int Oil = 0,
      bool ShowAlram = false,
      int Silver = 0) {
    // Eight slots, 0 to 7. Readers at vtable offsets 4 to 18 match these slots by 4 + 2 × slot.
    builder.StartObject(8);
    // Fields are added in reverse slot order. This affects only where bytes land, because each
    // value is found by its slot.
    GS_SHIP_REPAIR_ACK.AddSilver(builder, Silver);
    GS_SHIP_REPAIR_ACK.AddShowAlram(builder, ShowAlram);
    GS_SHIP_REPAIR_ACK.AddOil(builder, Oil);
    GS_SHIP_REPAIR_ACK.AddIron(builder, Iron);
    GS_SHIP_REPAIR_ACK.AddShipRepair(builder, ShipRepairOffset);
    GS_SHIP_REPAIR_ACK.AddFood(builder, Food);
    GS_SHIP_REPAIR_ACK.AddFalieReason(builder, FalieReason);
    GS_SHIP_REPAIR_ACK.AddAllRepair(builder, AllRepair);
    return GS_SHIP_REPAIR_ACK.EndGS_SHIP_REPAIR_ACK(builder);
  }

  public static void StartGS_SHIP_REPAIR_ACK(FlatBufferBuilder builder) { builder.StartObject(8); }
  public static void AddAllRepair(FlatBufferBuilder builder, bool AllRepair) { builder.AddBool(0, AllRepair, false); }
  public static void AddFalieReason(FlatBufferBuilder builder, int FalieReason) { builder.AddInt(1, FalieReason, 0); }
  public static void AddFood(FlatBufferBuilder builder, int Food) { builder.AddInt(2, Food, 0); }
  /// <summary>
  /// The default VectorOffset of 0 omits the vector. Readers then get ShipRepairLength 0 and null
  /// from GetShipRepair.
  /// </summary>
  public static void AddShipRepair(FlatBufferBuilder builder, VectorOffset ShipRepairOffset) { builder.AddOffset(3, ShipRepairOffset.Value, 0); }
  public static void AddIron(FlatBufferBuilder builder, int Iron) { builder.AddInt(4, Iron, 0); }
  public static void AddOil(FlatBufferBuilder builder, int Oil) { builder.AddInt(5, Oil, 0); }
  public static void AddShowAlram(FlatBufferBuilder builder, bool ShowAlram) { builder.AddBool(6, ShowAlram, false); }
  public static void AddSilver(FlatBufferBuilder builder, int Silver) { builder.AddInt(7, Silver, 0); }
  /// <summary>
  /// Offsets are added from the last index down because the builder writes backwards, so data[0]
  /// becomes entry 0.
  /// </summary>
  public static VectorOffset CreateShipRepairVector(FlatBufferBuilder builder, Offset<SHIP_REPAIR>[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddOffset(data[i].Value); return builder.EndVector(); }
  public static void StartShipRepairVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(4, numElems, 4); }
  public static Offset<GS_SHIP_REPAIR_ACK> EndGS_SHIP_REPAIR_ACK(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_SHIP_REPAIR_ACK>(o);
  }
  /// <summary>
  /// Writes the root offset that GetRootAsGS_SHIP_REPAIR_ACK reads.
  /// </summary>
  public static void FinishGS_SHIP_REPAIR_ACKBuffer(FlatBufferBuilder builder, Offset<GS_SHIP_REPAIR_ACK> offset) { builder.Finish(offset.Value); }
};


}
