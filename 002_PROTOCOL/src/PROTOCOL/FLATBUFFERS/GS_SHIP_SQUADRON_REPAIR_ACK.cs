// Written from its callers, in the form of the generated tables beside it.

namespace PROTOCOL.FLATBUFFERS
{

using global::System;
using global::FlatBuffers;

/// <summary>
/// Nine slots: bool, int, int, two vectors of repair tables, int, int, bool, int.
/// </summary>
public sealed class GS_SHIP_SQUADRON_REPAIR_ACK : Table {
  public static GS_SHIP_SQUADRON_REPAIR_ACK GetRootAsGS_SHIP_SQUADRON_REPAIR_ACK(ByteBuffer _bb) { return GetRootAsGS_SHIP_SQUADRON_REPAIR_ACK(_bb, new GS_SHIP_SQUADRON_REPAIR_ACK()); }
  public static GS_SHIP_SQUADRON_REPAIR_ACK GetRootAsGS_SHIP_SQUADRON_REPAIR_ACK(ByteBuffer _bb, GS_SHIP_SQUADRON_REPAIR_ACK obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_SHIP_SQUADRON_REPAIR_ACK __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public bool AllRepair { get { int o = __offset(4); return o != 0 ? 0!=bb.Get(o + bb_pos) : (bool)false; } }
  /// <summary>
  /// An absent field reads 0, and a 0 passed to AddFailedReason is left out. So the two cases look
  /// the same to readers.
  /// </summary>
  public int FailedReason { get { int o = __offset(6); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int Food { get { int o = __offset(8); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  /// <summary>
  /// Counts entries in slot 3. It is 0 when that vector is absent or empty.
  /// </summary>
  public int ShipRepairLength { get { int o = __offset(10); return o != 0 ? __vector_len(o) : 0; } }
  public FLATBUFFERS.SHIP_REPAIR GetShipRepair(int j) { return GetShipRepair(new FLATBUFFERS.SHIP_REPAIR(), j); }
  /// <summary>
  /// Entry j's 4-byte offset is followed through __indirect to its SHIP_REPAIR table. Null comes
  /// back only for an absent vector.
  /// </summary>
  public FLATBUFFERS.SHIP_REPAIR GetShipRepair(FLATBUFFERS.SHIP_REPAIR obj, int j) { int o = __offset(10); return o != 0 ? obj.__init(__indirect(__vector(o) + j * 4), bb) : null; }
  /// <summary>
  /// Slot 4, read through vtable offset 12, holds a second list of SQUADRON_REPAIR offsets.
  /// </summary>
  public int SquadronRepairLength { get { int o = __offset(12); return o != 0 ? __vector_len(o) : 0; } }
  public SQUADRON_REPAIR GetSquadronRepair(int j) { return GetSquadronRepair(new SQUADRON_REPAIR(), j); }
  /// <summary>
  /// Uses the same stride and indirection as GetShipRepair, but in slot 4. j must be below
  /// SquadronRepairLength.
  /// </summary>
  public SQUADRON_REPAIR GetSquadronRepair(SQUADRON_REPAIR obj, int j) { int o = __offset(12); return o != 0 ? obj.__init(__indirect(__vector(o) + j * 4), bb) : null; }
  /// <summary>
  /// Because slot 4 holds the squadron vector, Iron, Oil, ShowAlram and Silver sit one slot later
  /// than in GS_SHIP_REPAIR_ACK. A buffer of one type will not read correctly as the other.
  /// </summary>
  public int Iron { get { int o = __offset(14); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int Oil { get { int o = __offset(16); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  /// <summary>
  /// Any nonzero byte reads true, and absence reads false.
  /// </summary>
  public bool ShowAlram { get { int o = __offset(18); return o != 0 ? 0!=bb.Get(o + bb_pos) : (bool)false; } }
  /// <summary>
  /// Slot 8 maps to vtable offset 20, the last field of this table.
  /// </summary>
  public int Silver { get { int o = __offset(20); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }

  /// <summary>
  /// Both vectors and every SHIP_REPAIR and SQUADRON_REPAIR table they reference must be built
  /// before this call. A default offset of 0 drops that vector.
  /// </summary>
  public static Offset<GS_SHIP_SQUADRON_REPAIR_ACK> CreateGS_SHIP_SQUADRON_REPAIR_ACK(FlatBufferBuilder builder,
      bool AllRepair = false,
      int FailedReason = 0,
      int Food = 0,
      VectorOffset ShipRepairOffset = default(VectorOffset),
      VectorOffset SquadronRepairOffset = default(VectorOffset),
      int Iron = 0,
      int Oil = 0,
      bool ShowAlram = false,
      int Silver = 0) {
    // The 9 here must cover slot 8. A smaller count would leave AddSilver outside the object.
    builder.StartObject(9);
    // Fields are added in reverse slot order. Readers locate values by slot, so only byte layout
    // depends on this order.
    GS_SHIP_SQUADRON_REPAIR_ACK.AddSilver(builder, Silver);
    GS_SHIP_SQUADRON_REPAIR_ACK.AddShowAlram(builder, ShowAlram);
    GS_SHIP_SQUADRON_REPAIR_ACK.AddOil(builder, Oil);
    GS_SHIP_SQUADRON_REPAIR_ACK.AddIron(builder, Iron);
    GS_SHIP_SQUADRON_REPAIR_ACK.AddSquadronRepair(builder, SquadronRepairOffset);
    GS_SHIP_SQUADRON_REPAIR_ACK.AddShipRepair(builder, ShipRepairOffset);
    GS_SHIP_SQUADRON_REPAIR_ACK.AddFood(builder, Food);
    GS_SHIP_SQUADRON_REPAIR_ACK.AddFailedReason(builder, FailedReason);
    GS_SHIP_SQUADRON_REPAIR_ACK.AddAllRepair(builder, AllRepair);
    return GS_SHIP_SQUADRON_REPAIR_ACK.EndGS_SHIP_SQUADRON_REPAIR_ACK(builder);
  }

  public static void StartGS_SHIP_SQUADRON_REPAIR_ACK(FlatBufferBuilder builder) { builder.StartObject(9); }
  public static void AddAllRepair(FlatBufferBuilder builder, bool AllRepair) { builder.AddBool(0, AllRepair, false); }
  public static void AddFailedReason(FlatBufferBuilder builder, int FailedReason) { builder.AddInt(1, FailedReason, 0); }
  public static void AddFood(FlatBufferBuilder builder, int Food) { builder.AddInt(2, Food, 0); }
  public static void AddShipRepair(FlatBufferBuilder builder, VectorOffset ShipRepairOffset) { builder.AddOffset(3, ShipRepairOffset.Value, 0); }
  /// <summary>
  /// Offset 0 marks the vector as absent, so only real VectorOffsets are stored.
  /// </summary>
  public static void AddSquadronRepair(FlatBufferBuilder builder, VectorOffset SquadronRepairOffset) { builder.AddOffset(4, SquadronRepairOffset.Value, 0); }
  public static void AddIron(FlatBufferBuilder builder, int Iron) { builder.AddInt(5, Iron, 0); }
  public static void AddOil(FlatBufferBuilder builder, int Oil) { builder.AddInt(6, Oil, 0); }
  public static void AddShowAlram(FlatBufferBuilder builder, bool ShowAlram) { builder.AddBool(7, ShowAlram, false); }
  public static void AddSilver(FlatBufferBuilder builder, int Silver) { builder.AddInt(8, Silver, 0); }
  /// <summary>
  /// Adds offsets from the last index down, since the builder grows backwards. data[0] becomes
  /// entry 0.
  /// </summary>
  public static VectorOffset CreateShipRepairVector(FlatBufferBuilder builder, Offset<FLATBUFFERS.SHIP_REPAIR>[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddOffset(data[i].Value); return builder.EndVector(); }
  public static void StartShipRepairVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(4, numElems, 4); }
  /// <summary>
  /// Built the same way, with 4-byte elements and alignment. It must be ended before the table is
  /// started.
  /// </summary>
  public static VectorOffset CreateSquadronRepairVector(FlatBufferBuilder builder, Offset<SQUADRON_REPAIR>[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddOffset(data[i].Value); return builder.EndVector(); }
  public static void StartSquadronRepairVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(4, numElems, 4); }
  /// <summary>
  /// EndObject writes the vtable for the nine slots and returns the table position as a typed
  /// offset.
  /// </summary>
  public static Offset<GS_SHIP_SQUADRON_REPAIR_ACK> EndGS_SHIP_SQUADRON_REPAIR_ACK(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_SHIP_SQUADRON_REPAIR_ACK>(o);
  }
  /// <summary>
  /// Writes the root offset at the front so GetRootAsGS_SHIP_SQUADRON_REPAIR_ACK can find the
  /// table.
  /// </summary>
  public static void FinishGS_SHIP_SQUADRON_REPAIR_ACKBuffer(FlatBufferBuilder builder, Offset<GS_SHIP_SQUADRON_REPAIR_ACK> offset) { builder.Finish(offset.Value); }
};


}
