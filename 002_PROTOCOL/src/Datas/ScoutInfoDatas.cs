/*
 * Root table holding one vector of ScoutInfoData tables. A writer finishes each child table,
 * gathers their offsets with CreateScoutInfosVector, creates this table and calls
 * FinishScoutInfoDatasBuffer. A reader begins at GetRootAsScoutInfoDatas and iterates up to
 * ScoutInfosLength.
 */
namespace Datas {
  public sealed class ScoutInfoDatas : FlatBuffers.Table {
    public ScoutInfoDatas() {  }
    public static ScoutInfoDatas GetRootAsScoutInfoDatas(FlatBuffers.ByteBuffer _bb) { return GetRootAsScoutInfoDatas(_bb, new ScoutInfoDatas()); }
    public static ScoutInfoDatas GetRootAsScoutInfoDatas(FlatBuffers.ByteBuffer _bb, ScoutInfoDatas obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
    public ScoutInfoDatas __init(int _i, FlatBuffers.ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

    public ScoutInfoData GetScoutInfos(int j) { return GetScoutInfos(new ScoutInfoData(), j); }
    /// <summary>
    /// Follows the 4-byte relative offset stored at element j to the child table; j is unchecked
    /// and null means the vector is absent.
    /// </summary>
    public ScoutInfoData GetScoutInfos(ScoutInfoData obj, int j) { int o = __offset(4); return o != 0 ? obj.__init(__indirect(__vector(o) + j * 4), bb) : null; }
    public int ScoutInfosLength { get { int o = __offset(4); return o != 0 ? __vector_len(o) : 0; } }

    public static FlatBuffers.Offset<Datas.ScoutInfoDatas> CreateScoutInfoDatas(FlatBuffers.FlatBufferBuilder builder,
        FlatBuffers.VectorOffset scoutInfosOffset = default(FlatBuffers.VectorOffset)) {
      builder.StartObject(1);
      ScoutInfoDatas.AddScoutInfos(builder, scoutInfosOffset);
      return ScoutInfoDatas.EndScoutInfoDatas(builder);
    }

    public static void StartScoutInfoDatas(FlatBuffers.FlatBufferBuilder builder) { builder.StartObject(1); }
    public static void AddScoutInfos(FlatBuffers.FlatBufferBuilder builder, FlatBuffers.VectorOffset scoutInfosOffset) { builder.AddOffset(0, scoutInfosOffset.Value, 0); }
    /// <summary>
    /// Iterating from the end keeps array order, because the builder fills the buffer from back to
    /// front.
    /// </summary>
    public static FlatBuffers.VectorOffset CreateScoutInfosVector(FlatBuffers.FlatBufferBuilder builder, FlatBuffers.Offset<Datas.ScoutInfoData>[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddOffset(data[i].Value); return builder.EndVector(); }
    public static void StartScoutInfosVector(FlatBuffers.FlatBufferBuilder builder, int numElems) { builder.StartVector(4, numElems, 4); }
    public static FlatBuffers.Offset<Datas.ScoutInfoDatas> EndScoutInfoDatas(FlatBuffers.FlatBufferBuilder builder) {
      int o = builder.EndObject();
      return new FlatBuffers.Offset<Datas.ScoutInfoDatas>(o);
    }
    /// <summary>
    /// Writes the root offset that GetRootAsScoutInfoDatas reads, which completes the buffer.
    /// </summary>
    public static void FinishScoutInfoDatasBuffer(FlatBuffers.FlatBufferBuilder builder, FlatBuffers.Offset<Datas.ScoutInfoDatas> offset) { builder.Finish(offset.Value); }
  }
}
