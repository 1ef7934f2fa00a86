/*
 * Reads and writes one army unit record in FlatBuffers form. ArmyInfoData is a view over a
 * ByteBuffer, and each property looks up its field through the table's vtable on every access. A
 * reader binds the view with GetRootAsArmyInfoData or __init; absent fields read as 0 or null. A
 * writer creates the strings first, then calls StartArmyInfoData, the Add methods in any order,
 * and EndArmyInfoData. Slot s is read at vtable offset 4 + 2*s, so slot 5 (SpecGunpower) is read
 * at 14 and slot 24 (History) at 52.
 */
namespace Datas
{
using global::System;
using global::FlatBuffers;

/// <summary>
/// 兵种信息
/// </summary>
public sealed class ArmyInfoData : Table {
  public ArmyInfoData() { }
  /// <summary>
  /// Allocates a new view on each call; the overload below lets a caller reuse one instance.
  /// </summary>
  public static ArmyInfoData GetRootAsArmyInfoData(ByteBuffer _bb) { return GetRootAsArmyInfoData(_bb, new ArmyInfoData()); }
  /// <summary>
  /// The four bytes at the buffer's Position hold the root table's offset from that position. For
  /// example, Position 0 with a stored 12 puts the table at byte 12.
  /// </summary>
  public static ArmyInfoData GetRootAsArmyInfoData(ByteBuffer _bb, ArmyInfoData obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  /// <summary>
  /// Rebinds this instance to table position _i in _bb and returns it for chaining. Every property
  /// reads relative to bb_pos, so a reused instance stops reporting the previous table.
  /// </summary>
  public ArmyInfoData __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  /// <summary>
  /// ID
  /// </summary>
  public int Kind { get { int o = __offset(4); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  /// <summary>
  /// 称号or名字
  /// </summary>
  public string Name { get { int o = __offset(6); return o != 0 ? __string(o + bb_pos) : null; } }
  /// <summary>
  /// Gives Name as raw UTF-8 bytes without decoding a string, or null when the field is absent.
  /// </summary>
  public ArraySegment<byte>? GetNameBytes() { return __vector_as_arraysegment(6); }
  /// <summary>
  /// 配置名
  /// </summary>
  public string Code { get { int o = __offset(8); return o != 0 ? __string(o + bb_pos) : null; } }
  public ArraySegment<byte>? GetCodeBytes() { return __vector_as_arraysegment(8); }
  /// <summary>
  /// 兵种大类
  /// </summary>
  public int ArmyClass { get { int o = __offset(10); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  /// <summary>
  /// 兵种小类
  /// </summary>
  public int ArmyType { get { int o = __offset(12); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  /// <summary>
  /// 攻击力
  /// </summary>
  public int SpecGunpower { get { int o = __offset(14); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  /// <summary>
  /// 火力
  /// </summary>
  public int SpecFirespeed { get { int o = __offset(16); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  /// <summary>
  /// 防御
  /// </summary>
  public int SpecArmor { get { int o = __offset(18); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  /// <summary>
  /// 生命值
  /// </summary>
  public int SpecDurability { get { int o = __offset(20); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  /// <summary>
  /// 人均负载
  /// </summary>
  public int Labor { get { int o = __offset(22); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  /// <summary>
  /// 建造生产所需兵营
  /// </summary>
  public int BuildBuildingLevel { get { int o = __offset(24); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  /// <summary>
  /// 消耗食物
  /// </summary>
  public long BuildFood { get { int o = __offset(26); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  /// <summary>
  /// 消耗钢铁
  /// </summary>
  public long BuildIron { get { int o = __offset(28); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  /// <summary>
  /// 消耗石油
  /// </summary>
  public long BuildOil { get { int o = __offset(30); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  /// <summary>
  /// 消耗银币
  /// </summary>
  public long BuildSilver { get { int o = __offset(32); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  /// <summary>
  /// 生产时间
  /// </summary>
  public long BuildTime { get { int o = __offset(34); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  /// <summary>
  /// 治疗时间
  /// </summary>
  public float CureTime { get { int o = __offset(36); return o != 0 ? bb.GetFloat(o + bb_pos) : (float)0.0f; } }
  /// <summary>
  /// 简介
  /// </summary>
  public string Instruction { get { int o = __offset(38); return o != 0 ? __string(o + bb_pos) : null; } }
  public ArraySegment<byte>? GetInstructionBytes() { return __vector_as_arraysegment(38); }
  /// <summary>
  /// Allocates a new IntPair on each read and gives null when the field is absent. Use
  /// GetUnlockCondition to reuse an instance.
  /// </summary>
  public IntPair UnlockCondition { get { return GetUnlockCondition(new IntPair()); } }
  /// <summary>
  /// The struct is stored inline in the table, so it sits at the field position itself, with no
  /// indirection as the string fields have.
  /// </summary>
  public IntPair GetUnlockCondition(IntPair obj) { int o = __offset(40); return o != 0 ? (obj.__init(o + bb_pos, bb)) : null; }
  /// <summary>
  /// 操作消耗的食物
  /// </summary>
  public int ConsumeFood { get { int o = __offset(42); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  /// <summary>
  /// 击杀奖励
  /// </summary>
  public int KillPoint { get { int o = __offset(44); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  /// <summary>
  /// 事件奖励
  /// </summary>
  public int EventPoint { get { int o = __offset(46); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  /// <summary>
  /// 勋章奖励
  /// </summary>
  public int MedalPoint { get { int o = __offset(48); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  /// <summary>
  /// 取得方法
  /// </summary>
  public string Distinct { get { int o = __offset(50); return o != 0 ? __string(o + bb_pos) : null; } }
  public ArraySegment<byte>? GetDistinctBytes() { return __vector_as_arraysegment(50); }
  /// <summary>
  /// 兵种发展史
  /// </summary>
  public string History { get { int o = __offset(52); return o != 0 ? __string(o + bb_pos) : null; } }
  public ArraySegment<byte>? GetHistoryBytes() { return __vector_as_arraysegment(52); }

  /// <summary>
  /// Opens a table with 25 slots, 0 (Kind) to 24 (History). String offsets must already exist,
  /// because the builder can't start a string while an object is open.
  /// </summary>
  public static void StartArmyInfoData(FlatBufferBuilder builder) { builder.StartObject(25); }
  /// <summary>
  /// A value equal to the default 0 is not written unless the builder forces defaults. A missing
  /// field also reads as 0, so 0 and absent look the same.
  /// </summary>
  public static void AddKind(FlatBufferBuilder builder, int kind) { builder.AddInt(0, kind, 0); }
  public static void AddName(FlatBufferBuilder builder, StringOffset nameOffset) { builder.AddOffset(1, nameOffset.Value, 0); }
  public static void AddCode(FlatBufferBuilder builder, StringOffset codeOffset) { builder.AddOffset(2, codeOffset.Value, 0); }
  public static void AddArmyClass(FlatBufferBuilder builder, int armyClass) { builder.AddInt(3, armyClass, 0); }
  public static void AddArmyType(FlatBufferBuilder builder, int armyType) { builder.AddInt(4, armyType, 0); }
  public static void AddSpecGunpower(FlatBufferBuilder builder, int specGunpower) { builder.AddInt(5, specGunpower, 0); }
  public static void AddSpecFirespeed(FlatBufferBuilder builder, int specFirespeed) { builder.AddInt(6, specFirespeed, 0); }
  public static void AddSpecArmor(FlatBufferBuilder builder, int specArmor) { builder.AddInt(7, specArmor, 0); }
  public static void AddSpecDurability(FlatBufferBuilder builder, int specDurability) { builder.AddInt(8, specDurability, 0); }
  public static void AddLabor(FlatBufferBuilder builder, int labor) { builder.AddInt(9, labor, 0); }
  public static void AddBuildBuildingLevel(FlatBufferBuilder builder, int buildBuildingLevel) { builder.AddInt(10, buildBuildingLevel, 0); }
  /// <summary>
  /// The five Build* fields are 64-bit; their getters use GetLong, so they are written with
  /// AddLong.
  /// </summary>
  public static void AddBuildFood(FlatBufferBuilder builder, long buildFood) { builder.AddLong(11, buildFood, 0); }
  public static void AddBuildIron(FlatBufferBuilder builder, long buildIron) { builder.AddLong(12, buildIron, 0); }
  public static void AddBuildOil(FlatBufferBuilder builder, long buildOil) { builder.AddLong(13, buildOil, 0); }
  public static void AddBuildSilver(FlatBufferBuilder builder, long buildSilver) { builder.AddLong(14, buildSilver, 0); }
  public static void AddBuildTime(FlatBufferBuilder builder, long buildTime) { builder.AddLong(15, buildTime, 0); }
  /// <summary>
  /// The default is 0.0, so a cure time of exactly zero is left out and reads back as 0.
  /// </summary>
  public static void AddCureTime(FlatBufferBuilder builder, float cureTime) { builder.AddFloat(16, cureTime, 0.0); }
  public static void AddInstruction(FlatBufferBuilder builder, StringOffset instructionOffset) { builder.AddOffset(17, instructionOffset.Value, 0); }
  /// <summary>
  /// A struct's bytes are written in place inside the open table, so the IntPair must be created
  /// just before this call, not before StartArmyInfoData.
  /// </summary>
  public static void AddUnlockCondition(FlatBufferBuilder builder, Offset<IntPair> unlockConditionOffset) { builder.AddStruct(18, unlockConditionOffset.Value, 0); }
  public static void AddConsumeFood(FlatBufferBuilder builder, int consumeFood) { builder.AddInt(19, consumeFood, 0); }
  public static void AddKillPoint(FlatBufferBuilder builder, int killPoint) { builder.AddInt(20, killPoint, 0); }
  public static void AddEventPoint(FlatBufferBuilder builder, int eventPoint) { builder.AddInt(21, eventPoint, 0); }
  public static void AddMedalPoint(FlatBufferBuilder builder, int medalPoint) { builder.AddInt(22, medalPoint, 0); }
  public static void AddDistinct(FlatBufferBuilder builder, StringOffset distinctOffset) { builder.AddOffset(23, distinctOffset.Value, 0); }
  /// <summary>
  /// An empty StringOffset (Value 0) equals the default and leaves the slot out, so History then
  /// reads null.
  /// </summary>
  public static void AddHistory(FlatBufferBuilder builder, StringOffset historyOffset) { builder.AddOffset(24, historyOffset.Value, 0); }
  /// <summary>
  /// Closes the table opened by StartArmyInfoData and writes its vtable. A parent, such as an
  /// ArmyInfoDatas vector, refers to the returned offset.
  /// </summary>
  public static Offset<ArmyInfoData> EndArmyInfoData(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<ArmyInfoData>(o);
  }
};

}
