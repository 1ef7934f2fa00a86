/*
 * Stores nineteen fields of mixed width (ints, signed bytes, a short, a long and three doubles) as
 * one FlatBuffers table and reads them back. A reader is bound to a buffer by the root lookup or
 * __init, which set the inherited bb and bb_pos used by every getter. Each getter resolves its
 * slot through the vtable and returns zero when the field is absent. Create is a one-call shortcut
 * over Start, the nineteen Add methods and End. Like them, it needs a builder with no other table
 * under construction.
 */
namespace PROTOCOL.FLATBUFFERS
{
using FlatBuffers;

public sealed class LOG_BATTLE_HAND_TO_HAND : Table {
  public LOG_BATTLE_HAND_TO_HAND() {}
  public static LOG_BATTLE_HAND_TO_HAND GetRootAsLOG_BATTLE_HAND_TO_HAND(ByteBuffer _bb) { return GetRootAsLOG_BATTLE_HAND_TO_HAND(_bb, new LOG_BATTLE_HAND_TO_HAND()); }
  public static LOG_BATTLE_HAND_TO_HAND GetRootAsLOG_BATTLE_HAND_TO_HAND(ByteBuffer _bb, LOG_BATTLE_HAND_TO_HAND obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public LOG_BATTLE_HAND_TO_HAND __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  /// <summary>
  /// Getters cover vtable offsets 4 through 40 in steps of 2, with slot n at 4 + 2n. Loop is slot 0
  /// and SumDamageArtillery at 40 is slot 18.
  /// </summary>
  public int Loop { get { int o = __offset(4); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public sbyte Group { get { int o = __offset(6); return o != 0 ? bb.GetSbyte(o + bb_pos) : (sbyte)0; } }
  public sbyte Side { get { int o = __offset(8); return o != 0 ? bb.GetSbyte(o + bb_pos) : (sbyte)0; } }
  public int Turn { get { int o = __offset(10); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int TotalPower { get { int o = __offset(12); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  /// <summary>
  /// HitShipCount is a 16-bit short with range -32768 to 32767, unlike the neighbouring int fields.
  /// Changing its width needs matching changes in the getter, AddHitShipCount and the Create
  /// parameter.
  /// </summary>
  public short HitShipCount { get { int o = __offset(14); return o != 0 ? bb.GetShort(o + bb_pos) : (short)0; } }
  public int EachPower { get { int o = __offset(16); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  /// <summary>
  /// HitShipUID here is a 64-bit long, while LOG_BATTLE_HIT_SHIP and LOG_BATTLE_FIRE_SHIP hold ship
  /// UIDs as 32-bit ints.
  /// </summary>
  public long HitShipUID { get { int o = __offset(18); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public int HitShipKind { get { int o = __offset(20); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int HitShipUnitCount { get { int o = __offset(22); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  /// <summary>
  /// The ratio fields default to 0.0. AddDouble skips values equal to that default, so a ratio of
  /// exactly 0.0 is not stored but still reads back as 0.0.
  /// </summary>
  public double ArmoredRatio { get { int o = __offset(24); return o != 0 ? bb.GetDouble(o + bb_pos) : (double)0.0; } }
  public double TankRatio { get { int o = __offset(26); return o != 0 ? bb.GetDouble(o + bb_pos) : (double)0.0; } }
  public double ArtilleryRatio { get { int o = __offset(28); return o != 0 ? bb.GetDouble(o + bb_pos) : (double)0.0; } }
  public int DamageArmored { get { int o = __offset(30); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int DamageTank { get { int o = __offset(32); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int DamageArtillery { get { int o = __offset(34); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int SumDamageArmored { get { int o = __offset(36); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int SumDamageTank { get { int o = __offset(38); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int SumDamageArtillery { get { int o = __offset(40); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }

  public static Offset<LOG_BATTLE_HAND_TO_HAND> CreateLOG_BATTLE_HAND_TO_HAND(FlatBufferBuilder builder,
      int loop = 0,
      sbyte group = 0,
      sbyte Side = 0,
      int turn = 0,
      int TotalPower = 0,
      short HitShipCount = 0,
      int EachPower = 0,
      long HitShipUID = 0,
      int HitShipKind = 0,
      int HitShipUnitCount = 0,
      double ArmoredRatio = 0.0,
      double TankRatio = 0.0,
      double ArtilleryRatio = 0.0,
      int DamageArmored = 0,
      int DamageTank = 0,
      int DamageArtillery = 0,
      int SumDamageArmored = 0,
      int SumDamageTank = 0,
      int SumDamageArtillery = 0) {
    // Fields are added by size: the three doubles and the long (8 bytes), then the ints (4), the
    // short (2) and the two sbytes (1), so the builder inserts little padding. Reordering is
    // allowed but may grow the table. The slot number in each Add decides where each value is read
    // from.
    builder.StartObject(19);
    LOG_BATTLE_HAND_TO_HAND.AddArtilleryRatio(builder, ArtilleryRatio);
    LOG_BATTLE_HAND_TO_HAND.AddTankRatio(builder, TankRatio);
    LOG_BATTLE_HAND_TO_HAND.AddArmoredRatio(builder, ArmoredRatio);
    LOG_BATTLE_HAND_TO_HAND.AddHitShipUID(builder, HitShipUID);
    LOG_BATTLE_HAND_TO_HAND.AddSumDamageArtillery(builder, SumDamageArtillery);
    LOG_BATTLE_HAND_TO_HAND.AddSumDamageTank(builder, SumDamageTank);
    LOG_BATTLE_HAND_TO_HAND.AddSumDamageArmored(builder, SumDamageArmored);
    LOG_BATTLE_HAND_TO_HAND.AddDamageArtillery(builder, DamageArtillery);
    LOG_BATTLE_HAND_TO_HAND.AddDamageTank(builder, DamageTank);
    LOG_BATTLE_HAND_TO_HAND.AddDamageArmored(builder, DamageArmored);
    LOG_BATTLE_HAND_TO_HAND.AddHitShipUnitCount(builder, HitShipUnitCount);
    LOG_BATTLE_HAND_TO_HAND.AddHitShipKind(builder, HitShipKind);
    LOG_BATTLE_HAND_TO_HAND.AddEachPower(builder, EachPower);
    LOG_BATTLE_HAND_TO_HAND.AddTotalPower(builder, TotalPower);
    LOG_BATTLE_HAND_TO_HAND.AddTurn(builder, turn);
    LOG_BATTLE_HAND_TO_HAND.AddLoop(builder, loop);
    LOG_BATTLE_HAND_TO_HAND.AddHitShipCount(builder, HitShipCount);
    LOG_BATTLE_HAND_TO_HAND.AddSide(builder, Side);
    LOG_BATTLE_HAND_TO_HAND.AddGroup(builder, group);
    return LOG_BATTLE_HAND_TO_HAND.EndLOG_BATTLE_HAND_TO_HAND(builder);
  }

  /// <summary>
  /// Nineteen slots is the highest slot used, 18, plus one. Adding a field means raising this count
  /// in both Start and Create.
  /// </summary>
  public static void StartLOG_BATTLE_HAND_TO_HAND(FlatBufferBuilder builder) { builder.StartObject(19); }
  public static void AddLoop(FlatBufferBuilder builder, int loop) { builder.AddInt(0, loop, 0); }
  public static void AddGroup(FlatBufferBuilder builder, sbyte group) { builder.AddSbyte(1, group, 0); }
  public static void AddSide(FlatBufferBuilder builder, sbyte Side) { builder.AddSbyte(2, Side, 0); }
  public static void AddTurn(FlatBufferBuilder builder, int turn) { builder.AddInt(3, turn, 0); }
  public static void AddTotalPower(FlatBufferBuilder builder, int TotalPower) { builder.AddInt(4, TotalPower, 0); }
  public static void AddHitShipCount(FlatBufferBuilder builder, short HitShipCount) { builder.AddShort(5, HitShipCount, 0); }
  public static void AddEachPower(FlatBufferBuilder builder, int EachPower) { builder.AddInt(6, EachPower, 0); }
  /// <summary>
  /// AddLong writes 8 bytes for slot 7. Its default is 0, so a zero UID is omitted and reads back
  /// as 0.
  /// </summary>
  public static void AddHitShipUID(FlatBufferBuilder builder, long HitShipUID) { builder.AddLong(7, HitShipUID, 0); }
  public static void AddHitShipKind(FlatBufferBuilder builder, int HitShipKind) { builder.AddInt(8, HitShipKind, 0); }
  public static void AddHitShipUnitCount(FlatBufferBuilder builder, int HitShipUnitCount) { builder.AddInt(9, HitShipUnitCount, 0); }
  public static void AddArmoredRatio(FlatBufferBuilder builder, double ArmoredRatio) { builder.AddDouble(10, ArmoredRatio, 0.0); }
  public static void AddTankRatio(FlatBufferBuilder builder, double TankRatio) { builder.AddDouble(11, TankRatio, 0.0); }
  public static void AddArtilleryRatio(FlatBufferBuilder builder, double ArtilleryRatio) { builder.AddDouble(12, ArtilleryRatio, 0.0); }
  public static void AddDamageArmored(FlatBufferBuilder builder, int DamageArmored) { builder.AddInt(13, DamageArmored, 0); }
  public static void AddDamageTank(FlatBufferBuilder builder, int DamageTank) { builder.AddInt(14, DamageTank, 0); }
  public static void AddDamageArtillery(FlatBufferBuilder builder, int DamageArtillery) { builder.AddInt(15, DamageArtillery, 0); }
  public static void AddSumDamageArmored(FlatBufferBuilder builder, int SumDamageArmored) { builder.AddInt(16, SumDamageArmored, 0); }
  public static void AddSumDamageTank(FlatBufferBuilder builder, int SumDamageTank) { builder.AddInt(17, SumDamageTank, 0); }
  public static void AddSumDamageArtillery(FlatBufferBuilder builder, int SumDamageArtillery) { builder.AddInt(18, SumDamageArtillery, 0); }
  /// <summary>
  /// EndObject writes the vtable for the fields added since Start and returns the table's offset.
  /// It is wrapped here so it can be passed wherever an Offset of this type is expected.
  /// </summary>
  public static Offset<LOG_BATTLE_HAND_TO_HAND> EndLOG_BATTLE_HAND_TO_HAND(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<LOG_BATTLE_HAND_TO_HAND>(o);
  }
};


}
