// Written from its callers, in the form of the generated tables beside it.

namespace Datas
{

using global::System;
using global::FlatBuffers;

/// <summary>
/// Holds a vector of QuestEpicInfoData tables at field index 0. It has a Finish method, so it can
/// be the root that GetRootAsQuestEpicInfoDatas reads.
/// </summary>
public sealed class QuestEpicInfoDatas : Table {
  public static QuestEpicInfoDatas GetRootAsQuestEpicInfoDatas(ByteBuffer _bb) { return GetRootAsQuestEpicInfoDatas(_bb, new QuestEpicInfoDatas()); }
  /// <summary>
  /// Adds the 4-byte root offset found at Position to Position to locate the table.
  /// </summary>
  public static QuestEpicInfoDatas GetRootAsQuestEpicInfoDatas(ByteBuffer _bb, QuestEpicInfoDatas obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public QuestEpicInfoDatas __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public int QuestEpicInfosLength { get { int o = __offset(4); return o != 0 ? __vector_len(o) : 0; } }
  public QuestEpicInfoData GetQuestEpicInfos(int j) { return GetQuestEpicInfos(new QuestEpicInfoData(), j); }
  /// <summary>
  /// Reads the j-th slot of the vector, a relative offset, and points obj at the quest table it
  /// leads to. j must be below QuestEpicInfosLength.
  /// </summary>
  public QuestEpicInfoData GetQuestEpicInfos(QuestEpicInfoData obj, int j) { int o = __offset(4); return o != 0 ? obj.__init(__indirect(__vector(o) + j * 4), bb) : null; }

  /// <summary>
  /// The vector must be built first. A default VectorOffset of 0 is not stored, so the length reads
  /// 0.
  /// </summary>
  public static Offset<QuestEpicInfoDatas> CreateQuestEpicInfoDatas(FlatBufferBuilder builder,
      VectorOffset questEpicInfosOffset = default(VectorOffset)) {
    builder.StartObject(1);
    QuestEpicInfoDatas.AddQuestEpicInfos(builder, questEpicInfosOffset);
    return QuestEpicInfoDatas.EndQuestEpicInfoDatas(builder);
  }

  public static void StartQuestEpicInfoDatas(FlatBufferBuilder builder) { builder.StartObject(1); }
  public static void AddQuestEpicInfos(FlatBufferBuilder builder, VectorOffset questEpicInfosOffset) { builder.AddOffset(0, questEpicInfosOffset.Value, 0); }
  /// <summary>
  /// Offsets go in from last to first because the builder writes toward the front, which keeps
  /// data[0] at index 0.
  /// </summary>
  public static VectorOffset CreateQuestEpicInfosVector(FlatBufferBuilder builder, Offset<QuestEpicInfoData>[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddOffset(data[i].Value); return builder.EndVector(); }
  public static void StartQuestEpicInfosVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(4, numElems, 4); }
  public static Offset<QuestEpicInfoDatas> EndQuestEpicInfoDatas(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<QuestEpicInfoDatas>(o);
  }
  /// <summary>
  /// Writes the root offset that GetRootAsQuestEpicInfoDatas reads. It belongs once, after
  /// EndQuestEpicInfoDatas.
  /// </summary>
  public static void FinishQuestEpicInfoDatasBuffer(FlatBufferBuilder builder, Offset<QuestEpicInfoDatas> offset) { builder.Finish(offset.Value); }
};


}
