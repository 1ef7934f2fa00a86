// Written from its callers, in the form of the generated tables beside it.

namespace Datas
{

using global::System;
using global::FlatBuffers;

/// <summary>
/// Views and builds one record whose two reward lists are vectors of IntPair structs stored inline,
/// alongside a one-byte Group, int Icon, Kind and MonsterKind, and string Name and Time. Writers
/// build the strings and both vectors first, then call StartLegendEmperorInfoData, the Add methods
/// in any order, and EndLegendEmperorInfoData.
/// </summary>
public sealed class LegendEmperorInfoData : Table {
  public static LegendEmperorInfoData GetRootAsLegendEmperorInfoData(ByteBuffer _bb) { return GetRootAsLegendEmperorInfoData(_bb, new LegendEmperorInfoData()); }
  public static LegendEmperorInfoData GetRootAsLegendEmperorInfoData(ByteBuffer _bb, LegendEmperorInfoData obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public LegendEmperorInfoData __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public int RewardPackage01Length { get { int o = __offset(4); return o != 0 ? __vector_len(o) : 0; } }
  public IntPair GetRewardPackage01(int j) { return GetRewardPackage01(new IntPair(), j); }
  /// <summary>
  /// Struct elements sit inline at eight bytes each, so entry j starts at __vector(o)+j*8 with no
  /// offset to follow; j=3 starts 24 bytes into the vector. Returns null when the list is absent.
  /// </summary>
  public IntPair GetRewardPackage01(IntPair obj, int j) { int o = __offset(4); return o != 0 ? obj.__init(__vector(o) + j * 8, bb) : null; }
  public int RewardPackage02Length { get { int o = __offset(6); return o != 0 ? __vector_len(o) : 0; } }
  public IntPair GetRewardPackage02(int j) { return GetRewardPackage02(new IntPair(), j); }
  public IntPair GetRewardPackage02(IntPair obj, int j) { int o = __offset(6); return o != 0 ? obj.__init(__vector(o) + j * 8, bb) : null; }
  /// <summary>
  /// Group is a single unsigned byte, so its values run from 0 to 255.
  /// </summary>
  public byte Group { get { int o = __offset(8); return o != 0 ? bb.Get(o + bb_pos) : (byte)0; } }
  public int Icon { get { int o = __offset(10); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int Kind { get { int o = __offset(12); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int MonsterKind { get { int o = __offset(14); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public string Name { get { int o = __offset(16); return o != 0 ? __string(o + bb_pos) : null; } }
  public ArraySegment<byte>? GetNameBytes() { return __vector_as_arraysegment(16); }
  public string Time { get { int o = __offset(18); return o != 0 ? __string(o + bb_pos) : null; } }
  public ArraySegment<byte>? GetTimeBytes() { return __vector_as_arraysegment(18); }

  public static void StartLegendEmperorInfoData(FlatBufferBuilder builder) { builder.StartObject(8); }
  /// <summary>
  /// Both reward vectors must be ended before StartLegendEmperorInfoData, since the builder rejects
  /// starting a vector while a table is open.
  /// </summary>
  public static void AddRewardPackage01(FlatBufferBuilder builder, VectorOffset rewardPackage01Offset) { builder.AddOffset(0, rewardPackage01Offset.Value, 0); }
  public static void AddRewardPackage02(FlatBufferBuilder builder, VectorOffset rewardPackage02Offset) { builder.AddOffset(1, rewardPackage02Offset.Value, 0); }
  public static void AddGroup(FlatBufferBuilder builder, byte group) { builder.AddByte(2, group, 0); }
  public static void AddIcon(FlatBufferBuilder builder, int icon) { builder.AddInt(3, icon, 0); }
  public static void AddKind(FlatBufferBuilder builder, int kind) { builder.AddInt(4, kind, 0); }
  public static void AddMonsterKind(FlatBufferBuilder builder, int monsterKind) { builder.AddInt(5, monsterKind, 0); }
  public static void AddName(FlatBufferBuilder builder, StringOffset nameOffset) { builder.AddOffset(6, nameOffset.Value, 0); }
  public static void AddTime(FlatBufferBuilder builder, StringOffset timeOffset) { builder.AddOffset(7, timeOffset.Value, 0); }
  /// <summary>
  /// Reserves numElems eight-byte elements aligned to four; the caller then writes each IntPair
  /// struct, last first, and ends the vector with the builder's EndVector.
  /// </summary>
  public static void StartRewardPackage01Vector(FlatBufferBuilder builder, int numElems) { builder.StartVector(8, numElems, 4); }
  public static void StartRewardPackage02Vector(FlatBufferBuilder builder, int numElems) { builder.StartVector(8, numElems, 4); }
  public static Offset<LegendEmperorInfoData> EndLegendEmperorInfoData(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<LegendEmperorInfoData>(o);
  }
};


}
