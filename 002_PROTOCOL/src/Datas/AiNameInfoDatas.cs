// Written from its callers, in the form of the generated tables beside it.

namespace Datas
{

using global::System;
using global::FlatBuffers;

/// <summary>
/// Root table listing AiNameInfoData records; reading starts at GetRootAsAiNameInfoDatas, and
/// building ends with FinishAiNameInfoDatasBuffer.
/// </summary>
public sealed class AiNameInfoDatas : Table {
  public static AiNameInfoDatas GetRootAsAiNameInfoDatas(ByteBuffer _bb) { return GetRootAsAiNameInfoDatas(_bb, new AiNameInfoDatas()); }
  public static AiNameInfoDatas GetRootAsAiNameInfoDatas(ByteBuffer _bb, AiNameInfoDatas obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public AiNameInfoDatas __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  /// <summary>
  /// Gives 0 when slot 0 is missing, so a loop up to this length runs no times on an empty table.
  /// </summary>
  public int AiNameInfosLength { get { int o = __offset(4); return o != 0 ? __vector_len(o) : 0; } }
  public AiNameInfoData GetAiNameInfos(int j) { return GetAiNameInfos(new AiNameInfoData(), j); }
  /// <summary>
  /// For j = 1 the element's offset sits 4 bytes into the vector, and __indirect adds the stored
  /// offset to reach the AiNameInfoData table. An index at or past AiNameInfosLength is not caught
  /// here.
  /// </summary>
  public AiNameInfoData GetAiNameInfos(AiNameInfoData obj, int j) { int o = __offset(4); return o != 0 ? obj.__init(__indirect(__vector(o) + j * 4), bb) : null; }

  public static Offset<AiNameInfoDatas> CreateAiNameInfoDatas(FlatBufferBuilder builder,
      VectorOffset aiNameInfosOffset = default(VectorOffset)) {
    builder.StartObject(1);
    AiNameInfoDatas.AddAiNameInfos(builder, aiNameInfosOffset);
    return AiNameInfoDatas.EndAiNameInfoDatas(builder);
  }

  public static void StartAiNameInfoDatas(FlatBufferBuilder builder) { builder.StartObject(1); }
  public static void AddAiNameInfos(FlatBufferBuilder builder, VectorOffset aiNameInfosOffset) { builder.AddOffset(0, aiNameInfosOffset.Value, 0); }
  /// <summary>
  /// Every element must be finished before the vector starts; the reversed loop makes data read
  /// back in its given order.
  /// </summary>
  public static VectorOffset CreateAiNameInfosVector(FlatBufferBuilder builder, Offset<AiNameInfoData>[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddOffset(data[i].Value); return builder.EndVector(); }
  public static void StartAiNameInfosVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(4, numElems, 4); }
  public static Offset<AiNameInfoDatas> EndAiNameInfoDatas(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<AiNameInfoDatas>(o);
  }
  /// <summary>
  /// Writes the root offset at the front, where GetRootAsAiNameInfoDatas later finds it.
  /// </summary>
  public static void FinishAiNameInfoDatasBuffer(FlatBufferBuilder builder, Offset<AiNameInfoDatas> offset) { builder.Finish(offset.Value); }
};


}
