namespace Datas
{
  public sealed class DailyEventMissionInfoData : FlatBuffers.Table
  {
    public DailyEventMissionInfoData() { }

    public static DailyEventMissionInfoData GetRootAsDailyEventMissionInfoData(FlatBuffers.ByteBuffer _bb) { return GetRootAsDailyEventMissionInfoData(_bb, new DailyEventMissionInfoData()); }
    public static DailyEventMissionInfoData GetRootAsDailyEventMissionInfoData(FlatBuffers.ByteBuffer _bb, DailyEventMissionInfoData obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
    public DailyEventMissionInfoData __init(int _i, FlatBuffers.ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

    public int Mission { get { int o = __offset(4); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
    public int SubKey { get { int o = __offset(6); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
    public int SetNum { get { int o = __offset(8); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
    public string Name { get { int o = __offset(10); return o != 0 ? __string(o + bb_pos) : null; } }
#if ENABLE_SPAN_T
    public Span<byte> GetNameBytes() { return __vector_as_span(10); }
#else
    public System.ArraySegment<byte>? GetNameBytes() { return __vector_as_arraysegment(10); }
#endif
    public string Desc { get { int o = __offset(12); return o != 0 ? __string(o + bb_pos) : null; } }
#if ENABLE_SPAN_T
    public Span<byte> GetDescBytes() { return __vector_as_span(12); }
#else
    public System.ArraySegment<byte>? GetDescBytes() { return __vector_as_arraysegment(12); }
#endif
    public int GetPointGrade(int j) { int o = __offset(14); return o != 0 ? bb.GetInt(__vector(o) + j * 4) : (int)0; }
    public int PointGradeLength { get { int o = __offset(14); return o != 0 ? __vector_len(o) : 0; } }
#if ENABLE_SPAN_T
    public Span<byte> GetPointGradeBytes() { return __vector_as_span(14); }
#else
    public System.ArraySegment<byte>? GetPointGradeBytes() { return __vector_as_arraysegment(14); }
#endif
    public IntPair GetReward(int j) { return GetReward(new IntPair(), j); }
    public IntPair GetReward(IntPair obj, int j) { int o = __offset(16); return o != 0 ? obj.__init(__vector(o) + j * 8, bb) : null; }
    public int RewardLength { get { int o = __offset(16); return o != 0 ? __vector_len(o) : 0; } }
    public int GetCondition(int j) { int o = __offset(18); return o != 0 ? bb.GetInt(__vector(o) + j * 4) : (int)0; }
    public int ConditionLength { get { int o = __offset(18); return o != 0 ? __vector_len(o) : 0; } }
#if ENABLE_SPAN_T
    public Span<byte> GetConditionBytes() { return __vector_as_span(18); }
#else
    public System.ArraySegment<byte>? GetConditionBytes() { return __vector_as_arraysegment(18); }
#endif
    public int GetSubCondition1(int j) { int o = __offset(20); return o != 0 ? bb.GetInt(__vector(o) + j * 4) : (int)0; }
    public int SubCondition1Length { get { int o = __offset(20); return o != 0 ? __vector_len(o) : 0; } }
#if ENABLE_SPAN_T
    public Span<byte> GetSubCondition1Bytes() { return __vector_as_span(20); }
#else
    public System.ArraySegment<byte>? GetSubCondition1Bytes() { return __vector_as_arraysegment(20); }
#endif
    public int RankingReward { get { int o = __offset(22); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
    public string PointDetail { get { int o = __offset(24); return o != 0 ? __string(o + bb_pos) : null; } }
#if ENABLE_SPAN_T
    public Span<byte> GetPointDetailBytes() { return __vector_as_span(24); }
#else
    public System.ArraySegment<byte>? GetPointDetailBytes() { return __vector_as_arraysegment(24); }
#endif
    public string ImageURL { get { int o = __offset(26); return o != 0 ? __string(o + bb_pos) : null; } }
#if ENABLE_SPAN_T
    public Span<byte> GetImageURLBytes() { return __vector_as_span(26); }
#else
    public System.ArraySegment<byte>? GetImageURLBytes() { return __vector_as_arraysegment(26); }
#endif

    public static FlatBuffers.Offset<DailyEventMissionInfoData> CreateDailyEventMissionInfoData(FlatBuffers.FlatBufferBuilder builder,
        int mission = 0,
        int subKey = 0,
        int setNum = 0,
        FlatBuffers.StringOffset nameOffset = default(FlatBuffers.StringOffset),
        FlatBuffers.StringOffset descOffset = default(FlatBuffers.StringOffset),
        FlatBuffers.VectorOffset pointGradeOffset = default(FlatBuffers.VectorOffset),
        FlatBuffers.VectorOffset rewardOffset = default(FlatBuffers.VectorOffset),
        FlatBuffers.VectorOffset conditionOffset = default(FlatBuffers.VectorOffset),
        FlatBuffers.VectorOffset subCondition1Offset = default(FlatBuffers.VectorOffset),
        int RankingReward = 0,
        FlatBuffers.StringOffset pointDetailOffset = default(FlatBuffers.StringOffset),
        FlatBuffers.StringOffset ImageURLOffset = default(FlatBuffers.StringOffset)) {
      builder.StartObject(12);
      DailyEventMissionInfoData.AddImageURL(builder, ImageURLOffset);
      DailyEventMissionInfoData.AddPointDetail(builder, pointDetailOffset);
      DailyEventMissionInfoData.AddRankingReward(builder, RankingReward);
      DailyEventMissionInfoData.AddSubCondition1(builder, subCondition1Offset);
      DailyEventMissionInfoData.AddCondition(builder, conditionOffset);
      DailyEventMissionInfoData.AddReward(builder, rewardOffset);
      DailyEventMissionInfoData.AddPointGrade(builder, pointGradeOffset);
      DailyEventMissionInfoData.AddDesc(builder, descOffset);
      DailyEventMissionInfoData.AddName(builder, nameOffset);
      DailyEventMissionInfoData.AddSetNum(builder, setNum);
      DailyEventMissionInfoData.AddSubKey(builder, subKey);
      DailyEventMissionInfoData.AddMission(builder, mission);
      return DailyEventMissionInfoData.EndDailyEventMissionInfoData(builder);
    }

    public static void StartDailyEventMissionInfoData(FlatBuffers.FlatBufferBuilder builder) { builder.StartObject(12); }
    public static void AddMission(FlatBuffers.FlatBufferBuilder builder, int mission) { builder.AddInt(0, mission, 0); }
    public static void AddSubKey(FlatBuffers.FlatBufferBuilder builder, int subKey) { builder.AddInt(1, subKey, 0); }
    public static void AddSetNum(FlatBuffers.FlatBufferBuilder builder, int setNum) { builder.AddInt(2, setNum, 0); }
    public static void AddName(FlatBuffers.FlatBufferBuilder builder, FlatBuffers.StringOffset nameOffset) { builder.AddOffset(3, nameOffset.Value, 0); }
    public static void AddDesc(FlatBuffers.FlatBufferBuilder builder, FlatBuffers.StringOffset descOffset) { builder.AddOffset(4, descOffset.Value, 0); }
    public static void AddPointGrade(FlatBuffers.FlatBufferBuilder builder, FlatBuffers.VectorOffset pointGradeOffset) { builder.AddOffset(5, pointGradeOffset.Value, 0); }
    public static FlatBuffers.VectorOffset CreatePointGradeVector(FlatBuffers.FlatBufferBuilder builder, int[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddInt(data[i]); return builder.EndVector(); }
    public static void StartPointGradeVector(FlatBuffers.FlatBufferBuilder builder, int numElems) { builder.StartVector(4, numElems, 4); }
    public static void AddReward(FlatBuffers.FlatBufferBuilder builder, FlatBuffers.VectorOffset rewardOffset) { builder.AddOffset(6, rewardOffset.Value, 0); }
    public static void StartRewardVector(FlatBuffers.FlatBufferBuilder builder, int numElems) { builder.StartVector(8, numElems, 4); }
    public static void AddCondition(FlatBuffers.FlatBufferBuilder builder, FlatBuffers.VectorOffset conditionOffset) { builder.AddOffset(7, conditionOffset.Value, 0); }
    public static FlatBuffers.VectorOffset CreateConditionVector(FlatBuffers.FlatBufferBuilder builder, int[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddInt(data[i]); return builder.EndVector(); }
    public static void StartConditionVector(FlatBuffers.FlatBufferBuilder builder, int numElems) { builder.StartVector(4, numElems, 4); }
    public static void AddSubCondition1(FlatBuffers.FlatBufferBuilder builder, FlatBuffers.VectorOffset subCondition1Offset) { builder.AddOffset(8, subCondition1Offset.Value, 0); }
    public static FlatBuffers.VectorOffset CreateSubCondition1Vector(FlatBuffers.FlatBufferBuilder builder, int[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddInt(data[i]); return builder.EndVector(); }
    public static void StartSubCondition1Vector(FlatBuffers.FlatBufferBuilder builder, int numElems) { builder.StartVector(4, numElems, 4); }
    public static void AddRankingReward(FlatBuffers.FlatBufferBuilder builder, int RankingReward) { builder.AddInt(9, RankingReward, 0); }
    public static void AddPointDetail(FlatBuffers.FlatBufferBuilder builder, FlatBuffers.StringOffset pointDetailOffset) { builder.AddOffset(10, pointDetailOffset.Value, 0); }
    public static void AddImageURL(FlatBuffers.FlatBufferBuilder builder, FlatBuffers.StringOffset ImageURLOffset) { builder.AddOffset(11, ImageURLOffset.Value, 0); }
    public static FlatBuffers.Offset<DailyEventMissionInfoData> EndDailyEventMissionInfoData(FlatBuffers.FlatBufferBuilder builder) {
      int o = builder.EndObject();
      return new FlatBuffers.Offset<DailyEventMissionInfoData>(o);
    }
  }

  public sealed class DailyEventMissionInfoDatas : FlatBuffers.Table
  {
    public DailyEventMissionInfoDatas() { }

    public static DailyEventMissionInfoDatas GetRootAsDailyEventMissionInfoDatas(FlatBuffers.ByteBuffer _bb) { return GetRootAsDailyEventMissionInfoDatas(_bb, new DailyEventMissionInfoDatas()); }
    public static DailyEventMissionInfoDatas GetRootAsDailyEventMissionInfoDatas(FlatBuffers.ByteBuffer _bb, DailyEventMissionInfoDatas obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
    public DailyEventMissionInfoDatas __init(int _i, FlatBuffers.ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

    public DailyEventMissionInfoData GetDailyEventMissionInfos(int j) { return GetDailyEventMissionInfos(new DailyEventMissionInfoData(), j); }
    public DailyEventMissionInfoData GetDailyEventMissionInfos(DailyEventMissionInfoData obj, int j) { int o = __offset(4); return o != 0 ? obj.__init(__indirect(__vector(o) + j * 4), bb) : null; }
    public int DailyEventMissionInfosLength { get { int o = __offset(4); return o != 0 ? __vector_len(o) : 0; } }

    public static FlatBuffers.Offset<DailyEventMissionInfoDatas> CreateDailyEventMissionInfoDatas(FlatBuffers.FlatBufferBuilder builder,
        FlatBuffers.VectorOffset dailyEventMissionInfosOffset = default(FlatBuffers.VectorOffset)) {
      builder.StartObject(1);
      DailyEventMissionInfoDatas.AddDailyEventMissionInfos(builder, dailyEventMissionInfosOffset);
      return DailyEventMissionInfoDatas.EndDailyEventMissionInfoDatas(builder);
    }

    public static void StartDailyEventMissionInfoDatas(FlatBuffers.FlatBufferBuilder builder) { builder.StartObject(1); }
    public static void AddDailyEventMissionInfos(FlatBuffers.FlatBufferBuilder builder, FlatBuffers.VectorOffset dailyEventMissionInfosOffset) { builder.AddOffset(0, dailyEventMissionInfosOffset.Value, 0); }
    public static FlatBuffers.VectorOffset CreateDailyEventMissionInfosVector(FlatBuffers.FlatBufferBuilder builder, FlatBuffers.Offset<DailyEventMissionInfoData>[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddOffset(data[i].Value); return builder.EndVector(); }
    public static void StartDailyEventMissionInfosVector(FlatBuffers.FlatBufferBuilder builder, int numElems) { builder.StartVector(4, numElems, 4); }
    public static FlatBuffers.Offset<DailyEventMissionInfoDatas> EndDailyEventMissionInfoDatas(FlatBuffers.FlatBufferBuilder builder) {
      int o = builder.EndObject();
      return new FlatBuffers.Offset<DailyEventMissionInfoDatas>(o);
    }
    public static void FinishDailyEventMissionInfoDatasBuffer(FlatBuffers.FlatBufferBuilder builder, FlatBuffers.Offset<DailyEventMissionInfoDatas> offset) { builder.Finish(offset.Value); }
  }
}
