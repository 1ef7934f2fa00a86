// Written from its callers, in the form of the generated tables beside it.

namespace Datas
{

using global::System;
using global::FlatBuffers;

/// <summary>
/// A table of 26 slots holding scalar costs and values, three vectors and three strings. Each field
/// is read at vtable offset 4 + 2 × slot, so the readers and the Add methods below must keep the
/// same slot numbers.
/// </summary>
public sealed class BuildingInfoData : Table {
  public static BuildingInfoData GetRootAsBuildingInfoData(ByteBuffer _bb) { return GetRootAsBuildingInfoData(_bb, new BuildingInfoData()); }
  /// <summary>
  /// Only meaningful on a buffer whose root was written as a BuildingInfoData. It reads whatever
  /// root offset sits at Position without checking the type.
  /// </summary>
  public static BuildingInfoData GetRootAsBuildingInfoData(ByteBuffer _bb, BuildingInfoData obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public BuildingInfoData __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  /// <summary>
  /// Each scalar getter asks the vtable for its slot. __offset returns 0 when the slot is absent,
  /// and the getter then returns the default 0, so a stored 0 and a missing field read the same.
  /// </summary>
  public int BattlePower { get { int o = __offset(4); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int BuildFood { get { int o = __offset(6); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int BuildIron { get { int o = __offset(8); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int BuildItem { get { int o = __offset(10); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int BuildItemCount { get { int o = __offset(12); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int BuildOil { get { int o = __offset(14); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int BuildSilver { get { int o = __offset(16); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  /// <summary>
  /// Vtable offset 18 is slot (18 - 4) / 2 = 7, the slot AddBuildTime writes. The value is an
  /// 8-byte double read at the field's position.
  /// </summary>
  public double BuildTime { get { int o = __offset(18); return o != 0 ? bb.GetDouble(o + bb_pos) : (double)0.0; } }
  public int DeclineType { get { int o = __offset(20); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int Discount { get { int o = __offset(22); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int OtherPossessionLimitLength { get { int o = __offset(24); return o != 0 ? __vector_len(o) : 0; } }
  public IntPair GetOtherPossessionLimit(int j) { return GetOtherPossessionLimit(new IntPair(), j); }
  /// <summary>
  /// IntPair elements are stored inline at 8 bytes each with no indirection, so element j sits at
  /// the vector start plus j * 8; for example, j = 2 is at +16. Keep j below
  /// OtherPossessionLimitLength, because the index is used directly to compute the address.
  /// </summary>
  public IntPair GetOtherPossessionLimit(IntPair obj, int j) { int o = __offset(24); return o != 0 ? obj.__init(__vector(o) + j * 8, bb) : null; }
  public int ReqKindLevelLength { get { int o = __offset(26); return o != 0 ? __vector_len(o) : 0; } }
  public IntPair GetReqKindLevel(int j) { return GetReqKindLevel(new IntPair(), j); }
  public IntPair GetReqKindLevel(IntPair obj, int j) { int o = __offset(26); return o != 0 ? obj.__init(__vector(o) + j * 8, bb) : null; }
  public int WorkShopSlotLength { get { int o = __offset(28); return o != 0 ? __vector_len(o) : 0; } }
  /// <summary>
  /// Returns 0 both when the vector is absent and when the stored element is 0. Check
  /// WorkShopSlotLength first to tell the two apart, and keep j within it.
  /// </summary>
  public int GetWorkShopSlot(int j) { int o = __offset(28); return o != 0 ? bb.GetInt(__vector(o) + j * 4) : (int)0; }
  /// <summary>
  /// Gives the raw bytes of the int vector, 4 per element, or null when the vector is absent.
  /// </summary>
  public ArraySegment<byte>? GetWorkShopSlotBytes() { return __vector_as_arraysegment(28); }
  public int Kind { get { int o = __offset(30); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int Level { get { int o = __offset(32); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  /// <summary>
  /// Strings are reached through an offset stored in the slot and decoded from UTF-8. Null means
  /// the field was never added, unlike the scalar getters, which fall back to 0.
  /// </summary>
  public string Name { get { int o = __offset(34); return o != 0 ? __string(o + bb_pos) : null; } }
  public ArraySegment<byte>? GetNameBytes() { return __vector_as_arraysegment(34); }
  public int PossessionLimit { get { int o = __offset(36); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  /// <summary>
  /// Tilte reads slot 17, (38 - 4) / 2, which is the slot AddTilte writes.
  /// </summary>
  public string Tilte { get { int o = __offset(38); return o != 0 ? __string(o + bb_pos) : null; } }
  public ArraySegment<byte>? GetTilteBytes() { return __vector_as_arraysegment(38); }
  /// <summary>
  /// Value0 to Value6 occupy the consecutive slots 18 to 24 as 4-byte floats that default to 0.0f.
  /// </summary>
  public float Value0 { get { int o = __offset(40); return o != 0 ? bb.GetFloat(o + bb_pos) : (float)0.0f; } }
  public float Value1 { get { int o = __offset(42); return o != 0 ? bb.GetFloat(o + bb_pos) : (float)0.0f; } }
  public float Value2 { get { int o = __offset(44); return o != 0 ? bb.GetFloat(o + bb_pos) : (float)0.0f; } }
  public float Value3 { get { int o = __offset(46); return o != 0 ? bb.GetFloat(o + bb_pos) : (float)0.0f; } }
  public float Value4 { get { int o = __offset(48); return o != 0 ? bb.GetFloat(o + bb_pos) : (float)0.0f; } }
  public float Value5 { get { int o = __offset(50); return o != 0 ? bb.GetFloat(o + bb_pos) : (float)0.0f; } }
  public float Value6 { get { int o = __offset(52); return o != 0 ? bb.GetFloat(o + bb_pos) : (float)0.0f; } }
  public string VipLevelMark { get { int o = __offset(54); return o != 0 ? __string(o + bb_pos) : null; } }
  public ArraySegment<byte>? GetVipLevelMarkBytes() { return __vector_as_arraysegment(54); }

  /// <summary>
  /// Opens a table with room for 26 slots (0 to 25). Every string and vector must already be built,
  /// and EndBuildingInfoData must close this table before another object starts.
  /// </summary>
  public static void StartBuildingInfoData(FlatBufferBuilder builder) { builder.StartObject(26); }
  /// <summary>
  /// AddInt skips writing when the value equals the default 0, unless the builder forces defaults.
  /// This keeps the table small, and the value still reads back as 0.
  /// </summary>
  public static void AddBattlePower(FlatBufferBuilder builder, int battlePower) { builder.AddInt(0, battlePower, 0); }
  public static void AddBuildFood(FlatBufferBuilder builder, int buildFood) { builder.AddInt(1, buildFood, 0); }
  public static void AddBuildIron(FlatBufferBuilder builder, int buildIron) { builder.AddInt(2, buildIron, 0); }
  public static void AddBuildItem(FlatBufferBuilder builder, int buildItem) { builder.AddInt(3, buildItem, 0); }
  public static void AddBuildItemCount(FlatBufferBuilder builder, int buildItemCount) { builder.AddInt(4, buildItemCount, 0); }
  public static void AddBuildOil(FlatBufferBuilder builder, int buildOil) { builder.AddInt(5, buildOil, 0); }
  public static void AddBuildSilver(FlatBufferBuilder builder, int buildSilver) { builder.AddInt(6, buildSilver, 0); }
  public static void AddBuildTime(FlatBufferBuilder builder, double buildTime) { builder.AddDouble(7, buildTime, 0.0); }
  public static void AddDeclineType(FlatBufferBuilder builder, int declineType) { builder.AddInt(8, declineType, 0); }
  public static void AddDiscount(FlatBufferBuilder builder, int discount) { builder.AddInt(9, discount, 0); }
  /// <summary>
  /// The three vector slots and three string slots take offsets the builder returned earlier. A
  /// default offset of 0 writes nothing, because 0 is also the default passed here.
  /// </summary>
  public static void AddOtherPossessionLimit(FlatBufferBuilder builder, VectorOffset otherPossessionLimitOffset) { builder.AddOffset(10, otherPossessionLimitOffset.Value, 0); }
  public static void AddReqKindLevel(FlatBufferBuilder builder, VectorOffset reqKindLevelOffset) { builder.AddOffset(11, reqKindLevelOffset.Value, 0); }
  public static void AddWorkShopSlot(FlatBufferBuilder builder, VectorOffset workShopSlotOffset) { builder.AddOffset(12, workShopSlotOffset.Value, 0); }
  public static void AddKind(FlatBufferBuilder builder, int kind) { builder.AddInt(13, kind, 0); }
  public static void AddLevel(FlatBufferBuilder builder, int level) { builder.AddInt(14, level, 0); }
  public static void AddName(FlatBufferBuilder builder, StringOffset nameOffset) { builder.AddOffset(15, nameOffset.Value, 0); }
  public static void AddPossessionLimit(FlatBufferBuilder builder, int possessionLimit) { builder.AddInt(16, possessionLimit, 0); }
  public static void AddTilte(FlatBufferBuilder builder, StringOffset tilteOffset) { builder.AddOffset(17, tilteOffset.Value, 0); }
  public static void AddValue0(FlatBufferBuilder builder, float value0) { builder.AddFloat(18, value0, 0.0f); }
  public static void AddValue1(FlatBufferBuilder builder, float value1) { builder.AddFloat(19, value1, 0.0f); }
  public static void AddValue2(FlatBufferBuilder builder, float value2) { builder.AddFloat(20, value2, 0.0f); }
  public static void AddValue3(FlatBufferBuilder builder, float value3) { builder.AddFloat(21, value3, 0.0f); }
  public static void AddValue4(FlatBufferBuilder builder, float value4) { builder.AddFloat(22, value4, 0.0f); }
  public static void AddValue5(FlatBufferBuilder builder, float value5) { builder.AddFloat(23, value5, 0.0f); }
  public static void AddValue6(FlatBufferBuilder builder, float value6) { builder.AddFloat(24, value6, 0.0f); }
  public static void AddVipLevelMark(FlatBufferBuilder builder, StringOffset vipLevelMarkOffset) { builder.AddOffset(25, vipLevelMarkOffset.Value, 0); }
  /// <summary>
  /// Opens an IntPair vector of 8-byte elements with 4-byte alignment. The caller writes the
  /// structs last to first, then calls EndVector on the builder to get the VectorOffset for
  /// AddOtherPossessionLimit.
  /// </summary>
  public static void StartOtherPossessionLimitVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(8, numElems, 4); }
  /// <summary>
  /// Uses the same 8-byte element layout as the other IntPair vector, so GetReqKindLevel reads
  /// element j at j * 8 from the vector start.
  /// </summary>
  public static void StartReqKindLevelVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(8, numElems, 4); }
  /// <summary>
  /// Pushes ints from the end of the array so that data[0] reads back at index 0. For example, {5,
  /// 7, 9} is pushed as 9, 7, 5, and GetWorkShopSlot(0) returns 5.
  /// </summary>
  public static VectorOffset CreateWorkShopSlotVector(FlatBufferBuilder builder, int[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddInt(data[i]); return builder.EndVector(); }
  /// <summary>
  /// After this call, the caller adds exactly numElems ints with the builder, last element first,
  /// and then calls EndVector.
  /// </summary>
  public static void StartWorkShopSlotVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(4, numElems, 4); }
  public static Offset<BuildingInfoData> EndBuildingInfoData(FlatBufferBuilder builder) {
    // EndObject writes the vtable for the slots added since StartBuildingInfoData and returns the
    // table's offset in the builder. That offset is what CreateBuildingInfosVector takes.
    int o = builder.EndObject();
    return new Offset<BuildingInfoData>(o);
  }
};


}
