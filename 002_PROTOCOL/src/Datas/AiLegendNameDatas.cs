// Written from its callers, in the form of the generated tables beside it.

namespace Datas
{

using global::System;
using global::FlatBuffers;

/// <summary>
/// Root table whose only field, in slot 0, is a vector of offsets to AiLegendNameData tables.
/// FinishAiLegendNameDatasBuffer marks it as the root that GetRootAsAiLegendNameDatas reads.
/// </summary>
public sealed class AiLegendNameDatas : Table {
  public static AiLegendNameDatas GetRootAsAiLegendNameDatas(ByteBuffer _bb) { return GetRootAsAiLegendNameDatas(_bb, new AiLegendNameDatas()); }
  public static AiLegendNameDatas GetRootAsAiLegendNameDatas(ByteBuffer _bb, AiLegendNameDatas obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public AiLegendNameDatas __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  /// <summary>
  /// Returns 0 when the vector was never added, so a missing list and an empty one look the same.
  /// </summary>
  public int AiLegendNamesLength { get { int o = __offset(4); return o != 0 ? __vector_len(o) : 0; } }
  public AiLegendNameData GetAiLegendNames(int j) { return GetAiLegendNames(new AiLegendNameData(), j); }
  /// <summary>
  /// Each vector element is a 4-byte offset: for j = 2 it reads 8 bytes past the vector start, and
  /// __indirect follows that offset to the table. j must stay below AiLegendNamesLength. Passing
  /// obj reuses one instance instead of allocating a new one.
  /// </summary>
  public AiLegendNameData GetAiLegendNames(AiLegendNameData obj, int j) { int o = __offset(4); return o != 0 ? obj.__init(__indirect(__vector(o) + j * 4), bb) : null; }

  public static Offset<AiLegendNameDatas> CreateAiLegendNameDatas(FlatBufferBuilder builder,
      VectorOffset aiLegendNamesOffset = default(VectorOffset)) {
    builder.StartObject(1);
    AiLegendNameDatas.AddAiLegendNames(builder, aiLegendNamesOffset);
    return AiLegendNameDatas.EndAiLegendNameDatas(builder);
  }

  public static void StartAiLegendNameDatas(FlatBufferBuilder builder) { builder.StartObject(1); }
  public static void AddAiLegendNames(FlatBufferBuilder builder, VectorOffset aiLegendNamesOffset) { builder.AddOffset(0, aiLegendNamesOffset.Value, 0); }
  /// <summary>
  /// The builder fills from the end of the buffer, so offsets are added last to first, which leaves
  /// data[0] first in the vector. Every element offset must already exist.
  /// </summary>
  public static VectorOffset CreateAiLegendNamesVector(FlatBufferBuilder builder, Offset<AiLegendNameData>[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddOffset(data[i].Value); return builder.EndVector(); }
  public static void StartAiLegendNamesVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(4, numElems, 4); }
  public static Offset<AiLegendNameDatas> EndAiLegendNameDatas(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<AiLegendNameDatas>(o);
  }
  /// <summary>
  /// Writes the root offset at the front of the buffer, where the GetRoot methods later read it.
  /// </summary>
  public static void FinishAiLegendNameDatasBuffer(FlatBufferBuilder builder, Offset<AiLegendNameDatas> offset) { builder.Finish(offset.Value); }
};


}
