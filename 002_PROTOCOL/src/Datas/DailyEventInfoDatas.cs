// Written from its callers, in the form of the generated tables beside it.

namespace Datas
{

using global::System;
using global::FlatBuffers;

/// <summary>
/// Wraps a FlatBuffers table whose single slot holds a vector of references to DailyEventInfoData
/// tables. Readers get the count from DailyEventInfosLength and fetch elements by index. Writers
/// create each DailyEventInfoData first, pack their offsets with CreateDailyEventInfosVector, then
/// build this table around that vector.
/// </summary>
public sealed class DailyEventInfoDatas : Table {
  public static DailyEventInfoDatas GetRootAsDailyEventInfoDatas(ByteBuffer _bb) { return GetRootAsDailyEventInfoDatas(_bb, new DailyEventInfoDatas()); }
  public static DailyEventInfoDatas GetRootAsDailyEventInfoDatas(ByteBuffer _bb, DailyEventInfoDatas obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public DailyEventInfoDatas __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public int DailyEventInfosLength { get { int o = __offset(4); return o != 0 ? __vector_len(o) : 0; } }
  public DailyEventInfoData GetDailyEventInfos(int j) { return GetDailyEventInfos(new DailyEventInfoData(), j); }
  /// <summary>
  /// j is unchecked, so keep it below DailyEventInfosLength. The 4-byte slot at j*4 is followed by
  /// __indirect to the element table, and obj is re-pointed instead of a new object being
  /// allocated.
  /// </summary>
  public DailyEventInfoData GetDailyEventInfos(DailyEventInfoData obj, int j) { int o = __offset(4); return o != 0 ? obj.__init(__indirect(__vector(o) + j * 4), bb) : null; }

  public static Offset<DailyEventInfoDatas> CreateDailyEventInfoDatas(FlatBufferBuilder builder,
      VectorOffset dailyEventInfosOffset = default(VectorOffset)) {
    builder.StartObject(1);
    // A default VectorOffset has Value 0, equal to AddOffset's default, so the field is left out
    // and readers see length 0 and null elements.
    DailyEventInfoDatas.AddDailyEventInfos(builder, dailyEventInfosOffset);
    return DailyEventInfoDatas.EndDailyEventInfoDatas(builder);
  }

  public static void StartDailyEventInfoDatas(FlatBufferBuilder builder) { builder.StartObject(1); }
  public static void AddDailyEventInfos(FlatBufferBuilder builder, VectorOffset dailyEventInfosOffset) { builder.AddOffset(0, dailyEventInfosOffset.Value, 0); }
  /// <summary>
  /// Offsets are pushed last to first because the builder writes toward the front, so data[0] reads
  /// back as element 0.
  /// </summary>
  public static VectorOffset CreateDailyEventInfosVector(FlatBufferBuilder builder, Offset<DailyEventInfoData>[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddOffset(data[i].Value); return builder.EndVector(); }
  public static void StartDailyEventInfosVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(4, numElems, 4); }
  public static Offset<DailyEventInfoDatas> EndDailyEventInfoDatas(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<DailyEventInfoDatas>(o);
  }
};


}
