/*
 * Keeps a list of BmBuffInfoData records as the root of a FlatBuffers buffer. Build each record,
 * gather the offsets with CreateBmBuffInfosVector, wrap the vector with CreateBmBuffInfoDatas and
 * call FinishBmBuffInfoDatasBuffer. Readers use GetRootAsBmBuffInfoDatas and then GetBmBuffInfos
 * with an index below BmBuffInfosLength.
 */
namespace Datas
{
using global::System;
using global::FlatBuffers;

public sealed class BmBuffInfoDatas : Table {
  public BmBuffInfoDatas() { }
  public static BmBuffInfoDatas GetRootAsBmBuffInfoDatas(ByteBuffer _bb) { return GetRootAsBmBuffInfoDatas(_bb, new BmBuffInfoDatas()); }
  public static BmBuffInfoDatas GetRootAsBmBuffInfoDatas(ByteBuffer _bb, BmBuffInfoDatas obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public BmBuffInfoDatas __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public BmBuffInfoData GetBmBuffInfos(int j) { return GetBmBuffInfos(new BmBuffInfoData(), j); }
  /// <summary>
  /// Each element is a 4-byte offset. __indirect turns the element at j*4 into the child table's
  /// position, and obj is rebound to that position without allocating.
  /// </summary>
  public BmBuffInfoData GetBmBuffInfos(BmBuffInfoData obj, int j) { int o = __offset(4); return o != 0 ? obj.__init(__indirect(__vector(o) + j * 4), bb) : null; }
  /// <summary>
  /// Gives 0 when the vector is absent, so loops need no null check.
  /// </summary>
  public int BmBuffInfosLength { get { int o = __offset(4); return o != 0 ? __vector_len(o) : 0; } }

  public static Offset<BmBuffInfoDatas> CreateBmBuffInfoDatas(FlatBufferBuilder builder,
      VectorOffset bmBuffInfosOffset = default(VectorOffset)) {
    builder.StartObject(1);
    BmBuffInfoDatas.AddBmBuffInfos(builder, bmBuffInfosOffset);
    return BmBuffInfoDatas.EndBmBuffInfoDatas(builder);
  }

  public static void StartBmBuffInfoDatas(FlatBufferBuilder builder) { builder.StartObject(1); }
  public static void AddBmBuffInfos(FlatBufferBuilder builder, VectorOffset bmBuffInfosOffset) { builder.AddOffset(0, bmBuffInfosOffset.Value, 0); }
  /// <summary>
  /// Adds offsets from the last to the first, because the builder prepends; this keeps the array's
  /// order in the buffer.
  /// </summary>
  public static VectorOffset CreateBmBuffInfosVector(FlatBufferBuilder builder, Offset<BmBuffInfoData>[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddOffset(data[i].Value); return builder.EndVector(); }
  public static void StartBmBuffInfosVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(4, numElems, 4); }
  public static Offset<BmBuffInfoDatas> EndBmBuffInfoDatas(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<BmBuffInfoDatas>(o);
  }
  /// <summary>
  /// Writes the root offset that lets GetRootAsBmBuffInfoDatas find this table.
  /// </summary>
  public static void FinishBmBuffInfoDatasBuffer(FlatBufferBuilder builder, Offset<BmBuffInfoDatas> offset) { builder.Finish(offset.Value); }
};

}
