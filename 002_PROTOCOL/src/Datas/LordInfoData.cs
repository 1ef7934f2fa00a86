namespace Datas
{

using global::System;
using global::System.Collections.Generic;
using global::FlatBuffers;

public sealed class LordInfoData : Table {
  public static LordInfoData GetRootAsLordInfoData(ByteBuffer _bb) { return GetRootAsLordInfoData(_bb, new LordInfoData()); }
  public static LordInfoData GetRootAsLordInfoData(ByteBuffer _bb, LordInfoData obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public LordInfoData __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public short Level { get { int o = __offset(4); return o != 0 ? bb.GetShort(o + bb_pos) : (short)0; } }
  public long RequireExp { get { int o = __offset(6); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public int StaminaDefault { get { int o = __offset(8); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public long StaminaRegenPeriod { get { int o = __offset(10); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public short GetSkillPoint(int j) { int o = __offset(12); return o != 0 ? bb.GetShort(__vector(o) + j * 2) : (short)0; }
  public int SkillPointLength { get { int o = __offset(12); return o != 0 ? __vector_len(o) : 0; } }
#if ENABLE_SPAN_T
  public Span<short> GetSkillPointBytes() { return __vector_as_span<short>(12, 2); }
#else
  public ArraySegment<byte>? GetSkillPointBytes() { return __vector_as_arraysegment(12); }
#endif
  public int BattlePower { get { int o = __offset(14); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int SackMaxPoint { get { int o = __offset(16); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public IntPair GetLevelUpReward(int j) { return GetLevelUpReward(new IntPair(), j); }
  public IntPair GetLevelUpReward(IntPair obj, int j) { int o = __offset(18); return o != 0 ? obj.__init(__vector(o) + j * 8, bb) : null; }
  public int LevelUpRewardLength { get { int o = __offset(18); return o != 0 ? __vector_len(o) : 0; } }

  public static Offset<LordInfoData> CreateLordInfoData(FlatBufferBuilder builder,
      short level = 0,
      long requireExp = 0,
      int staminaDefault = 0,
      long staminaRegenPeriod = 0,
      VectorOffset skillPointOffset = default(VectorOffset),
      int battlePower = 0,
      int sackMaxPoint = 0,
      VectorOffset levelUpRewardOffset = default(VectorOffset)) {
    builder.StartObject(8);
    LordInfoData.AddStaminaRegenPeriod(builder, staminaRegenPeriod);
    LordInfoData.AddRequireExp(builder, requireExp);
    LordInfoData.AddLevelUpReward(builder, levelUpRewardOffset);
    LordInfoData.AddSackMaxPoint(builder, sackMaxPoint);
    LordInfoData.AddBattlePower(builder, battlePower);
    LordInfoData.AddSkillPoint(builder, skillPointOffset);
    LordInfoData.AddStaminaDefault(builder, staminaDefault);
    LordInfoData.AddLevel(builder, level);
    return LordInfoData.EndLordInfoData(builder);
  }

  public static void StartLordInfoData(FlatBufferBuilder builder) { builder.StartObject(8); }
  public static void AddLevel(FlatBufferBuilder builder, short level) { builder.AddShort(0, level, 0); }
  public static void AddRequireExp(FlatBufferBuilder builder, long requireExp) { builder.AddLong(1, requireExp, 0); }
  public static void AddStaminaDefault(FlatBufferBuilder builder, int staminaDefault) { builder.AddInt(2, staminaDefault, 0); }
  public static void AddStaminaRegenPeriod(FlatBufferBuilder builder, long staminaRegenPeriod) { builder.AddLong(3, staminaRegenPeriod, 0); }
  public static void AddSkillPoint(FlatBufferBuilder builder, VectorOffset skillPointOffset) { builder.AddOffset(4, skillPointOffset.Value, 0); }
  public static VectorOffset CreateSkillPointVector(FlatBufferBuilder builder, short[] data) { builder.StartVector(2, data.Length, 2); for (int i = data.Length - 1; i >= 0; i--) builder.AddShort(data[i]); return builder.EndVector(); }
  public static void StartSkillPointVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(2, numElems, 2); }
  public static void AddBattlePower(FlatBufferBuilder builder, int battlePower) { builder.AddInt(5, battlePower, 0); }
  public static void AddSackMaxPoint(FlatBufferBuilder builder, int sackMaxPoint) { builder.AddInt(6, sackMaxPoint, 0); }
  public static void AddLevelUpReward(FlatBufferBuilder builder, VectorOffset levelUpRewardOffset) { builder.AddOffset(7, levelUpRewardOffset.Value, 0); }
  public static void StartLevelUpRewardVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(8, numElems, 4); }
  public static Offset<LordInfoData> EndLordInfoData(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<LordInfoData>(o);
  }
};


}
