/*
 * Serializes one flat record of twelve scalar fields, a signed byte followed by eleven 32-bit
 * ints, as a FlatBuffers table, and reads it back from a ByteBuffer. Readers are positioned by the
 * root lookup or __init. Each property then looks its field up through the vtable and falls back
 * to zero when the field was not written. Writers call Create, or Start, any Add calls and End, on
 * a builder that has no other table open. The returned offset is then stored in a parent or used
 * to finish the buffer.
 */
namespace PROTOCOL.FLATBUFFERS
{
using FlatBuffers;

public sealed class LOG_BATTLE_FIRE_RESULT : Table {
  public LOG_BATTLE_FIRE_RESULT() {}
  public static LOG_BATTLE_FIRE_RESULT GetRootAsLOG_BATTLE_FIRE_RESULT(ByteBuffer _bb) { return GetRootAsLOG_BATTLE_FIRE_RESULT(_bb, new LOG_BATTLE_FIRE_RESULT()); }
  public static LOG_BATTLE_FIRE_RESULT GetRootAsLOG_BATTLE_FIRE_RESULT(ByteBuffer _bb, LOG_BATTLE_FIRE_RESULT obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public LOG_BATTLE_FIRE_RESULT __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  /// <summary>
  /// Each getter turns a vtable offset into a field: offset 4 + 2n is slot n. Side at 4 is slot 0
  /// and SumDamageArtillery at 26 is slot 11, matching the Add methods below. __offset gives 0 when
  /// the slot is missing or lies beyond a shorter vtable, and the getter then returns 0.
  /// </summary>
  public sbyte Side { get { int o = __offset(4); return o != 0 ? bb.GetSbyte(o + bb_pos) : (sbyte)0; } }
  public int Turn { get { int o = __offset(6); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int ShipUID { get { int o = __offset(8); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int ShipKind { get { int o = __offset(10); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int Durability { get { int o = __offset(12); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int HPArmored { get { int o = __offset(14); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int HPTank { get { int o = __offset(16); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int HPArtillery { get { int o = __offset(18); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int SumDamage { get { int o = __offset(20); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int SumDamageArmored { get { int o = __offset(22); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int SumDamageTank { get { int o = __offset(24); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int SumDamageArtillery { get { int o = __offset(26); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }

  public static Offset<LOG_BATTLE_FIRE_RESULT> CreateLOG_BATTLE_FIRE_RESULT(FlatBufferBuilder builder,
      sbyte Side = 0,
      int turn = 0,
      int ShipUID = 0,
      int ShipKind = 0,
      int Durability = 0,
      int HPArmored = 0,
      int HPTank = 0,
      int HPArtillery = 0,
      int SumDamage = 0,
      int SumDamageArmored = 0,
      int SumDamageTank = 0,
      int SumDamageArtillery = 0) {
    // Fields are added ints first and the sbyte last, largest to smallest, which keeps alignment
    // padding down. The order does not change which slot each value lands in.
    builder.StartObject(12);
    LOG_BATTLE_FIRE_RESULT.AddSumDamageArtillery(builder, SumDamageArtillery);
    LOG_BATTLE_FIRE_RESULT.AddSumDamageTank(builder, SumDamageTank);
    LOG_BATTLE_FIRE_RESULT.AddSumDamageArmored(builder, SumDamageArmored);
    LOG_BATTLE_FIRE_RESULT.AddSumDamage(builder, SumDamage);
    LOG_BATTLE_FIRE_RESULT.AddHPArtillery(builder, HPArtillery);
    LOG_BATTLE_FIRE_RESULT.AddHPTank(builder, HPTank);
    LOG_BATTLE_FIRE_RESULT.AddHPArmored(builder, HPArmored);
    LOG_BATTLE_FIRE_RESULT.AddDurability(builder, Durability);
    LOG_BATTLE_FIRE_RESULT.AddShipKind(builder, ShipKind);
    LOG_BATTLE_FIRE_RESULT.AddShipUID(builder, ShipUID);
    LOG_BATTLE_FIRE_RESULT.AddTurn(builder, turn);
    LOG_BATTLE_FIRE_RESULT.AddSide(builder, Side);
    return LOG_BATTLE_FIRE_RESULT.EndLOG_BATTLE_FIRE_RESULT(builder);
  }

  /// <summary>
  /// Start with 12 slots must come before the Add calls, and End must follow them. A slot index
  /// above 11 would fall outside this table.
  /// </summary>
  public static void StartLOG_BATTLE_FIRE_RESULT(FlatBufferBuilder builder) { builder.StartObject(12); }
  /// <summary>
  /// Each Add passes 0 as the default, so a zero value is not written at all. For example,
  /// Durability 0 takes no bytes and still reads back as 0 through the getter's fallback.
  /// </summary>
  public static void AddSide(FlatBufferBuilder builder, sbyte Side) { builder.AddSbyte(0, Side, 0); }
  public static void AddTurn(FlatBufferBuilder builder, int turn) { builder.AddInt(1, turn, 0); }
  public static void AddShipUID(FlatBufferBuilder builder, int ShipUID) { builder.AddInt(2, ShipUID, 0); }
  public static void AddShipKind(FlatBufferBuilder builder, int ShipKind) { builder.AddInt(3, ShipKind, 0); }
  public static void AddDurability(FlatBufferBuilder builder, int Durability) { builder.AddInt(4, Durability, 0); }
  public static void AddHPArmored(FlatBufferBuilder builder, int HPArmored) { builder.AddInt(5, HPArmored, 0); }
  public static void AddHPTank(FlatBufferBuilder builder, int HPTank) { builder.AddInt(6, HPTank, 0); }
  public static void AddHPArtillery(FlatBufferBuilder builder, int HPArtillery) { builder.AddInt(7, HPArtillery, 0); }
  public static void AddSumDamage(FlatBufferBuilder builder, int SumDamage) { builder.AddInt(8, SumDamage, 0); }
  public static void AddSumDamageArmored(FlatBufferBuilder builder, int SumDamageArmored) { builder.AddInt(9, SumDamageArmored, 0); }
  public static void AddSumDamageTank(FlatBufferBuilder builder, int SumDamageTank) { builder.AddInt(10, SumDamageTank, 0); }
  public static void AddSumDamageArtillery(FlatBufferBuilder builder, int SumDamageArtillery) { builder.AddInt(11, SumDamageArtillery, 0); }
  public static Offset<LOG_BATTLE_FIRE_RESULT> EndLOG_BATTLE_FIRE_RESULT(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<LOG_BATTLE_FIRE_RESULT>(o);
  }
};


}
