// Written from its callers, in the form of the generated tables beside it.

namespace Datas
{

using global::System;
using global::FlatBuffers;

/// <summary>
/// Table view with 12 slots that holds three kinds of vector. MissileData and SpecialAbility hold
/// offsets to IntList tables, and PassiveBuff holds IntPair structs stored inline. As with
/// ShipInfoData, writers use the Start, Add and End methods.
/// </summary>
public sealed class ShipSkillInfoData : Table {
  public static ShipSkillInfoData GetRootAsShipSkillInfoData(ByteBuffer _bb) { return GetRootAsShipSkillInfoData(_bb, new ShipSkillInfoData()); }
  public static ShipSkillInfoData GetRootAsShipSkillInfoData(ByteBuffer _bb, ShipSkillInfoData obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public ShipSkillInfoData __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public string Desc { get { int o = __offset(4); return o != 0 ? __string(o + bb_pos) : null; } }
  public ArraySegment<byte>? GetDescBytes() { return __vector_as_arraysegment(4); }
  public string DescShort { get { int o = __offset(6); return o != 0 ? __string(o + bb_pos) : null; } }
  public ArraySegment<byte>? GetDescShortBytes() { return __vector_as_arraysegment(6); }
  /// <summary>
  /// Returns 0 for both an absent and an empty vector.
  /// </summary>
  public int MissileDataLength { get { int o = __offset(8); return o != 0 ? __vector_len(o) : 0; } }
  public IntList GetMissileData(int j) { return GetMissileData(new IntList(), j); }
  /// <summary>
  /// Entries are 4-byte offsets to IntList tables, so __indirect follows entry j × 4. A passed-in
  /// obj is re-pointed and returned.
  /// </summary>
  public IntList GetMissileData(IntList obj, int j) { int o = __offset(8); return o != 0 ? obj.__init(__indirect(__vector(o) + j * 4), bb) : null; }
  public int PassiveBuffLength { get { int o = __offset(10); return o != 0 ? __vector_len(o) : 0; } }
  public IntPair GetPassiveBuff(int j) { return GetPassiveBuff(new IntPair(), j); }
  /// <summary>
  /// PassiveBuff stores 8-byte IntPair structs directly in the vector, so element j starts at
  /// vector start + j × 8 with no indirection. For example, j = 2 begins 16 bytes in.
  /// </summary>
  public IntPair GetPassiveBuff(IntPair obj, int j) { int o = __offset(10); return o != 0 ? obj.__init(__vector(o) + j * 8, bb) : null; }
  public int SpecialAbilityLength { get { int o = __offset(12); return o != 0 ? __vector_len(o) : 0; } }
  public IntList GetSpecialAbility(int j) { return GetSpecialAbility(new IntList(), j); }
  /// <summary>
  /// Uses the same offset-to-table layout as MissileData, and the index is not range-checked.
  /// </summary>
  public IntList GetSpecialAbility(IntList obj, int j) { int o = __offset(12); return o != 0 ? obj.__init(__indirect(__vector(o) + j * 4), bb) : null; }
  public string Icon { get { int o = __offset(14); return o != 0 ? __string(o + bb_pos) : null; } }
  public ArraySegment<byte>? GetIconBytes() { return __vector_as_arraysegment(14); }
  public int Index { get { int o = __offset(16); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  /// <summary>
  /// Kind and Type are separate slots, 7 and 11, at entries 18 and 26.
  /// </summary>
  public int Kind { get { int o = __offset(18); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int SkillGaugeCost { get { int o = __offset(20); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int SkillLevel { get { int o = __offset(22); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public string SkillName { get { int o = __offset(24); return o != 0 ? __string(o + bb_pos) : null; } }
  public ArraySegment<byte>? GetSkillNameBytes() { return __vector_as_arraysegment(24); }
  public int Type { get { int o = __offset(26); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }

  /// <summary>
  /// StartObject(12) opens slots 0 to 11. All strings and vectors must already be built before this
  /// call.
  /// </summary>
  public static void StartShipSkillInfoData(FlatBufferBuilder builder) { builder.StartObject(12); }
  public static void AddDesc(FlatBufferBuilder builder, StringOffset descOffset) { builder.AddOffset(0, descOffset.Value, 0); }
  public static void AddDescShort(FlatBufferBuilder builder, StringOffset descShortOffset) { builder.AddOffset(1, descShortOffset.Value, 0); }
  /// <summary>
  /// Both this and the other vector Adds take offsets that must point to vectors ended before
  /// StartShipSkillInfoData.
  /// </summary>
  public static void AddMissileData(FlatBufferBuilder builder, VectorOffset missileDataOffset) { builder.AddOffset(2, missileDataOffset.Value, 0); }
  public static void AddPassiveBuff(FlatBufferBuilder builder, VectorOffset passiveBuffOffset) { builder.AddOffset(3, passiveBuffOffset.Value, 0); }
  public static void AddSpecialAbility(FlatBufferBuilder builder, VectorOffset specialAbilityOffset) { builder.AddOffset(4, specialAbilityOffset.Value, 0); }
  public static void AddIcon(FlatBufferBuilder builder, StringOffset iconOffset) { builder.AddOffset(5, iconOffset.Value, 0); }
  public static void AddIndex(FlatBufferBuilder builder, int index) { builder.AddInt(6, index, 0); }
  public static void AddKind(FlatBufferBuilder builder, int kind) { builder.AddInt(7, kind, 0); }
  public static void AddSkillGaugeCost(FlatBufferBuilder builder, int skillGaugeCost) { builder.AddInt(8, skillGaugeCost, 0); }
  public static void AddSkillLevel(FlatBufferBuilder builder, int skillLevel) { builder.AddInt(9, skillLevel, 0); }
  public static void AddSkillName(FlatBufferBuilder builder, StringOffset skillNameOffset) { builder.AddOffset(10, skillNameOffset.Value, 0); }
  public static void AddType(FlatBufferBuilder builder, int type) { builder.AddInt(11, type, 0); }
  /// <summary>
  /// Each IntList table must be ended before the vector starts. Offsets are pushed last to first.
  /// </summary>
  public static VectorOffset CreateMissileDataVector(FlatBufferBuilder builder, Offset<IntList>[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddOffset(data[i].Value); return builder.EndVector(); }
  public static void StartMissileDataVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(4, numElems, 4); }
  /// <summary>
  /// There is no Create helper for PassiveBuff. The caller starts an 8-byte-element vector with
  /// 4-byte alignment, writes numElems IntPair structs from last to first, and then calls
  /// builder.EndVector().
  /// </summary>
  public static void StartPassiveBuffVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(8, numElems, 4); }
  /// <summary>
  /// Same pattern as CreateMissileDataVector, for the slot-4 field.
  /// </summary>
  public static VectorOffset CreateSpecialAbilityVector(FlatBufferBuilder builder, Offset<IntList>[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddOffset(data[i].Value); return builder.EndVector(); }
  public static void StartSpecialAbilityVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(4, numElems, 4); }
  /// <summary>
  /// Returns the offset that goes into the array for ShipSkillInfoDatas.CreateShipSkillInfosVector.
  /// </summary>
  public static Offset<ShipSkillInfoData> EndShipSkillInfoData(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<ShipSkillInfoData>(o);
  }
};


}
