// Written from its callers, in the form of the generated tables beside it.

namespace Datas
{

using global::System;
using global::FlatBuffers;

/// <summary>
/// Container table with one field in slot 0, a vector of QuestStoryRewardInfoData tables. Rows are
/// read back through the indexed getters, and this table is what
/// FinishQuestStoryRewardInfoDatasBuffer makes the buffer root.
/// </summary>
public sealed class QuestStoryRewardInfoDatas : Table {
  public static QuestStoryRewardInfoDatas GetRootAsQuestStoryRewardInfoDatas(ByteBuffer _bb) { return GetRootAsQuestStoryRewardInfoDatas(_bb, new QuestStoryRewardInfoDatas()); }
  /// <summary>
  /// The four bytes at the buffer's Position hold the root table's offset, measured from that
  /// Position. With Position 0 and a stored 16, the table starts at byte 16. Passing obj reuses a
  /// wrapper instead of allocating one.
  /// </summary>
  public static QuestStoryRewardInfoDatas GetRootAsQuestStoryRewardInfoDatas(ByteBuffer _bb, QuestStoryRewardInfoDatas obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public QuestStoryRewardInfoDatas __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  /// <summary>
  /// __offset returns 0 when the vtable has no entry for slot 0, which is the case when the vector
  /// was added as a default VectorOffset. The length then reads as 0 instead of failing.
  /// </summary>
  public int QuestStoryRewardInfosLength { get { int o = __offset(4); return o != 0 ? __vector_len(o) : 0; } }
  public QuestStoryRewardInfoData GetQuestStoryRewardInfos(int j) { return GetQuestStoryRewardInfos(new QuestStoryRewardInfoData(), j); }
  /// <summary>
  /// Each element is a 4-byte relative offset, so element j sits at the vector start plus j*4, and
  /// __indirect follows it to the row table. j must lie in 0..Length-1. Null comes back only when
  /// the whole field is absent.
  /// </summary>
  public QuestStoryRewardInfoData GetQuestStoryRewardInfos(QuestStoryRewardInfoData obj, int j) { int o = __offset(4); return o != 0 ? obj.__init(__indirect(__vector(o) + j * 4), bb) : null; }

  public static Offset<QuestStoryRewardInfoDatas> CreateQuestStoryRewardInfoDatas(FlatBufferBuilder builder,
      VectorOffset questStoryRewardInfosOffset = default(VectorOffset)) {
    builder.StartObject(1);
    QuestStoryRewardInfoDatas.AddQuestStoryRewardInfos(builder, questStoryRewardInfosOffset);
    return QuestStoryRewardInfoDatas.EndQuestStoryRewardInfoDatas(builder);
  }

  public static void StartQuestStoryRewardInfoDatas(FlatBufferBuilder builder) { builder.StartObject(1); }
  public static void AddQuestStoryRewardInfos(FlatBufferBuilder builder, VectorOffset questStoryRewardInfosOffset) { builder.AddOffset(0, questStoryRewardInfosOffset.Value, 0); }
  /// <summary>
  /// The builder writes back to front, so pushing the offsets from the last one down leaves data[0]
  /// at index 0. Every element table must already be ended before this call, because a vector can't
  /// be built while an object is open.
  /// </summary>
  public static VectorOffset CreateQuestStoryRewardInfosVector(FlatBufferBuilder builder, Offset<QuestStoryRewardInfoData>[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddOffset(data[i].Value); return builder.EndVector(); }
  public static void StartQuestStoryRewardInfosVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(4, numElems, 4); }
  public static Offset<QuestStoryRewardInfoDatas> EndQuestStoryRewardInfoDatas(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<QuestStoryRewardInfoDatas>(o);
  }
  public static void FinishQuestStoryRewardInfoDatasBuffer(FlatBufferBuilder builder, Offset<QuestStoryRewardInfoDatas> offset) { builder.Finish(offset.Value); }
};


}
