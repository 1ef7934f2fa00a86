// automatically generated, do not modify

namespace Datas
{

using System;
using FlatBuffers;

public sealed class HellEventAchievementInfoData : Table {
  public HellEventAchievementInfoData() {}
  public static HellEventAchievementInfoData GetRootAsHellEventAchievementInfoData(ByteBuffer _bb) { return GetRootAsHellEventAchievementInfoData(_bb, new HellEventAchievementInfoData()); }
  public static HellEventAchievementInfoData GetRootAsHellEventAchievementInfoData(ByteBuffer _bb, HellEventAchievementInfoData obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public HellEventAchievementInfoData __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public int Kind { get { int o = __offset(4); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int Level { get { int o = __offset(6); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int Step { get { int o = __offset(8); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int GetGrade(int j) { int o = __offset(10); return o != 0 ? bb.GetInt(__vector(o) + j * 4) : (int)0; }
  public int GradeLength { get { int o = __offset(10); return o != 0 ? __vector_len(o) : 0; } }
#if ENABLE_SPAN_T
  public Span<byte> GetGradeBytes() { return __vector_as_span(10); }
#else
  public ArraySegment<byte>? GetGradeBytes() { return __vector_as_arraysegment(10); }
#endif
  public IntList GetReward(int j) { return GetReward(new IntList(), j); }
  public IntList GetReward(IntList obj, int j) { int o = __offset(12); return o != 0 ? obj.__init(__indirect(__vector(o) + j * 4), bb) : null; }
  public int RewardLength { get { int o = __offset(12); return o != 0 ? __vector_len(o) : 0; } }
  public IntTriple GetKeyItem(int j) { return GetKeyItem(new IntTriple(), j); }
  public IntTriple GetKeyItem(IntTriple obj, int j) { int o = __offset(14); return o != 0 ? obj.__init(__vector(o) + j * 12, bb) : null; }
  public int KeyItemLength { get { int o = __offset(14); return o != 0 ? __vector_len(o) : 0; } }

  public static Offset<HellEventAchievementInfoData> CreateHellEventAchievementInfoData(FlatBufferBuilder builder,
      int kind = 0,
      int level = 0,
      int step = 0,
      VectorOffset gradeOffset = default(VectorOffset),
      VectorOffset rewardOffset = default(VectorOffset),
      VectorOffset keyItemOffset = default(VectorOffset)) {
    builder.StartObject(6);
    HellEventAchievementInfoData.AddKeyItem(builder, keyItemOffset);
    HellEventAchievementInfoData.AddReward(builder, rewardOffset);
    HellEventAchievementInfoData.AddGrade(builder, gradeOffset);
    HellEventAchievementInfoData.AddStep(builder, step);
    HellEventAchievementInfoData.AddLevel(builder, level);
    HellEventAchievementInfoData.AddKind(builder, kind);
    return HellEventAchievementInfoData.EndHellEventAchievementInfoData(builder);
  }

  public static void StartHellEventAchievementInfoData(FlatBufferBuilder builder) { builder.StartObject(6); }
  public static void AddKind(FlatBufferBuilder builder, int kind) { builder.AddInt(0, kind, 0); }
  public static void AddLevel(FlatBufferBuilder builder, int level) { builder.AddInt(1, level, 0); }
  public static void AddStep(FlatBufferBuilder builder, int step) { builder.AddInt(2, step, 0); }
  public static void AddGrade(FlatBufferBuilder builder, VectorOffset gradeOffset) { builder.AddOffset(3, gradeOffset.Value, 0); }
  public static VectorOffset CreateGradeVector(FlatBufferBuilder builder, int[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddInt(data[i]); return builder.EndVector(); }
  public static void StartGradeVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(4, numElems, 4); }
  public static void AddReward(FlatBufferBuilder builder, VectorOffset rewardOffset) { builder.AddOffset(4, rewardOffset.Value, 0); }
  public static VectorOffset CreateRewardVector(FlatBufferBuilder builder, Offset<IntList>[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddOffset(data[i].Value); return builder.EndVector(); }
  public static void StartRewardVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(4, numElems, 4); }
  public static void AddKeyItem(FlatBufferBuilder builder, VectorOffset keyItemOffset) { builder.AddOffset(5, keyItemOffset.Value, 0); }
  public static void StartKeyItemVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(12, numElems, 4); }
  public static Offset<HellEventAchievementInfoData> EndHellEventAchievementInfoData(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<HellEventAchievementInfoData>(o);
  }
};


}
