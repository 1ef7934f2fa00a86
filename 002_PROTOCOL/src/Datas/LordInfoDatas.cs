/*
 * Wraps a FlatBuffers table whose only field, slot 0, is a vector of LordInfoData table
 * references, for both reading and building. Readers call GetRootAsLordInfoDatas on a finished
 * buffer, then walk entries with LordInfosLength and GetLordInfos. Writers first build every
 * LordInfoData and the offset vector, then create this table and call FinishLordInfoDatasBuffer,
 * because a builder cannot open a table while another object is still open.
 */
namespace Datas
{

using global::System;
using global::FlatBuffers;

public sealed class LordInfoDatas : Table {
  public LordInfoDatas() { }
  public static LordInfoDatas GetRootAsLordInfoDatas(ByteBuffer _bb) { return GetRootAsLordInfoDatas(_bb, new LordInfoDatas()); }
  /// <summary>
  /// The first int at the buffer's position is the root table's offset relative to that position;
  /// with position 0 and a stored 16, the table starts at byte 16.
  /// </summary>
  public static LordInfoDatas GetRootAsLordInfoDatas(ByteBuffer _bb, LordInfoDatas obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public LordInfoDatas __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public LordInfoData GetLordInfos(int j) { return GetLordInfos(new LordInfoData(), j); }
  /// <summary>
  /// Each vector slot holds a 4-byte relative offset, so element j sits j*4 bytes past the vector
  /// start and __indirect follows it to the table; an absent field yields null.
  /// </summary>
  public LordInfoData GetLordInfos(LordInfoData obj, int j) { int o = __offset(4); return o != 0 ? obj.__init(__indirect(__vector(o) + j * 4), bb) : null; }
  public int LordInfosLength { get { int o = __offset(4); return o != 0 ? __vector_len(o) : 0; } }

  public static FlatBuffers.Offset<LordInfoDatas> CreateLordInfoDatas(FlatBuffers.FlatBufferBuilder builder,
      VectorOffset lordInfosOffset = default(VectorOffset)) {
    builder.StartObject(1);
    LordInfoDatas.AddLordInfos(builder, lordInfosOffset);
    return LordInfoDatas.EndLordInfoDatas(builder);
  }

  public static void StartLordInfoDatas(FlatBuffers.FlatBufferBuilder builder) { builder.StartObject(1); }
  public static void AddLordInfos(FlatBuffers.FlatBufferBuilder builder, VectorOffset lordInfosOffset) { builder.AddOffset(0, lordInfosOffset.Value, 0); }
  public static VectorOffset CreateLordInfosVector(FlatBuffers.FlatBufferBuilder builder, Offset<LordInfoData>[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddOffset(data[i].Value); return builder.EndVector(); }
  public static void StartLordInfosVector(FlatBuffers.FlatBufferBuilder builder, int numElems) { builder.StartVector(4, numElems, 4); }
  public static FlatBuffers.Offset<LordInfoDatas> EndLordInfoDatas(FlatBuffers.FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new FlatBuffers.Offset<LordInfoDatas>(o);
  }
  public static void FinishLordInfoDatasBuffer(FlatBuffers.FlatBufferBuilder builder, FlatBuffers.Offset<Datas.LordInfoDatas> offset) { builder.Finish(offset.Value); }
};


}
