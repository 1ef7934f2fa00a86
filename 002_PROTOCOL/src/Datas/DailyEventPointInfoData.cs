namespace Datas
{
  public sealed class DailyEventPointInfoData : FlatBuffers.Table
  {
    public DailyEventPointInfoData() { }

    public static DailyEventPointInfoData GetRootAsDailyEventPointInfoData(FlatBuffers.ByteBuffer _bb) { return GetRootAsDailyEventPointInfoData(_bb, new DailyEventPointInfoData()); }
    public static DailyEventPointInfoData GetRootAsDailyEventPointInfoData(FlatBuffers.ByteBuffer _bb, DailyEventPointInfoData obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
    public DailyEventPointInfoData __init(int _i, FlatBuffers.ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

    public int EventPointKind { get { int o = __offset(4); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
    public int EventConditionKind { get { int o = __offset(6); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
    public int TargetValue { get { int o = __offset(8); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
    public int TargetTier { get { int o = __offset(10); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
    public int GetPoint { get { int o = __offset(12); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
    public string EventConditionDesc { get { int o = __offset(14); return o != 0 ? __string(o + bb_pos) : null; } }
#if ENABLE_SPAN_T
    public Span<byte> GetEventConditionDescBytes() { return __vector_as_span(14); }
#else
    public System.ArraySegment<byte>? GetEventConditionDescBytes() { return __vector_as_arraysegment(14); }
#endif
    public string GetDesc { get { int o = __offset(16); return o != 0 ? __string(o + bb_pos) : null; } }
#if ENABLE_SPAN_T
    public Span<byte> GetGetDescBytes() { return __vector_as_span(16); }
#else
    public System.ArraySegment<byte>? GetGetDescBytes() { return __vector_as_arraysegment(16); }
#endif

    public static FlatBuffers.Offset<DailyEventPointInfoData> CreateDailyEventPointInfoData(FlatBuffers.FlatBufferBuilder builder,
        int eventPointKind = 0,
        int eventConditionKind = 0,
        int targetValue = 0,
        int targetTier = 0,
        int getPoint = 0,
        FlatBuffers.StringOffset eventConditionDescOffset = default(FlatBuffers.StringOffset),
        FlatBuffers.StringOffset getDescOffset = default(FlatBuffers.StringOffset)) {
      builder.StartObject(7);
      DailyEventPointInfoData.AddGetDesc(builder, getDescOffset);
      DailyEventPointInfoData.AddEventConditionDesc(builder, eventConditionDescOffset);
      DailyEventPointInfoData.AddGetPoint(builder, getPoint);
      DailyEventPointInfoData.AddTargetTier(builder, targetTier);
      DailyEventPointInfoData.AddTargetValue(builder, targetValue);
      DailyEventPointInfoData.AddEventConditionKind(builder, eventConditionKind);
      DailyEventPointInfoData.AddEventPointKind(builder, eventPointKind);
      return DailyEventPointInfoData.EndDailyEventPointInfoData(builder);
    }

    public static void StartDailyEventPointInfoData(FlatBuffers.FlatBufferBuilder builder) { builder.StartObject(7); }
    public static void AddEventPointKind(FlatBuffers.FlatBufferBuilder builder, int eventPointKind) { builder.AddInt(0, eventPointKind, 0); }
    public static void AddEventConditionKind(FlatBuffers.FlatBufferBuilder builder, int eventConditionKind) { builder.AddInt(1, eventConditionKind, 0); }
    public static void AddTargetValue(FlatBuffers.FlatBufferBuilder builder, int targetValue) { builder.AddInt(2, targetValue, 0); }
    public static void AddTargetTier(FlatBuffers.FlatBufferBuilder builder, int targetTier) { builder.AddInt(3, targetTier, 0); }
    public static void AddGetPoint(FlatBuffers.FlatBufferBuilder builder, int getPoint) { builder.AddInt(4, getPoint, 0); }
    public static void AddEventConditionDesc(FlatBuffers.FlatBufferBuilder builder, FlatBuffers.StringOffset eventConditionDescOffset) { builder.AddOffset(5, eventConditionDescOffset.Value, 0); }
    public static void AddGetDesc(FlatBuffers.FlatBufferBuilder builder, FlatBuffers.StringOffset getDescOffset) { builder.AddOffset(6, getDescOffset.Value, 0); }
    public static FlatBuffers.Offset<DailyEventPointInfoData> EndDailyEventPointInfoData(FlatBuffers.FlatBufferBuilder builder) {
      int o = builder.EndObject();
      return new FlatBuffers.Offset<DailyEventPointInfoData>(o);
    }
  }

  public sealed class DailyEventPointInfoDatas : FlatBuffers.Table
  {
    public DailyEventPointInfoDatas() { }

    public static DailyEventPointInfoDatas GetRootAsDailyEventPointInfoDatas(FlatBuffers.ByteBuffer _bb) { return GetRootAsDailyEventPointInfoDatas(_bb, new DailyEventPointInfoDatas()); }
    public static DailyEventPointInfoDatas GetRootAsDailyEventPointInfoDatas(FlatBuffers.ByteBuffer _bb, DailyEventPointInfoDatas obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
    public DailyEventPointInfoDatas __init(int _i, FlatBuffers.ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

    public DailyEventPointInfoData GetDailyEventPointInfos(int j) { return GetDailyEventPointInfos(new DailyEventPointInfoData(), j); }
    public DailyEventPointInfoData GetDailyEventPointInfos(DailyEventPointInfoData obj, int j) { int o = __offset(4); return o != 0 ? obj.__init(__indirect(__vector(o) + j * 4), bb) : null; }
    public int DailyEventPointInfosLength { get { int o = __offset(4); return o != 0 ? __vector_len(o) : 0; } }

    public static FlatBuffers.Offset<DailyEventPointInfoDatas> CreateDailyEventPointInfoDatas(FlatBuffers.FlatBufferBuilder builder,
        FlatBuffers.VectorOffset dailyEventPointInfosOffset = default(FlatBuffers.VectorOffset)) {
      builder.StartObject(1);
      DailyEventPointInfoDatas.AddDailyEventPointInfos(builder, dailyEventPointInfosOffset);
      return DailyEventPointInfoDatas.EndDailyEventPointInfoDatas(builder);
    }

    public static void StartDailyEventPointInfoDatas(FlatBuffers.FlatBufferBuilder builder) { builder.StartObject(1); }
    public static void AddDailyEventPointInfos(FlatBuffers.FlatBufferBuilder builder, FlatBuffers.VectorOffset dailyEventPointInfosOffset) { builder.AddOffset(0, dailyEventPointInfosOffset.Value, 0); }
    public static FlatBuffers.VectorOffset CreateDailyEventPointInfosVector(FlatBuffers.FlatBufferBuilder builder, FlatBuffers.Offset<DailyEventPointInfoData>[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddOffset(data[i].Value); return builder.EndVector(); }
    public static void StartDailyEventPointInfosVector(FlatBuffers.FlatBufferBuilder builder, int numElems) { builder.StartVector(4, numElems, 4); }
    public static FlatBuffers.Offset<DailyEventPointInfoDatas> EndDailyEventPointInfoDatas(FlatBuffers.FlatBufferBuilder builder) {
      int o = builder.EndObject();
      return new FlatBuffers.Offset<DailyEventPointInfoDatas>(o);
    }
    public static void FinishDailyEventPointInfoDatasBuffer(FlatBuffers.FlatBufferBuilder builder, FlatBuffers.Offset<DailyEventPointInfoDatas> offset) { builder.Finish(offset.Value); }
  }
}
