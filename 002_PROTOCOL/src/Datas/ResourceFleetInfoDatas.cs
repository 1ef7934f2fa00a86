// Written from its callers, in the form of the generated tables beside it.

namespace Datas
{

using global::System;
using global::FlatBuffers;

/// <summary>
/// Root container holding, in slot 0, a vector of ResourceFleetInfoData tables. It is built after
/// its rows and finished as the buffer root.
/// </summary>
public sealed class ResourceFleetInfoDatas : Table {
  public static ResourceFleetInfoDatas GetRootAsResourceFleetInfoDatas(ByteBuffer _bb) { return GetRootAsResourceFleetInfoDatas(_bb, new ResourceFleetInfoDatas()); }
  public static ResourceFleetInfoDatas GetRootAsResourceFleetInfoDatas(ByteBuffer _bb, ResourceFleetInfoDatas obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public ResourceFleetInfoDatas __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  /// <summary>
  /// A missing vector reads as length 0, so loops over it simply don't run.
  /// </summary>
  public int ResourceFleetInfosLength { get { int o = __offset(4); return o != 0 ? __vector_len(o) : 0; } }
  public ResourceFleetInfoData GetResourceFleetInfos(int j) { return GetResourceFleetInfos(new ResourceFleetInfoData(), j); }
  /// <summary>
  /// Follows the 4-byte offset at the vector start plus j*4 to row j. Passing obj reuses one
  /// wrapper across a loop. j must be below ResourceFleetInfosLength.
  /// </summary>
  public ResourceFleetInfoData GetResourceFleetInfos(ResourceFleetInfoData obj, int j) { int o = __offset(4); return o != 0 ? obj.__init(__indirect(__vector(o) + j * 4), bb) : null; }

  /// <summary>
  /// Leaving the argument at its default omits slot 0 entirely.
  /// </summary>
  public static Offset<ResourceFleetInfoDatas> CreateResourceFleetInfoDatas(FlatBufferBuilder builder,
      VectorOffset resourceFleetInfosOffset = default(VectorOffset)) {
    builder.StartObject(1);
    ResourceFleetInfoDatas.AddResourceFleetInfos(builder, resourceFleetInfosOffset);
    return ResourceFleetInfoDatas.EndResourceFleetInfoDatas(builder);
  }

  public static void StartResourceFleetInfoDatas(FlatBufferBuilder builder) { builder.StartObject(1); }
  public static void AddResourceFleetInfos(FlatBufferBuilder builder, VectorOffset resourceFleetInfosOffset) { builder.AddOffset(0, resourceFleetInfosOffset.Value, 0); }
  /// <summary>
  /// Builds the vector in reverse because the builder writes back to front, so data[0] ends up at
  /// index 0. Each row must be ended before this call.
  /// </summary>
  public static VectorOffset CreateResourceFleetInfosVector(FlatBufferBuilder builder, Offset<ResourceFleetInfoData>[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddOffset(data[i].Value); return builder.EndVector(); }
  public static void StartResourceFleetInfosVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(4, numElems, 4); }
  public static Offset<ResourceFleetInfoDatas> EndResourceFleetInfoDatas(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<ResourceFleetInfoDatas>(o);
  }
  /// <summary>
  /// Must come after EndResourceFleetInfoDatas. Writes the root offset that
  /// GetRootAsResourceFleetInfoDatas reads first.
  /// </summary>
  public static void FinishResourceFleetInfoDatasBuffer(FlatBufferBuilder builder, Offset<ResourceFleetInfoDatas> offset) { builder.Finish(offset.Value); }
};


}
