// Written from its callers, in the form of the generated tables beside it.

namespace Datas
{

using global::System;
using global::FlatBuffers;

/// <summary>
/// A container table whose slot 0 is a vector of BuildingInfoData offsets.
/// FinishBuildingInfoDatasBuffer makes it the buffer root so that GetRootAsBuildingInfoDatas can
/// find it.
/// </summary>
public sealed class BuildingInfoDatas : Table {
  public static BuildingInfoDatas GetRootAsBuildingInfoDatas(ByteBuffer _bb) { return GetRootAsBuildingInfoDatas(_bb, new BuildingInfoDatas()); }
  public static BuildingInfoDatas GetRootAsBuildingInfoDatas(ByteBuffer _bb, BuildingInfoDatas obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public BuildingInfoDatas __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public int BuildingInfosLength { get { int o = __offset(4); return o != 0 ? __vector_len(o) : 0; } }
  public BuildingInfoData GetBuildingInfos(int j) { return GetBuildingInfos(new BuildingInfoData(), j); }
  /// <summary>
  /// Entry j is the relative offset stored at the vector start + j * 4 (for example, j = 3 is at
  /// +12), and __indirect adds it to that position to reach the child table. The passed obj is
  /// re-pointed and returned, so an earlier result from the same obj now shows the new entry.
  /// </summary>
  public BuildingInfoData GetBuildingInfos(BuildingInfoData obj, int j) { int o = __offset(4); return o != 0 ? obj.__init(__indirect(__vector(o) + j * 4), bb) : null; }

  public static Offset<BuildingInfoDatas> CreateBuildingInfoDatas(FlatBufferBuilder builder,
      VectorOffset buildingInfosOffset = default(VectorOffset)) {
    // The vector offset must already exist when this runs. Leaving the default offset of 0 writes
    // nothing into slot 0, so BuildingInfosLength later reads 0.
    builder.StartObject(1);
    BuildingInfoDatas.AddBuildingInfos(builder, buildingInfosOffset);
    return BuildingInfoDatas.EndBuildingInfoDatas(builder);
  }

  public static void StartBuildingInfoDatas(FlatBufferBuilder builder) { builder.StartObject(1); }
  public static void AddBuildingInfos(FlatBufferBuilder builder, VectorOffset buildingInfosOffset) { builder.AddOffset(0, buildingInfosOffset.Value, 0); }
  /// <summary>
  /// Each child must already have been closed with EndBuildingInfoData. Their offsets are written
  /// in reverse so that data[0] reads back as entry 0.
  /// </summary>
  public static VectorOffset CreateBuildingInfosVector(FlatBufferBuilder builder, Offset<BuildingInfoData>[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddOffset(data[i].Value); return builder.EndVector(); }
  public static void StartBuildingInfosVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(4, numElems, 4); }
  public static Offset<BuildingInfoDatas> EndBuildingInfoDatas(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<BuildingInfoDatas>(o);
  }
  public static void FinishBuildingInfoDatasBuffer(FlatBufferBuilder builder, Offset<BuildingInfoDatas> offset) { builder.Finish(offset.Value); }
};


}
