/*
 * Provides in-place access to a FlatBuffers root table whose one field is a vector of
 * CitywarOpenTimeInfoData table offsets. Building runs bottom-up: first the child tables, then the
 * vector from their offsets, then this table, then FinishCitywarOpenTimeInfoDatasBuffer. Reading
 * runs top-down: GetRootAsCitywarOpenTimeInfoDatas, then the length and element accessors on the
 * same buffer.
 */
namespace Datas
{

using global::System;
using global::System.Collections.Generic;
using global::FlatBuffers;

public sealed class CitywarOpenTimeInfoDatas : Table {
  public CitywarOpenTimeInfoDatas() { }
  public static CitywarOpenTimeInfoDatas GetRootAsCitywarOpenTimeInfoDatas(ByteBuffer _bb) { return GetRootAsCitywarOpenTimeInfoDatas(_bb, new CitywarOpenTimeInfoDatas()); }
  /// <summary>
  /// Adding the relative root offset read at Position to Position itself gives the table's absolute
  /// start, so a buffer that does not begin at index 0 still resolves correctly.
  /// </summary>
  public static CitywarOpenTimeInfoDatas GetRootAsCitywarOpenTimeInfoDatas(ByteBuffer _bb, CitywarOpenTimeInfoDatas obj) {  return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public CitywarOpenTimeInfoDatas __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public CitywarOpenTimeInfoData GetCitywarOpenTimeInfos(int j) { return GetCitywarOpenTimeInfos(new CitywarOpenTimeInfoData(), j); }
  public CitywarOpenTimeInfoData GetCitywarOpenTimeInfos(CitywarOpenTimeInfoData obj, int j) { int o = __offset(4); return o != 0 ? obj.__init(__indirect(__vector(o) + j * 4), bb) : null; }
  /// <summary>
  /// __vector_len reads the element count stored just before the vector data; an absent field gives
  /// 0, so a loop over GetCitywarOpenTimeInfos runs no times.
  /// </summary>
  public int CitywarOpenTimeInfosLength { get { int o = __offset(4); return o != 0 ? __vector_len(o) : 0; } }

  public static Offset<CitywarOpenTimeInfoDatas> CreateCitywarOpenTimeInfoDatas(FlatBufferBuilder builder,
      VectorOffset citywarOpenTimeInfosOffset = default(VectorOffset)) {
    builder.StartObject(1);
    AddCitywarOpenTimeInfos(builder, citywarOpenTimeInfosOffset);
    return EndCitywarOpenTimeInfoDatas(builder);
  }

  public static void StartCitywarOpenTimeInfoDatas(FlatBufferBuilder builder) { builder.StartObject(1); }
  /// <summary>
  /// The field is slot 0 with default 0: a zero offset, such as default(VectorOffset), is not
  /// written unless the builder forces defaults.
  /// </summary>
  public static void AddCitywarOpenTimeInfos(FlatBufferBuilder builder, VectorOffset citywarOpenTimeInfosOffset) { builder.AddOffset(0, citywarOpenTimeInfosOffset.Value, 0); }
  public static VectorOffset CreateCitywarOpenTimeInfosVector(FlatBufferBuilder builder, Offset<CitywarOpenTimeInfoData>[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddOffset(data[i].Value); return builder.EndVector(); }
  public static void StartCitywarOpenTimeInfosVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(4, numElems, 4); }

  public static Offset<CitywarOpenTimeInfoDatas> EndCitywarOpenTimeInfoDatas(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<CitywarOpenTimeInfoDatas>(o);
  }
  public static void FinishCitywarOpenTimeInfoDatasBuffer(FlatBufferBuilder builder, Offset<CitywarOpenTimeInfoDatas> offset) { builder.Finish(offset.Value); }
}
}
