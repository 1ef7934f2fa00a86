/*
 * Decodes and encodes a three-slot FlatBuffers table: an int Result, then two nested tables of
 * types GS_FLEET_SUPPORT_TROOP_GET_ACK and GS_CAVE_UNIT_GET_ACK. Nested accessors are built over
 * the same ByteBuffer by following a stored relative offset, so the message embeds full
 * sub-messages of those types. To write one, each nested table must be closed with its own End
 * call before this table's Start. Their offsets are then passed to Create or to the Add methods.
 */
namespace PROTOCOL.FLATBUFFERS
{

using global::System;
using global::FlatBuffers;

public sealed class GS_TERRITORY_OBJECT_GET_ACK : Table {
  public GS_TERRITORY_OBJECT_GET_ACK() { }
  public static GS_TERRITORY_OBJECT_GET_ACK GetRootAsGS_TERRITORY_OBJECT_GET_ACK(ByteBuffer _bb) { return GetRootAsGS_TERRITORY_OBJECT_GET_ACK(_bb, new GS_TERRITORY_OBJECT_GET_ACK()); }
  public static GS_TERRITORY_OBJECT_GET_ACK GetRootAsGS_TERRITORY_OBJECT_GET_ACK(ByteBuffer _bb, GS_TERRITORY_OBJECT_GET_ACK obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_TERRITORY_OBJECT_GET_ACK __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public int Result { get { int o = __offset(4); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public GS_FLEET_SUPPORT_TROOP_GET_ACK FleetSupportTroop { get { return GetFleetSupportTroop(new GS_FLEET_SUPPORT_TROOP_GET_ACK()); } }
  /// <summary>
  /// Slot 1 lives at vtable entry 6, and __indirect turns the stored relative offset into an
  /// absolute position. Returns null if the sub-table was not added, so callers must check before
  /// reading its fields.
  /// </summary>
  public GS_FLEET_SUPPORT_TROOP_GET_ACK GetFleetSupportTroop(GS_FLEET_SUPPORT_TROOP_GET_ACK obj) { int o = __offset(6); return o != 0 ? obj.__init(__indirect(o + bb_pos), bb) : null; }
  public GS_CAVE_UNIT_GET_ACK CaveUnit { get { return GetCaveUnit(new GS_CAVE_UNIT_GET_ACK()); } }
  /// <summary>
  /// Same lookup for slot 2 at vtable entry 8. The CaveUnit property allocates a new accessor on
  /// each read, while this overload reuses the one passed in.
  /// </summary>
  public GS_CAVE_UNIT_GET_ACK GetCaveUnit(GS_CAVE_UNIT_GET_ACK obj) { int o = __offset(8); return o != 0 ? obj.__init(__indirect(o + bb_pos), bb) : null; }

  public static Offset<GS_TERRITORY_OBJECT_GET_ACK> CreateGS_TERRITORY_OBJECT_GET_ACK(FlatBufferBuilder builder,
      int Result = 0,
      Offset<GS_FLEET_SUPPORT_TROOP_GET_ACK> FleetSupportTroopOffset = default(Offset<GS_FLEET_SUPPORT_TROOP_GET_ACK>),
      Offset<GS_CAVE_UNIT_GET_ACK> CaveUnitOffset = default(Offset<GS_CAVE_UNIT_GET_ACK>)) {
    // Slots are added in reverse order: CaveUnit, FleetSupportTroop, then Result. A default Offset
    // has Value 0, which equals the AddOffset default, so that sub-table is left absent.
    builder.StartObject(3);
    GS_TERRITORY_OBJECT_GET_ACK.AddCaveUnit(builder, CaveUnitOffset);
    GS_TERRITORY_OBJECT_GET_ACK.AddFleetSupportTroop(builder, FleetSupportTroopOffset);
    GS_TERRITORY_OBJECT_GET_ACK.AddResult(builder, Result);
    return GS_TERRITORY_OBJECT_GET_ACK.EndGS_TERRITORY_OBJECT_GET_ACK(builder);
  }

  public static void StartGS_TERRITORY_OBJECT_GET_ACK(FlatBufferBuilder builder) { builder.StartObject(3); }
  public static void AddResult(FlatBufferBuilder builder, int Result) { builder.AddInt(0, Result, 0); }
  public static void AddFleetSupportTroop(FlatBufferBuilder builder, Offset<GS_FLEET_SUPPORT_TROOP_GET_ACK> FleetSupportTroopOffset) { builder.AddOffset(1, FleetSupportTroopOffset.Value, 0); }
  public static void AddCaveUnit(FlatBufferBuilder builder, Offset<GS_CAVE_UNIT_GET_ACK> CaveUnitOffset) { builder.AddOffset(2, CaveUnitOffset.Value, 0); }
  public static Offset<GS_TERRITORY_OBJECT_GET_ACK> EndGS_TERRITORY_OBJECT_GET_ACK(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_TERRITORY_OBJECT_GET_ACK>(o);
  }
  public static void FinishGS_TERRITORY_OBJECT_GET_ACKBuffer(FlatBufferBuilder builder, Offset<GS_TERRITORY_OBJECT_GET_ACK> offset) { builder.Finish(offset.Value); }
};


}
