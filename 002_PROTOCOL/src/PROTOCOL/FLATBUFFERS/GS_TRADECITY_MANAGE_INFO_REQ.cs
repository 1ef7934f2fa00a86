/*
 * Holds a single 4-byte CityKind field in a one-field FlatBuffers table. It is read from a
 * finished buffer through GetRootAs. To write it, run Start, AddCityKind, End and Finish on one
 * builder, or use the Create helper, which runs the first three.
 */
namespace PROTOCOL.FLATBUFFERS
{
using FlatBuffers;

public sealed class GS_TRADECITY_MANAGE_INFO_REQ : Table {
  public static GS_TRADECITY_MANAGE_INFO_REQ GetRootAsGS_TRADECITY_MANAGE_INFO_REQ(ByteBuffer _bb) { return GetRootAsGS_TRADECITY_MANAGE_INFO_REQ(_bb, new GS_TRADECITY_MANAGE_INFO_REQ()); }
  public static GS_TRADECITY_MANAGE_INFO_REQ GetRootAsGS_TRADECITY_MANAGE_INFO_REQ(ByteBuffer _bb, GS_TRADECITY_MANAGE_INFO_REQ obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_TRADECITY_MANAGE_INFO_REQ __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public int CityKind { get { int o = __offset(4); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }

  public static Offset<GS_TRADECITY_MANAGE_INFO_REQ> CreateGS_TRADECITY_MANAGE_INFO_REQ(FlatBufferBuilder builder,
      int CityKind = 0) {
    builder.StartObject(1);
    GS_TRADECITY_MANAGE_INFO_REQ.AddCityKind(builder, CityKind);
    return GS_TRADECITY_MANAGE_INFO_REQ.EndGS_TRADECITY_MANAGE_INFO_REQ(builder);
  }

  public static void StartGS_TRADECITY_MANAGE_INFO_REQ(FlatBufferBuilder builder) { builder.StartObject(1); }
  /// <summary>
  /// AddInt with default 0 leaves the field out when CityKind is 0. The getter then finds offset 0
  /// and still returns 0, so the value round-trips.
  /// </summary>
  public static void AddCityKind(FlatBufferBuilder builder, int CityKind) { builder.AddInt(0, CityKind, 0); }
  public static Offset<GS_TRADECITY_MANAGE_INFO_REQ> EndGS_TRADECITY_MANAGE_INFO_REQ(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_TRADECITY_MANAGE_INFO_REQ>(o);
  }
  public static void FinishGS_TRADECITY_MANAGE_INFO_REQBuffer(FlatBufferBuilder builder, Offset<GS_TRADECITY_MANAGE_INFO_REQ> offset) { builder.Finish(offset.Value); }
}


}
