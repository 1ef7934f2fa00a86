/*
 * Holds five 32-bit int fields as a FlatBuffers table. Readers are bound to a ByteBuffer by the
 * root lookup or __init, and writers use Create, or Start, the Add calls and End.
 * LOG_BATTLE_FIRE_FIGHT keeps a reference to this table in its second slot, so this table must be
 * finished before that parent is started.
 */
namespace PROTOCOL.FLATBUFFERS
{
using FlatBuffers;

public sealed class LOG_BATTLE_HIT_SHIP : Table {
  public LOG_BATTLE_HIT_SHIP() {}
  public static LOG_BATTLE_HIT_SHIP GetRootAsLOG_BATTLE_HIT_SHIP(ByteBuffer _bb) { return GetRootAsLOG_BATTLE_HIT_SHIP(_bb, new LOG_BATTLE_HIT_SHIP()); }
  public static LOG_BATTLE_HIT_SHIP GetRootAsLOG_BATTLE_HIT_SHIP(ByteBuffer _bb, LOG_BATTLE_HIT_SHIP obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public LOG_BATTLE_HIT_SHIP __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  /// <summary>
  /// Vtable offsets 4 to 12 map to slots 0 to 4. Any field left unwritten, including one written as
  /// 0 and skipped by AddInt, reads as 0.
  /// </summary>
  public int ShipUID { get { int o = __offset(4); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int ShipKind { get { int o = __offset(6); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int Durability { get { int o = __offset(8); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int Damage { get { int o = __offset(10); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int SumDamage { get { int o = __offset(12); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }

  public static Offset<LOG_BATTLE_HIT_SHIP> CreateLOG_BATTLE_HIT_SHIP(FlatBufferBuilder builder,
      int ShipUID = 0,
      int ShipKind = 0,
      int Durability = 0,
      int Damage = 0,
      int SumDamage = 0) {
    // Fields are added in reverse slot order. All are the same width, so the order changes only
    // the byte layout, not what the getters return.
    builder.StartObject(5);
    LOG_BATTLE_HIT_SHIP.AddSumDamage(builder, SumDamage);
    LOG_BATTLE_HIT_SHIP.AddDamage(builder, Damage);
    LOG_BATTLE_HIT_SHIP.AddDurability(builder, Durability);
    LOG_BATTLE_HIT_SHIP.AddShipKind(builder, ShipKind);
    LOG_BATTLE_HIT_SHIP.AddShipUID(builder, ShipUID);
    return LOG_BATTLE_HIT_SHIP.EndLOG_BATTLE_HIT_SHIP(builder);
  }

  public static void StartLOG_BATTLE_HIT_SHIP(FlatBufferBuilder builder) { builder.StartObject(5); }
  public static void AddShipUID(FlatBufferBuilder builder, int ShipUID) { builder.AddInt(0, ShipUID, 0); }
  public static void AddShipKind(FlatBufferBuilder builder, int ShipKind) { builder.AddInt(1, ShipKind, 0); }
  public static void AddDurability(FlatBufferBuilder builder, int Durability) { builder.AddInt(2, Durability, 0); }
  public static void AddDamage(FlatBufferBuilder builder, int Damage) { builder.AddInt(3, Damage, 0); }
  public static void AddSumDamage(FlatBufferBuilder builder, int SumDamage) { builder.AddInt(4, SumDamage, 0); }
  public static Offset<LOG_BATTLE_HIT_SHIP> EndLOG_BATTLE_HIT_SHIP(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<LOG_BATTLE_HIT_SHIP>(o);
  }
};


}
