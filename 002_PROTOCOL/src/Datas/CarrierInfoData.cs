// Written from its callers, in the form of the generated tables beside it.

namespace Datas
{

using global::System;
using global::FlatBuffers;

/// <summary>
/// A table of 30 slots (0 to 29) holding an int vector, four strings, ints, doubles and five inline
/// IntPair structs. Each field is read at vtable offset 4 + 2 × slot and written by the Add method
/// with the same slot number.
/// </summary>
public sealed class CarrierInfoData : Table {
  public static CarrierInfoData GetRootAsCarrierInfoData(ByteBuffer _bb) { return GetRootAsCarrierInfoData(_bb, new CarrierInfoData()); }
  /// <summary>
  /// Passing an existing obj re-points it at the root instead of allocating; the one-argument
  /// overload above allocates a new instance on every call.
  /// </summary>
  public static CarrierInfoData GetRootAsCarrierInfoData(ByteBuffer _bb, CarrierInfoData obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public CarrierInfoData __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public int BuffKindLength { get { int o = __offset(4); return o != 0 ? __vector_len(o) : 0; } }
  /// <summary>
  /// BuffKind is an inline int vector, so element j is read at the vector start + j * 4 with no
  /// indirection; for example, j = 3 is at +12. An absent vector and a stored 0 both give 0.
  /// </summary>
  public int GetBuffKind(int j) { int o = __offset(4); return o != 0 ? bb.GetInt(__vector(o) + j * 4) : (int)0; }
  public ArraySegment<byte>? GetBuffKindBytes() { return __vector_as_arraysegment(4); }
  public int CarrierImage { get { int o = __offset(6); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int CarrierInterceptionMissileRatio { get { int o = __offset(8); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  /// <summary>
  /// Distinct, Icon, Instruction and Name are strings in slots 3, 7, 8 and 11. Each returns null
  /// when absent and has a matching Get...Bytes method that gives the raw UTF-8 bytes.
  /// </summary>
  public string Distinct { get { int o = __offset(10); return o != 0 ? __string(o + bb_pos) : null; } }
  public ArraySegment<byte>? GetDistinctBytes() { return __vector_as_arraysegment(10); }
  public int ExtraRepairCostRate { get { int o = __offset(12); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int Grade { get { int o = __offset(14); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int Group { get { int o = __offset(16); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public string Icon { get { int o = __offset(18); return o != 0 ? __string(o + bb_pos) : null; } }
  public ArraySegment<byte>? GetIconBytes() { return __vector_as_arraysegment(18); }
  public string Instruction { get { int o = __offset(20); return o != 0 ? __string(o + bb_pos) : null; } }
  public ArraySegment<byte>? GetInstructionBytes() { return __vector_as_arraysegment(20); }
  public int Kind { get { int o = __offset(22); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int Level { get { int o = __offset(24); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public string Name { get { int o = __offset(26); return o != 0 ? __string(o + bb_pos) : null; } }
  public ArraySegment<byte>? GetNameBytes() { return __vector_as_arraysegment(26); }
  public int ProductionBulidingLevel { get { int o = __offset(28); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  /// <summary>
  /// Doubles take 8 bytes. Slot 13, (30 - 4) / 2, matches AddRepairingFeesRate.
  /// </summary>
  public double RepairingFeesRate { get { int o = __offset(30); return o != 0 ? bb.GetDouble(o + bb_pos) : (double)0.0; } }
  public int SpecAircraftRange { get { int o = __offset(32); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public double SpecArmour { get { int o = __offset(34); return o != 0 ? bb.GetDouble(o + bb_pos) : (double)0.0; } }
  public int SpecArmyCapacity { get { int o = __offset(36); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int SpecArmyRepairCapacity { get { int o = __offset(38); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int SpecDurability { get { int o = __offset(40); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int SpecSelfRepairPenalty { get { int o = __offset(42); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int SpecShipCapacity { get { int o = __offset(44); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public double SpecSpeed { get { int o = __offset(46); return o != 0 ? bb.GetDouble(o + bb_pos) : (double)0.0; } }
  public int SpecSquadronCapacity { get { int o = __offset(48); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int Type { get { int o = __offset(50); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  /// <summary>
  /// Each UpgradeItem property allocates a new IntPair on every read. In a loop, call the Get
  /// overload with a reused IntPair instead.
  /// </summary>
  public IntPair UpgradeItem1 { get { return GetUpgradeItem1(new IntPair()); } }
  /// <summary>
  /// The struct is stored inline in the table, so obj is initialised at the slot's own position, o
  /// + bb_pos, without following an offset. The result is null when the slot is absent.
  /// </summary>
  public IntPair GetUpgradeItem1(IntPair obj) { int o = __offset(52); return o != 0 ? obj.__init(o + bb_pos, bb) : null; }
  public IntPair UpgradeItem2 { get { return GetUpgradeItem2(new IntPair()); } }
  public IntPair GetUpgradeItem2(IntPair obj) { int o = __offset(54); return o != 0 ? obj.__init(o + bb_pos, bb) : null; }
  public IntPair UpgradeItem3 { get { return GetUpgradeItem3(new IntPair()); } }
  public IntPair GetUpgradeItem3(IntPair obj) { int o = __offset(56); return o != 0 ? obj.__init(o + bb_pos, bb) : null; }
  public IntPair UpgradeItem4 { get { return GetUpgradeItem4(new IntPair()); } }
  public IntPair GetUpgradeItem4(IntPair obj) { int o = __offset(58); return o != 0 ? obj.__init(o + bb_pos, bb) : null; }
  public IntPair UpgradeItem5 { get { return GetUpgradeItem5(new IntPair()); } }
  public IntPair GetUpgradeItem5(IntPair obj) { int o = __offset(60); return o != 0 ? obj.__init(o + bb_pos, bb) : null; }
  /// <summary>
  /// Slot 29, (62 - 4) / 2, is the last slot. It matches AddUpgradeTime and the 30 passed to
  /// StartObject.
  /// </summary>
  public double UpgradeTime { get { int o = __offset(62); return o != 0 ? bb.GetDouble(o + bb_pos) : (double)0.0; } }

  /// <summary>
  /// Makes room for 30 slots. Strings and the BuffKind vector must be created before this call,
  /// because the builder rejects nested construction while a table is open.
  /// </summary>
  public static void StartCarrierInfoData(FlatBufferBuilder builder) { builder.StartObject(30); }
  /// <summary>
  /// The vector offset comes either from CreateBuffKindVector or from StartBuffKindVector followed
  /// by the builder's EndVector, built before StartCarrierInfoData.
  /// </summary>
  public static void AddBuffKind(FlatBufferBuilder builder, VectorOffset buffKindOffset) { builder.AddOffset(0, buffKindOffset.Value, 0); }
  public static void AddCarrierImage(FlatBufferBuilder builder, int carrierImage) { builder.AddInt(1, carrierImage, 0); }
  public static void AddCarrierInterceptionMissileRatio(FlatBufferBuilder builder, int carrierInterceptionMissileRatio) { builder.AddInt(2, carrierInterceptionMissileRatio, 0); }
  public static void AddDistinct(FlatBufferBuilder builder, StringOffset distinctOffset) { builder.AddOffset(3, distinctOffset.Value, 0); }
  public static void AddExtraRepairCostRate(FlatBufferBuilder builder, int extraRepairCostRate) { builder.AddInt(4, extraRepairCostRate, 0); }
  public static void AddGrade(FlatBufferBuilder builder, int grade) { builder.AddInt(5, grade, 0); }
  public static void AddGroup(FlatBufferBuilder builder, int group) { builder.AddInt(6, group, 0); }
  public static void AddIcon(FlatBufferBuilder builder, StringOffset iconOffset) { builder.AddOffset(7, iconOffset.Value, 0); }
  public static void AddInstruction(FlatBufferBuilder builder, StringOffset instructionOffset) { builder.AddOffset(8, instructionOffset.Value, 0); }
  public static void AddKind(FlatBufferBuilder builder, int kind) { builder.AddInt(9, kind, 0); }
  public static void AddLevel(FlatBufferBuilder builder, int level) { builder.AddInt(10, level, 0); }
  public static void AddName(FlatBufferBuilder builder, StringOffset nameOffset) { builder.AddOffset(11, nameOffset.Value, 0); }
  public static void AddProductionBulidingLevel(FlatBufferBuilder builder, int productionBulidingLevel) { builder.AddInt(12, productionBulidingLevel, 0); }
  /// <summary>
  /// AddDouble omits the field when the value equals 0.0 and defaults are not forced.
  /// RepairingFeesRate then reads back as 0.0 through the missing-slot path.
  /// </summary>
  public static void AddRepairingFeesRate(FlatBufferBuilder builder, double repairingFeesRate) { builder.AddDouble(13, repairingFeesRate, 0.0); }
  public static void AddSpecAircraftRange(FlatBufferBuilder builder, int specAircraftRange) { builder.AddInt(14, specAircraftRange, 0); }
  public static void AddSpecArmour(FlatBufferBuilder builder, double specArmour) { builder.AddDouble(15, specArmour, 0.0); }
  public static void AddSpecArmyCapacity(FlatBufferBuilder builder, int specArmyCapacity) { builder.AddInt(16, specArmyCapacity, 0); }
  public static void AddSpecArmyRepairCapacity(FlatBufferBuilder builder, int specArmyRepairCapacity) { builder.AddInt(17, specArmyRepairCapacity, 0); }
  public static void AddSpecDurability(FlatBufferBuilder builder, int specDurability) { builder.AddInt(18, specDurability, 0); }
  public static void AddSpecSelfRepairPenalty(FlatBufferBuilder builder, int specSelfRepairPenalty) { builder.AddInt(19, specSelfRepairPenalty, 0); }
  public static void AddSpecShipCapacity(FlatBufferBuilder builder, int specShipCapacity) { builder.AddInt(20, specShipCapacity, 0); }
  public static void AddSpecSpeed(FlatBufferBuilder builder, double specSpeed) { builder.AddDouble(21, specSpeed, 0.0); }
  public static void AddSpecSquadronCapacity(FlatBufferBuilder builder, int specSquadronCapacity) { builder.AddInt(22, specSquadronCapacity, 0); }
  public static void AddType(FlatBufferBuilder builder, int type) { builder.AddInt(23, type, 0); }
  /// <summary>
  /// Unlike the other Add methods, this one takes a struct just written with the builder. Structs
  /// live inline, so the IntPair must be created immediately before AddStruct, after
  /// StartCarrierInfoData. A default offset of 0 leaves the slot absent, and UpgradeItem1 then
  /// returns null.
  /// </summary>
  public static void AddUpgradeItem1(FlatBufferBuilder builder, Offset<IntPair> upgradeItem1Offset) { builder.AddStruct(24, upgradeItem1Offset.Value, 0); }
  /// <summary>
  /// The same inline rule holds for UpgradeItem2 to UpgradeItem5 in slots 25 to 28: create each
  /// IntPair and add it before writing anything else.
  /// </summary>
  public static void AddUpgradeItem2(FlatBufferBuilder builder, Offset<IntPair> upgradeItem2Offset) { builder.AddStruct(25, upgradeItem2Offset.Value, 0); }
  public static void AddUpgradeItem3(FlatBufferBuilder builder, Offset<IntPair> upgradeItem3Offset) { builder.AddStruct(26, upgradeItem3Offset.Value, 0); }
  public static void AddUpgradeItem4(FlatBufferBuilder builder, Offset<IntPair> upgradeItem4Offset) { builder.AddStruct(27, upgradeItem4Offset.Value, 0); }
  public static void AddUpgradeItem5(FlatBufferBuilder builder, Offset<IntPair> upgradeItem5Offset) { builder.AddStruct(28, upgradeItem5Offset.Value, 0); }
  public static void AddUpgradeTime(FlatBufferBuilder builder, double upgradeTime) { builder.AddDouble(29, upgradeTime, 0.0); }
  /// <summary>
  /// Ints go in last to first so that the vector reads back in array order. An empty array gives a
  /// zero-length vector, and BuffKindLength then reads 0.
  /// </summary>
  public static VectorOffset CreateBuffKindVector(FlatBufferBuilder builder, int[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddInt(data[i]); return builder.EndVector(); }
  /// <summary>
  /// After this call, the caller adds exactly numElems ints with the builder, last element first,
  /// and then calls EndVector.
  /// </summary>
  public static void StartBuffKindVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(4, numElems, 4); }
  public static Offset<CarrierInfoData> EndCarrierInfoData(FlatBufferBuilder builder) {
    // EndObject writes the vtable for the slots added since StartCarrierInfoData and returns the
    // table's offset in the builder, wrapped here as a typed Offset.
    int o = builder.EndObject();
    return new Offset<CarrierInfoData>(o);
  }
};


}
