/*
 * Reads and writes one FlatBuffers table with three int fields and a vector of 8-byte struct
 * elements. Reading starts at GetRoot, or at a parent vector entry through __init, which records
 * where the table sits. Each getter then asks the vtable for its field and falls back to 0 or null
 * when the field was not written. Writing goes through CreateDailyEventWeekRewardInfoData, or
 * through Start, the Add calls and End in that order. The reward vector must be finished before
 * the object is started.
 */
namespace Datas
{
using FlatBuffers;

public sealed class DailyEventWeekRewardInfoData : Table {
  public DailyEventWeekRewardInfoData() { }
  public static DailyEventWeekRewardInfoData GetRootAsDailyEventWeekRewardInfoData(ByteBuffer _bb) { return GetRootAsDailyEventWeekRewardInfoData(_bb, new DailyEventWeekRewardInfoData()); }
  /// <summary>
  /// The buffer begins with a 32-bit offset to the root table, relative to Position; for example,
  /// Position 0 holding 12 puts the table at byte 12.
  /// </summary>
  public static DailyEventWeekRewardInfoData GetRootAsDailyEventWeekRewardInfoData(ByteBuffer _bb, DailyEventWeekRewardInfoData obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public DailyEventWeekRewardInfoData __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  /// <summary>
  /// __offset(4) is the vtable entry for slot 0, since each entry is 4 + 2 × slot; a missing field
  /// and a stored zero both read back as 0.
  /// </summary>
  public int Kind { get { int o = __offset(4); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int RankingMin { get { int o = __offset(6); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int RankingLimit { get { int o = __offset(8); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public IntPair GetRankingReward(int j) { return GetRankingReward(new IntPair(), j); }
  /// <summary>
  /// Elements sit inline at an 8-byte stride, so element j starts at the vector start plus j*8. j
  /// is expected in 0..RankingRewardLength-1, and null comes back for any j when the vector is
  /// absent.
  /// </summary>
  public IntPair GetRankingReward(IntPair obj, int j) { int o = __offset(10); return o != 0 ? obj.__init(__vector(o) + j * 8, bb) : null; }
  public int RankingRewardLength { get { int o = __offset(10); return o != 0 ? __vector_len(o) : 0; } }

  public static Offset<DailyEventWeekRewardInfoData> CreateDailyEventWeekRewardInfoData(FlatBufferBuilder builder,
      int kind = 0,
      int rankingMin = 0,
      int rankingLimit = 0,
      VectorOffset rankingRewardOffset = default(VectorOffset)) {
    builder.StartObject(4);
    AddRankingReward(builder, rankingRewardOffset);
    AddRankingLimit(builder, rankingLimit);
    AddRankingMin(builder, rankingMin);
    AddKind(builder, kind);
    return EndDailyEventWeekRewardInfoData(builder);
  }

  public static void StartDailyEventWeekRewardInfoData(FlatBufferBuilder builder) { builder.StartObject(4); }
  public static void AddKind(FlatBufferBuilder builder, int kind) { builder.AddInt(0, kind, 0); }
  public static void AddRankingMin(FlatBufferBuilder builder, int rankingMin) { builder.AddInt(1, rankingMin, 0); }
  public static void AddRankingLimit(FlatBufferBuilder builder, int rankingLimit) { builder.AddInt(2, rankingLimit, 0); }
  public static void AddRankingReward(FlatBufferBuilder builder, VectorOffset rankingRewardOffset) { builder.AddOffset(3, rankingRewardOffset.Value, 0); }
  public static void StartRankingRewardVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(8, numElems, 4); }
  public static Offset<DailyEventWeekRewardInfoData> EndDailyEventWeekRewardInfoData(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<DailyEventWeekRewardInfoData>(o);
  }
}


}
