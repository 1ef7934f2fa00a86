/*
 * Defines a one-field FlatBuffers table that carries CityKind as a 4-byte int. It is read through
 * GetRootAs and written by calling Start, Add, End and Finish in that order on one builder.
 */
namespace PROTOCOL.FLATBUFFERS
{
using FlatBuffers;

public sealed class GS_TRADECITY_OCCUPATION_TIME_GET_REQ : Table {
  public static GS_TRADECITY_OCCUPATION_TIME_GET_REQ GetRootAsGS_TRADECITY_OCCUPATION_TIME_GET_REQ(ByteBuffer _bb) { return GetRootAsGS_TRADECITY_OCCUPATION_TIME_GET_REQ(_bb, new GS_TRADECITY_OCCUPATION_TIME_GET_REQ()); }
  /// <summary>
  /// Finish stores the root table's offset at the front of the data, and this reads it back
  /// relative to Position, so Position must point at the start of the finished data.
  /// </summary>
  public static GS_TRADECITY_OCCUPATION_TIME_GET_REQ GetRootAsGS_TRADECITY_OCCUPATION_TIME_GET_REQ(ByteBuffer _bb, GS_TRADECITY_OCCUPATION_TIME_GET_REQ obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_TRADECITY_OCCUPATION_TIME_GET_REQ __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public int CityKind { get { int o = __offset(4); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }

  public static Offset<GS_TRADECITY_OCCUPATION_TIME_GET_REQ> CreateGS_TRADECITY_OCCUPATION_TIME_GET_REQ(FlatBufferBuilder builder,
      int CityKind = 0) {
    builder.StartObject(1);
    GS_TRADECITY_OCCUPATION_TIME_GET_REQ.AddCityKind(builder, CityKind);
    return GS_TRADECITY_OCCUPATION_TIME_GET_REQ.EndGS_TRADECITY_OCCUPATION_TIME_GET_REQ(builder);
  }

  public static void StartGS_TRADECITY_OCCUPATION_TIME_GET_REQ(FlatBufferBuilder builder) { builder.StartObject(1); }
  public static void AddCityKind(FlatBufferBuilder builder, int CityKind) { builder.AddInt(0, CityKind, 0); }
  public static Offset<GS_TRADECITY_OCCUPATION_TIME_GET_REQ> EndGS_TRADECITY_OCCUPATION_TIME_GET_REQ(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_TRADECITY_OCCUPATION_TIME_GET_REQ>(o);
  }
  /// <summary>
  /// Finish is called once, after End, with the offset End returned, so that GetRootAs can later
  /// locate the table.
  /// </summary>
  public static void FinishGS_TRADECITY_OCCUPATION_TIME_GET_REQBuffer(FlatBufferBuilder builder, Offset<GS_TRADECITY_OCCUPATION_TIME_GET_REQ> offset) { builder.Finish(offset.Value); }
}


}
