// Written from its callers, in the form of the generated tables beside it.

namespace Datas
{

using global::System;
using global::FlatBuffers;

/// <summary>
/// Holds a vector of QuestEpicChapterInfoData tables at field index 0, read through vtable slot 4
/// and written through AddOffset index 0.
/// </summary>
public sealed class QuestEpicChapterInfoDatas : Table {
  public static QuestEpicChapterInfoDatas GetRootAsQuestEpicChapterInfoDatas(ByteBuffer _bb) { return GetRootAsQuestEpicChapterInfoDatas(_bb, new QuestEpicChapterInfoDatas()); }
  /// <summary>
  /// The table position is the 4-byte value at Position plus Position itself, which is where a
  /// finished buffer stores its root.
  /// </summary>
  public static QuestEpicChapterInfoDatas GetRootAsQuestEpicChapterInfoDatas(ByteBuffer _bb, QuestEpicChapterInfoDatas obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public QuestEpicChapterInfoDatas __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public int QuestEpicChapterInfosLength { get { int o = __offset(4); return o != 0 ? __vector_len(o) : 0; } }
  public QuestEpicChapterInfoData GetQuestEpicChapterInfos(int j) { return GetQuestEpicChapterInfos(new QuestEpicChapterInfoData(), j); }
  /// <summary>
  /// Follows the j-th 4-byte offset to a chapter table. It returns null only when the vector field
  /// is absent, and j must be below QuestEpicChapterInfosLength.
  /// </summary>
  public QuestEpicChapterInfoData GetQuestEpicChapterInfos(QuestEpicChapterInfoData obj, int j) { int o = __offset(4); return o != 0 ? obj.__init(__indirect(__vector(o) + j * 4), bb) : null; }

  /// <summary>
  /// Every chapter table and the vector that holds them must be finished before this opens the
  /// outer table. Leaving the vector at its default stores nothing, and the length then reads 0.
  /// </summary>
  public static Offset<QuestEpicChapterInfoDatas> CreateQuestEpicChapterInfoDatas(FlatBufferBuilder builder,
      VectorOffset questEpicChapterInfosOffset = default(VectorOffset)) {
    builder.StartObject(1);
    QuestEpicChapterInfoDatas.AddQuestEpicChapterInfos(builder, questEpicChapterInfosOffset);
    return QuestEpicChapterInfoDatas.EndQuestEpicChapterInfoDatas(builder);
  }

  public static void StartQuestEpicChapterInfoDatas(FlatBufferBuilder builder) { builder.StartObject(1); }
  public static void AddQuestEpicChapterInfos(FlatBufferBuilder builder, VectorOffset questEpicChapterInfosOffset) { builder.AddOffset(0, questEpicChapterInfosOffset.Value, 0); }
  /// <summary>
  /// Chapters are pushed from last to first because the builder fills from the back, so data[0] is
  /// read back at index 0.
  /// </summary>
  public static VectorOffset CreateQuestEpicChapterInfosVector(FlatBufferBuilder builder, Offset<QuestEpicChapterInfoData>[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddOffset(data[i].Value); return builder.EndVector(); }
  /// <summary>
  /// After this, the caller adds exactly numElems chapter offsets in reverse order and closes the
  /// vector with builder.EndVector.
  /// </summary>
  public static void StartQuestEpicChapterInfosVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(4, numElems, 4); }
  public static Offset<QuestEpicChapterInfoDatas> EndQuestEpicChapterInfoDatas(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<QuestEpicChapterInfoDatas>(o);
  }
};


}
