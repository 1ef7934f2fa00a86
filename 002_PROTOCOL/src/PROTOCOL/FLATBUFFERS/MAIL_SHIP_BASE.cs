// Written from its callers, in the form of the generated tables beside it.

namespace PROTOCOL.FLATBUFFERS
{

using global::System;
using global::FlatBuffers;

/// <summary>
/// A read-only view over a 40-slot table. It holds an 8-byte UID, a 1-byte Kind, one 2-byte and
/// three 4-byte unsigned fields, many 4-byte ints, a vector of MAIL_COMBAT_SKILL tables and one
/// single MAIL_COMBAT_SKILL table. Every getter resolves its field through the vtable on each call
/// and returns 0 or null when the field is missing.
/// </summary>
public sealed class MAIL_SHIP_BASE : Table {
  public static MAIL_SHIP_BASE GetRootAsMAIL_SHIP_BASE(ByteBuffer _bb) { return GetRootAsMAIL_SHIP_BASE(_bb, new MAIL_SHIP_BASE()); }
  /// <summary>
  /// Adds the root offset at Position to Position to locate the table. This is valid only for a
  /// buffer finished with a MAIL_SHIP_BASE root.
  /// </summary>
  public static MAIL_SHIP_BASE GetRootAsMAIL_SHIP_BASE(ByteBuffer _bb, MAIL_SHIP_BASE obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public MAIL_SHIP_BASE __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  /// <summary>
  /// UID is index 0 at vtable entry 4 and is the table's only 8-byte field.
  /// </summary>
  public long UID { get { int o = __offset(4); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  /// <summary>
  /// Kind is a single unsigned byte at index 1, read with bb.Get.
  /// </summary>
  public byte Kind { get { int o = __offset(6); return o != 0 ? bb.Get(o + bb_pos) : (byte)0; } }
  /// <summary>
  /// From here on, index n is found at entry 4 + 2n; OriginDurability (index 2) is therefore at 8.
  /// </summary>
  public int OriginDurability { get { int o = __offset(8); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int LeftDurability { get { int o = __offset(10); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int MaxDurability { get { int o = __offset(12); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int CurGunPowerToAircraft { get { int o = __offset(14); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int CurGunPowerToShip { get { int o = __offset(16); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int CurGunPowerToTroop { get { int o = __offset(18); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int CurFireSpeed { get { int o = __offset(20); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int CurArmor { get { int o = __offset(22); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int BaseTurn { get { int o = __offset(24); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int CurTurnRate { get { int o = __offset(26); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int CurCapGunpowder { get { int o = __offset(28); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  /// <summary>
  /// ShipType, ShipPattern and ShipScale are unsigned 32-bit and read with GetUint, so values above
  /// int.MaxValue come back intact.
  /// </summary>
  public uint ShipType { get { int o = __offset(30); return o != 0 ? bb.GetUint(o + bb_pos) : (uint)0; } }
  public uint ShipPattern { get { int o = __offset(32); return o != 0 ? bb.GetUint(o + bb_pos) : (uint)0; } }
  /// <summary>
  /// ShipColor is a 2-byte unsigned value (0 to 65535) read with GetUshort.
  /// </summary>
  public ushort ShipColor { get { int o = __offset(34); return o != 0 ? bb.GetUshort(o + bb_pos) : (ushort)0; } }
  public uint ShipScale { get { int o = __offset(36); return o != 0 ? bb.GetUint(o + bb_pos) : (uint)0; } }
  public int CurGunPowerToCarrier { get { int o = __offset(38); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int CurAttackSkillGaugeRatio { get { int o = __offset(40); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int BaseAccuracy { get { int o = __offset(42); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int CurAccuracyRate { get { int o = __offset(44); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int CurAutoRecoveryRate { get { int o = __offset(46); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  /// <summary>
  /// Returns 0 when the CombatSkill vector is absent; this count is the bound for j in
  /// GetCombatSkill.
  /// </summary>
  public int CombatSkillLength { get { int o = __offset(48); return o != 0 ? __vector_len(o) : 0; } }
  public MAIL_COMBAT_SKILL GetCombatSkill(int j) { return GetCombatSkill(new MAIL_COMBAT_SKILL(), j); }
  /// <summary>
  /// Element j is a 4-byte offset at start + j × 4, followed through __indirect to a
  /// MAIL_COMBAT_SKILL. j is not range-checked, and the result is null when the vector is absent.
  /// </summary>
  public MAIL_COMBAT_SKILL GetCombatSkill(MAIL_COMBAT_SKILL obj, int j) { int o = __offset(48); return o != 0 ? obj.__init(__indirect(__vector(o) + j * 4), bb) : null; }
  /// <summary>
  /// Allocates a new MAIL_COMBAT_SKILL on every read; GetCriticalAttack(obj) reuses an existing
  /// instance.
  /// </summary>
  public MAIL_COMBAT_SKILL CriticalAttack { get { return GetCriticalAttack(new MAIL_COMBAT_SKILL()); } }
  /// <summary>
  /// This field holds one offset rather than a vector, so __indirect is applied to the field's own
  /// position o + bb_pos. The result is obj repointed at that table, or null when the field is
  /// missing.
  /// </summary>
  public MAIL_COMBAT_SKILL GetCriticalAttack(MAIL_COMBAT_SKILL obj) { int o = __offset(50); return o != 0 ? obj.__init(__indirect(o + bb_pos), bb) : null; }
  /// <summary>
  /// CriticalAttackRate is index 24, at entry 4 + 48 = 52.
  /// </summary>
  public int CriticalAttackRate { get { int o = __offset(52); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  /// <summary>
  /// The CurTurnTo* fields are indices 25 to 27 (entries 54 to 58).
  /// </summary>
  public int CurTurnToDestroyer { get { int o = __offset(54); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int CurTurnToFrigate { get { int o = __offset(56); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int CurTurnToSubmarine { get { int o = __offset(58); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  /// <summary>
  /// The CurAccuracyRateTo* fields take indices 28 to 30 (entries 60 to 64).
  /// </summary>
  public int CurAccuracyRateToDestroyer { get { int o = __offset(60); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int CurAccuracyRateToFrigate { get { int o = __offset(62); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int CurAccuracyRateToSubmarine { get { int o = __offset(64); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  /// <summary>
  /// The armor-penetration group spans indices 31 to 34 (entries 66 to 72).
  /// </summary>
  public int CurArmorPenetrationRate { get { int o = __offset(66); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int CurArmorPenetrationRateToDestroyer { get { int o = __offset(68); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int CurArmorPenetrationRateToFrigate { get { int o = __offset(70); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int CurArmorPenetrationRateToSubmarine { get { int o = __offset(72); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int CurBattleStartChargeSkillGaugeRatio { get { int o = __offset(74); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  /// <summary>
  /// CurDamegeDecreaseRate is index 36, at entry 76.
  /// </summary>
  public int CurDamegeDecreaseRate { get { int o = __offset(76); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int CurTurnChargePreemptiveGauge { get { int o = __offset(78); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int CurBattleStartChargePreemptiveGauge { get { int o = __offset(80); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  /// <summary>
  /// OriBattlePower is the last index, 39, at entry 4 + 78 = 82.
  /// </summary>
  public int OriBattlePower { get { int o = __offset(82); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }

  /// <summary>
  /// Builds the table in one call. The CombatSkill vector and the CriticalAttack table must both be
  /// finished before this call, since the builder refuses to start another object or vector while
  /// this one is open. Every MAIL_COMBAT_SKILL they refer to must also have been ended with
  /// EndMAIL_COMBAT_SKILL. Zero scalars and default offsets are omitted.
  /// </summary>
  public static Offset<MAIL_SHIP_BASE> CreateMAIL_SHIP_BASE(FlatBufferBuilder builder,
      long UID = 0,
      byte Kind = 0,
      int OriginDurability = 0,
      int LeftDurability = 0,
      int MaxDurability = 0,
      int CurGunPowerToAircraft = 0,
      int CurGunPowerToShip = 0,
      int CurGunPowerToTroop = 0,
      int CurFireSpeed = 0,
      int CurArmor = 0,
      int BaseTurn = 0,
      int CurTurnRate = 0,
      int CurCapGunpowder = 0,
      uint ShipType = 0,
      uint ShipPattern = 0,
      ushort ShipColor = 0,
      uint ShipScale = 0,
      int CurGunPowerToCarrier = 0,
      int CurAttackSkillGaugeRatio = 0,
      int BaseAccuracy = 0,
      int CurAccuracyRate = 0,
      int CurAutoRecoveryRate = 0,
      VectorOffset CombatSkillOffset = default(VectorOffset),
      Offset<MAIL_COMBAT_SKILL> CriticalAttackOffset = default(Offset<MAIL_COMBAT_SKILL>),
      int CriticalAttackRate = 0,
      int CurTurnToDestroyer = 0,
      int CurTurnToFrigate = 0,
      int CurTurnToSubmarine = 0,
      int CurAccuracyRateToDestroyer = 0,
      int CurAccuracyRateToFrigate = 0,
      int CurAccuracyRateToSubmarine = 0,
      int CurArmorPenetrationRate = 0,
      int CurArmorPenetrationRateToDestroyer = 0,
      int CurArmorPenetrationRateToFrigate = 0,
      int CurArmorPenetrationRateToSubmarine = 0,
      int CurBattleStartChargeSkillGaugeRatio = 0,
      int CurDamegeDecreaseRate = 0,
      int CurTurnChargePreemptiveGauge = 0,
      int CurBattleStartChargePreemptiveGauge = 0,
      int OriBattlePower = 0) {
    // 40 slots, indices 0 to 39.
    builder.StartObject(40);
    // UID, the only 8-byte field, goes first so it needs at most one alignment pad.
    MAIL_SHIP_BASE.AddUID(builder, UID);
    // Then every 4-byte field, including the uints and the two offsets, is added from the highest
    // index down. No padding falls between them.
    MAIL_SHIP_BASE.AddOriBattlePower(builder, OriBattlePower);
    MAIL_SHIP_BASE.AddCurBattleStartChargePreemptiveGauge(builder, CurBattleStartChargePreemptiveGauge);
    MAIL_SHIP_BASE.AddCurTurnChargePreemptiveGauge(builder, CurTurnChargePreemptiveGauge);
    MAIL_SHIP_BASE.AddCurDamegeDecreaseRate(builder, CurDamegeDecreaseRate);
    MAIL_SHIP_BASE.AddCurBattleStartChargeSkillGaugeRatio(builder, CurBattleStartChargeSkillGaugeRatio);
    MAIL_SHIP_BASE.AddCurArmorPenetrationRateToSubmarine(builder, CurArmorPenetrationRateToSubmarine);
    MAIL_SHIP_BASE.AddCurArmorPenetrationRateToFrigate(builder, CurArmorPenetrationRateToFrigate);
    MAIL_SHIP_BASE.AddCurArmorPenetrationRateToDestroyer(builder, CurArmorPenetrationRateToDestroyer);
    MAIL_SHIP_BASE.AddCurArmorPenetrationRate(builder, CurArmorPenetrationRate);
    MAIL_SHIP_BASE.AddCurAccuracyRateToSubmarine(builder, CurAccuracyRateToSubmarine);
    MAIL_SHIP_BASE.AddCurAccuracyRateToFrigate(builder, CurAccuracyRateToFrigate);
    MAIL_SHIP_BASE.AddCurAccuracyRateToDestroyer(builder, CurAccuracyRateToDestroyer);
    MAIL_SHIP_BASE.AddCurTurnToSubmarine(builder, CurTurnToSubmarine);
    MAIL_SHIP_BASE.AddCurTurnToFrigate(builder, CurTurnToFrigate);
    MAIL_SHIP_BASE.AddCurTurnToDestroyer(builder, CurTurnToDestroyer);
    MAIL_SHIP_BASE.AddCriticalAttackRate(builder, CriticalAttackRate);
    // The CriticalAttack table and the CombatSkill vector are stored as 4-byte offsets, so they
    // sit among the ints. A default offset has Value 0 and is skipped.
    MAIL_SHIP_BASE.AddCriticalAttack(builder, CriticalAttackOffset);
    MAIL_SHIP_BASE.AddCombatSkill(builder, CombatSkillOffset);
    MAIL_SHIP_BASE.AddCurAutoRecoveryRate(builder, CurAutoRecoveryRate);
    MAIL_SHIP_BASE.AddCurAccuracyRate(builder, CurAccuracyRate);
    MAIL_SHIP_BASE.AddBaseAccuracy(builder, BaseAccuracy);
    MAIL_SHIP_BASE.AddCurAttackSkillGaugeRatio(builder, CurAttackSkillGaugeRatio);
    MAIL_SHIP_BASE.AddCurGunPowerToCarrier(builder, CurGunPowerToCarrier);
    // The unsigned 4-byte fields ShipScale, ShipPattern and ShipType are placed with the other
    // 4-byte values, in descending index order.
    MAIL_SHIP_BASE.AddShipScale(builder, ShipScale);
    MAIL_SHIP_BASE.AddShipPattern(builder, ShipPattern);
    MAIL_SHIP_BASE.AddShipType(builder, ShipType);
    MAIL_SHIP_BASE.AddCurCapGunpowder(builder, CurCapGunpowder);
    MAIL_SHIP_BASE.AddCurTurnRate(builder, CurTurnRate);
    MAIL_SHIP_BASE.AddBaseTurn(builder, BaseTurn);
    MAIL_SHIP_BASE.AddCurArmor(builder, CurArmor);
    MAIL_SHIP_BASE.AddCurFireSpeed(builder, CurFireSpeed);
    MAIL_SHIP_BASE.AddCurGunPowerToTroop(builder, CurGunPowerToTroop);
    MAIL_SHIP_BASE.AddCurGunPowerToShip(builder, CurGunPowerToShip);
    MAIL_SHIP_BASE.AddCurGunPowerToAircraft(builder, CurGunPowerToAircraft);
    MAIL_SHIP_BASE.AddMaxDurability(builder, MaxDurability);
    MAIL_SHIP_BASE.AddLeftDurability(builder, LeftDurability);
    MAIL_SHIP_BASE.AddOriginDurability(builder, OriginDurability);
    // ShipColor, the lone 2-byte field, follows all the 4-byte fields.
    MAIL_SHIP_BASE.AddShipColor(builder, ShipColor);
    // Kind, the 1-byte field, is added last so the smaller fields cause no padding before the
    // larger ones.
    MAIL_SHIP_BASE.AddKind(builder, Kind);
    return MAIL_SHIP_BASE.EndMAIL_SHIP_BASE(builder);
  }

  /// <summary>
  /// For building field by field: call this, then Add methods, then EndMAIL_SHIP_BASE. The
  /// combat-skill vector and critical-attack table must be built before this call.
  /// </summary>
  public static void StartMAIL_SHIP_BASE(FlatBufferBuilder builder) { builder.StartObject(40); }
  /// <summary>
  /// AddLong skips a UID of 0 unless the builder forces defaults, so a 0 UID reads back the same as
  /// a missing one.
  /// </summary>
  public static void AddUID(FlatBufferBuilder builder, long UID) { builder.AddLong(0, UID, 0); }
  public static void AddKind(FlatBufferBuilder builder, byte Kind) { builder.AddByte(1, Kind, 0); }
  public static void AddOriginDurability(FlatBufferBuilder builder, int OriginDurability) { builder.AddInt(2, OriginDurability, 0); }
  public static void AddLeftDurability(FlatBufferBuilder builder, int LeftDurability) { builder.AddInt(3, LeftDurability, 0); }
  public static void AddMaxDurability(FlatBufferBuilder builder, int MaxDurability) { builder.AddInt(4, MaxDurability, 0); }
  public static void AddCurGunPowerToAircraft(FlatBufferBuilder builder, int CurGunPowerToAircraft) { builder.AddInt(5, CurGunPowerToAircraft, 0); }
  public static void AddCurGunPowerToShip(FlatBufferBuilder builder, int CurGunPowerToShip) { builder.AddInt(6, CurGunPowerToShip, 0); }
  public static void AddCurGunPowerToTroop(FlatBufferBuilder builder, int CurGunPowerToTroop) { builder.AddInt(7, CurGunPowerToTroop, 0); }
  public static void AddCurFireSpeed(FlatBufferBuilder builder, int CurFireSpeed) { builder.AddInt(8, CurFireSpeed, 0); }
  public static void AddCurArmor(FlatBufferBuilder builder, int CurArmor) { builder.AddInt(9, CurArmor, 0); }
  public static void AddBaseTurn(FlatBufferBuilder builder, int BaseTurn) { builder.AddInt(10, BaseTurn, 0); }
  public static void AddCurTurnRate(FlatBufferBuilder builder, int CurTurnRate) { builder.AddInt(11, CurTurnRate, 0); }
  public static void AddCurCapGunpowder(FlatBufferBuilder builder, int CurCapGunpowder) { builder.AddInt(12, CurCapGunpowder, 0); }
  /// <summary>
  /// AddUint stores the value as unsigned 32-bit; 0 is dropped as the default.
  /// </summary>
  public static void AddShipType(FlatBufferBuilder builder, uint ShipType) { builder.AddUint(13, ShipType, 0); }
  public static void AddShipPattern(FlatBufferBuilder builder, uint ShipPattern) { builder.AddUint(14, ShipPattern, 0); }
  /// <summary>
  /// AddUshort writes 2 bytes at index 15; a color of 0 is omitted.
  /// </summary>
  public static void AddShipColor(FlatBufferBuilder builder, ushort ShipColor) { builder.AddUshort(15, ShipColor, 0); }
  public static void AddShipScale(FlatBufferBuilder builder, uint ShipScale) { builder.AddUint(16, ShipScale, 0); }
  public static void AddCurGunPowerToCarrier(FlatBufferBuilder builder, int CurGunPowerToCarrier) { builder.AddInt(17, CurGunPowerToCarrier, 0); }
  public static void AddCurAttackSkillGaugeRatio(FlatBufferBuilder builder, int CurAttackSkillGaugeRatio) { builder.AddInt(18, CurAttackSkillGaugeRatio, 0); }
  public static void AddBaseAccuracy(FlatBufferBuilder builder, int BaseAccuracy) { builder.AddInt(19, BaseAccuracy, 0); }
  public static void AddCurAccuracyRate(FlatBufferBuilder builder, int CurAccuracyRate) { builder.AddInt(20, CurAccuracyRate, 0); }
  public static void AddCurAutoRecoveryRate(FlatBufferBuilder builder, int CurAutoRecoveryRate) { builder.AddInt(21, CurAutoRecoveryRate, 0); }
  /// <summary>
  /// Index 22, so the getter reads it through entry 4 + 44 = 48.
  /// </summary>
  public static void AddCombatSkill(FlatBufferBuilder builder, VectorOffset CombatSkillOffset) { builder.AddOffset(22, CombatSkillOffset.Value, 0); }
  /// <summary>
  /// Index 23 (entry 50) holds one offset to a finished MAIL_COMBAT_SKILL; a default Offset with
  /// Value 0 leaves the field absent.
  /// </summary>
  public static void AddCriticalAttack(FlatBufferBuilder builder, Offset<MAIL_COMBAT_SKILL> CriticalAttackOffset) { builder.AddOffset(23, CriticalAttackOffset.Value, 0); }
  public static void AddCriticalAttackRate(FlatBufferBuilder builder, int CriticalAttackRate) { builder.AddInt(24, CriticalAttackRate, 0); }
  public static void AddCurTurnToDestroyer(FlatBufferBuilder builder, int CurTurnToDestroyer) { builder.AddInt(25, CurTurnToDestroyer, 0); }
  public static void AddCurTurnToFrigate(FlatBufferBuilder builder, int CurTurnToFrigate) { builder.AddInt(26, CurTurnToFrigate, 0); }
  public static void AddCurTurnToSubmarine(FlatBufferBuilder builder, int CurTurnToSubmarine) { builder.AddInt(27, CurTurnToSubmarine, 0); }
  public static void AddCurAccuracyRateToDestroyer(FlatBufferBuilder builder, int CurAccuracyRateToDestroyer) { builder.AddInt(28, CurAccuracyRateToDestroyer, 0); }
  public static void AddCurAccuracyRateToFrigate(FlatBufferBuilder builder, int CurAccuracyRateToFrigate) { builder.AddInt(29, CurAccuracyRateToFrigate, 0); }
  public static void AddCurAccuracyRateToSubmarine(FlatBufferBuilder builder, int CurAccuracyRateToSubmarine) { builder.AddInt(30, CurAccuracyRateToSubmarine, 0); }
  public static void AddCurArmorPenetrationRate(FlatBufferBuilder builder, int CurArmorPenetrationRate) { builder.AddInt(31, CurArmorPenetrationRate, 0); }
  public static void AddCurArmorPenetrationRateToDestroyer(FlatBufferBuilder builder, int CurArmorPenetrationRateToDestroyer) { builder.AddInt(32, CurArmorPenetrationRateToDestroyer, 0); }
  public static void AddCurArmorPenetrationRateToFrigate(FlatBufferBuilder builder, int CurArmorPenetrationRateToFrigate) { builder.AddInt(33, CurArmorPenetrationRateToFrigate, 0); }
  public static void AddCurArmorPenetrationRateToSubmarine(FlatBufferBuilder builder, int CurArmorPenetrationRateToSubmarine) { builder.AddInt(34, CurArmorPenetrationRateToSubmarine, 0); }
  public static void AddCurBattleStartChargeSkillGaugeRatio(FlatBufferBuilder builder, int CurBattleStartChargeSkillGaugeRatio) { builder.AddInt(35, CurBattleStartChargeSkillGaugeRatio, 0); }
  public static void AddCurDamegeDecreaseRate(FlatBufferBuilder builder, int CurDamegeDecreaseRate) { builder.AddInt(36, CurDamegeDecreaseRate, 0); }
  public static void AddCurTurnChargePreemptiveGauge(FlatBufferBuilder builder, int CurTurnChargePreemptiveGauge) { builder.AddInt(37, CurTurnChargePreemptiveGauge, 0); }
  public static void AddCurBattleStartChargePreemptiveGauge(FlatBufferBuilder builder, int CurBattleStartChargePreemptiveGauge) { builder.AddInt(38, CurBattleStartChargePreemptiveGauge, 0); }
  /// <summary>
  /// Index 39 is the highest and must stay below the 40 passed to StartObject.
  /// </summary>
  public static void AddOriBattlePower(FlatBufferBuilder builder, int OriBattlePower) { builder.AddInt(39, OriBattlePower, 0); }
  /// <summary>
  /// Each entry must be a finished MAIL_COMBAT_SKILL offset. They are pushed last-first because the
  /// builder writes backwards, so data[0] becomes element 0.
  /// </summary>
  public static VectorOffset CreateCombatSkillVector(FlatBufferBuilder builder, Offset<MAIL_COMBAT_SKILL>[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddOffset(data[i].Value); return builder.EndVector(); }
  /// <summary>
  /// Follow with numElems builder.AddOffset calls in reverse order, then builder.EndVector to get
  /// the VectorOffset for AddCombatSkill.
  /// </summary>
  public static void StartCombatSkillVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(4, numElems, 4); }
  /// <summary>
  /// Closes the object and writes or reuses its vtable. The offset goes to a parent table's Add
  /// method, into a vector, or to builder.Finish for GetRootAsMAIL_SHIP_BASE to read.
  /// </summary>
  public static Offset<MAIL_SHIP_BASE> EndMAIL_SHIP_BASE(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<MAIL_SHIP_BASE>(o);
  }
};


}
