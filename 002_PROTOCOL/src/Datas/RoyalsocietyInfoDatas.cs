/*
 * Wraps a list of RoyalsocietyInfoData tables in a root table with one vector field, so a whole
 * buffer of them can be read from a single entry point. A writer builds each child table, collects
 * their offsets with CreateRoyalsocietyInfosVector, creates this table and then calls
 * FinishRoyalsocietyInfoDatasBuffer. A reader calls GetRootAsRoyalsocietyInfoDatas on the finished
 * bytes and indexes the children.
 */
namespace Datas {
  public sealed class RoyalsocietyInfoDatas : FlatBuffers.Table {
    public RoyalsocietyInfoDatas() {  }
    public static RoyalsocietyInfoDatas GetRootAsRoyalsocietyInfoDatas(FlatBuffers.ByteBuffer _bb) { return GetRootAsRoyalsocietyInfoDatas(_bb, new RoyalsocietyInfoDatas()); }
    public static RoyalsocietyInfoDatas GetRootAsRoyalsocietyInfoDatas(FlatBuffers.ByteBuffer _bb, RoyalsocietyInfoDatas obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
    public RoyalsocietyInfoDatas __init(int _i, FlatBuffers.ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

    public RoyalsocietyInfoData GetRoyalsocietyInfos(int j) { return GetRoyalsocietyInfos(new RoyalsocietyInfoData(), j); }
    /// <summary>
    /// Each vector element is a 4-byte relative offset, and __indirect follows it to the child
    /// table; for j = 2 it reads at the data start plus 8. j is not checked against
    /// RoyalsocietyInfosLength.
    /// </summary>
    public RoyalsocietyInfoData GetRoyalsocietyInfos(RoyalsocietyInfoData obj, int j) { int o = __offset(4); return o != 0 ? obj.__init(__indirect(__vector(o) + j * 4), bb) : null; }
    public int RoyalsocietyInfosLength { get { int o = __offset(4); return o != 0 ? __vector_len(o) : 0; } }

    public static FlatBuffers.Offset<Datas.RoyalsocietyInfoDatas> CreateRoyalsocietyInfoDatas(FlatBuffers.FlatBufferBuilder builder,
        FlatBuffers.VectorOffset royalsocietyInfosOffset = default(FlatBuffers.VectorOffset)) {
      builder.StartObject(1);
      RoyalsocietyInfoDatas.AddRoyalsocietyInfos(builder, royalsocietyInfosOffset);
      return RoyalsocietyInfoDatas.EndRoyalsocietyInfoDatas(builder);
    }

    public static void StartRoyalsocietyInfoDatas(FlatBuffers.FlatBufferBuilder builder) { builder.StartObject(1); }
    public static void AddRoyalsocietyInfos(FlatBuffers.FlatBufferBuilder builder, FlatBuffers.VectorOffset royalsocietyInfosOffset) { builder.AddOffset(0, royalsocietyInfosOffset.Value, 0); }
    /// <summary>
    /// The builder grows from the end of the buffer toward the front, so adding offsets from the
    /// last to the first leaves them in array order. An empty array yields an empty vector rather
    /// than an absent field.
    /// </summary>
    public static FlatBuffers.VectorOffset CreateRoyalsocietyInfosVector(FlatBuffers.FlatBufferBuilder builder, FlatBuffers.Offset<Datas.RoyalsocietyInfoData>[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddOffset(data[i].Value); return builder.EndVector(); }
    public static void StartRoyalsocietyInfosVector(FlatBuffers.FlatBufferBuilder builder, int numElems) { builder.StartVector(4, numElems, 4); }
    public static FlatBuffers.Offset<Datas.RoyalsocietyInfoDatas> EndRoyalsocietyInfoDatas(FlatBuffers.FlatBufferBuilder builder) {
      int o = builder.EndObject();
      return new FlatBuffers.Offset<Datas.RoyalsocietyInfoDatas>(o);
    }
    /// <summary>
    /// Writes the root offset in front of the data, which GetRootAsRoyalsocietyInfoDatas later
    /// reads back; after this the builder holds a complete buffer.
    /// </summary>
    public static void FinishRoyalsocietyInfoDatasBuffer(FlatBuffers.FlatBufferBuilder builder, FlatBuffers.Offset<Datas.RoyalsocietyInfoDatas> offset) { builder.Finish(offset.Value); }
  }
}
