/*
 * FlatBuffers table types for hell event data: a root list of HellEventInfoData rows,
 * point-condition rows with their root list, and ranking-reward rows with their root list. Readers
 * start from GetRootAs..., which follows the buffer's root offset and binds the table to that
 * position. Each property looks up its field's vtable slot and returns a default when the field is
 * absent. Writers must create strings and vectors first, then call Start, the Add methods and End;
 * the root list is written last and passed to its Finish method.
 */
namespace Datas
{

using System;
using FlatBuffers;

/// <summary>
/// Root table with a single field in slot 0, a vector of offsets to HellEventInfoData tables.
/// </summary>
public sealed class HellEventInfoDatas : Table {
  public HellEventInfoDatas() {}

  public static HellEventInfoDatas GetRootAsHellEventInfoDatas(ByteBuffer _bb) { return GetRootAsHellEventInfoDatas(_bb, new HellEventInfoDatas()); }
  /// <summary>
  /// The 4 bytes at Position hold the distance from Position to the root table; for example,
  /// Position 0 holding 12 puts the table at byte 12.
  /// </summary>
  public static HellEventInfoDatas GetRootAsHellEventInfoDatas(ByteBuffer _bb, HellEventInfoDatas obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public HellEventInfoDatas __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public HellEventInfoData GetHellEventInfos(int j) { return GetHellEventInfos(new HellEventInfoData(), j); }
  /// <summary>
  /// Vtable offset 4 is slot 0. Each element is a 4-byte offset, so element j sits at __vector(o) +
  /// j * 4 and __indirect follows it to the row. j is not checked against HellEventInfosLength. The
  /// overload taking obj re-points that instance instead of allocating a new one.
  /// </summary>
  public HellEventInfoData GetHellEventInfos(HellEventInfoData obj, int j) { int o = __offset(4); return o != 0 ? obj.__init(__indirect(__vector(o) + j * 4), bb) : null; }
  /// <summary>
  /// An absent vector yields 0, so a loop bounded by this length runs no times.
  /// </summary>
  public int HellEventInfosLength { get { int o = __offset(4); return o != 0 ? __vector_len(o) : 0; } }

  /// <summary>
  /// The vector must already be finished before StartObject, because the builder cannot build a
  /// vector while a table is open. The default VectorOffset of 0 equals the AddOffset default, so
  /// the field is left out and reads back with length 0.
  /// </summary>
  public static Offset<HellEventInfoDatas> CreateHellEventInfoDatas(FlatBufferBuilder builder,
      VectorOffset hellEventInfosOffset = default(VectorOffset)) {
    builder.StartObject(1);
    AddHellEventInfos(builder, hellEventInfosOffset);
    return EndHellEventInfoDatas(builder);
  }

  public static void StartHellEventInfoDatas(FlatBufferBuilder builder) { builder.StartObject(1); }
  public static void AddHellEventInfos(FlatBufferBuilder builder, VectorOffset hellEventInfosOffset) { builder.AddOffset(0, hellEventInfosOffset.Value, 0); }
  /// <summary>
  /// The builder writes from the end of its buffer toward the start, so offsets are added last to
  /// first, which leaves data[0] at index 0. StartVector takes a 4-byte element size, the count and
  /// a 4-byte alignment.
  /// </summary>
  public static VectorOffset CreateHellEventInfosVector(FlatBufferBuilder builder, Offset<HellEventInfoData>[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddOffset(data[i].Value); return builder.EndVector(); }
  /// <summary>
  /// After this call the caller must add exactly numElems offsets in reverse order and then call
  /// EndVector.
  /// </summary>
  public static void StartHellEventInfosVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(4, numElems, 4); }
  public static Offset<HellEventInfoDatas> EndHellEventInfoDatas(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<HellEventInfoDatas>(o);
  }
  /// <summary>
  /// Writes the root offset that GetRootAsHellEventInfoDatas reads back.
  /// </summary>
  public static void FinishHellEventInfoDatasBuffer(FlatBufferBuilder builder, Offset<HellEventInfoDatas> offset) { builder.Finish(offset.Value); }
};

/// <summary>
/// Point-condition row with seven fields in slots 0 to 6; each slot's vtable offset is 4 + 2 *
/// slot, giving 4 through 16.
/// </summary>
public sealed class HellEventPointInfoData : Table {
  public HellEventPointInfoData() {}

