/*
 * Reads and writes daily event reward records stored in FlatBuffers binary form. A
 * DailyEventRewardInfoDatas root holds a vector of references to DailyEventRewardInfoData tables,
 * and each table holds four ints plus an inline vector of IntPair structs. Reading starts at
 * GetRoot, which binds a view onto the buffer; each accessor then looks its field up through the
 * table's vtable. Writing runs the other way: build the child vectors first, then the tables, then
 * the outer vector, then the root, then Finish.
 */
namespace Datas
{
  public sealed class DailyEventRewardInfoData : FlatBuffers.Table
  {
    public DailyEventRewardInfoData() { }

    public static DailyEventRewardInfoData GetRootAsDailyEventRewardInfoData(FlatBuffers.ByteBuffer _bb) { return GetRootAsDailyEventRewardInfoData(_bb, new DailyEventRewardInfoData()); }
    /// <summary>
    /// The int at the buffer's current Position is the root offset written by Finish, relative to
    /// that Position, so adding Position gives the absolute start of the table.
    /// </summary>
    public static DailyEventRewardInfoData GetRootAsDailyEventRewardInfoData(FlatBuffers.ByteBuffer _bb, DailyEventRewardInfoData obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
    /// <summary>
    /// Returns this so one instance can be rebound to another position and reused across reads.
    /// </summary>
    public DailyEventRewardInfoData __init(int _i, FlatBuffers.ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

    /// <summary>
    /// Vtable slots run 4 + 2 × field index, so Kind (index 0) is slot 4 and RankingLimit (index 3)
    /// is slot 10; a field absent from the vtable reads as 0.
    /// </summary>
    public int Kind { get { int o = __offset(4); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
    public int Mission { get { int o = __offset(6); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
    public int RankingMin { get { int o = __offset(8); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
    public int RankingLimit { get { int o = __offset(10); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
    public IntPair GetRankingReward(int j) { return GetRankingReward(new IntPair(), j); }
    /// <summary>
    /// IntPair is stored inline as an 8-byte struct, so element j starts j × 8 bytes past the
    /// vector start. Valid j run from 0 to RankingRewardLength - 1. Returns null when the field is
    /// absent.
    /// </summary>
    public IntPair GetRankingReward(IntPair obj, int j) { int o = __offset(12); return o != 0 ? obj.__init(__vector(o) + j * 8, bb) : null; }
    public int RankingRewardLength { get { int o = __offset(12); return o != 0 ? __vector_len(o) : 0; } }

    public static FlatBuffers.Offset<DailyEventRewardInfoData> CreateDailyEventRewardInfoData(FlatBuffers.FlatBufferBuilder builder,
        int kind = 0,
        int mission = 0,
        int rankingMin = 0,
        int rankingLimit = 0,
        FlatBuffers.VectorOffset rankingRewardOffset = default(FlatBuffers.VectorOffset)) {
      // The ranking reward vector must already be finished before StartObject, because the builder
      // cannot open a nested vector while a table is open. An offset left at its default of 0
      // matches the AddOffset default, so the field is omitted and reads back with length 0.
      builder.StartObject(5);
      DailyEventRewardInfoData.AddRankingReward(builder, rankingRewardOffset);
      DailyEventRewardInfoData.AddRankingLimit(builder, rankingLimit);
      DailyEventRewardInfoData.AddRankingMin(builder, rankingMin);
      DailyEventRewardInfoData.AddMission(builder, mission);
      DailyEventRewardInfoData.AddKind(builder, kind);
      return DailyEventRewardInfoData.EndDailyEventRewardInfoData(builder);
    }

    public static void StartDailyEventRewardInfoData(FlatBuffers.FlatBufferBuilder builder) { builder.StartObject(5); }
    /// <summary>
    /// A value equal to the default 0 is normally not written, and readers still get 0 from the
    /// missing slot.
    /// </summary>
    public static void AddKind(FlatBuffers.FlatBufferBuilder builder, int kind) { builder.AddInt(0, kind, 0); }
    public static void AddMission(FlatBuffers.FlatBufferBuilder builder, int mission) { builder.AddInt(1, mission, 0); }
    public static void AddRankingMin(FlatBuffers.FlatBufferBuilder builder, int rankingMin) { builder.AddInt(2, rankingMin, 0); }
    public static void AddRankingLimit(FlatBuffers.FlatBufferBuilder builder, int rankingLimit) { builder.AddInt(3, rankingLimit, 0); }
    public static void AddRankingReward(FlatBuffers.FlatBufferBuilder builder, FlatBuffers.VectorOffset rankingRewardOffset) { builder.AddOffset(4, rankingRewardOffset.Value, 0); }
    /// <summary>
    /// Elements are 8 bytes with 4-byte alignment. Write the IntPair structs last-to-first, because
    /// the builder fills the buffer backwards, then close the vector with the builder's EndVector.
    /// </summary>
    public static void StartRankingRewardVector(FlatBuffers.FlatBufferBuilder builder, int numElems) { builder.StartVector(8, numElems, 4); }
    public static FlatBuffers.Offset<DailyEventRewardInfoData> EndDailyEventRewardInfoData(FlatBuffers.FlatBufferBuilder builder) {
      int o = builder.EndObject();
      return new FlatBuffers.Offset<DailyEventRewardInfoData>(o);
    }
  }

  public sealed class DailyEventRewardInfoDatas : FlatBuffers.Table
  {
    public DailyEventRewardInfoDatas() { }

    public static DailyEventRewardInfoDatas GetRootAsDailyEventRewardInfoDatas(FlatBuffers.ByteBuffer _bb) { return GetRootAsDailyEventRewardInfoDatas(_bb, new DailyEventRewardInfoDatas()); }
    public static DailyEventRewardInfoDatas GetRootAsDailyEventRewardInfoDatas(FlatBuffers.ByteBuffer _bb, DailyEventRewardInfoDatas obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
    public DailyEventRewardInfoDatas __init(int _i, FlatBuffers.ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

    public DailyEventRewardInfoData GetDailyEventRewardInfos(int j) { return GetDailyEventRewardInfos(new DailyEventRewardInfoData(), j); }
    /// <summary>
    /// Each 4-byte element is a relative offset; __indirect follows it to the child table's start.
    /// </summary>
    public DailyEventRewardInfoData GetDailyEventRewardInfos(DailyEventRewardInfoData obj, int j) { int o = __offset(4); return o != 0 ? obj.__init(__indirect(__vector(o) + j * 4), bb) : null; }
    public int DailyEventRewardInfosLength { get { int o = __offset(4); return o != 0 ? __vector_len(o) : 0; } }

    public static FlatBuffers.Offset<DailyEventRewardInfoDatas> CreateDailyEventRewardInfoDatas(FlatBuffers.FlatBufferBuilder builder,
        FlatBuffers.VectorOffset dailyEventRewardInfosOffset = default(FlatBuffers.VectorOffset)) {
      builder.StartObject(1);
      DailyEventRewardInfoDatas.AddDailyEventRewardInfos(builder, dailyEventRewardInfosOffset);
      return DailyEventRewardInfoDatas.EndDailyEventRewardInfoDatas(builder);
    }

    public static void StartDailyEventRewardInfoDatas(FlatBuffers.FlatBufferBuilder builder) { builder.StartObject(1); }
    public static void AddDailyEventRewardInfos(FlatBuffers.FlatBufferBuilder builder, FlatBuffers.VectorOffset dailyEventRewardInfosOffset) { builder.AddOffset(0, dailyEventRewardInfosOffset.Value, 0); }
    /// <summary>
    /// The loop runs from the last element down so that data[0] ends up first in the finished
    /// buffer.
    /// </summary>
    public static FlatBuffers.VectorOffset CreateDailyEventRewardInfosVector(FlatBuffers.FlatBufferBuilder builder, FlatBuffers.Offset<DailyEventRewardInfoData>[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddOffset(data[i].Value); return builder.EndVector(); }
    public static void StartDailyEventRewardInfosVector(FlatBuffers.FlatBufferBuilder builder, int numElems) { builder.StartVector(4, numElems, 4); }
    public static FlatBuffers.Offset<DailyEventRewardInfoDatas> EndDailyEventRewardInfoDatas(FlatBuffers.FlatBufferBuilder builder) {
      int o = builder.EndObject();
      return new FlatBuffers.Offset<DailyEventRewardInfoDatas>(o);
    }
    /// <summary>
    /// Writes the root offset that GetRootAsDailyEventRewardInfoDatas later reads from the buffer's
    /// start.
    /// </summary>
    public static void FinishDailyEventRewardInfoDatasBuffer(FlatBuffers.FlatBufferBuilder builder, FlatBuffers.Offset<DailyEventRewardInfoDatas> offset) { builder.Finish(offset.Value); }
  }
}
