/*
 * Root container holding a vector of DailyEventWeekRewardInfoData tables; a finished buffer starts
 * from this type. A reader calls GetRoot, reads DailyEventWeekRewardInfosLength and fetches each
 * entry by index. A writer builds every entry table first and packs their offsets with
 * CreateDailyEventWeekRewardInfosVector. It then wraps that vector in
 * CreateDailyEventWeekRewardInfoDatas and calls FinishDailyEventWeekRewardInfoDatasBuffer to write
 * the root offset.
 */
namespace Datas
{
using FlatBuffers;

public sealed class DailyEventWeekRewardInfoDatas : Table {
  public DailyEventWeekRewardInfoDatas() { }
  public static DailyEventWeekRewardInfoDatas GetRootAsDailyEventWeekRewardInfoDatas(ByteBuffer _bb) { return GetRootAsDailyEventWeekRewardInfoDatas(_bb, new DailyEventWeekRewardInfoDatas()); }
  public static DailyEventWeekRewardInfoDatas GetRootAsDailyEventWeekRewardInfoDatas(ByteBuffer _bb, DailyEventWeekRewardInfoDatas obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public DailyEventWeekRewardInfoDatas __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public DailyEventWeekRewardInfoData GetDailyEventWeekRewardInfos(int j) { return GetDailyEventWeekRewardInfos(new DailyEventWeekRewardInfoData(), j); }
  /// <summary>
  /// Vector slots hold 4-byte offsets rather than the tables, so __indirect follows slot j to its
  /// entry table; passing obj lets one reader be reused instead of allocating one per lookup.
  /// </summary>
  public DailyEventWeekRewardInfoData GetDailyEventWeekRewardInfos(DailyEventWeekRewardInfoData obj, int j) { int o = __offset(4); return o != 0 ? obj.__init(__indirect(__vector(o) + j * 4), bb) : null; }
  public int DailyEventWeekRewardInfosLength { get { int o = __offset(4); return o != 0 ? __vector_len(o) : 0; } }

  public static Offset<DailyEventWeekRewardInfoDatas> CreateDailyEventWeekRewardInfoDatas(FlatBufferBuilder builder,
      VectorOffset dailyEventWeekRewardInfosOffset = default(VectorOffset)) {
    builder.StartObject(1);
    AddDailyEventWeekRewardInfos(builder, dailyEventWeekRewardInfosOffset);
    return EndDailyEventWeekRewardInfoDatas(builder);
  }

  public static void StartDailyEventWeekRewardInfoDatas(FlatBufferBuilder builder) { builder.StartObject(1); }
  public static void AddDailyEventWeekRewardInfos(FlatBufferBuilder builder, VectorOffset dailyEventWeekRewardInfosOffset) { builder.AddOffset(0, dailyEventWeekRewardInfosOffset.Value, 0); }
  /// <summary>
  /// The builder writes from the end of the buffer toward the start, so adding offsets in reverse
  /// leaves data[0] first in the finished vector; for example, entries {A, B} read back with A at
  /// index 0.
  /// </summary>
  public static VectorOffset CreateDailyEventWeekRewardInfosVector(FlatBufferBuilder builder, Offset<DailyEventWeekRewardInfoData>[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddOffset(data[i].Value); return builder.EndVector(); }
  public static void StartDailyEventWeekRewardInfosVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(4, numElems, 4); }
  public static Offset<DailyEventWeekRewardInfoDatas> EndDailyEventWeekRewardInfoDatas(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<DailyEventWeekRewardInfoDatas>(o);
  }
  /// <summary>
  /// Writes the root offset that GetRootAsDailyEventWeekRewardInfoDatas later reads at the buffer
  /// Position; it must come after the root table has ended.
  /// </summary>
  public static void FinishDailyEventWeekRewardInfoDatasBuffer(FlatBufferBuilder builder, Offset<DailyEventWeekRewardInfoDatas> offset) { builder.Finish(offset.Value); }
}


}
