/*
 * Reads and builds a FlatBuffers table whose only field is a vector of offsets to QuestIconData
 * tables. A reader gets the root and then fetches icons by index, up to QuestIconsLength. A writer
 * creates the child tables and the vector before opening this object, because the builder cannot
 * build them inside it.
 */
namespace Datas
{
using FlatBuffers;

public sealed class QuestIconDatas : Table {
  public static QuestIconDatas GetRootAsQuestIconDatas(ByteBuffer _bb) { return GetRootAsQuestIconDatas(_bb, new QuestIconDatas()); }
  public static QuestIconDatas GetRootAsQuestIconDatas(ByteBuffer _bb, QuestIconDatas obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public QuestIconDatas __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public QuestIconData GetQuestIcons(int j) { return GetQuestIcons(new QuestIconData(), j); }
  /// <summary>
  /// Passing a reused obj avoids one allocation per element. The result is null when the vector
  /// field is absent.
  /// </summary>
  public QuestIconData GetQuestIcons(QuestIconData obj, int j) { int o = __offset(4); return o != 0 ? obj.__init(__indirect(__vector(o) + j * 4), bb) : null; }
  /// <summary>
  /// Returns 0 both when the field is absent and when the vector is empty.
  /// </summary>
  public int QuestIconsLength { get { int o = __offset(4); return o != 0 ? __vector_len(o) : 0; } }

  public static Offset<QuestIconDatas> CreateQuestIconDatas(FlatBufferBuilder builder,
      VectorOffset questIconsOffset = default(VectorOffset)) {
    builder.StartObject(1);
    AddQuestIcons(builder, questIconsOffset);
    return EndQuestIconDatas(builder);
  }

  public static void StartQuestIconDatas(FlatBufferBuilder builder) { builder.StartObject(1); }
  /// <summary>
  /// A default VectorOffset has value 0, which equals the default, so the builder omits the field
  /// and QuestIconsLength reads 0.
  /// </summary>
  public static void AddQuestIcons(FlatBufferBuilder builder, VectorOffset questIconsOffset) { builder.AddOffset(0, questIconsOffset.Value, 0); }
  public static VectorOffset CreateQuestIconsVector(FlatBufferBuilder builder, Offset<QuestIconData>[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddOffset(data[i].Value); return builder.EndVector(); }
  public static void StartQuestIconsVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(4, numElems, 4); }
  public static Offset<QuestIconDatas> EndQuestIconDatas(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<QuestIconDatas>(o);
  }
  /// <summary>
  /// Writes the root offset, so GetRootAsQuestIconDatas can later find this table.
  /// </summary>
  public static void FinishQuestIconDatasBuffer(FlatBufferBuilder builder, Offset<QuestIconDatas> offset) { builder.Finish(offset.Value); }
}

}
