/*
 * Root FlatBuffers table holding one field, a vector of references to LordSkillInfoData tables.
 * Reading starts from GetRootAsLordSkillInfoDatas. Building requires each LordSkillInfoData to be
 * ended first and their offsets gathered into a vector; only then is this table opened and the
 * buffer finished.
 */
namespace Datas
{

using global::System;
using global::FlatBuffers;

public sealed class LordSkillInfoDatas : Table {
  public LordSkillInfoDatas() { }
  public static LordSkillInfoDatas GetRootAsLordSkillInfoDatas(ByteBuffer _bb) { return GetRootAsLordSkillInfoDatas(_bb, new LordSkillInfoDatas()); }
  public static LordSkillInfoDatas GetRootAsLordSkillInfoDatas(ByteBuffer _bb, LordSkillInfoDatas obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public LordSkillInfoDatas __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public LordSkillInfoData GetLordSkillInfos(int j) { return GetLordSkillInfos(new LordSkillInfoData(), j); }
  /// <summary>
  /// Passing an existing obj re-points it at element j instead of allocating, so a loop up to
  /// LordSkillInfosLength can reuse one instance; the one-argument overload allocates on each call.
  /// </summary>
  public LordSkillInfoData GetLordSkillInfos(LordSkillInfoData obj, int j) { int o = __offset(4); return o != 0 ? obj.__init(__indirect(__vector(o) + j * 4), bb) : null; }
  public int LordSkillInfosLength { get { int o = __offset(4); return o != 0 ? __vector_len(o) : 0; } }

  public static FlatBuffers.Offset<LordSkillInfoDatas> CreateLordSkillInfoDatas(FlatBuffers.FlatBufferBuilder builder,
      VectorOffset lordSkillInfosOffset = default(VectorOffset)) {
    builder.StartObject(1);
    LordSkillInfoDatas.AddLordSkillInfos(builder, lordSkillInfosOffset);
    return LordSkillInfoDatas.EndLordSkillInfoDatas(builder);
  }

  public static void StartLordSkillInfoDatas(FlatBuffers.FlatBufferBuilder builder) { builder.StartObject(1); }
  public static void AddLordSkillInfos(FlatBuffers.FlatBufferBuilder builder, VectorOffset lordSkillInfosOffset) { builder.AddOffset(0, lordSkillInfosOffset.Value, 0); }
  /// <summary>
  /// The builder writes from the end of its buffer toward the front, so adding offsets from the
  /// last index down leaves data[0] as element 0.
  /// </summary>
  public static VectorOffset CreateLordSkillInfosVector(FlatBuffers.FlatBufferBuilder builder, Offset<LordSkillInfoData>[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddOffset(data[i].Value); return builder.EndVector(); }
  public static void StartLordSkillInfosVector(FlatBuffers.FlatBufferBuilder builder, int numElems) { builder.StartVector(4, numElems, 4); }
  public static FlatBuffers.Offset<LordSkillInfoDatas> EndLordSkillInfoDatas(FlatBuffers.FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new FlatBuffers.Offset<LordSkillInfoDatas>(o);
  }
  public static void FinishLordSkillInfoDatasBuffer(FlatBuffers.FlatBufferBuilder builder, FlatBuffers.Offset<Datas.LordSkillInfoDatas> offset) { builder.Finish(offset.Value); }
};


}
