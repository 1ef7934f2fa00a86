/*
 * Root table holding a vector of CombinationItemInfoData tables, with helpers to build, finish and
 * read a whole buffer of them. A writer builds each child table, packs their offsets with
 * CreateCombinationItemInfosVector, creates this table, then calls
 * FinishCombinationItemInfoDatasBuffer. A reader starts from GetRootAsCombinationItemInfoDatas.
 */
namespace Datas
{
using FlatBuffers;

public sealed class CombinationItemInfoDatas : Table {
  public CombinationItemInfoDatas() { }
  public static CombinationItemInfoDatas GetRootAsCombinationItemInfoDatas(ByteBuffer _bb) { return GetRootAsCombinationItemInfoDatas(_bb, new CombinationItemInfoDatas()); }
  public static CombinationItemInfoDatas GetRootAsCombinationItemInfoDatas(ByteBuffer _bb, CombinationItemInfoDatas obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public CombinationItemInfoDatas __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public CombinationItemInfoData GetCombinationItemInfos(int j) { return GetCombinationItemInfos(new CombinationItemInfoData(), j); }
  /// <summary>
  /// The vector holds 4-byte offsets rather than the tables themselves, so __indirect follows the
  /// offset in slot j to the child table. The obj overload reuses the caller's instance instead of
  /// allocating a new one.
  /// </summary>
  public CombinationItemInfoData GetCombinationItemInfos(CombinationItemInfoData obj, int j) { int o = __offset(4); return o != 0 ? obj.__init(__indirect(__vector(o) + j * 4), bb) : null; }
  public int CombinationItemInfosLength { get { int o = __offset(4); return o != 0 ? __vector_len(o) : 0; } }

  public static Offset<CombinationItemInfoDatas> CreateCombinationItemInfoDatas(FlatBufferBuilder builder,
      VectorOffset combinationItemInfosOffset = default(VectorOffset)) {
    builder.StartObject(1);
    CombinationItemInfoDatas.AddCombinationItemInfos(builder, combinationItemInfosOffset);
    return CombinationItemInfoDatas.EndCombinationItemInfoDatas(builder);
  }

  public static void StartCombinationItemInfoDatas(FlatBufferBuilder builder) { builder.StartObject(1); }
  public static void AddCombinationItemInfos(FlatBufferBuilder builder, VectorOffset combinationItemInfosOffset) { builder.AddOffset(0, combinationItemInfosOffset.Value, 0); }
  /// <summary>
  /// The builder writes back to front, so offsets are added from last to first. For three items it
  /// adds data[2], data[1], then data[0], which leaves data[0] at index 0.
  /// </summary>
  public static VectorOffset CreateCombinationItemInfosVector(FlatBufferBuilder builder, Offset<CombinationItemInfoData>[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddOffset(data[i].Value); return builder.EndVector(); }
  public static void StartCombinationItemInfosVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(4, numElems, 4); }
  public static Offset<CombinationItemInfoDatas> EndCombinationItemInfoDatas(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<CombinationItemInfoDatas>(o);
  }
  /// <summary>
  /// Writes the root offset that GetRootAsCombinationItemInfoDatas later reads at the buffer's
  /// Position.
  /// </summary>
  public static void FinishCombinationItemInfoDatasBuffer(FlatBufferBuilder builder, Offset<CombinationItemInfoDatas> offset) { builder.Finish(offset.Value); }
};


}
