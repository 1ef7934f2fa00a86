/*
 * Root table holding a vector of CommonUiColorInfoData tables, read by index or written as a
 * finished buffer. Child tables are built first and their offsets packed with
 * CreateCommonUiColorInfosVector. This table is then created, and
 * FinishCommonUiColorInfoDatasBuffer writes the root offset that the GetRootAs methods read.
 */
namespace Datas
{
using FlatBuffers;

public sealed class CommonUiColorInfoDatas : Table {
  public CommonUiColorInfoDatas() { }
  public static CommonUiColorInfoDatas GetRootAsCommonUiColorInfoDatas(ByteBuffer _bb) { return GetRootAsCommonUiColorInfoDatas(_bb, new CommonUiColorInfoDatas()); }
  public static CommonUiColorInfoDatas GetRootAsCommonUiColorInfoDatas(ByteBuffer _bb, CommonUiColorInfoDatas obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public CommonUiColorInfoDatas __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public CommonUiColorInfoData GetCommonUiColorInfos(int j) { return GetCommonUiColorInfos(new CommonUiColorInfoData(), j); }
  /// <summary>
  /// Follows the 4-byte offset stored at element j to the child table. Passing obj re-points that
  /// one instance, so a result the caller is holding changes on the next call with the same obj.
  /// </summary>
  public CommonUiColorInfoData GetCommonUiColorInfos(CommonUiColorInfoData obj, int j) { int o = __offset(4); return o != 0 ? obj.__init(__indirect(__vector(o) + j * 4), bb) : null; }
  /// <summary>
  /// Returns 0 when the vector field is absent, so a loop bounded by it runs zero times.
  /// </summary>
  public int CommonUiColorInfosLength { get { int o = __offset(4); return o != 0 ? __vector_len(o) : 0; } }

  public static Offset<CommonUiColorInfoDatas> CreateCommonUiColorInfoDatas(FlatBufferBuilder builder,
      VectorOffset commonUiColorInfosOffset = default(VectorOffset)) {
    builder.StartObject(1);
    CommonUiColorInfoDatas.AddCommonUiColorInfos(builder, commonUiColorInfosOffset);
    return CommonUiColorInfoDatas.EndCommonUiColorInfoDatas(builder);
  }

  public static void StartCommonUiColorInfoDatas(FlatBufferBuilder builder) { builder.StartObject(1); }
  public static void AddCommonUiColorInfos(FlatBufferBuilder builder, VectorOffset commonUiColorInfosOffset) { builder.AddOffset(0, commonUiColorInfosOffset.Value, 0); }
  /// <summary>
  /// Offsets go in from last to first because the builder grows downward, which leaves data[0] at
  /// index 0.
  /// </summary>
  public static VectorOffset CreateCommonUiColorInfosVector(FlatBufferBuilder builder, Offset<CommonUiColorInfoData>[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddOffset(data[i].Value); return builder.EndVector(); }
  public static void StartCommonUiColorInfosVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(4, numElems, 4); }
  public static Offset<CommonUiColorInfoDatas> EndCommonUiColorInfoDatas(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<CommonUiColorInfoDatas>(o);
  }
  public static void FinishCommonUiColorInfoDatasBuffer(FlatBufferBuilder builder, Offset<CommonUiColorInfoDatas> offset) { builder.Finish(offset.Value); }
};


}
