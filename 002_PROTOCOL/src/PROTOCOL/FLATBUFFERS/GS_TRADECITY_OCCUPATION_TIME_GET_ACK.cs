/*
 * Wraps a three-field FlatBuffers table: a 4-byte Result, a 4-byte CityKind and a vector of
 * TRADECITY_OCCUPATION_TIME_INFO_GS child tables. Readers take the count from
 * TradeCityOccupationTimeInfosLength and fetch each element by index, optionally reusing one
 * instance. Writers create every child table, and then the offset vector, before StartObject,
 * because the vector stores offsets to tables already in the buffer.
 */
namespace PROTOCOL.FLATBUFFERS
{
using FlatBuffers;

public sealed class GS_TRADECITY_OCCUPATION_TIME_GET_ACK : Table {
  public static GS_TRADECITY_OCCUPATION_TIME_GET_ACK GetRootAsGS_TRADECITY_OCCUPATION_TIME_GET_ACK(ByteBuffer _bb) { return GetRootAsGS_TRADECITY_OCCUPATION_TIME_GET_ACK(_bb, new GS_TRADECITY_OCCUPATION_TIME_GET_ACK()); }
  public static GS_TRADECITY_OCCUPATION_TIME_GET_ACK GetRootAsGS_TRADECITY_OCCUPATION_TIME_GET_ACK(ByteBuffer _bb, GS_TRADECITY_OCCUPATION_TIME_GET_ACK obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_TRADECITY_OCCUPATION_TIME_GET_ACK __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public int Result { get { int o = __offset(4); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int CityKind { get { int o = __offset(6); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public TRADECITY_OCCUPATION_TIME_INFO_GS GetTradeCityOccupationTimeInfos(int j) { return GetTradeCityOccupationTimeInfos(new TRADECITY_OCCUPATION_TIME_INFO_GS(), j); }
  /// <summary>
  /// Element j is a 4-byte relative offset at the vector start plus j * 4, and __indirect turns it
  /// into the child's absolute position. When the vector is absent, this returns null and the
  /// length property returns 0, so a loop over the length runs no times.
  /// </summary>
  public TRADECITY_OCCUPATION_TIME_INFO_GS GetTradeCityOccupationTimeInfos(TRADECITY_OCCUPATION_TIME_INFO_GS obj, int j) { int o = __offset(8); return o != 0 ? obj.__init(__indirect(__vector(o) + j * 4), bb) : null; }
  public int TradeCityOccupationTimeInfosLength { get { int o = __offset(8); return o != 0 ? __vector_len(o) : 0; } }

  public static Offset<GS_TRADECITY_OCCUPATION_TIME_GET_ACK> CreateGS_TRADECITY_OCCUPATION_TIME_GET_ACK(FlatBufferBuilder builder,
      int Result = 0,
      int CityKind = 0,
      VectorOffset TradeCityOccupationTimeInfosOffset = default(VectorOffset)) {
    builder.StartObject(3);
    // The vector offset is added first and the two ints after. All three are 4 bytes, so the order
    // affects only the layout, not which vtable slot each field uses.
    GS_TRADECITY_OCCUPATION_TIME_GET_ACK.AddTradeCityOccupationTimeInfos(builder, TradeCityOccupationTimeInfosOffset);
    GS_TRADECITY_OCCUPATION_TIME_GET_ACK.AddCityKind(builder, CityKind);
    GS_TRADECITY_OCCUPATION_TIME_GET_ACK.AddResult(builder, Result);
    return GS_TRADECITY_OCCUPATION_TIME_GET_ACK.EndGS_TRADECITY_OCCUPATION_TIME_GET_ACK(builder);
  }

  public static void StartGS_TRADECITY_OCCUPATION_TIME_GET_ACK(FlatBufferBuilder builder) { builder.StartObject(3); }
  public static void AddResult(FlatBufferBuilder builder, int Result) { builder.AddInt(0, Result, 0); }
  public static void AddCityKind(FlatBufferBuilder builder, int CityKind) { builder.AddInt(1, CityKind, 0); }
  public static void AddTradeCityOccupationTimeInfos(FlatBufferBuilder builder, VectorOffset TradeCityOccupationTimeInfosOffset) { builder.AddOffset(2, TradeCityOccupationTimeInfosOffset.Value, 0); }
  /// <summary>
  /// StartVector takes an element size of 4, the count and an alignment of 4. Adding offsets from
  /// last to first leaves them in array order once the builder finishes growing toward the front.
  /// </summary>
  public static VectorOffset CreateTradeCityOccupationTimeInfosVector(FlatBufferBuilder builder, Offset<TRADECITY_OCCUPATION_TIME_INFO_GS>[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddOffset(data[i].Value); return builder.EndVector(); }
  public static void StartTradeCityOccupationTimeInfosVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(4, numElems, 4); }
  public static Offset<GS_TRADECITY_OCCUPATION_TIME_GET_ACK> EndGS_TRADECITY_OCCUPATION_TIME_GET_ACK(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_TRADECITY_OCCUPATION_TIME_GET_ACK>(o);
  }
  public static void FinishGS_TRADECITY_OCCUPATION_TIME_GET_ACKBuffer(FlatBufferBuilder builder, Offset<GS_TRADECITY_OCCUPATION_TIME_GET_ACK> offset) { builder.Finish(offset.Value); }
}


}
