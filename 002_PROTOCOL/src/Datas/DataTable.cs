namespace Datas
{

using global::System;
using global::System.Collections.Generic;
using global::FlatBuffers;

public sealed class StandingordersProductInfoDatas : Table {
  public static StandingordersProductInfoDatas GetRootAsStandingordersProductInfoDatas(ByteBuffer _bb) { return GetRootAsStandingordersProductInfoDatas(_bb, new StandingordersProductInfoDatas()); }
  public static StandingordersProductInfoDatas GetRootAsStandingordersProductInfoDatas(ByteBuffer _bb, StandingordersProductInfoDatas obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public StandingordersProductInfoDatas __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public StandingordersProductInfoData GetStandingordersProductInfos(int j) { return GetStandingordersProductInfos(new StandingordersProductInfoData(), j); }
  public StandingordersProductInfoData GetStandingordersProductInfos(StandingordersProductInfoData obj, int j) { int o = __offset(4); return o != 0 ? obj.__init(__indirect(__vector(o) + j * 4), bb) : null; }
  public int StandingordersProductInfosLength { get { int o = __offset(4); return o != 0 ? __vector_len(o) : 0; } }

  public static Offset<StandingordersProductInfoDatas> CreateStandingordersProductInfoDatas(FlatBufferBuilder builder,
      VectorOffset standingordersProductInfosOffset = default(VectorOffset)) {
    builder.StartObject(1);
    StandingordersProductInfoDatas.AddStandingordersProductInfos(builder, standingordersProductInfosOffset);
    return StandingordersProductInfoDatas.EndStandingordersProductInfoDatas(builder);
  }

  public static void StartStandingordersProductInfoDatas(FlatBufferBuilder builder) { builder.StartObject(1); }
  public static void AddStandingordersProductInfos(FlatBufferBuilder builder, VectorOffset standingordersProductInfosOffset) { builder.AddOffset(0, standingordersProductInfosOffset.Value, 0); }
  public static VectorOffset CreateStandingordersProductInfosVector(FlatBufferBuilder builder, Offset<StandingordersProductInfoData>[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddOffset(data[i].Value); return builder.EndVector(); }
  public static void StartStandingordersProductInfosVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(4, numElems, 4); }
  public static Offset<StandingordersProductInfoDatas> EndStandingordersProductInfoDatas(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<StandingordersProductInfoDatas>(o);
  }
  public static void FinishStandingordersProductInfoDatasBuffer(FlatBufferBuilder builder, Offset<StandingordersProductInfoDatas> offset) { builder.Finish(offset.Value); }
};


public sealed class StatDefineData : Table {
  public static StatDefineData GetRootAsStatDefineData(ByteBuffer _bb) { return GetRootAsStatDefineData(_bb, new StatDefineData()); }
  public static StatDefineData GetRootAsStatDefineData(ByteBuffer _bb, StatDefineData obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public StatDefineData __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public int Kind { get { int o = __offset(4); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public string Name { get { int o = __offset(6); return o != 0 ? __string(o + bb_pos) : null; } }
#if ENABLE_SPAN_T
  public Span<byte> GetNameBytes() { return __vector_as_span(6); }
#else
  public ArraySegment<byte>? GetNameBytes() { return __vector_as_arraysegment(6); }
#endif
  public int DeclineType { get { int o = __offset(8); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public string Instruction { get { int o = __offset(10); return o != 0 ? __string(o + bb_pos) : null; } }
#if ENABLE_SPAN_T
  public Span<byte> GetInstructionBytes() { return __vector_as_span(10); }
#else
  public ArraySegment<byte>? GetInstructionBytes() { return __vector_as_arraysegment(10); }
#endif

  public static Offset<StatDefineData> CreateStatDefineData(FlatBufferBuilder builder,
      int kind = 0,
      StringOffset nameOffset = default(StringOffset),
      int declineType = 0,
      StringOffset instructionOffset = default(StringOffset)) {
    builder.StartObject(4);
    StatDefineData.AddInstruction(builder, instructionOffset);
    StatDefineData.AddDeclineType(builder, declineType);
    StatDefineData.AddName(builder, nameOffset);
    StatDefineData.AddKind(builder, kind);
    return StatDefineData.EndStatDefineData(builder);
  }

  public static void StartStatDefineData(FlatBufferBuilder builder) { builder.StartObject(4); }
  public static void AddKind(FlatBufferBuilder builder, int kind) { builder.AddInt(0, kind, 0); }
  public static void AddName(FlatBufferBuilder builder, StringOffset nameOffset) { builder.AddOffset(1, nameOffset.Value, 0); }
  public static void AddDeclineType(FlatBufferBuilder builder, int declineType) { builder.AddInt(2, declineType, 0); }
  public static void AddInstruction(FlatBufferBuilder builder, StringOffset instructionOffset) { builder.AddOffset(3, instructionOffset.Value, 0); }
  public static Offset<StatDefineData> EndStatDefineData(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<StatDefineData>(o);
  }
};


public sealed class StatDefineDatas : Table {
  public static StatDefineDatas GetRootAsStatDefineDatas(ByteBuffer _bb) { return GetRootAsStatDefineDatas(_bb, new StatDefineDatas()); }
  public static StatDefineDatas GetRootAsStatDefineDatas(ByteBuffer _bb, StatDefineDatas obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public StatDefineDatas __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public StatDefineData GetStatDefines(int j) { return GetStatDefines(new StatDefineData(), j); }
  public StatDefineData GetStatDefines(StatDefineData obj, int j) { int o = __offset(4); return o != 0 ? obj.__init(__indirect(__vector(o) + j * 4), bb) : null; }
  public int StatDefinesLength { get { int o = __offset(4); return o != 0 ? __vector_len(o) : 0; } }

  public static Offset<StatDefineDatas> CreateStatDefineDatas(FlatBufferBuilder builder,
      VectorOffset statDefinesOffset = default(VectorOffset)) {
    builder.StartObject(1);
    StatDefineDatas.AddStatDefines(builder, statDefinesOffset);
    return StatDefineDatas.EndStatDefineDatas(builder);
  }

  public static void StartStatDefineDatas(FlatBufferBuilder builder) { builder.StartObject(1); }
  public static void AddStatDefines(FlatBufferBuilder builder, VectorOffset statDefinesOffset) { builder.AddOffset(0, statDefinesOffset.Value, 0); }
  public static VectorOffset CreateStatDefinesVector(FlatBufferBuilder builder, Offset<StatDefineData>[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddOffset(data[i].Value); return builder.EndVector(); }
  public static void StartStatDefinesVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(4, numElems, 4); }
  public static Offset<StatDefineDatas> EndStatDefineDatas(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<StatDefineDatas>(o);
  }
  public static void FinishStatDefineDatasBuffer(FlatBufferBuilder builder, Offset<StatDefineDatas> offset) { builder.Finish(offset.Value); }
};


public sealed class TerritoryNpcTooltipInfoData : Table {
  public static TerritoryNpcTooltipInfoData GetRootAsTerritoryNpcTooltipInfoData(ByteBuffer _bb) { return GetRootAsTerritoryNpcTooltipInfoData(_bb, new TerritoryNpcTooltipInfoData()); }
  public static TerritoryNpcTooltipInfoData GetRootAsTerritoryNpcTooltipInfoData(ByteBuffer _bb, TerritoryNpcTooltipInfoData obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public TerritoryNpcTooltipInfoData __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public int Kind { get { int o = __offset(4); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public string Desc { get { int o = __offset(6); return o != 0 ? __string(o + bb_pos) : null; } }
#if ENABLE_SPAN_T
  public Span<byte> GetDescBytes() { return __vector_as_span(6); }
#else
  public ArraySegment<byte>? GetDescBytes() { return __vector_as_arraysegment(6); }
#endif

  public static Offset<TerritoryNpcTooltipInfoData> CreateTerritoryNpcTooltipInfoData(FlatBufferBuilder builder,
      int kind = 0,
      StringOffset descOffset = default(StringOffset)) {
    builder.StartObject(2);
    TerritoryNpcTooltipInfoData.AddDesc(builder, descOffset);
    TerritoryNpcTooltipInfoData.AddKind(builder, kind);
    return TerritoryNpcTooltipInfoData.EndTerritoryNpcTooltipInfoData(builder);
  }

  public static void StartTerritoryNpcTooltipInfoData(FlatBufferBuilder builder) { builder.StartObject(2); }
  public static void AddKind(FlatBufferBuilder builder, int kind) { builder.AddInt(0, kind, 0); }
  public static void AddDesc(FlatBufferBuilder builder, StringOffset descOffset) { builder.AddOffset(1, descOffset.Value, 0); }
  public static Offset<TerritoryNpcTooltipInfoData> EndTerritoryNpcTooltipInfoData(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<TerritoryNpcTooltipInfoData>(o);
  }
};


public sealed class TerritoryNpcTooltipInfoDatas : Table {
  public static TerritoryNpcTooltipInfoDatas GetRootAsTerritoryNpcTooltipInfoDatas(ByteBuffer _bb) { return GetRootAsTerritoryNpcTooltipInfoDatas(_bb, new TerritoryNpcTooltipInfoDatas()); }
  public static TerritoryNpcTooltipInfoDatas GetRootAsTerritoryNpcTooltipInfoDatas(ByteBuffer _bb, TerritoryNpcTooltipInfoDatas obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public TerritoryNpcTooltipInfoDatas __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public TerritoryNpcTooltipInfoData GetTerritoryNpcTooltipInfos(int j) { return GetTerritoryNpcTooltipInfos(new TerritoryNpcTooltipInfoData(), j); }
  public TerritoryNpcTooltipInfoData GetTerritoryNpcTooltipInfos(TerritoryNpcTooltipInfoData obj, int j) { int o = __offset(4); return o != 0 ? obj.__init(__indirect(__vector(o) + j * 4), bb) : null; }
  public int TerritoryNpcTooltipInfosLength { get { int o = __offset(4); return o != 0 ? __vector_len(o) : 0; } }

  public static Offset<TerritoryNpcTooltipInfoDatas> CreateTerritoryNpcTooltipInfoDatas(FlatBufferBuilder builder,
      VectorOffset territoryNpcTooltipInfosOffset = default(VectorOffset)) {
    builder.StartObject(1);
    TerritoryNpcTooltipInfoDatas.AddTerritoryNpcTooltipInfos(builder, territoryNpcTooltipInfosOffset);
    return TerritoryNpcTooltipInfoDatas.EndTerritoryNpcTooltipInfoDatas(builder);
  }

  public static void StartTerritoryNpcTooltipInfoDatas(FlatBufferBuilder builder) { builder.StartObject(1); }
  public static void AddTerritoryNpcTooltipInfos(FlatBufferBuilder builder, VectorOffset territoryNpcTooltipInfosOffset) { builder.AddOffset(0, territoryNpcTooltipInfosOffset.Value, 0); }
  public static VectorOffset CreateTerritoryNpcTooltipInfosVector(FlatBufferBuilder builder, Offset<TerritoryNpcTooltipInfoData>[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddOffset(data[i].Value); return builder.EndVector(); }
  public static void StartTerritoryNpcTooltipInfosVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(4, numElems, 4); }
  public static Offset<TerritoryNpcTooltipInfoDatas> EndTerritoryNpcTooltipInfoDatas(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<TerritoryNpcTooltipInfoDatas>(o);
  }
  public static void FinishTerritoryNpcTooltipInfoDatasBuffer(FlatBufferBuilder builder, Offset<TerritoryNpcTooltipInfoDatas> offset) { builder.Finish(offset.Value); }
};


public sealed class TierColorInfoData : Table {
  public static TierColorInfoData GetRootAsTierColorInfoData(ByteBuffer _bb) { return GetRootAsTierColorInfoData(_bb, new TierColorInfoData()); }
  public static TierColorInfoData GetRootAsTierColorInfoData(ByteBuffer _bb, TierColorInfoData obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public TierColorInfoData __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public int Tier { get { int o = __offset(4); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public string Color { get { int o = __offset(6); return o != 0 ? __string(o + bb_pos) : null; } }
#if ENABLE_SPAN_T
  public Span<byte> GetColorBytes() { return __vector_as_span(6); }
#else
  public ArraySegment<byte>? GetColorBytes() { return __vector_as_arraysegment(6); }
#endif
  public string TextColor { get { int o = __offset(8); return o != 0 ? __string(o + bb_pos) : null; } }
#if ENABLE_SPAN_T
  public Span<byte> GetTextColorBytes() { return __vector_as_span(8); }
#else
  public ArraySegment<byte>? GetTextColorBytes() { return __vector_as_arraysegment(8); }
#endif
  public string Name { get { int o = __offset(10); return o != 0 ? __string(o + bb_pos) : null; } }
#if ENABLE_SPAN_T
  public Span<byte> GetNameBytes() { return __vector_as_span(10); }
#else
  public ArraySegment<byte>? GetNameBytes() { return __vector_as_arraysegment(10); }
#endif
  public string Effect { get { int o = __offset(12); return o != 0 ? __string(o + bb_pos) : null; } }
#if ENABLE_SPAN_T
  public Span<byte> GetEffectBytes() { return __vector_as_span(12); }
#else
  public ArraySegment<byte>? GetEffectBytes() { return __vector_as_arraysegment(12); }
#endif

  public static Offset<TierColorInfoData> CreateTierColorInfoData(FlatBufferBuilder builder,
      int tier = 0,
      StringOffset colorOffset = default(StringOffset),
      StringOffset textColorOffset = default(StringOffset),
      StringOffset nameOffset = default(StringOffset),
      StringOffset effectOffset = default(StringOffset)) {
    builder.StartObject(5);
    TierColorInfoData.AddEffect(builder, effectOffset);
    TierColorInfoData.AddName(builder, nameOffset);
    TierColorInfoData.AddTextColor(builder, textColorOffset);
    TierColorInfoData.AddColor(builder, colorOffset);
    TierColorInfoData.AddTier(builder, tier);
    return TierColorInfoData.EndTierColorInfoData(builder);
  }

  public static void StartTierColorInfoData(FlatBufferBuilder builder) { builder.StartObject(5); }
  public static void AddTier(FlatBufferBuilder builder, int tier) { builder.AddInt(0, tier, 0); }
  public static void AddColor(FlatBufferBuilder builder, StringOffset colorOffset) { builder.AddOffset(1, colorOffset.Value, 0); }
  public static void AddTextColor(FlatBufferBuilder builder, StringOffset textColorOffset) { builder.AddOffset(2, textColorOffset.Value, 0); }
  public static void AddName(FlatBufferBuilder builder, StringOffset nameOffset) { builder.AddOffset(3, nameOffset.Value, 0); }
  public static void AddEffect(FlatBufferBuilder builder, StringOffset effectOffset) { builder.AddOffset(4, effectOffset.Value, 0); }
  public static Offset<TierColorInfoData> EndTierColorInfoData(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<TierColorInfoData>(o);
  }
};


public sealed class TierColorInfoDatas : Table {
  public static TierColorInfoDatas GetRootAsTierColorInfoDatas(ByteBuffer _bb) { return GetRootAsTierColorInfoDatas(_bb, new TierColorInfoDatas()); }
  public static TierColorInfoDatas GetRootAsTierColorInfoDatas(ByteBuffer _bb, TierColorInfoDatas obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public TierColorInfoDatas __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public TierColorInfoData GetTierColorInfos(int j) { return GetTierColorInfos(new TierColorInfoData(), j); }
  public TierColorInfoData GetTierColorInfos(TierColorInfoData obj, int j) { int o = __offset(4); return o != 0 ? obj.__init(__indirect(__vector(o) + j * 4), bb) : null; }
  public int TierColorInfosLength { get { int o = __offset(4); return o != 0 ? __vector_len(o) : 0; } }

  public static Offset<TierColorInfoDatas> CreateTierColorInfoDatas(FlatBufferBuilder builder,
      VectorOffset tierColorInfosOffset = default(VectorOffset)) {
    builder.StartObject(1);
    TierColorInfoDatas.AddTierColorInfos(builder, tierColorInfosOffset);
    return TierColorInfoDatas.EndTierColorInfoDatas(builder);
  }

  public static void StartTierColorInfoDatas(FlatBufferBuilder builder) { builder.StartObject(1); }
  public static void AddTierColorInfos(FlatBufferBuilder builder, VectorOffset tierColorInfosOffset) { builder.AddOffset(0, tierColorInfosOffset.Value, 0); }
  public static VectorOffset CreateTierColorInfosVector(FlatBufferBuilder builder, Offset<TierColorInfoData>[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddOffset(data[i].Value); return builder.EndVector(); }
  public static void StartTierColorInfosVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(4, numElems, 4); }
  public static Offset<TierColorInfoDatas> EndTierColorInfoDatas(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<TierColorInfoDatas>(o);
  }
  public static void FinishTierColorInfoDatasBuffer(FlatBufferBuilder builder, Offset<TierColorInfoDatas> offset) { builder.Finish(offset.Value); }
};
}
