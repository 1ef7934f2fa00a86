// Written from its callers, in the form of the generated tables beside it.

namespace Datas
{

using global::System;
using global::FlatBuffers;

/// <summary>
/// The table holding a vector of TrophyboxGradeInfoData tables in its field slot 0.
/// </summary>
public sealed class TrophyboxGradeInfoDatas : Table {
  public static TrophyboxGradeInfoDatas GetRootAsTrophyboxGradeInfoDatas(ByteBuffer _bb) { return GetRootAsTrophyboxGradeInfoDatas(_bb, new TrophyboxGradeInfoDatas()); }
  /// <summary>
  /// Adds the root offset stored at the buffer's position to that position to reach the table.
  /// </summary>
  public static TrophyboxGradeInfoDatas GetRootAsTrophyboxGradeInfoDatas(ByteBuffer _bb, TrophyboxGradeInfoDatas obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public TrophyboxGradeInfoDatas __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  /// <summary>
  /// When the field was never written, __offset returns 0 and the count is 0.
  /// </summary>
  public int TrophyboxGradeInfosLength { get { int o = __offset(4); return o != 0 ? __vector_len(o) : 0; } }
  public TrophyboxGradeInfoData GetTrophyboxGradeInfos(int j) { return GetTrophyboxGradeInfos(new TrophyboxGradeInfoData(), j); }
  /// <summary>
  /// For example, j = 2 follows the 4-byte offset at vector start + 8. With no field, null is
  /// returned.
  /// </summary>
  public TrophyboxGradeInfoData GetTrophyboxGradeInfos(TrophyboxGradeInfoData obj, int j) { int o = __offset(4); return o != 0 ? obj.__init(__indirect(__vector(o) + j * 4), bb) : null; }

  public static Offset<TrophyboxGradeInfoDatas> CreateTrophyboxGradeInfoDatas(FlatBufferBuilder builder,
      VectorOffset trophyboxGradeInfosOffset = default(VectorOffset)) {
    // The vector offset has to exist before this call, because a builder cannot build another
    // object inside an open table.
    builder.StartObject(1);
    TrophyboxGradeInfoDatas.AddTrophyboxGradeInfos(builder, trophyboxGradeInfosOffset);
    return TrophyboxGradeInfoDatas.EndTrophyboxGradeInfoDatas(builder);
  }

  public static void StartTrophyboxGradeInfoDatas(FlatBufferBuilder builder) { builder.StartObject(1); }
  /// <summary>
  /// An offset equal to the default 0 is not written, which leaves the field absent.
  /// </summary>
  public static void AddTrophyboxGradeInfos(FlatBufferBuilder builder, VectorOffset trophyboxGradeInfosOffset) { builder.AddOffset(0, trophyboxGradeInfosOffset.Value, 0); }
  /// <summary>
  /// Offsets go in from the last to the first, because the builder writes backwards.
  /// </summary>
  public static VectorOffset CreateTrophyboxGradeInfosVector(FlatBufferBuilder builder, Offset<TrophyboxGradeInfoData>[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddOffset(data[i].Value); return builder.EndVector(); }
  public static void StartTrophyboxGradeInfosVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(4, numElems, 4); }
  public static Offset<TrophyboxGradeInfoDatas> EndTrophyboxGradeInfoDatas(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<TrophyboxGradeInfoDatas>(o);
  }
  /// <summary>
  /// Writes the root offset that GetRootAsTrophyboxGradeInfoDatas reads.
  /// </summary>
  public static void FinishTrophyboxGradeInfoDatasBuffer(FlatBufferBuilder builder, Offset<TrophyboxGradeInfoDatas> offset) { builder.Finish(offset.Value); }
};


}
