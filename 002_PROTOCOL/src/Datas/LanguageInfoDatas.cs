// Written from its callers, in the form of the generated tables beside it.

namespace Datas
{

using global::System;
using global::FlatBuffers;

/// <summary>
/// Holds the root of a language buffer: one vector of LanguageInfoData tables, read by index and
/// built from previously created element offsets. Reading uses GetRootAsLanguageInfoDatas,
/// LanguageInfosLength and GetLanguageInfos; writing creates each LanguageInfoData, then the
/// vector, then this table, then calls FinishLanguageInfoDatasBuffer.
/// </summary>
public sealed class LanguageInfoDatas : Table {
  public static LanguageInfoDatas GetRootAsLanguageInfoDatas(ByteBuffer _bb) { return GetRootAsLanguageInfoDatas(_bb, new LanguageInfoDatas()); }
  public static LanguageInfoDatas GetRootAsLanguageInfoDatas(ByteBuffer _bb, LanguageInfoDatas obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public LanguageInfoDatas __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public int LanguageInfosLength { get { int o = __offset(4); return o != 0 ? __vector_len(o) : 0; } }
  public LanguageInfoData GetLanguageInfos(int j) { return GetLanguageInfos(new LanguageInfoData(), j); }
  /// <summary>
  /// Passing a reused LanguageInfoData re-points it at entry j instead of allocating; j must lie
  /// between 0 and LanguageInfosLength minus 1.
  /// </summary>
  public LanguageInfoData GetLanguageInfos(LanguageInfoData obj, int j) { int o = __offset(4); return o != 0 ? obj.__init(__indirect(__vector(o) + j * 4), bb) : null; }

  public static Offset<LanguageInfoDatas> CreateLanguageInfoDatas(FlatBufferBuilder builder,
      VectorOffset languageInfosOffset = default(VectorOffset)) {
    builder.StartObject(1);
    LanguageInfoDatas.AddLanguageInfos(builder, languageInfosOffset);
    return LanguageInfoDatas.EndLanguageInfoDatas(builder);
  }

  public static void StartLanguageInfoDatas(FlatBufferBuilder builder) { builder.StartObject(1); }
  public static void AddLanguageInfos(FlatBufferBuilder builder, VectorOffset languageInfosOffset) { builder.AddOffset(0, languageInfosOffset.Value, 0); }
  public static VectorOffset CreateLanguageInfosVector(FlatBufferBuilder builder, Offset<LanguageInfoData>[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddOffset(data[i].Value); return builder.EndVector(); }
  public static void StartLanguageInfosVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(4, numElems, 4); }
  public static Offset<LanguageInfoDatas> EndLanguageInfoDatas(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<LanguageInfoDatas>(o);
  }
  /// <summary>
  /// Finish aligns the buffer and writes the root offset in front of the data, producing exactly
  /// the layout GetRootAsLanguageInfoDatas expects at the buffer's Position.
  /// </summary>
  public static void FinishLanguageInfoDatasBuffer(FlatBufferBuilder builder, Offset<LanguageInfoDatas> offset) { builder.Finish(offset.Value); }
};


}
