/*
 * Gives indexed access to a vector of IslandFleetInfoData tables stored in one FlatBuffers buffer,
 * plus helpers to serialize such a vector. The root is found from the 4-byte offset at the
 * buffer's position, and every accessor returns a view onto that same buffer. Serializing needs
 * the fleet entries and their vector to exist before the root object is opened, with
 * FinishIslandFleetInfoDatasBuffer called last.
 */
namespace Datas
{

using global::System;
using global::System.Collections.Generic;
using global::FlatBuffers;

public sealed class IslandFleetInfoDatas : Table {
  public static IslandFleetInfoDatas GetRootAsIslandFleetInfoDatas(ByteBuffer _bb) { return GetRootAsIslandFleetInfoDatas(_bb, new IslandFleetInfoDatas()); }
  /// <summary>
  /// The int read at Position is relative, so adding Position gives the absolute table start; for
  /// example, Position 8 holding 12 puts the table at 20.
  /// </summary>
  public static IslandFleetInfoDatas GetRootAsIslandFleetInfoDatas(ByteBuffer _bb, IslandFleetInfoDatas obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public IslandFleetInfoDatas __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public IslandFleetInfoData GetIslandFleetInfos(int j) { return GetIslandFleetInfos(new IslandFleetInfoData(), j); }
  public IslandFleetInfoData GetIslandFleetInfos(IslandFleetInfoData obj, int j) { int o = __offset(4); return o != 0 ? obj.__init(__indirect(__vector(o) + j * 4), bb) : null; }
  public int IslandFleetInfosLength { get { int o = __offset(4); return o != 0 ? __vector_len(o) : 0; } }

  public static Offset<IslandFleetInfoDatas> CreateIslandFleetInfoDatas(FlatBufferBuilder builder,
      VectorOffset islandFleetInfosOffset = default(VectorOffset)) {
    builder.StartObject(1);
    AddIslandFleetInfos(builder, islandFleetInfosOffset);
    return EndIslandFleetInfoDatas(builder);
  }

  public static void StartIslandFleetInfoDatas(FlatBufferBuilder builder) { builder.StartObject(1); }
  public static void AddIslandFleetInfos(FlatBufferBuilder builder, VectorOffset islandFleetInfosOffset) { builder.AddOffset(0, islandFleetInfosOffset.Value, 0); }
  public static VectorOffset CreateIslandFleetInfosVector(FlatBufferBuilder builder, Offset<IslandFleetInfoData>[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddOffset(data[i].Value); return builder.EndVector(); }
  /// <summary>
  /// Opens a vector of numElems slots, each 4 bytes and 4-aligned; the caller then adds the offsets
  /// in reverse order and calls EndVector on the builder.
  /// </summary>
  public static void StartIslandFleetInfosVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(4, numElems, 4); }
  public static Offset<IslandFleetInfoDatas> EndIslandFleetInfoDatas(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<IslandFleetInfoDatas>(o);
  }
  public static void FinishIslandFleetInfoDatasBuffer(FlatBufferBuilder builder, Offset<IslandFleetInfoDatas> offset) { builder.Finish(offset.Value); }
}


}
