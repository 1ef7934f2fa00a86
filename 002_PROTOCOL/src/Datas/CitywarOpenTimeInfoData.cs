namespace Datas
{

using global::System;
using global::System.Collections.Generic;
using global::FlatBuffers;

public sealed class CitywarOpenTimeInfoData : Table {
  public CitywarOpenTimeInfoData() { }
  public static CitywarOpenTimeInfoData GetRootAsCitywarOpenTimeInfoData(ByteBuffer _bb) { return GetRootAsCitywarOpenTimeInfoData(_bb, new CitywarOpenTimeInfoData()); }
  public static CitywarOpenTimeInfoData GetRootAsCitywarOpenTimeInfoData(ByteBuffer _bb, CitywarOpenTimeInfoData obj) {  return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public CitywarOpenTimeInfoData __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public int OrderNum { get { int o = __offset(4); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int GetCityKind(int j) { int o = __offset(6); return o != 0 ? bb.GetInt(__vector(o) + j * 4) : (int)0; }
  public int CityKindLength { get { int o = __offset(6); return o != 0 ? __vector_len(o) : 0; } }
#if ENABLE_SPAN_T
  public Span<byte> GetCityKindBytes() { return __vector_as_span(6); }
#else
  public ArraySegment<byte>? GetCityKindBytes() { return __vector_as_arraysegment(6); }
#endif
  public int StartTime { get { int o = __offset(8); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }

  public static Offset<CitywarOpenTimeInfoData> CreateCitywarOpenTimeInfoData(FlatBufferBuilder builder,
      int orderNum = 0,
      VectorOffset cityKindOffset = default(VectorOffset),
      int startTime = 0) {
    builder.StartObject(3);
    AddStartTime(builder, startTime);
    AddCityKind(builder, cityKindOffset);
    AddOrderNum(builder, orderNum);
    return EndCitywarOpenTimeInfoData(builder);
  }

  public static void StartCitywarOpenTimeInfoData(FlatBufferBuilder builder) { builder.StartObject(3); }
  public static void AddOrderNum(FlatBufferBuilder builder, int orderNum) { builder.AddInt(0, orderNum, 0); }
  public static void AddCityKind(FlatBufferBuilder builder, VectorOffset cityKindOffset) { builder.AddOffset(1, cityKindOffset.Value, 0); }
  public static VectorOffset CreateCityKindVector(FlatBufferBuilder builder, int[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddInt(data[i]); return builder.EndVector(); }
  public static void StartCityKindVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(4, numElems, 4); }
  public static void AddStartTime(FlatBufferBuilder builder, int startTime) { builder.AddInt(2, startTime, 0); }
  public static Offset<CitywarOpenTimeInfoData> EndCitywarOpenTimeInfoData(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<CitywarOpenTimeInfoData>(o);
  }
}
}
