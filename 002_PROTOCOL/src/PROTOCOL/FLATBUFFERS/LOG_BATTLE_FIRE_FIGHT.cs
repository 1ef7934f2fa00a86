/*
 * Reads and writes a FlatBuffers table whose three fields are references to other tables: a
 * LOG_BATTLE_FIRE_SHIP, a LOG_BATTLE_HIT_SHIP and a LOG_BATTLE_HIT_TROOP. On the read side, a root
 * lookup or __init points the object at a position in a ByteBuffer, and each getter follows a
 * stored offset to its child table. On the write side, the children must be finished in the
 * builder first, because FlatBuffers does not allow building one table while another is open.
 * Their offsets are then passed to Create, or to Start, the Add calls and End.
 */
namespace PROTOCOL.FLATBUFFERS
{
using FlatBuffers;

public sealed class LOG_BATTLE_FIRE_FIGHT : Table {
  public LOG_BATTLE_FIRE_FIGHT() {}
  public static LOG_BATTLE_FIRE_FIGHT GetRootAsLOG_BATTLE_FIRE_FIGHT(ByteBuffer _bb) { return GetRootAsLOG_BATTLE_FIRE_FIGHT(_bb, new LOG_BATTLE_FIRE_FIGHT()); }
  /// <summary>
  /// The buffer begins with a 32-bit offset relative to its current Position; with Position 0 and a
  /// stored value of 16, the table starts at byte 16.
  /// </summary>
  public static LOG_BATTLE_FIRE_FIGHT GetRootAsLOG_BATTLE_FIRE_FIGHT(ByteBuffer _bb, LOG_BATTLE_FIRE_FIGHT obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public LOG_BATTLE_FIRE_FIGHT __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public LOG_BATTLE_FIRE_SHIP FireShip { get { return GetFireShip(new LOG_BATTLE_FIRE_SHIP()); } }
  /// <summary>
  /// Vtable offset 4 is field slot 0, matching AddFireShip. An absent field returns null, and
  /// __indirect follows the stored offset to the child. The property form allocates a new object on
  /// every read, while this form lets a caller reuse one.
  /// </summary>
  public LOG_BATTLE_FIRE_SHIP GetFireShip(LOG_BATTLE_FIRE_SHIP obj) { int o = __offset(4); return o != 0 ? obj.__init(__indirect(o + bb_pos), bb) : null; }
  public LOG_BATTLE_HIT_SHIP HitShip { get { return GetHitShip(new LOG_BATTLE_HIT_SHIP()); } }
  public LOG_BATTLE_HIT_SHIP GetHitShip(LOG_BATTLE_HIT_SHIP obj) { int o = __offset(6); return o != 0 ? obj.__init(__indirect(o + bb_pos), bb) : null; }
  public LOG_BATTLE_HIT_TROOP HitTroop { get { return GetHitTroop(new LOG_BATTLE_HIT_TROOP()); } }
  public LOG_BATTLE_HIT_TROOP GetHitTroop(LOG_BATTLE_HIT_TROOP obj) { int o = __offset(8); return o != 0 ? obj.__init(__indirect(o + bb_pos), bb) : null; }

  public static Offset<LOG_BATTLE_FIRE_FIGHT> CreateLOG_BATTLE_FIRE_FIGHT(FlatBufferBuilder builder,
      Offset<LOG_BATTLE_FIRE_SHIP> FireShipOffset = default(Offset<LOG_BATTLE_FIRE_SHIP>),
      Offset<LOG_BATTLE_HIT_SHIP> HitShipOffset = default(Offset<LOG_BATTLE_HIT_SHIP>),
      Offset<LOG_BATTLE_HIT_TROOP> HitTroopOffset = default(Offset<LOG_BATTLE_HIT_TROOP>)) {
    // Three slots cover indices 0 to 2. A default Offset has Value 0, and AddOffset skips a value
    // equal to its default of 0, so an omitted child is not written and reads back as null.
    builder.StartObject(3);
    LOG_BATTLE_FIRE_FIGHT.AddHitTroop(builder, HitTroopOffset);
    LOG_BATTLE_FIRE_FIGHT.AddHitShip(builder, HitShipOffset);
    LOG_BATTLE_FIRE_FIGHT.AddFireShip(builder, FireShipOffset);
    return LOG_BATTLE_FIRE_FIGHT.EndLOG_BATTLE_FIRE_FIGHT(builder);
  }

  public static void StartLOG_BATTLE_FIRE_FIGHT(FlatBufferBuilder builder) { builder.StartObject(3); }
  public static void AddFireShip(FlatBufferBuilder builder, Offset<LOG_BATTLE_FIRE_SHIP> FireShipOffset) { builder.AddOffset(0, FireShipOffset.Value, 0); }
  public static void AddHitShip(FlatBufferBuilder builder, Offset<LOG_BATTLE_HIT_SHIP> HitShipOffset) { builder.AddOffset(1, HitShipOffset.Value, 0); }
  public static void AddHitTroop(FlatBufferBuilder builder, Offset<LOG_BATTLE_HIT_TROOP> HitTroopOffset) { builder.AddOffset(2, HitTroopOffset.Value, 0); }
  public static Offset<LOG_BATTLE_FIRE_FIGHT> EndLOG_BATTLE_FIRE_FIGHT(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<LOG_BATTLE_FIRE_FIGHT>(o);
  }
};


}
