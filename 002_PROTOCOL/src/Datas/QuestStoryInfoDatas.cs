/*
 * Reads and builds a FlatBuffers table whose one field is a vector of offsets to
 * QuestStoryInfoData tables. GetRootAsQuestStoryInfoDatas locates the table, and
 * GetQuestStoryInfos follows each element's stored offset to its child. Building runs in a fixed
 * order: child tables, then the offset vector, then StartObject, AddQuestStoryInfos, EndObject and
 * Finish.
 */
namespace Datas
{
using FlatBuffers;

public sealed class QuestStoryInfoDatas : Table {
  public static QuestStoryInfoDatas GetRootAsQuestStoryInfoDatas(ByteBuffer _bb) { return GetRootAsQuestStoryInfoDatas(_bb, new QuestStoryInfoDatas()); }
  public static QuestStoryInfoDatas GetRootAsQuestStoryInfoDatas(ByteBuffer _bb, QuestStoryInfoDatas obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public QuestStoryInfoDatas __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public QuestStoryInfoData GetQuestStoryInfos(int j) { return GetQuestStoryInfos(new QuestStoryInfoData(), j); }
  /// <summary>
  /// For j = 1 the slot is at __vector(o) + 4. Reusing obj repositions the same instance, so an
  /// earlier result is overwritten.
  /// </summary>
  public QuestStoryInfoData GetQuestStoryInfos(QuestStoryInfoData obj, int j) { int o = __offset(4); return o != 0 ? obj.__init(__indirect(__vector(o) + j * 4), bb) : null; }
  public int QuestStoryInfosLength { get { int o = __offset(4); return o != 0 ? __vector_len(o) : 0; } }

  public static Offset<QuestStoryInfoDatas> CreateQuestStoryInfoDatas(FlatBufferBuilder builder,
      VectorOffset questStoryInfosOffset = default(VectorOffset)) {
    builder.StartObject(1);
    AddQuestStoryInfos(builder, questStoryInfosOffset);
    return EndQuestStoryInfoDatas(builder);
  }

  public static void StartQuestStoryInfoDatas(FlatBufferBuilder builder) { builder.StartObject(1); }
  public static void AddQuestStoryInfos(FlatBufferBuilder builder, VectorOffset questStoryInfosOffset) { builder.AddOffset(0, questStoryInfosOffset.Value, 0); }
  /// <summary>
  /// Element size and alignment are both 4, one relative offset each. Looping from the end keeps
  /// the input order once the buffer is read front to back.
  /// </summary>
  public static VectorOffset CreateQuestStoryInfosVector(FlatBufferBuilder builder, Offset<QuestStoryInfoData>[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddOffset(data[i].Value); return builder.EndVector(); }
  public static void StartQuestStoryInfosVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(4, numElems, 4); }
  /// <summary>
  /// EndObject writes the vtable and returns this table's offset for use in a parent or in Finish.
  /// </summary>
  public static Offset<QuestStoryInfoDatas> EndQuestStoryInfoDatas(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<QuestStoryInfoDatas>(o);
  }
  /// <summary>
  /// Sets this table as the buffer root.
  /// </summary>
  public static void FinishQuestStoryInfoDatasBuffer(FlatBufferBuilder builder, Offset<QuestStoryInfoDatas> offset) { builder.Finish(offset.Value); }
}

}
