/*
 * Gives read and write access to a root FlatBuffers table whose single field, slot 0, lists
 * LordSkillUiInfoData tables by offset. An instance holds only a position and the shared
 * ByteBuffer, so every value is read from the buffer on demand. Building follows the same order as
 * the other list tables: end the child tables, build the vector, then create and finish this
 * table.
 */
namespace Datas
{

using global::System;
using global::FlatBuffers;

public sealed class LordSkillUiInfoDatas : Table {
  public LordSkillUiInfoDatas() { }
  public static LordSkillUiInfoDatas GetRootAsLordSkillUiInfoDatas(ByteBuffer _bb) { return GetRootAsLordSkillUiInfoDatas(_bb, new LordSkillUiInfoDatas()); }
  public static LordSkillUiInfoDatas GetRootAsLordSkillUiInfoDatas(ByteBuffer _bb, LordSkillUiInfoDatas obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public LordSkillUiInfoDatas __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public LordSkillUiInfoData GetLordSkillUiInfos(int j) { return GetLordSkillUiInfos(new LordSkillUiInfoData(), j); }
  public LordSkillUiInfoData GetLordSkillUiInfos(LordSkillUiInfoData obj, int j) { int o = __offset(4); return o != 0 ? obj.__init(__indirect(__vector(o) + j * 4), bb) : null; }
  /// <summary>
  /// Returns 0 when the vector field is absent, in which case GetLordSkillUiInfos returns null for
  /// any index.
  /// </summary>
  public int LordSkillUiInfosLength { get { int o = __offset(4); return o != 0 ? __vector_len(o) : 0; } }

  public static FlatBuffers.Offset<LordSkillUiInfoDatas> CreateLordSkillUiInfoDatas(FlatBuffers.FlatBufferBuilder builder,
      VectorOffset lordSkillUiInfosOffset = default(VectorOffset)) {
    builder.StartObject(1);
    LordSkillUiInfoDatas.AddLordSkillUiInfos(builder, lordSkillUiInfosOffset);
    return LordSkillUiInfoDatas.EndLordSkillUiInfoDatas(builder);
  }

  public static void StartLordSkillUiInfoDatas(FlatBuffers.FlatBufferBuilder builder) { builder.StartObject(1); }
  public static void AddLordSkillUiInfos(FlatBuffers.FlatBufferBuilder builder, VectorOffset lordSkillUiInfosOffset) { builder.AddOffset(0, lordSkillUiInfosOffset.Value, 0); }
  /// <summary>
  /// StartVector takes element size 4, the count and alignment 4, reserving room for data.Length
  /// offsets; an empty array still produces a zero-length vector.
  /// </summary>
  public static VectorOffset CreateLordSkillUiInfosVector(FlatBuffers.FlatBufferBuilder builder, Offset<LordSkillUiInfoData>[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddOffset(data[i].Value); return builder.EndVector(); }
  public static void StartLordSkillUiInfosVector(FlatBuffers.FlatBufferBuilder builder, int numElems) { builder.StartVector(4, numElems, 4); }
  public static FlatBuffers.Offset<LordSkillUiInfoDatas> EndLordSkillUiInfoDatas(FlatBuffers.FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new FlatBuffers.Offset<LordSkillUiInfoDatas>(o);
  }
  public static void FinishLordSkillUiInfoDatasBuffer(FlatBuffers.FlatBufferBuilder builder, FlatBuffers.Offset<Datas.LordSkillUiInfoDatas> offset) { builder.Finish(offset.Value); }
};


}
