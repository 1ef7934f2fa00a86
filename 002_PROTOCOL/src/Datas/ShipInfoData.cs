// Written from its callers, in the form of the generated tables beside it.

namespace Datas
{

using global::System;
using global::FlatBuffers;

/// <summary>
/// Read-only view over one table with 39 field slots. There is no all-in-one Create method here, so
/// a writer calls StartShipInfoData, then the Add methods it needs, then EndShipInfoData.
/// </summary>
public sealed class ShipInfoData : Table {
  public static ShipInfoData GetRootAsShipInfoData(ByteBuffer _bb) { return GetRootAsShipInfoData(_bb, new ShipInfoData()); }
  /// <summary>
  /// Finds the table the same way as the other root readers: the offset stored at Position, plus
  /// Position.
  /// </summary>
  public static ShipInfoData GetRootAsShipInfoData(ByteBuffer _bb, ShipInfoData obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public ShipInfoData __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  /// <summary>
  /// BuildFood is slot 0, so its vtable entry is 4. Every getter here uses entry 4 + 2 × slot,
  /// matching the slot in its Add method; for example, UpgradeMaxLv is slot 38 and entry 80. If one
  /// side changes without the other, a reader sees another field's bytes.
  /// </summary>
  public long BuildFood { get { int o = __offset(4); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public long BuildIron { get { int o = __offset(6); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public long BuildOil { get { int o = __offset(8); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public int BuildRepairingFeesRate { get { int o = __offset(10); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public long BuildSilver { get { int o = __offset(12); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public long BuildTime { get { int o = __offset(14); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  /// <summary>
  /// The getter decodes the UTF-8 bytes on each access. GetDistinctBytes returns the same bytes
  /// undecoded, and null when the field is absent.
  /// </summary>
  public string Distinct { get { int o = __offset(16); return o != 0 ? __string(o + bb_pos) : null; } }
  public ArraySegment<byte>? GetDistinctBytes() { return __vector_as_arraysegment(16); }
  public int SpecActiveSkillIndexLength { get { int o = __offset(18); return o != 0 ? __vector_len(o) : 0; } }
  /// <summary>
  /// The index is not checked against SpecActiveSkillIndexLength. Element j is the int at vector
  /// start + j × 4.
  /// </summary>
  public int GetSpecActiveSkillIndex(int j) { int o = __offset(18); return o != 0 ? bb.GetInt(__vector(o) + j * 4) : (int)0; }
  public ArraySegment<byte>? GetSpecActiveSkillIndexBytes() { return __vector_as_arraysegment(18); }
  public int UpgradeKindLength { get { int o = __offset(20); return o != 0 ? __vector_len(o) : 0; } }
  /// <summary>
  /// Same layout as the other int vectors: 4-byte elements with no indirection, and the index is
  /// not range-checked.
  /// </summary>
  public int GetUpgradeKind(int j) { int o = __offset(20); return o != 0 ? bb.GetInt(__vector(o) + j * 4) : (int)0; }
  public ArraySegment<byte>? GetUpgradeKindBytes() { return __vector_as_arraysegment(20); }
  public string Icon { get { int o = __offset(22); return o != 0 ? __string(o + bb_pos) : null; } }
  public ArraySegment<byte>? GetIconBytes() { return __vector_as_arraysegment(22); }
  public string Instruction { get { int o = __offset(24); return o != 0 ? __string(o + bb_pos) : null; } }
  public ArraySegment<byte>? GetInstructionBytes() { return __vector_as_arraysegment(24); }
  public int Kind { get { int o = __offset(26); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int ModelIndex { get { int o = __offset(28); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public string Name { get { int o = __offset(30); return o != 0 ? __string(o + bb_pos) : null; } }
  public ArraySegment<byte>? GetNameBytes() { return __vector_as_arraysegment(30); }
  public int ShipAttackSkillGaugeRatio { get { int o = __offset(32); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  /// <summary>
  /// Reads 8 bytes. An absent ratio reads as 0.0, so any product taken with it is 0 when the field
  /// was not written.
  /// </summary>
  public double ShipDecommissionDurabilityPointRatio { get { int o = __offset(34); return o != 0 ? bb.GetDouble(o + bb_pos) : (double)0.0; } }
  public double ShipDecommissionUpgradePointRatio { get { int o = __offset(36); return o != 0 ? bb.GetDouble(o + bb_pos) : (double)0.0; } }
  public int SpecAccuracy { get { int o = __offset(38); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int SpecAddEnchantPoint { get { int o = __offset(40); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  /// <summary>
  /// SpecAmry and SpecArmor are distinct slots, 19 and 20, at entries 42 and 44. A reader of one
  /// never sees the other.
  /// </summary>
  public int SpecAmry { get { int o = __offset(42); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int SpecArmor { get { int o = __offset(44); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int SpecAutoRecoveryRate { get { int o = __offset(46); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int SpecCannonCount { get { int o = __offset(48); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int SpecCriticalAttackRate { get { int o = __offset(50); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int SpecDurability { get { int o = __offset(52); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int SpecEnchantPoint { get { int o = __offset(54); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int SpecFireSpeed { get { int o = __offset(56); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int SpecGatherSpeed { get { int o = __offset(58); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int SpecGunpowder { get { int o = __offset(60); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int SpecGunpowerToAircraft { get { int o = __offset(62); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int SpecGunpowerToShip { get { int o = __offset(64); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int SpecGunpowerToTroop { get { int o = __offset(66); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int SpecMaxloadge { get { int o = __offset(68); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int SpecSpeed { get { int o = __offset(70); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int SpecTurn { get { int o = __offset(72); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  /// <summary>
  /// Type is slot 35, entry 74.
  /// </summary>
  public int Type { get { int o = __offset(74); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int UnitClass { get { int o = __offset(76); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  /// <summary>
  /// Allocates a new IntPair on each access. It reads null, not a zero pair, when the struct was
  /// never written.
  /// </summary>
  public IntPair UnlockCondition { get { return GetUnlockCondition(new IntPair()); } }
  /// <summary>
  /// Structs live inline in the table, so the view starts at o + bb_pos with no __indirect.
  /// </summary>
  public IntPair GetUnlockCondition(IntPair obj) { int o = __offset(78); return o != 0 ? obj.__init(o + bb_pos, bb) : null; }
  public int UpgradeMaxLv { get { int o = __offset(80); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }

  /// <summary>
  /// StartObject(39) opens a table with slots 0 to 38, which matches the slot numbers used by the
  /// Add methods below.
  /// </summary>
  public static void StartShipInfoData(FlatBufferBuilder builder) { builder.StartObject(39); }
  /// <summary>
  /// A value equal to the default 0 is not written unless the builder forces defaults; the reader
  /// returns 0 either way.
  /// </summary>
  public static void AddBuildFood(FlatBufferBuilder builder, long buildFood) { builder.AddLong(0, buildFood, 0); }
  public static void AddBuildIron(FlatBufferBuilder builder, long buildIron) { builder.AddLong(1, buildIron, 0); }
  public static void AddBuildOil(FlatBufferBuilder builder, long buildOil) { builder.AddLong(2, buildOil, 0); }
  public static void AddBuildRepairingFeesRate(FlatBufferBuilder builder, int buildRepairingFeesRate) { builder.AddInt(3, buildRepairingFeesRate, 0); }
  public static void AddBuildSilver(FlatBufferBuilder builder, long buildSilver) { builder.AddLong(4, buildSilver, 0); }
  public static void AddBuildTime(FlatBufferBuilder builder, long buildTime) { builder.AddLong(5, buildTime, 0); }
  /// <summary>
  /// The offset must come from a string created before StartShipInfoData, since nothing can be
  /// built while this table is open.
  /// </summary>
  public static void AddDistinct(FlatBufferBuilder builder, StringOffset distinctOffset) { builder.AddOffset(6, distinctOffset.Value, 0); }
  public static void AddSpecActiveSkillIndex(FlatBufferBuilder builder, VectorOffset specActiveSkillIndexOffset) { builder.AddOffset(7, specActiveSkillIndexOffset.Value, 0); }
  public static void AddUpgradeKind(FlatBufferBuilder builder, VectorOffset upgradeKindOffset) { builder.AddOffset(8, upgradeKindOffset.Value, 0); }
  public static void AddIcon(FlatBufferBuilder builder, StringOffset iconOffset) { builder.AddOffset(9, iconOffset.Value, 0); }
  public static void AddInstruction(FlatBufferBuilder builder, StringOffset instructionOffset) { builder.AddOffset(10, instructionOffset.Value, 0); }
  public static void AddKind(FlatBufferBuilder builder, int kind) { builder.AddInt(11, kind, 0); }
  public static void AddModelIndex(FlatBufferBuilder builder, int modelIndex) { builder.AddInt(12, modelIndex, 0); }
  public static void AddName(FlatBufferBuilder builder, StringOffset nameOffset) { builder.AddOffset(13, nameOffset.Value, 0); }
  public static void AddShipAttackSkillGaugeRatio(FlatBufferBuilder builder, int shipAttackSkillGaugeRatio) { builder.AddInt(14, shipAttackSkillGaugeRatio, 0); }
  /// <summary>
  /// The default here is 0.0. A ratio of exactly 0.0 is left out of the buffer and reads back the
  /// same.
  /// </summary>
  public static void AddShipDecommissionDurabilityPointRatio(FlatBufferBuilder builder, double shipDecommissionDurabilityPointRatio) { builder.AddDouble(15, shipDecommissionDurabilityPointRatio, 0.0); }
  public static void AddShipDecommissionUpgradePointRatio(FlatBufferBuilder builder, double shipDecommissionUpgradePointRatio) { builder.AddDouble(16, shipDecommissionUpgradePointRatio, 0.0); }
  public static void AddSpecAccuracy(FlatBufferBuilder builder, int specAccuracy) { builder.AddInt(17, specAccuracy, 0); }
  public static void AddSpecAddEnchantPoint(FlatBufferBuilder builder, int specAddEnchantPoint) { builder.AddInt(18, specAddEnchantPoint, 0); }
  public static void AddSpecAmry(FlatBufferBuilder builder, int specAmry) { builder.AddInt(19, specAmry, 0); }
  public static void AddSpecArmor(FlatBufferBuilder builder, int specArmor) { builder.AddInt(20, specArmor, 0); }
  public static void AddSpecAutoRecoveryRate(FlatBufferBuilder builder, int specAutoRecoveryRate) { builder.AddInt(21, specAutoRecoveryRate, 0); }
  public static void AddSpecCannonCount(FlatBufferBuilder builder, int specCannonCount) { builder.AddInt(22, specCannonCount, 0); }
  public static void AddSpecCriticalAttackRate(FlatBufferBuilder builder, int specCriticalAttackRate) { builder.AddInt(23, specCriticalAttackRate, 0); }
  public static void AddSpecDurability(FlatBufferBuilder builder, int specDurability) { builder.AddInt(24, specDurability, 0); }
  public static void AddSpecEnchantPoint(FlatBufferBuilder builder, int specEnchantPoint) { builder.AddInt(25, specEnchantPoint, 0); }
  public static void AddSpecFireSpeed(FlatBufferBuilder builder, int specFireSpeed) { builder.AddInt(26, specFireSpeed, 0); }
  public static void AddSpecGatherSpeed(FlatBufferBuilder builder, int specGatherSpeed) { builder.AddInt(27, specGatherSpeed, 0); }
  public static void AddSpecGunpowder(FlatBufferBuilder builder, int specGunpowder) { builder.AddInt(28, specGunpowder, 0); }
  public static void AddSpecGunpowerToAircraft(FlatBufferBuilder builder, int specGunpowerToAircraft) { builder.AddInt(29, specGunpowerToAircraft, 0); }
  public static void AddSpecGunpowerToShip(FlatBufferBuilder builder, int specGunpowerToShip) { builder.AddInt(30, specGunpowerToShip, 0); }
  public static void AddSpecGunpowerToTroop(FlatBufferBuilder builder, int specGunpowerToTroop) { builder.AddInt(31, specGunpowerToTroop, 0); }
  public static void AddSpecMaxloadge(FlatBufferBuilder builder, int specMaxloadge) { builder.AddInt(32, specMaxloadge, 0); }
  public static void AddSpecSpeed(FlatBufferBuilder builder, int specSpeed) { builder.AddInt(33, specSpeed, 0); }
  public static void AddSpecTurn(FlatBufferBuilder builder, int specTurn) { builder.AddInt(34, specTurn, 0); }
  public static void AddType(FlatBufferBuilder builder, int type) { builder.AddInt(35, type, 0); }
  public static void AddUnitClass(FlatBufferBuilder builder, int unitClass) { builder.AddInt(36, unitClass, 0); }
  /// <summary>
  /// AddStruct requires the struct to be serialized inline. The caller must build the IntPair
  /// immediately before this call, while the table is open; otherwise the builder throws because
  /// the offset is not the current one.
  /// </summary>
  public static void AddUnlockCondition(FlatBufferBuilder builder, Offset<IntPair> unlockConditionOffset) { builder.AddStruct(37, unlockConditionOffset.Value, 0); }
  public static void AddUpgradeMaxLv(FlatBufferBuilder builder, int upgradeMaxLv) { builder.AddInt(38, upgradeMaxLv, 0); }
  /// <summary>
  /// Ints are pushed last to first because the builder grows backwards, so element 0 of the
  /// finished vector is data[0].
  /// </summary>
  public static VectorOffset CreateSpecActiveSkillIndexVector(FlatBufferBuilder builder, int[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddInt(data[i]); return builder.EndVector(); }
  /// <summary>
  /// Manual path: push numElems ints in reverse order, then call builder.EndVector().
  /// </summary>
  public static void StartSpecActiveSkillIndexVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(4, numElems, 4); }
  public static VectorOffset CreateUpgradeKindVector(FlatBufferBuilder builder, int[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddInt(data[i]); return builder.EndVector(); }
  public static void StartUpgradeKindVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(4, numElems, 4); }
  /// <summary>
  /// Returns the offset that goes into the array passed to ShipInfoDatas.CreateShipInfosVector.
  /// </summary>
  public static Offset<ShipInfoData> EndShipInfoData(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<ShipInfoData>(o);
  }
};


}
