// Written from its callers, in the form of the generated tables beside it.

namespace Datas
{

using global::System;
using global::FlatBuffers;

public sealed class QuestEpicChapterInfoDatas : Table {
  public static QuestEpicChapterInfoDatas GetRootAsQuestEpicChapterInfoDatas(ByteBuffer _bb) { return GetRootAsQuestEpicChapterInfoDatas(_bb, new QuestEpicChapterInfoDatas()); }
  public static QuestEpicChapterInfoDatas GetRootAsQuestEpicChapterInfoDatas(ByteBuffer _bb, QuestEpicChapterInfoDatas obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public QuestEpicChapterInfoDatas __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public int QuestEpicChapterInfosLength { get { int o = __offset(4); return o != 0 ? __vector_len(o) : 0; } }
  public int GetQuestEpicChapterInfos(int j) { int o = __offset(4); return o != 0 ? bb.GetInt(__vector(o) + j * 4) : (int)0; }
  public ArraySegment<byte>? GetQuestEpicChapterInfosBytes() { return __vector_as_arraysegment(4); }

  public static Offset<QuestEpicChapterInfoDatas> CreateQuestEpicChapterInfoDatas(FlatBufferBuilder builder,
      VectorOffset questEpicChapterInfosOffset = default(VectorOffset)) {
    builder.StartObject(1);
    QuestEpicChapterInfoDatas.AddQuestEpicChapterInfos(builder, questEpicChapterInfosOffset);
    return QuestEpicChapterInfoDatas.EndQuestEpicChapterInfoDatas(builder);
  }

  public static void StartQuestEpicChapterInfoDatas(FlatBufferBuilder builder) { builder.StartObject(1); }
  public static void AddQuestEpicChapterInfos(FlatBufferBuilder builder, VectorOffset questEpicChapterInfosOffset) { builder.AddOffset(0, questEpicChapterInfosOffset.Value, 0); }
  public static VectorOffset CreateQuestEpicChapterInfosVector(FlatBufferBuilder builder, int[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddInt(data[i]); return builder.EndVector(); }
  public static void StartQuestEpicChapterInfosVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(4, numElems, 4); }
  public static Offset<QuestEpicChapterInfoDatas> EndQuestEpicChapterInfoDatas(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<QuestEpicChapterInfoDatas>(o);
  }
};


}