  public static HellEventPointInfoData GetRootAsHellEventPointInfoData(ByteBuffer _bb) { return GetRootAsHellEventPointInfoData(_bb, new HellEventPointInfoData()); }
  public static HellEventPointInfoData GetRootAsHellEventPointInfoData(ByteBuffer _bb, HellEventPointInfoData obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public HellEventPointInfoData __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  /// <summary>
  /// A stored field sits at its vtable offset past bb_pos. An int written as 0 is omitted by
  /// AddInt, so reading 0 does not tell an absent field from a stored zero.
  /// </summary>
  public int EventPointKind { get { int o = __offset(4); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  /// <summary>
  /// Null when absent; GetEventConditionDescBytes returns the raw UTF-8 bytes without decoding
  /// them.
  /// </summary>
  public string EventConditionDesc { get { int o = __offset(6); return o != 0 ? __string(o + bb_pos) : null; } }
  public ArraySegment<byte>? GetEventConditionDescBytes() { return __vector_as_arraysegment(6); }
  public int EventConditionKind { get { int o = __offset(8); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int TargetValue { get { int o = __offset(10); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int TargetTier { get { int o = __offset(12); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  /// <summary>
  /// Slot 5 (vtable offset 14); it is a plain int property.
  /// </summary>
  public int GetPoint { get { int o = __offset(14); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  /// <summary>
  /// Slot 6 (vtable offset 16); its raw-bytes accessor is GetGetDescBytes.
  /// </summary>
  public string GetDesc { get { int o = __offset(16); return o != 0 ? __string(o + bb_pos) : null; } }
  public ArraySegment<byte>? GetGetDescBytes() { return __vector_as_arraysegment(16); }

  /// <summary>
  /// Both string offsets must be created with the builder before this call, because strings cannot
  /// be written while the table is open.
  /// </summary>
  public static Offset<HellEventPointInfoData> CreateHellEventPointInfoData(FlatBufferBuilder builder,
      int eventPointKind = 0,
      StringOffset eventConditionDescOffset = default(StringOffset),
      int eventConditionKind = 0,
      int targetValue = 0,
      int targetTier = 0,
      int getPoint = 0,
      StringOffset getDescOffset = default(StringOffset)) {
    // The field count of 7 covers slots 0 to 6; adding a higher slot would fall outside the
    // table's vtable.
    builder.StartObject(7);
    AddGetDesc(builder, getDescOffset);
    AddGetPoint(builder, getPoint);
    AddTargetTier(builder, targetTier);
    AddTargetValue(builder, targetValue);
    AddEventConditionKind(builder, eventConditionKind);
    AddEventConditionDesc(builder, eventConditionDescOffset);
    AddEventPointKind(builder, eventPointKind);
    return EndHellEventPointInfoData(builder);
  }

  public static void StartHellEventPointInfoData(FlatBufferBuilder builder) { builder.StartObject(7); }
  /// <summary>
  /// AddInt skips the write when the value equals the default of 0, unless the builder forces
  /// defaults.
  /// </summary>
  public static void AddEventPointKind(FlatBufferBuilder builder, int eventPointKind) { builder.AddInt(0, eventPointKind, 0); }
  public static void AddEventConditionDesc(FlatBufferBuilder builder, StringOffset eventConditionDescOffset) { builder.AddOffset(1, eventConditionDescOffset.Value, 0); }
  public static void AddEventConditionKind(FlatBufferBuilder builder, int eventConditionKind) { builder.AddInt(2, eventConditionKind, 0); }
  public static void AddTargetValue(FlatBufferBuilder builder, int targetValue) { builder.AddInt(3, targetValue, 0); }
  public static void AddTargetTier(FlatBufferBuilder builder, int targetTier) { builder.AddInt(4, targetTier, 0); }
  public static void AddGetPoint(FlatBufferBuilder builder, int getPoint) { builder.AddInt(5, getPoint, 0); }
  public static void AddGetDesc(FlatBufferBuilder builder, StringOffset getDescOffset) { builder.AddOffset(6, getDescOffset.Value, 0); }
  public static Offset<HellEventPointInfoData> EndHellEventPointInfoData(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<HellEventPointInfoData>(o);
  }
};

/// <summary>
/// Root list of HellEventPointInfoData rows, with the same single-vector shape as
/// HellEventInfoDatas.
/// </summary>
public sealed class HellEventPointInfoDatas : Table {
  public HellEventPointInfoDatas() {}

  public static HellEventPointInfoDatas GetRootAsHellEventPointInfoDatas(ByteBuffer _bb) { return GetRootAsHellEventPointInfoDatas(_bb, new HellEventPointInfoDatas()); }
  public static HellEventPointInfoDatas GetRootAsHellEventPointInfoDatas(ByteBuffer _bb, HellEventPointInfoDatas obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public HellEventPointInfoDatas __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public HellEventPointInfoData GetHellEventPointInfos(int j) { return GetHellEventPointInfos(new HellEventPointInfoData(), j); }
  /// <summary>
  /// Element j is a 4-byte offset at __vector(o) + j * 4, followed by __indirect; j is not
  /// range-checked.
  /// </summary>
  public HellEventPointInfoData GetHellEventPointInfos(HellEventPointInfoData obj, int j) { int o = __offset(4); return o != 0 ? obj.__init(__indirect(__vector(o) + j * 4), bb) : null; }
  public int HellEventPointInfosLength { get { int o = __offset(4); return o != 0 ? __vector_len(o) : 0; } }

  public static Offset<HellEventPointInfoDatas> CreateHellEventPointInfoDatas(FlatBufferBuilder builder,
      VectorOffset hellEventPointInfosOffset = default(VectorOffset)) {
    builder.StartObject(1);
    AddHellEventPointInfos(builder, hellEventPointInfosOffset);
    return EndHellEventPointInfoDatas(builder);
  }

  public static void StartHellEventPointInfoDatas(FlatBufferBuilder builder) { builder.StartObject(1); }
  public static void AddHellEventPointInfos(FlatBufferBuilder builder, VectorOffset hellEventPointInfosOffset) { builder.AddOffset(0, hellEventPointInfosOffset.Value, 0); }
  /// <summary>
  /// Offsets are added in reverse so data[0] ends up first.
  /// </summary>
  public static VectorOffset CreateHellEventPointInfosVector(FlatBufferBuilder builder, Offset<HellEventPointInfoData>[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddOffset(data[i].Value); return builder.EndVector(); }
  public static void StartHellEventPointInfosVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(4, numElems, 4); }
  public static Offset<HellEventPointInfoDatas> EndHellEventPointInfoDatas(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<HellEventPointInfoDatas>(o);
  }
  /// <summary>
  /// Records this table as the buffer root for GetRootAsHellEventPointInfoDatas.
  /// </summary>
  public static void FinishHellEventPointInfoDatasBuffer(FlatBufferBuilder builder, Offset<HellEventPointInfoDatas> offset) { builder.Finish(offset.Value); }
};

/// <summary>
/// Ranking-reward row: three ints in slots 0 to 2, plus an int vector Reward in slot 3 (vtable
/// offset 10).
/// </summary>
public sealed class HellEventRankingRewardInfoData : Table {
  public HellEventRankingRewardInfoData() {}

  public static HellEventRankingRewardInfoData GetRootAsHellEventRankingRewardInfoData(ByteBuffer _bb) { return GetRootAsHellEventRankingRewardInfoData(_bb, new HellEventRankingRewardInfoData()); }
  public static HellEventRankingRewardInfoData GetRootAsHellEventRankingRewardInfoData(ByteBuffer _bb, HellEventRankingRewardInfoData obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public HellEventRankingRewardInfoData __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public int Kind { get { int o = __offset(4); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int Level { get { int o = __offset(6); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int Ranking { get { int o = __offset(8); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  /// <summary>
  /// The ints are stored inline, so no __indirect is needed; for j = 2 the read is 8 bytes past the
  /// vector start. An absent vector returns 0, the same as a stored zero.
  /// </summary>
  public int GetReward(int j) { int o = __offset(10); return o != 0 ? bb.GetInt(__vector(o) + j * 4) : (int)0; }
  public int RewardLength { get { int o = __offset(10); return o != 0 ? __vector_len(o) : 0; } }
  /// <summary>
  /// Raw little-endian bytes, 4 per element, or null when the vector is absent.
  /// </summary>
  public ArraySegment<byte>? GetRewardBytes() { return __vector_as_arraysegment(10); }

  /// <summary>
  /// rewardOffset must come from CreateRewardVector or StartRewardVector before this call.
  /// </summary>
  public static Offset<HellEventRankingRewardInfoData> CreateHellEventRankingRewardInfoData(FlatBufferBuilder builder,
      int kind = 0,
      int level = 0,
      int ranking = 0,
      VectorOffset rewardOffset = default(VectorOffset)) {
    builder.StartObject(4);
    AddReward(builder, rewardOffset);
    AddRanking(builder, ranking);
    AddLevel(builder, level);
    AddKind(builder, kind);
    return EndHellEventRankingRewardInfoData(builder);
  }

  public static void StartHellEventRankingRewardInfoData(FlatBufferBuilder builder) { builder.StartObject(4); }
  public static void AddKind(FlatBufferBuilder builder, int kind) { builder.AddInt(0, kind, 0); }
  public static void AddLevel(FlatBufferBuilder builder, int level) { builder.AddInt(1, level, 0); }
  public static void AddRanking(FlatBufferBuilder builder, int ranking) { builder.AddInt(2, ranking, 0); }
  public static void AddReward(FlatBufferBuilder builder, VectorOffset rewardOffset) { builder.AddOffset(3, rewardOffset.Value, 0); }
  /// <summary>
  /// Ints are pushed last to first, so data[0] reads back as GetReward(0).
  /// </summary>
  public static VectorOffset CreateRewardVector(FlatBufferBuilder builder, int[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddInt(data[i]); return builder.EndVector(); }
  /// <summary>
  /// The caller then adds numElems ints in reverse order with AddInt and closes the vector with
  /// EndVector.
  /// </summary>
  public static void StartRewardVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(4, numElems, 4); }
  public static Offset<HellEventRankingRewardInfoData> EndHellEventRankingRewardInfoData(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<HellEventRankingRewardInfoData>(o);
  }
};

/// <summary>
/// Root list of HellEventRankingRewardInfoData rows, with one offset vector in slot 0.
/// </summary>
public sealed class HellEventRankingRewardInfoDatas : Table {
  public HellEventRankingRewardInfoDatas() {}

  public static HellEventRankingRewardInfoDatas GetRootAsHellEventRankingRewardInfoDatas(ByteBuffer _bb) { return GetRootAsHellEventRankingRewardInfoDatas(_bb, new HellEventRankingRewardInfoDatas()); }
  public static HellEventRankingRewardInfoDatas GetRootAsHellEventRankingRewardInfoDatas(ByteBuffer _bb, HellEventRankingRewardInfoDatas obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public HellEventRankingRewardInfoDatas __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public HellEventRankingRewardInfoData GetHellEventRankingRewardInfos(int j) { return GetHellEventRankingRewardInfos(new HellEventRankingRewardInfoData(), j); }
  /// <summary>
  /// Follows the 4-byte offset at __vector(o) + j * 4 to row j; returns null only when the vector
  /// itself is absent.
  /// </summary>
  public HellEventRankingRewardInfoData GetHellEventRankingRewardInfos(HellEventRankingRewardInfoData obj, int j) { int o = __offset(4); return o != 0 ? obj.__init(__indirect(__vector(o) + j * 4), bb) : null; }
  public int HellEventRankingRewardInfosLength { get { int o = __offset(4); return o != 0 ? __vector_len(o) : 0; } }

  public static Offset<HellEventRankingRewardInfoDatas> CreateHellEventRankingRewardInfoDatas(FlatBufferBuilder builder,
      VectorOffset hellEventRankingRewardInfosOffset = default(VectorOffset)) {
    builder.StartObject(1);
    AddHellEventRankingRewardInfos(builder, hellEventRankingRewardInfosOffset);
    return EndHellEventRankingRewardInfoDatas(builder);
  }

  public static void StartHellEventRankingRewardInfoDatas(FlatBufferBuilder builder) { builder.StartObject(1); }
  public static void AddHellEventRankingRewardInfos(FlatBufferBuilder builder, VectorOffset hellEventRankingRewardInfosOffset) { builder.AddOffset(0, hellEventRankingRewardInfosOffset.Value, 0); }
  /// <summary>
  /// The rows must be finished before this vector is built; they are added in reverse to keep their
  /// order.
  /// </summary>
  public static VectorOffset CreateHellEventRankingRewardInfosVector(FlatBufferBuilder builder, Offset<HellEventRankingRewardInfoData>[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddOffset(data[i].Value); return builder.EndVector(); }
  public static void StartHellEventRankingRewardInfosVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(4, numElems, 4); }
  public static Offset<HellEventRankingRewardInfoDatas> EndHellEventRankingRewardInfoDatas(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<HellEventRankingRewardInfoDatas>(o);
  }
  /// <summary>
  /// Writes the root offset that GetRootAsHellEventRankingRewardInfoDatas reads.
  /// </summary>
  public static void FinishHellEventRankingRewardInfoDatasBuffer(FlatBufferBuilder builder, Offset<HellEventRankingRewardInfoDatas> offset) { builder.Finish(offset.Value); }
};


}
