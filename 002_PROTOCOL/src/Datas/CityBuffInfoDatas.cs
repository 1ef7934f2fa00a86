/*
 * Wraps a FlatBuffers root table whose single field is a vector of CityBuffInfoData table offsets.
 * GetRootAsCityBuffInfoDatas locates the table, CityBuffInfosLength gives the element count, and
 * GetCityBuffInfos resolves each element to a CityBuffInfoData positioned on the same ByteBuffer.
 */
namespace Datas
{

using global::System;
using global::System.Collections.Generic;
using global::FlatBuffers;

public sealed class CityBuffInfoDatas : Table {
  public CityBuffInfoDatas() { }
  public static CityBuffInfoDatas GetRootAsCityBuffInfoDatas(ByteBuffer _bb) { return GetRootAsCityBuffInfoDatas(_bb, new CityBuffInfoDatas()); }
  public static CityBuffInfoDatas GetRootAsCityBuffInfoDatas(ByteBuffer _bb, CityBuffInfoDatas obj) {  return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public CityBuffInfoDatas __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public CityBuffInfoData GetCityBuffInfos(int j) { return GetCityBuffInfos(new CityBuffInfoData(), j); }
  /// <summary>
  /// With j=2 the element slot is 8 bytes past the start of the vector data, and the offset stored
  /// there is added to that slot's position to reach the child table.
  /// </summary>
  public CityBuffInfoData GetCityBuffInfos(CityBuffInfoData obj, int j) { int o = __offset(4); return o != 0 ? obj.__init(__indirect(__vector(o) + j * 4), bb) : null; }
  public int CityBuffInfosLength { get { int o = __offset(4); return o != 0 ? __vector_len(o) : 0; } }

  public static Offset<CityBuffInfoDatas> CreateCityBuffInfoDatas(FlatBufferBuilder builder,
      VectorOffset cityBuffInfosOffset = default(VectorOffset)) {
    builder.StartObject(1);
    AddCityBuffInfos(builder, cityBuffInfosOffset);
    return EndCityBuffInfoDatas(builder);
  }

  public static void StartCityBuffInfoDatas(FlatBufferBuilder builder) { builder.StartObject(1); }
  public static void AddCityBuffInfos(FlatBufferBuilder builder, VectorOffset cityBuffInfosOffset) { builder.AddOffset(0, cityBuffInfosOffset.Value, 0); }
  public static VectorOffset CreateCityBuffInfosVector(FlatBufferBuilder builder, Offset<CityBuffInfoData>[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddOffset(data[i].Value); return builder.EndVector(); }
  public static void StartCityBuffInfosVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(4, numElems, 4); }

  public static Offset<CityBuffInfoDatas> EndCityBuffInfoDatas(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<CityBuffInfoDatas>(o);
  }
  /// <summary>
  /// Finish writes the root offset that GetRootAsCityBuffInfoDatas later reads at the buffer's
  /// position and adds to it to find this table.
  /// </summary>
  public static void FinishCityBuffInfoDatasBuffer(FlatBufferBuilder builder, Offset<CityBuffInfoDatas> offset) { builder.Finish(offset.Value); }
}
}
