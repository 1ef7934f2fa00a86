/*
 * Keeps six 32-bit int fields, three Damage and three SumDamage values named for armored, tank and
 * artillery, as a FlatBuffers table. LOG_BATTLE_FIRE_FIGHT references this table from its third
 * slot. Getters read through the vtable of the table that __init or the root lookup points at, and
 * return 0 for missing fields. Building goes through Create, or Start, the Add calls and End.
 */
namespace PROTOCOL.FLATBUFFERS
{
using FlatBuffers;

public sealed class LOG_BATTLE_HIT_TROOP : Table {
  public LOG_BATTLE_HIT_TROOP() {}
  public static LOG_BATTLE_HIT_TROOP GetRootAsLOG_BATTLE_HIT_TROOP(ByteBuffer _bb) { return GetRootAsLOG_BATTLE_HIT_TROOP(_bb, new LOG_BATTLE_HIT_TROOP()); }
  public static LOG_BATTLE_HIT_TROOP GetRootAsLOG_BATTLE_HIT_TROOP(ByteBuffer _bb, LOG_BATTLE_HIT_TROOP obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public LOG_BATTLE_HIT_TROOP __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  /// <summary>
  /// Slot n sits at vtable offset 4 + 2n. DamageArmored is slot 0 at 4 and SumDamageArtillery is
  /// slot 5 at 14, matching the first argument of each Add method.
  /// </summary>
  public int DamageArmored { get { int o = __offset(4); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int DamageTank { get { int o = __offset(6); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int DamageArtillery { get { int o = __offset(8); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int SumDamageArmored { get { int o = __offset(10); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int SumDamageTank { get { int o = __offset(12); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int SumDamageArtillery { get { int o = __offset(14); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }

  public static Offset<LOG_BATTLE_HIT_TROOP> CreateLOG_BATTLE_HIT_TROOP(FlatBufferBuilder builder,
      int DamageArmored = 0,
      int DamageTank = 0,
      int DamageArtillery = 0,
      int SumDamageArmored = 0,
      int SumDamageTank = 0,
      int SumDamageArtillery = 0) {
    // Six slots cover indices 0 to 5. The Add calls run from slot 5 down to 0, which for
    // same-sized ints does not change the values read back.
    builder.StartObject(6);
    LOG_BATTLE_HIT_TROOP.AddSumDamageArtillery(builder, SumDamageArtillery);
    LOG_BATTLE_HIT_TROOP.AddSumDamageTank(builder, SumDamageTank);
    LOG_BATTLE_HIT_TROOP.AddSumDamageArmored(builder, SumDamageArmored);
    LOG_BATTLE_HIT_TROOP.AddDamageArtillery(builder, DamageArtillery);
    LOG_BATTLE_HIT_TROOP.AddDamageTank(builder, DamageTank);
    LOG_BATTLE_HIT_TROOP.AddDamageArmored(builder, DamageArmored);
    return LOG_BATTLE_HIT_TROOP.EndLOG_BATTLE_HIT_TROOP(builder);
  }

  public static void StartLOG_BATTLE_HIT_TROOP(FlatBufferBuilder builder) { builder.StartObject(6); }
  public static void AddDamageArmored(FlatBufferBuilder builder, int DamageArmored) { builder.AddInt(0, DamageArmored, 0); }
  public static void AddDamageTank(FlatBufferBuilder builder, int DamageTank) { builder.AddInt(1, DamageTank, 0); }
  public static void AddDamageArtillery(FlatBufferBuilder builder, int DamageArtillery) { builder.AddInt(2, DamageArtillery, 0); }
  public static void AddSumDamageArmored(FlatBufferBuilder builder, int SumDamageArmored) { builder.AddInt(3, SumDamageArmored, 0); }
  public static void AddSumDamageTank(FlatBufferBuilder builder, int SumDamageTank) { builder.AddInt(4, SumDamageTank, 0); }
  /// <summary>
  /// Passing 0 as the default means a zero sum is dropped from the buffer, and the getter's
  /// fallback restores it as 0.
  /// </summary>
  public static void AddSumDamageArtillery(FlatBufferBuilder builder, int SumDamageArtillery) { builder.AddInt(5, SumDamageArtillery, 0); }
  public static Offset<LOG_BATTLE_HIT_TROOP> EndLOG_BATTLE_HIT_TROOP(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<LOG_BATTLE_HIT_TROOP>(o);
  }
};


}
