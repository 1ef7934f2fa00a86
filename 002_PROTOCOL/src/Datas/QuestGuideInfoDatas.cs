/*
 * Reads and builds a FlatBuffers table holding one field: a vector of offsets to
 * QuestGuideInfoData tables. Reading enters through GetRootAsQuestGuideInfoDatas and then indexes
 * the vector with GetQuestGuideInfos. Writing builds each child table and then the offset vector.
 * Only after that does it start this object, add the vector, end the object and finish the buffer.
 */
namespace Datas
{
using FlatBuffers;

public sealed class QuestGuideInfoDatas : Table {
  public static QuestGuideInfoDatas GetRootAsQuestGuideInfoDatas(ByteBuffer _bb) { return GetRootAsQuestGuideInfoDatas(_bb, new QuestGuideInfoDatas()); }
  /// <summary>
  /// The int at Position is the root table's offset relative to Position, so adding Position gives
  /// the table's absolute start.
  /// </summary>
  public static QuestGuideInfoDatas GetRootAsQuestGuideInfoDatas(ByteBuffer _bb, QuestGuideInfoDatas obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public QuestGuideInfoDatas __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public QuestGuideInfoData GetQuestGuideInfos(int j) { return GetQuestGuideInfos(new QuestGuideInfoData(), j); }
  /// <summary>
  /// Each slot holds a four-byte relative offset. For j = 2 the slot is at __vector(o) + 8, and
  /// __indirect turns that slot into the child's position. j is not range checked, so keep it below
  /// QuestGuideInfosLength.
  /// </summary>
  public QuestGuideInfoData GetQuestGuideInfos(QuestGuideInfoData obj, int j) { int o = __offset(4); return o != 0 ? obj.__init(__indirect(__vector(o) + j * 4), bb) : null; }
  public int QuestGuideInfosLength { get { int o = __offset(4); return o != 0 ? __vector_len(o) : 0; } }

  public static Offset<QuestGuideInfoDatas> CreateQuestGuideInfoDatas(FlatBufferBuilder builder,
      VectorOffset questGuideInfosOffset = default(VectorOffset)) {
    builder.StartObject(1);
    AddQuestGuideInfos(builder, questGuideInfosOffset);
    return EndQuestGuideInfoDatas(builder);
  }

  public static void StartQuestGuideInfoDatas(FlatBufferBuilder builder) { builder.StartObject(1); }
  public static void AddQuestGuideInfos(FlatBufferBuilder builder, VectorOffset questGuideInfosOffset) { builder.AddOffset(0, questGuideInfosOffset.Value, 0); }
  /// <summary>
  /// The builder writes back to front, so adding from last to first leaves data[0] at index 0.
  /// </summary>
  public static VectorOffset CreateQuestGuideInfosVector(FlatBufferBuilder builder, Offset<QuestGuideInfoData>[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddOffset(data[i].Value); return builder.EndVector(); }
  public static void StartQuestGuideInfosVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(4, numElems, 4); }
  public static Offset<QuestGuideInfoDatas> EndQuestGuideInfoDatas(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<QuestGuideInfoDatas>(o);
  }
  public static void FinishQuestGuideInfoDatasBuffer(FlatBufferBuilder builder, Offset<QuestGuideInfoDatas> offset) { builder.Finish(offset.Value); }
}

}
