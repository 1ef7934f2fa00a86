// automatically generated, do not modify

namespace Datas
{
using FlatBuffers;

public sealed class HellEventAchievementInfoDatas : Table {
  public HellEventAchievementInfoDatas() {}
  public static HellEventAchievementInfoDatas GetRootAsHellEventAchievementInfoDatas(ByteBuffer _bb) { return GetRootAsHellEventAchievementInfoDatas(_bb, new HellEventAchievementInfoDatas()); }
  /// <summary>
  /// Locates the root by reading the 32-bit offset at the buffer's Position and adding Position to
  /// it. The passed object is reused, not copied.
  /// </summary>
  public static HellEventAchievementInfoDatas GetRootAsHellEventAchievementInfoDatas(ByteBuffer _bb, HellEventAchievementInfoDatas obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public HellEventAchievementInfoDatas __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public HellEventAchievementInfoData GetHellEventAchievementInfos(int j) { return GetHellEventAchievementInfos(new HellEventAchievementInfoData(), j); }
  /// <summary>
  /// Table elements are reached through their 4-byte offsets. For example, j = 3 reads the offset
  /// 12 bytes past the vector start and follows it. The result is null if the field is absent, and
  /// j is not range-checked here.
  /// </summary>
  public HellEventAchievementInfoData GetHellEventAchievementInfos(HellEventAchievementInfoData obj, int j) { int o = __offset(4); return o != 0 ? obj.__init(__indirect(__vector(o) + j * 4), bb) : null; }
  /// <summary>
  /// Returns 0 for an unwritten list, so callers need no separate null check before looping.
  /// </summary>
  public int HellEventAchievementInfosLength { get { int o = __offset(4); return o != 0 ? __vector_len(o) : 0; } }

  public static Offset<HellEventAchievementInfoDatas> CreateHellEventAchievementInfoDatas(FlatBufferBuilder builder,
      VectorOffset hellEventAchievementInfosOffset = default(VectorOffset)) {
    // One slot, slot 0, holding the list. The vector must be finished before this object is
    // opened.
    builder.StartObject(1);
    HellEventAchievementInfoDatas.AddHellEventAchievementInfos(builder, hellEventAchievementInfosOffset);
    return HellEventAchievementInfoDatas.EndHellEventAchievementInfoDatas(builder);
  }

  public static void StartHellEventAchievementInfoDatas(FlatBufferBuilder builder) { builder.StartObject(1); }
  public static void AddHellEventAchievementInfos(FlatBufferBuilder builder, VectorOffset hellEventAchievementInfosOffset) { builder.AddOffset(0, hellEventAchievementInfosOffset.Value, 0); }
  /// <summary>
  /// The vector stores offsets, 4 bytes each with 4-byte alignment. They are added in reverse, so
  /// element order on reading matches data.
  /// </summary>
  public static VectorOffset CreateHellEventAchievementInfosVector(FlatBufferBuilder builder, Offset<HellEventAchievementInfoData>[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddOffset(data[i].Value); return builder.EndVector(); }
  /// <summary>
  /// After this, push numElems offsets last-to-first and call EndVector. Then pass the result to
  /// AddHellEventAchievementInfos.
  /// </summary>
  public static void StartHellEventAchievementInfosVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(4, numElems, 4); }
  public static Offset<HellEventAchievementInfoDatas> EndHellEventAchievementInfoDatas(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<HellEventAchievementInfoDatas>(o);
  }
  /// <summary>
  /// Writes the root offset that GetRootAsHellEventAchievementInfoDatas expects at the buffer's
  /// start. Call it only once, after the root table is ended.
  /// </summary>
  public static void FinishHellEventAchievementInfoDatasBuffer(FlatBufferBuilder builder, Offset<HellEventAchievementInfoDatas> offset) { builder.Finish(offset.Value); }
};


}
