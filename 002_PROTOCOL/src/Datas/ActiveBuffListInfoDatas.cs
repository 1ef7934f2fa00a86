/*
 * Reads and builds the FlatBuffers root table that holds a vector of ActiveBuffListInfoData tables
 * in field 0. A reader gets the root with GetRootAs and then walks entries by index below
 * ActiveBuffListInfosLength. A writer creates each element table and collects their offsets with
 * CreateActiveBuffListInfosVector. It then wraps that vector with CreateActiveBuffListInfoDatas
 * and ends with FinishActiveBuffListInfoDatasBuffer, so that GetRootAs can find the root.
 */
namespace Datas
{
using FlatBuffers;

public sealed class ActiveBuffListInfoDatas : Table {
  public static ActiveBuffListInfoDatas GetRootAsActiveBuffListInfoDatas(ByteBuffer _bb) { return GetRootAsActiveBuffListInfoDatas(_bb, new ActiveBuffListInfoDatas()); }
  public static ActiveBuffListInfoDatas GetRootAsActiveBuffListInfoDatas(ByteBuffer _bb, ActiveBuffListInfoDatas obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public ActiveBuffListInfoDatas __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public ActiveBuffListInfoData GetActiveBuffListInfos(int j) { return GetActiveBuffListInfos(new ActiveBuffListInfoData(), j); }
  /// <summary>
  /// Each slot holds a 4-byte relative offset, which __indirect turns into the element table's
  /// position. Passing a reused obj avoids one allocation per element, and a missing vector returns
  /// null.
  /// </summary>
  public ActiveBuffListInfoData GetActiveBuffListInfos(ActiveBuffListInfoData obj, int j) { int o = __offset(4); return o != 0 ? obj.__init(__indirect(__vector(o) + j * 4), bb) : null; }
  public int ActiveBuffListInfosLength { get { int o = __offset(4); return o != 0 ? __vector_len(o) : 0; } }

  public static Offset<ActiveBuffListInfoDatas> CreateActiveBuffListInfoDatas(FlatBufferBuilder builder,
      VectorOffset activeBuffListInfosOffset = default(VectorOffset)) {
    // The vector offset must be created before StartObject, because the builder cannot build a
    // vector while a table is open.
    builder.StartObject(1);
    ActiveBuffListInfoDatas.AddActiveBuffListInfos(builder, activeBuffListInfosOffset);
    return ActiveBuffListInfoDatas.EndActiveBuffListInfoDatas(builder);
  }

  public static void StartActiveBuffListInfoDatas(FlatBufferBuilder builder) { builder.StartObject(1); }
  public static void AddActiveBuffListInfos(FlatBufferBuilder builder, VectorOffset activeBuffListInfosOffset) { builder.AddOffset(0, activeBuffListInfosOffset.Value, 0); }
  public static VectorOffset CreateActiveBuffListInfosVector(FlatBufferBuilder builder, Offset<ActiveBuffListInfoData>[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddOffset(data[i].Value); return builder.EndVector(); }
  public static void StartActiveBuffListInfosVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(4, numElems, 4); }
  public static Offset<ActiveBuffListInfoDatas> EndActiveBuffListInfoDatas(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<ActiveBuffListInfoDatas>(o);
  }
  /// <summary>
  /// Finish writes the root offset at the start of the finished data, which is what GetRootAs reads
  /// back.
  /// </summary>
  public static void FinishActiveBuffListInfoDatasBuffer(FlatBufferBuilder builder, Offset<ActiveBuffListInfoDatas> offset) { builder.Finish(offset.Value); }
};


}
