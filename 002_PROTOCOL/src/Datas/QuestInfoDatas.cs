/*
 * Reads and builds a FlatBuffers table holding a vector of offsets to QuestInfoData tables.
 * Readers follow the root offset, then the vector slot, then each element's relative offset.
 * Writers must finish all child tables before calling CreateQuestInfosVector, then wrap that
 * vector in this object and finish the buffer.
 */
namespace Datas
{
using FlatBuffers;

public sealed class QuestInfoDatas : Table {
  public static QuestInfoDatas GetRootAsQuestInfoDatas(ByteBuffer _bb) { return GetRootAsQuestInfoDatas(_bb, new QuestInfoDatas()); }
  public static QuestInfoDatas GetRootAsQuestInfoDatas(ByteBuffer _bb, QuestInfoDatas obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public QuestInfoDatas __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public QuestInfoData GetQuestInfos(int j) { return GetQuestInfos(new QuestInfoData(), j); }
  /// <summary>
  /// j is not checked; an index at or past QuestInfosLength reads unrelated bytes.
  /// </summary>
  public QuestInfoData GetQuestInfos(QuestInfoData obj, int j) { int o = __offset(4); return o != 0 ? obj.__init(__indirect(__vector(o) + j * 4), bb) : null; }
  public int QuestInfosLength { get { int o = __offset(4); return o != 0 ? __vector_len(o) : 0; } }

  /// <summary>
  /// The vector must already be built, since it cannot be created while this object is open.
  /// </summary>
  public static Offset<QuestInfoDatas> CreateQuestInfoDatas(FlatBufferBuilder builder,
      VectorOffset questInfosOffset = default(VectorOffset)) {
    builder.StartObject(1);
    AddQuestInfos(builder, questInfosOffset);
    return EndQuestInfoDatas(builder);
  }

  public static void StartQuestInfoDatas(FlatBufferBuilder builder) { builder.StartObject(1); }
  public static void AddQuestInfos(FlatBufferBuilder builder, VectorOffset questInfosOffset) { builder.AddOffset(0, questInfosOffset.Value, 0); }
  public static VectorOffset CreateQuestInfosVector(FlatBufferBuilder builder, Offset<QuestInfoData>[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddOffset(data[i].Value); return builder.EndVector(); }
  /// <summary>
  /// After this call, add numElems offsets in reverse order, then call EndVector yourself.
  /// </summary>
  public static void StartQuestInfosVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(4, numElems, 4); }
  public static Offset<QuestInfoDatas> EndQuestInfoDatas(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<QuestInfoDatas>(o);
  }
  public static void FinishQuestInfoDatasBuffer(FlatBufferBuilder builder, Offset<QuestInfoDatas> offset) { builder.Finish(offset.Value); }
}

}
