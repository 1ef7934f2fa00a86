// Written from its callers, in the form of the generated tables beside it.

namespace Datas
{

using global::System;
using global::FlatBuffers;

/// <summary>
/// Reads and builds one aircraft record with 35 fields in slots 0 to 34, laid out in alphabetical
/// order of name. Each getter looks up its vtable entry and returns the stored value, or 0, 0.0f or
/// null when the field was left out.
/// </summary>
public sealed class AircraftInfoData : Table {
  public static AircraftInfoData GetRootAsAircraftInfoData(ByteBuffer _bb) { return GetRootAsAircraftInfoData(_bb, new AircraftInfoData()); }
  public static AircraftInfoData GetRootAsAircraftInfoData(ByteBuffer _bb, AircraftInfoData obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  /// <summary>
  /// Stores only the position and the buffer, so any getter called afterward reads the bytes as
  /// they are at that moment.
  /// </summary>
  public AircraftInfoData __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  /// <summary>
  /// The vtable entry for slot n sits at 4 + 2n: AircraftPriority, in slot 0, reads __offset(4),
  /// and SpecDurability, in slot 24, reads __offset(52).
  /// </summary>
  public int AircraftPriority { get { int o = __offset(4); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int AircraftRepairNum { get { int o = __offset(6); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int AircraftType { get { int o = __offset(8); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  /// <summary>
  /// The Build resource costs are 64-bit longs read with GetLong, while BuildTime and most other
  /// numbers are 32-bit ints.
  /// </summary>
  public long BuildFood { get { int o = __offset(10); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public long BuildIron { get { int o = __offset(12); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  /// <summary>
  /// BuildItemCount is a float, unlike the int UpgradeItemCount; a value left out reads back as
  /// 0.0f.
  /// </summary>
  public float BuildItemCount { get { int o = __offset(14); return o != 0 ? bb.GetFloat(o + bb_pos) : (float)0.0f; } }
  public int BuildItemKind { get { int o = __offset(16); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public long BuildOil { get { int o = __offset(18); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public long BuildSilver { get { int o = __offset(20); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public int BuildTime { get { int o = __offset(22); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  /// <summary>
  /// Decodes and allocates a new string on every read. GetCodeBytes returns the same bytes
  /// undecoded, or null when Code is absent.
  /// </summary>
  public string Code { get { int o = __offset(24); return o != 0 ? __string(o + bb_pos) : null; } }
  public ArraySegment<byte>? GetCodeBytes() { return __vector_as_arraysegment(24); }
  public int CriticalRatio { get { int o = __offset(26); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int DistanceLimit { get { int o = __offset(28); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public string Distinct { get { int o = __offset(30); return o != 0 ? __string(o + bb_pos) : null; } }
  public ArraySegment<byte>? GetDistinctBytes() { return __vector_as_arraysegment(30); }
  /// <summary>
  /// Grade and Level are 16-bit shorts, so they can only hold values from -32768 to 32767.
  /// </summary>
  public short Grade { get { int o = __offset(32); return o != 0 ? bb.GetShort(o + bb_pos) : (short)0; } }
  /// <summary>
  /// Like Icon and Instruction, this is a string field with its own raw-bytes accessor; each reads
  /// null when absent.
  /// </summary>
  public string GradeColor { get { int o = __offset(34); return o != 0 ? __string(o + bb_pos) : null; } }
  public ArraySegment<byte>? GetGradeColorBytes() { return __vector_as_arraysegment(34); }
  public string Icon { get { int o = __offset(36); return o != 0 ? __string(o + bb_pos) : null; } }
  public ArraySegment<byte>? GetIconBytes() { return __vector_as_arraysegment(36); }
  public string Instruction { get { int o = __offset(38); return o != 0 ? __string(o + bb_pos) : null; } }
  public ArraySegment<byte>? GetInstructionBytes() { return __vector_as_arraysegment(38); }
  /// <summary>
  /// Kind sits in slot 18, in the middle of the alphabetical layout, not in slot 0 as in the AI
  /// tables.
  /// </summary>
  public int Kind { get { int o = __offset(40); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public short Level { get { int o = __offset(42); return o != 0 ? bb.GetShort(o + bb_pos) : (short)0; } }
  public string Name { get { int o = __offset(44); return o != 0 ? __string(o + bb_pos) : null; } }
  public ArraySegment<byte>? GetNameBytes() { return __vector_as_arraysegment(44); }
  public int ProductionBulidingLevel { get { int o = __offset(46); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int RepairingFeesRate { get { int o = __offset(48); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int SpecArmor { get { int o = __offset(50); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int SpecDurability { get { int o = __offset(52); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int SpecFireSpeed { get { int o = __offset(54); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int SpecGunpowerToAircraft { get { int o = __offset(56); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int SpecGunpowerToArmy { get { int o = __offset(58); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int SpecGunpowerToShip { get { int o = __offset(60); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int SpecSpeed { get { int o = __offset(62); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int SpecTurn { get { int o = __offset(64); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int StrikeSuccessRatio { get { int o = __offset(66); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  /// <summary>
  /// Creates a new IntPair on each read; GetUnlockCondition with an existing instance reuses that
  /// instance instead.
  /// </summary>
  public IntPair UnlockCondition { get { return GetUnlockCondition(new IntPair()); } }
  /// <summary>
  /// IntPair is a struct stored inline in the table, so it is read directly at o + bb_pos without
  /// following an offset. It is null when the field was left out.
  /// </summary>
  public IntPair GetUnlockCondition(IntPair obj) { int o = __offset(68); return o != 0 ? obj.__init(o + bb_pos, bb) : null; }
  public int UpgradeItemCount { get { int o = __offset(70); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int UpgradeItemKind { get { int o = __offset(72); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }

  /// <summary>
  /// Reserves 35 vtable slots, and every Add call below uses a slot from 0 to 34.
  /// </summary>
  public static void StartAircraftInfoData(FlatBufferBuilder builder) { builder.StartObject(35); }
  /// <summary>
  /// Apart from the string offsets and the unlock struct, each Add writes a number with a default
  /// of 0, so zero values are not stored and read back as 0 anyway.
  /// </summary>
  public static void AddAircraftPriority(FlatBufferBuilder builder, int aircraftPriority) { builder.AddInt(0, aircraftPriority, 0); }
  public static void AddAircraftRepairNum(FlatBufferBuilder builder, int aircraftRepairNum) { builder.AddInt(1, aircraftRepairNum, 0); }
  public static void AddAircraftType(FlatBufferBuilder builder, int aircraftType) { builder.AddInt(2, aircraftType, 0); }
  /// <summary>
  /// AddLong writes the 8 bytes that the GetLong getter reads. Each Add method's type must match
  /// its getter's, or the getter reads the wrong width.
  /// </summary>
  public static void AddBuildFood(FlatBufferBuilder builder, long buildFood) { builder.AddLong(3, buildFood, 0); }
  public static void AddBuildIron(FlatBufferBuilder builder, long buildIron) { builder.AddLong(4, buildIron, 0); }
  /// <summary>
  /// The default passed is 0.0f, so a zero count is not written and reads back as 0.0f.
  /// </summary>
  public static void AddBuildItemCount(FlatBufferBuilder builder, float buildItemCount) { builder.AddFloat(5, buildItemCount, 0.0f); }
  public static void AddBuildItemKind(FlatBufferBuilder builder, int buildItemKind) { builder.AddInt(6, buildItemKind, 0); }
  public static void AddBuildOil(FlatBufferBuilder builder, long buildOil) { builder.AddLong(7, buildOil, 0); }
  public static void AddBuildSilver(FlatBufferBuilder builder, long buildSilver) { builder.AddLong(8, buildSilver, 0); }
  public static void AddBuildTime(FlatBufferBuilder builder, int buildTime) { builder.AddInt(9, buildTime, 0); }
  /// <summary>
  /// codeOffset, like the other StringOffset arguments, must come from a string created before
  /// StartAircraftInfoData.
  /// </summary>
  public static void AddCode(FlatBufferBuilder builder, StringOffset codeOffset) { builder.AddOffset(10, codeOffset.Value, 0); }
  public static void AddCriticalRatio(FlatBufferBuilder builder, int criticalRatio) { builder.AddInt(11, criticalRatio, 0); }
  public static void AddDistanceLimit(FlatBufferBuilder builder, int distanceLimit) { builder.AddInt(12, distanceLimit, 0); }
  public static void AddDistinct(FlatBufferBuilder builder, StringOffset distinctOffset) { builder.AddOffset(13, distinctOffset.Value, 0); }
  /// <summary>
  /// Written as 2 bytes with AddShort, matching the short Grade getter.
  /// </summary>
  public static void AddGrade(FlatBufferBuilder builder, short grade) { builder.AddShort(14, grade, 0); }
  public static void AddGradeColor(FlatBufferBuilder builder, StringOffset gradeColorOffset) { builder.AddOffset(15, gradeColorOffset.Value, 0); }
  public static void AddIcon(FlatBufferBuilder builder, StringOffset iconOffset) { builder.AddOffset(16, iconOffset.Value, 0); }
  public static void AddInstruction(FlatBufferBuilder builder, StringOffset instructionOffset) { builder.AddOffset(17, instructionOffset.Value, 0); }
  public static void AddKind(FlatBufferBuilder builder, int kind) { builder.AddInt(18, kind, 0); }
  public static void AddLevel(FlatBufferBuilder builder, short level) { builder.AddShort(19, level, 0); }
  public static void AddName(FlatBufferBuilder builder, StringOffset nameOffset) { builder.AddOffset(20, nameOffset.Value, 0); }
  public static void AddProductionBulidingLevel(FlatBufferBuilder builder, int productionBulidingLevel) { builder.AddInt(21, productionBulidingLevel, 0); }
  public static void AddRepairingFeesRate(FlatBufferBuilder builder, int repairingFeesRate) { builder.AddInt(22, repairingFeesRate, 0); }
  public static void AddSpecArmor(FlatBufferBuilder builder, int specArmor) { builder.AddInt(23, specArmor, 0); }
  /// <summary>
  /// Slot 24 is the one SpecDurability reads through __offset(52); if this slot and that vtable
  /// offset differed, the value would go to another field.
  /// </summary>
  public static void AddSpecDurability(FlatBufferBuilder builder, int specDurability) { builder.AddInt(24, specDurability, 0); }
  public static void AddSpecFireSpeed(FlatBufferBuilder builder, int specFireSpeed) { builder.AddInt(25, specFireSpeed, 0); }
  public static void AddSpecGunpowerToAircraft(FlatBufferBuilder builder, int specGunpowerToAircraft) { builder.AddInt(26, specGunpowerToAircraft, 0); }
  public static void AddSpecGunpowerToArmy(FlatBufferBuilder builder, int specGunpowerToArmy) { builder.AddInt(27, specGunpowerToArmy, 0); }
  public static void AddSpecGunpowerToShip(FlatBufferBuilder builder, int specGunpowerToShip) { builder.AddInt(28, specGunpowerToShip, 0); }
  public static void AddSpecSpeed(FlatBufferBuilder builder, int specSpeed) { builder.AddInt(29, specSpeed, 0); }
  public static void AddSpecTurn(FlatBufferBuilder builder, int specTurn) { builder.AddInt(30, specTurn, 0); }
  public static void AddStrikeSuccessRatio(FlatBufferBuilder builder, int strikeSuccessRatio) { builder.AddInt(31, strikeSuccessRatio, 0); }
  /// <summary>
  /// A struct is written inline, so the IntPair must be created immediately before this call, while
  /// the object is open.
  /// </summary>
  public static void AddUnlockCondition(FlatBufferBuilder builder, Offset<IntPair> unlockConditionOffset) { builder.AddStruct(32, unlockConditionOffset.Value, 0); }
  public static void AddUpgradeItemCount(FlatBufferBuilder builder, int upgradeItemCount) { builder.AddInt(33, upgradeItemCount, 0); }
  public static void AddUpgradeItemKind(FlatBufferBuilder builder, int upgradeItemKind) { builder.AddInt(34, upgradeItemKind, 0); }
  /// <summary>
  /// Closes the object opened by StartAircraftInfoData and writes its vtable; the returned offset
  /// is what a list or a Finish call refers to.
  /// </summary>
  public static Offset<AircraftInfoData> EndAircraftInfoData(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<AircraftInfoData>(o);
  }
};


}
