// Written from its callers, in the form of the generated tables beside it.

namespace Datas
{

using global::System;
using global::FlatBuffers;

/// <summary>
/// Top-level list of AiMessageInfoData records, each reached by index through a vector of offsets
/// in slot 0.
/// </summary>
public sealed class AiMessageInfoDatas : Table {
  public static AiMessageInfoDatas GetRootAsAiMessageInfoDatas(ByteBuffer _bb) { return GetRootAsAiMessageInfoDatas(_bb, new AiMessageInfoDatas()); }
  /// <summary>
  /// Position plus the 4-byte offset stored there gives the table's start; the same obj is returned
  /// after being pointed at it.
  /// </summary>
  public static AiMessageInfoDatas GetRootAsAiMessageInfoDatas(ByteBuffer _bb, AiMessageInfoDatas obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public AiMessageInfoDatas __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public int AiMessageInfosLength { get { int o = __offset(4); return o != 0 ? __vector_len(o) : 0; } }
  public AiMessageInfoData GetAiMessageInfos(int j) { return GetAiMessageInfos(new AiMessageInfoData(), j); }
  /// <summary>
  /// Returns null, not an empty record, when the vector is absent. Otherwise it takes the vector
  /// start plus j times 4 to find the j-th offset; for example, j = 3 reads at byte 12.
  /// </summary>
  public AiMessageInfoData GetAiMessageInfos(AiMessageInfoData obj, int j) { int o = __offset(4); return o != 0 ? obj.__init(__indirect(__vector(o) + j * 4), bb) : null; }

  public static Offset<AiMessageInfoDatas> CreateAiMessageInfoDatas(FlatBufferBuilder builder,
      VectorOffset aiMessageInfosOffset = default(VectorOffset)) {
    builder.StartObject(1);
    AiMessageInfoDatas.AddAiMessageInfos(builder, aiMessageInfosOffset);
    return AiMessageInfoDatas.EndAiMessageInfoDatas(builder);
  }

  public static void StartAiMessageInfoDatas(FlatBufferBuilder builder) { builder.StartObject(1); }
  public static void AddAiMessageInfos(FlatBufferBuilder builder, VectorOffset aiMessageInfosOffset) { builder.AddOffset(0, aiMessageInfosOffset.Value, 0); }
  /// <summary>
  /// Loops from the last element down because the builder writes backwards. The two 4 arguments are
  /// the element size and the alignment of an offset.
  /// </summary>
  public static VectorOffset CreateAiMessageInfosVector(FlatBufferBuilder builder, Offset<AiMessageInfoData>[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddOffset(data[i].Value); return builder.EndVector(); }
  /// <summary>
  /// For building the list element by element: after this call, add each offset from last to first,
  /// then call builder.EndVector.
  /// </summary>
  public static void StartAiMessageInfosVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(4, numElems, 4); }
  public static Offset<AiMessageInfoDatas> EndAiMessageInfoDatas(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<AiMessageInfoDatas>(o);
  }
  public static void FinishAiMessageInfoDatasBuffer(FlatBufferBuilder builder, Offset<AiMessageInfoDatas> offset) { builder.Finish(offset.Value); }
};


}
