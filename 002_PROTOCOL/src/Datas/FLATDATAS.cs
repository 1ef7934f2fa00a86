namespace Datas
{

using System;
using FlatBuffers;

public sealed class BootyInfoData : Table {
  public static BootyInfoData GetRootAsBootyInfoData(ByteBuffer _bb) { return GetRootAsBootyInfoData(_bb, new BootyInfoData()); }
  public static BootyInfoData GetRootAsBootyInfoData(ByteBuffer _bb, BootyInfoData obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public BootyInfoData __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public int Tier { get { int o = __offset(4); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public IntPair GetReturnGold(int j) { return GetReturnGold(new IntPair(), j); }
  public IntPair GetReturnGold(IntPair obj, int j) { int o = __offset(6); return o != 0 ? obj.__init(__vector(o) + j * 8, bb) : null; }
  public int ReturnGoldLength { get { int o = __offset(6); return o != 0 ? __vector_len(o) : 0; } }
  public int GainTime { get { int o = __offset(8); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int GainRate { get { int o = __offset(10); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }

  public static Offset<BootyInfoData> CreateBootyInfoData(FlatBufferBuilder builder,
      int tier = 0,
      VectorOffset returnGoldOffset = default(VectorOffset),
      int gainTime = 0,
      int gainRate = 0) {
    builder.StartObject(4);
    BootyInfoData.AddGainRate(builder, gainRate);
    BootyInfoData.AddGainTime(builder, gainTime);
    BootyInfoData.AddReturnGold(builder, returnGoldOffset);
    BootyInfoData.AddTier(builder, tier);
    return BootyInfoData.EndBootyInfoData(builder);
  }

  public static void StartBootyInfoData(FlatBufferBuilder builder) { builder.StartObject(4); }
  public static void AddTier(FlatBufferBuilder builder, int tier) { builder.AddInt(0, tier, 0); }
  public static void AddReturnGold(FlatBufferBuilder builder, VectorOffset returnGoldOffset) { builder.AddOffset(1, returnGoldOffset.Value, 0); }
  public static void StartReturnGoldVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(8, numElems, 4); }
  public static void AddGainTime(FlatBufferBuilder builder, int gainTime) { builder.AddInt(2, gainTime, 0); }
  public static void AddGainRate(FlatBufferBuilder builder, int gainRate) { builder.AddInt(3, gainRate, 0); }
  public static Offset<BootyInfoData> EndBootyInfoData(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<BootyInfoData>(o);
  }
};

public sealed class BootyInfoDatas : Table {
  public static BootyInfoDatas GetRootAsBootyInfoDatas(ByteBuffer _bb) { return GetRootAsBootyInfoDatas(_bb, new BootyInfoDatas()); }
  public static BootyInfoDatas GetRootAsBootyInfoDatas(ByteBuffer _bb, BootyInfoDatas obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public BootyInfoDatas __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public BootyInfoData GetBootyInfos(int j) { return GetBootyInfos(new BootyInfoData(), j); }
  public BootyInfoData GetBootyInfos(BootyInfoData obj, int j) { int o = __offset(4); return o != 0 ? obj.__init(__indirect(__vector(o) + j * 4), bb) : null; }
  public int BootyInfosLength { get { int o = __offset(4); return o != 0 ? __vector_len(o) : 0; } }

  public static Offset<BootyInfoDatas> CreateBootyInfoDatas(FlatBufferBuilder builder,
      VectorOffset bootyInfosOffset = default(VectorOffset)) {
    builder.StartObject(1);
    BootyInfoDatas.AddBootyInfos(builder, bootyInfosOffset);
    return BootyInfoDatas.EndBootyInfoDatas(builder);
  }

  public static void StartBootyInfoDatas(FlatBufferBuilder builder) { builder.StartObject(1); }
  public static void AddBootyInfos(FlatBufferBuilder builder, VectorOffset bootyInfosOffset) { builder.AddOffset(0, bootyInfosOffset.Value, 0); }
  public static VectorOffset CreateBootyInfosVector(FlatBufferBuilder builder, Offset<BootyInfoData>[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddOffset(data[i].Value); return builder.EndVector(); }
  public static void StartBootyInfosVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(4, numElems, 4); }
  public static Offset<BootyInfoDatas> EndBootyInfoDatas(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<BootyInfoDatas>(o);
  }
  public static void FinishBootyInfoDatasBuffer(FlatBufferBuilder builder, Offset<BootyInfoDatas> offset) { builder.Finish(offset.Value); }
};

public sealed class BuffInfoData : Table {
  public static BuffInfoData GetRootAsBuffInfoData(ByteBuffer _bb) { return GetRootAsBuffInfoData(_bb, new BuffInfoData()); }
  public static BuffInfoData GetRootAsBuffInfoData(ByteBuffer _bb, BuffInfoData obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public BuffInfoData __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public int Uid { get { int o = __offset(4); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int TargetType { get { int o = __offset(6); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int SituationType { get { int o = __offset(8); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public OWNER OwnerType { get { int o = __offset(10); return (OWNER)(o != 0 ? bb.GetInt(o + bb_pos) : (int)0); } }
  public int GetStatKind(int j) { int o = __offset(12); return o != 0 ? bb.GetInt(__vector(o) + j * 4) : (int)0; }
  public int StatKindLength { get { int o = __offset(12); return o != 0 ? __vector_len(o) : 0; } }
#if ENABLE_SPAN_T
  public Span<byte> GetStatKindBytes() { return __vector_as_span(12); }
#else
  public ArraySegment<byte>? GetStatKindBytes() { return __vector_as_arraysegment(12); }
#endif
  public DATA_TYPE StatDataType { get { int o = __offset(14); return (DATA_TYPE)(o != 0 ? bb.GetInt(o + bb_pos) : (int)0); } }
  public LevelData GetLevel(int j) { return GetLevel(new LevelData(), j); }
  public LevelData GetLevel(LevelData obj, int j) { int o = __offset(16); return o != 0 ? obj.__init(__vector(o) + j * 12, bb) : null; }
  public int LevelLength { get { int o = __offset(16); return o != 0 ? __vector_len(o) : 0; } }
  public int ClientStatDefine { get { int o = __offset(18); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }

  public static Offset<BuffInfoData> CreateBuffInfoData(FlatBufferBuilder builder,
      int uid = 0,
      int targetType = 0,
      int situationType = 0,
      OWNER ownerType = OWNER.LORD_SKILL_PASSIVE,
      VectorOffset statKindOffset = default(VectorOffset),
      DATA_TYPE statDataType = DATA_TYPE.VALUE,
      VectorOffset levelOffset = default(VectorOffset),
      int clientStatDefine = 0) {
    builder.StartObject(8);
    BuffInfoData.AddClientStatDefine(builder, clientStatDefine);
    BuffInfoData.AddLevel(builder, levelOffset);
    BuffInfoData.AddStatDataType(builder, statDataType);
    BuffInfoData.AddStatKind(builder, statKindOffset);
    BuffInfoData.AddOwnerType(builder, ownerType);
    BuffInfoData.AddSituationType(builder, situationType);
    BuffInfoData.AddTargetType(builder, targetType);
    BuffInfoData.AddUid(builder, uid);
    return BuffInfoData.EndBuffInfoData(builder);
  }

  public static void StartBuffInfoData(FlatBufferBuilder builder) { builder.StartObject(8); }
  public static void AddUid(FlatBufferBuilder builder, int uid) { builder.AddInt(0, uid, 0); }
  public static void AddTargetType(FlatBufferBuilder builder, int targetType) { builder.AddInt(1, targetType, 0); }
  public static void AddSituationType(FlatBufferBuilder builder, int situationType) { builder.AddInt(2, situationType, 0); }
  public static void AddOwnerType(FlatBufferBuilder builder, OWNER ownerType) { builder.AddInt(3, (int)ownerType, 0); }
  public static void AddStatKind(FlatBufferBuilder builder, VectorOffset statKindOffset) { builder.AddOffset(4, statKindOffset.Value, 0); }
  public static VectorOffset CreateStatKindVector(FlatBufferBuilder builder, int[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddInt(data[i]); return builder.EndVector(); }
  public static void StartStatKindVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(4, numElems, 4); }
  public static void AddStatDataType(FlatBufferBuilder builder, DATA_TYPE statDataType) { builder.AddInt(5, (int)statDataType, 0); }
  public static void AddLevel(FlatBufferBuilder builder, VectorOffset levelOffset) { builder.AddOffset(6, levelOffset.Value, 0); }
  public static void StartLevelVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(12, numElems, 4); }
  public static void AddClientStatDefine(FlatBufferBuilder builder, int clientStatDefine) { builder.AddInt(7, clientStatDefine, 0); }
  public static Offset<BuffInfoData> EndBuffInfoData(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<BuffInfoData>(o);
  }
};

public sealed class BuffInfoDatas : Table {
  public static BuffInfoDatas GetRootAsBuffInfoDatas(ByteBuffer _bb) { return GetRootAsBuffInfoDatas(_bb, new BuffInfoDatas()); }
  public static BuffInfoDatas GetRootAsBuffInfoDatas(ByteBuffer _bb, BuffInfoDatas obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public BuffInfoDatas __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public BuffInfoData GetBuffInfos(int j) { return GetBuffInfos(new BuffInfoData(), j); }
  public BuffInfoData GetBuffInfos(BuffInfoData obj, int j) { int o = __offset(4); return o != 0 ? obj.__init(__indirect(__vector(o) + j * 4), bb) : null; }
  public int BuffInfosLength { get { int o = __offset(4); return o != 0 ? __vector_len(o) : 0; } }

  public static Offset<BuffInfoDatas> CreateBuffInfoDatas(FlatBufferBuilder builder,
      VectorOffset buffInfosOffset = default(VectorOffset)) {
    builder.StartObject(1);
    BuffInfoDatas.AddBuffInfos(builder, buffInfosOffset);
    return BuffInfoDatas.EndBuffInfoDatas(builder);
  }

  public static void StartBuffInfoDatas(FlatBufferBuilder builder) { builder.StartObject(1); }
  public static void AddBuffInfos(FlatBufferBuilder builder, VectorOffset buffInfosOffset) { builder.AddOffset(0, buffInfosOffset.Value, 0); }
  public static VectorOffset CreateBuffInfosVector(FlatBufferBuilder builder, Offset<BuffInfoData>[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddOffset(data[i].Value); return builder.EndVector(); }
  public static void StartBuffInfosVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(4, numElems, 4); }
  public static Offset<BuffInfoDatas> EndBuffInfoDatas(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<BuffInfoDatas>(o);
  }
  public static void FinishBuffInfoDatasBuffer(FlatBufferBuilder builder, Offset<BuffInfoDatas> offset) { builder.Finish(offset.Value); }
};

public sealed class BuffPackageInfoData : Table {
  public static BuffPackageInfoData GetRootAsBuffPackageInfoData(ByteBuffer _bb) { return GetRootAsBuffPackageInfoData(_bb, new BuffPackageInfoData()); }
  public static BuffPackageInfoData GetRootAsBuffPackageInfoData(ByteBuffer _bb, BuffPackageInfoData obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public BuffPackageInfoData __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public int Kind { get { int o = __offset(4); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int GetBuffUids(int j) { int o = __offset(6); return o != 0 ? bb.GetInt(__vector(o) + j * 4) : (int)0; }
  public int BuffUidsLength { get { int o = __offset(6); return o != 0 ? __vector_len(o) : 0; } }
#if ENABLE_SPAN_T
  public Span<byte> GetBuffUidsBytes() { return __vector_as_span(6); }
#else
  public ArraySegment<byte>? GetBuffUidsBytes() { return __vector_as_arraysegment(6); }
#endif

  public static Offset<BuffPackageInfoData> CreateBuffPackageInfoData(FlatBufferBuilder builder,
      int kind = 0,
      VectorOffset buffUidsOffset = default(VectorOffset)) {
    builder.StartObject(2);
    BuffPackageInfoData.AddBuffUids(builder, buffUidsOffset);
    BuffPackageInfoData.AddKind(builder, kind);
    return BuffPackageInfoData.EndBuffPackageInfoData(builder);
  }

  public static void StartBuffPackageInfoData(FlatBufferBuilder builder) { builder.StartObject(2); }
  public static void AddKind(FlatBufferBuilder builder, int kind) { builder.AddInt(0, kind, 0); }
  public static void AddBuffUids(FlatBufferBuilder builder, VectorOffset buffUidsOffset) { builder.AddOffset(1, buffUidsOffset.Value, 0); }
  public static VectorOffset CreateBuffUidsVector(FlatBufferBuilder builder, int[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddInt(data[i]); return builder.EndVector(); }
  public static void StartBuffUidsVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(4, numElems, 4); }
  public static Offset<BuffPackageInfoData> EndBuffPackageInfoData(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<BuffPackageInfoData>(o);
  }
};

public sealed class BuffPackageInfoDatas : Table {
  public static BuffPackageInfoDatas GetRootAsBuffPackageInfoDatas(ByteBuffer _bb) { return GetRootAsBuffPackageInfoDatas(_bb, new BuffPackageInfoDatas()); }
  public static BuffPackageInfoDatas GetRootAsBuffPackageInfoDatas(ByteBuffer _bb, BuffPackageInfoDatas obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public BuffPackageInfoDatas __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public BuffPackageInfoData GetBuffPackageInfos(int j) { return GetBuffPackageInfos(new BuffPackageInfoData(), j); }
  public BuffPackageInfoData GetBuffPackageInfos(BuffPackageInfoData obj, int j) { int o = __offset(4); return o != 0 ? obj.__init(__indirect(__vector(o) + j * 4), bb) : null; }
  public int BuffPackageInfosLength { get { int o = __offset(4); return o != 0 ? __vector_len(o) : 0; } }

  public static Offset<BuffPackageInfoDatas> CreateBuffPackageInfoDatas(FlatBufferBuilder builder,
      VectorOffset buffPackageInfosOffset = default(VectorOffset)) {
    builder.StartObject(1);
    BuffPackageInfoDatas.AddBuffPackageInfos(builder, buffPackageInfosOffset);
    return BuffPackageInfoDatas.EndBuffPackageInfoDatas(builder);
  }

  public static void StartBuffPackageInfoDatas(FlatBufferBuilder builder) { builder.StartObject(1); }
  public static void AddBuffPackageInfos(FlatBufferBuilder builder, VectorOffset buffPackageInfosOffset) { builder.AddOffset(0, buffPackageInfosOffset.Value, 0); }
  public static VectorOffset CreateBuffPackageInfosVector(FlatBufferBuilder builder, Offset<BuffPackageInfoData>[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddOffset(data[i].Value); return builder.EndVector(); }
  public static void StartBuffPackageInfosVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(4, numElems, 4); }
  public static Offset<BuffPackageInfoDatas> EndBuffPackageInfoDatas(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<BuffPackageInfoDatas>(o);
  }
  public static void FinishBuffPackageInfoDatasBuffer(FlatBufferBuilder builder, Offset<BuffPackageInfoDatas> offset) { builder.Finish(offset.Value); }
};

public sealed class BuildingDetailInfoData : Table {
  public static BuildingDetailInfoData GetRootAsBuildingDetailInfoData(ByteBuffer _bb) { return GetRootAsBuildingDetailInfoData(_bb, new BuildingDetailInfoData()); }
  public static BuildingDetailInfoData GetRootAsBuildingDetailInfoData(ByteBuffer _bb, BuildingDetailInfoData obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public BuildingDetailInfoData __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public int Kind { get { int o = __offset(4); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int InfoNumber { get { int o = __offset(6); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public string Icon { get { int o = __offset(8); return o != 0 ? __string(o + bb_pos) : null; } }
#if ENABLE_SPAN_T
  public Span<byte> GetIconBytes() { return __vector_as_span(8); }
#else
  public ArraySegment<byte>? GetIconBytes() { return __vector_as_arraysegment(8); }
#endif
  public string Title { get { int o = __offset(10); return o != 0 ? __string(o + bb_pos) : null; } }
#if ENABLE_SPAN_T
  public Span<byte> GetTitleBytes() { return __vector_as_span(10); }
#else
  public ArraySegment<byte>? GetTitleBytes() { return __vector_as_arraysegment(10); }
#endif
  public int ReferValue { get { int o = __offset(12); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int Mark { get { int o = __offset(14); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int Form { get { int o = __offset(16); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public string Desc { get { int o = __offset(18); return o != 0 ? __string(o + bb_pos) : null; } }
#if ENABLE_SPAN_T
  public Span<byte> GetDescBytes() { return __vector_as_span(18); }
#else
  public ArraySegment<byte>? GetDescBytes() { return __vector_as_arraysegment(18); }
#endif
  public int RelatedStatKind { get { int o = __offset(20); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int BuffDisplayFlag { get { int o = __offset(22); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }

  public static Offset<BuildingDetailInfoData> CreateBuildingDetailInfoData(FlatBufferBuilder builder,
      int kind = 0,
      int infoNumber = 0,
      StringOffset iconOffset = default(StringOffset),
      StringOffset titleOffset = default(StringOffset),
      int referValue = 0,
      int mark = 0,
      int form = 0,
      StringOffset descOffset = default(StringOffset),
      int relatedStatKind = 0,
      int buffDisplayFlag = 0) {
    builder.StartObject(10);
    BuildingDetailInfoData.AddBuffDisplayFlag(builder, buffDisplayFlag);
    BuildingDetailInfoData.AddRelatedStatKind(builder, relatedStatKind);
    BuildingDetailInfoData.AddDesc(builder, descOffset);
    BuildingDetailInfoData.AddForm(builder, form);
    BuildingDetailInfoData.AddMark(builder, mark);
    BuildingDetailInfoData.AddReferValue(builder, referValue);
    BuildingDetailInfoData.AddTitle(builder, titleOffset);
    BuildingDetailInfoData.AddIcon(builder, iconOffset);
    BuildingDetailInfoData.AddInfoNumber(builder, infoNumber);
    BuildingDetailInfoData.AddKind(builder, kind);
    return BuildingDetailInfoData.EndBuildingDetailInfoData(builder);
  }

  public static void StartBuildingDetailInfoData(FlatBufferBuilder builder) { builder.StartObject(10); }
  public static void AddKind(FlatBufferBuilder builder, int kind) { builder.AddInt(0, kind, 0); }
  public static void AddInfoNumber(FlatBufferBuilder builder, int infoNumber) { builder.AddInt(1, infoNumber, 0); }
  public static void AddIcon(FlatBufferBuilder builder, StringOffset iconOffset) { builder.AddOffset(2, iconOffset.Value, 0); }
  public static void AddTitle(FlatBufferBuilder builder, StringOffset titleOffset) { builder.AddOffset(3, titleOffset.Value, 0); }
  public static void AddReferValue(FlatBufferBuilder builder, int referValue) { builder.AddInt(4, referValue, 0); }
  public static void AddMark(FlatBufferBuilder builder, int mark) { builder.AddInt(5, mark, 0); }
  public static void AddForm(FlatBufferBuilder builder, int form) { builder.AddInt(6, form, 0); }
  public static void AddDesc(FlatBufferBuilder builder, StringOffset descOffset) { builder.AddOffset(7, descOffset.Value, 0); }
  public static void AddRelatedStatKind(FlatBufferBuilder builder, int relatedStatKind) { builder.AddInt(8, relatedStatKind, 0); }
  public static void AddBuffDisplayFlag(FlatBufferBuilder builder, int buffDisplayFlag) { builder.AddInt(9, buffDisplayFlag, 0); }
  public static Offset<BuildingDetailInfoData> EndBuildingDetailInfoData(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<BuildingDetailInfoData>(o);
  }
};

public sealed class BuildingDetailInfoDatas : Table {
  public static BuildingDetailInfoDatas GetRootAsBuildingDetailInfoDatas(ByteBuffer _bb) { return GetRootAsBuildingDetailInfoDatas(_bb, new BuildingDetailInfoDatas()); }
  public static BuildingDetailInfoDatas GetRootAsBuildingDetailInfoDatas(ByteBuffer _bb, BuildingDetailInfoDatas obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public BuildingDetailInfoDatas __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public BuildingDetailInfoData GetBuildingDetailInfos(int j) { return GetBuildingDetailInfos(new BuildingDetailInfoData(), j); }
  public BuildingDetailInfoData GetBuildingDetailInfos(BuildingDetailInfoData obj, int j) { int o = __offset(4); return o != 0 ? obj.__init(__indirect(__vector(o) + j * 4), bb) : null; }
  public int BuildingDetailInfosLength { get { int o = __offset(4); return o != 0 ? __vector_len(o) : 0; } }

  public static Offset<BuildingDetailInfoDatas> CreateBuildingDetailInfoDatas(FlatBufferBuilder builder,
      VectorOffset buildingDetailInfosOffset = default(VectorOffset)) {
    builder.StartObject(1);
    BuildingDetailInfoDatas.AddBuildingDetailInfos(builder, buildingDetailInfosOffset);
    return BuildingDetailInfoDatas.EndBuildingDetailInfoDatas(builder);
  }

  public static void StartBuildingDetailInfoDatas(FlatBufferBuilder builder) { builder.StartObject(1); }
  public static void AddBuildingDetailInfos(FlatBufferBuilder builder, VectorOffset buildingDetailInfosOffset) { builder.AddOffset(0, buildingDetailInfosOffset.Value, 0); }
  public static VectorOffset CreateBuildingDetailInfosVector(FlatBufferBuilder builder, Offset<BuildingDetailInfoData>[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddOffset(data[i].Value); return builder.EndVector(); }
  public static void StartBuildingDetailInfosVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(4, numElems, 4); }
  public static Offset<BuildingDetailInfoDatas> EndBuildingDetailInfoDatas(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<BuildingDetailInfoDatas>(o);
  }
  public static void FinishBuildingDetailInfoDatasBuffer(FlatBufferBuilder builder, Offset<BuildingDetailInfoDatas> offset) { builder.Finish(offset.Value); }
};


}
