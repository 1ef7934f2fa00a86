/*
 * Root table holding one vector of RoyalsocietyUiInfoData tables. A writer finishes every child
 * table, passes their offsets to CreateRoyalsocietyUiInfosVector, creates this table and calls
 * FinishRoyalsocietyUiInfoDatasBuffer. A reader starts from GetRootAsRoyalsocietyUiInfoDatas and
 * fetches children by index.
 */
namespace Datas {
  public sealed class RoyalsocietyUiInfoDatas : FlatBuffers.Table {
    public RoyalsocietyUiInfoDatas() {  }
    public static RoyalsocietyUiInfoDatas GetRootAsRoyalsocietyUiInfoDatas(FlatBuffers.ByteBuffer _bb) { return GetRootAsRoyalsocietyUiInfoDatas(_bb, new RoyalsocietyUiInfoDatas()); }
    public static RoyalsocietyUiInfoDatas GetRootAsRoyalsocietyUiInfoDatas(FlatBuffers.ByteBuffer _bb, RoyalsocietyUiInfoDatas obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
    public RoyalsocietyUiInfoDatas __init(int _i, FlatBuffers.ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

    public RoyalsocietyUiInfoData GetRoyalsocietyUiInfos(int j) { return GetRoyalsocietyUiInfos(new RoyalsocietyUiInfoData(), j); }
    /// <summary>
    /// Element j is a 4-byte relative offset at the data start plus j × 4, which __indirect turns
    /// into the child table's position. The result is null only when the vector itself is absent.
    /// </summary>
    public RoyalsocietyUiInfoData GetRoyalsocietyUiInfos(RoyalsocietyUiInfoData obj, int j) { int o = __offset(4); return o != 0 ? obj.__init(__indirect(__vector(o) + j * 4), bb) : null; }
    public int RoyalsocietyUiInfosLength { get { int o = __offset(4); return o != 0 ? __vector_len(o) : 0; } }

    public static FlatBuffers.Offset<Datas.RoyalsocietyUiInfoDatas> CreateRoyalsocietyUiInfoDatas(FlatBuffers.FlatBufferBuilder builder,
        FlatBuffers.VectorOffset royalsocietyUiInfosOffset = default(FlatBuffers.VectorOffset)) {
      builder.StartObject(1);
      RoyalsocietyUiInfoDatas.AddRoyalsocietyUiInfos(builder, royalsocietyUiInfosOffset);
      return RoyalsocietyUiInfoDatas.EndRoyalsocietyUiInfoDatas(builder);
    }

    public static void StartRoyalsocietyUiInfoDatas(FlatBuffers.FlatBufferBuilder builder) { builder.StartObject(1); }
    public static void AddRoyalsocietyUiInfos(FlatBuffers.FlatBufferBuilder builder, FlatBuffers.VectorOffset royalsocietyUiInfosOffset) { builder.AddOffset(0, royalsocietyUiInfosOffset.Value, 0); }
    /// <summary>
    /// Offsets are pushed from the last to the first because the builder writes toward the front,
    /// so the finished vector keeps the array's order.
    /// </summary>
    public static FlatBuffers.VectorOffset CreateRoyalsocietyUiInfosVector(FlatBuffers.FlatBufferBuilder builder, FlatBuffers.Offset<Datas.RoyalsocietyUiInfoData>[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddOffset(data[i].Value); return builder.EndVector(); }
    /// <summary>
    /// Manual path: after this the caller adds numElems child offsets itself, last first, and ends
    /// with builder.EndVector().
    /// </summary>
    public static void StartRoyalsocietyUiInfosVector(FlatBuffers.FlatBufferBuilder builder, int numElems) { builder.StartVector(4, numElems, 4); }
    public static FlatBuffers.Offset<Datas.RoyalsocietyUiInfoDatas> EndRoyalsocietyUiInfoDatas(FlatBuffers.FlatBufferBuilder builder) {
      int o = builder.EndObject();
      return new FlatBuffers.Offset<Datas.RoyalsocietyUiInfoDatas>(o);
    }
    /// <summary>
    /// Records the root offset at the front of the buffer; GetRootAsRoyalsocietyUiInfoDatas relies
    /// on it being there.
    /// </summary>
    public static void FinishRoyalsocietyUiInfoDatasBuffer(FlatBuffers.FlatBufferBuilder builder, FlatBuffers.Offset<Datas.RoyalsocietyUiInfoDatas> offset) { builder.Finish(offset.Value); }
  }
}
