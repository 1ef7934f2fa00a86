// Written from its callers, in the form of the generated tables beside it.

namespace PROTOCOL.FLATBUFFERS
{

using global::System;
using global::FlatBuffers;

public sealed class GS_LEGEND_EMPEROR_ARMY_INFO_GET_ACK : Table {
  public static GS_LEGEND_EMPEROR_ARMY_INFO_GET_ACK GetRootAsGS_LEGEND_EMPEROR_ARMY_INFO_GET_ACK(ByteBuffer _bb) { return GetRootAsGS_LEGEND_EMPEROR_ARMY_INFO_GET_ACK(_bb, new GS_LEGEND_EMPEROR_ARMY_INFO_GET_ACK()); }
  public static GS_LEGEND_EMPEROR_ARMY_INFO_GET_ACK GetRootAsGS_LEGEND_EMPEROR_ARMY_INFO_GET_ACK(ByteBuffer _bb, GS_LEGEND_EMPEROR_ARMY_INFO_GET_ACK obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_LEGEND_EMPEROR_ARMY_INFO_GET_ACK __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }


  public static Offset<GS_LEGEND_EMPEROR_ARMY_INFO_GET_ACK> CreateGS_LEGEND_EMPEROR_ARMY_INFO_GET_ACK(FlatBufferBuilder builder) {
    builder.StartObject(0);
    return GS_LEGEND_EMPEROR_ARMY_INFO_GET_ACK.EndGS_LEGEND_EMPEROR_ARMY_INFO_GET_ACK(builder);
  }

  public static void StartGS_LEGEND_EMPEROR_ARMY_INFO_GET_ACK(FlatBufferBuilder builder) { builder.StartObject(0); }
  public static Offset<GS_LEGEND_EMPEROR_ARMY_INFO_GET_ACK> EndGS_LEGEND_EMPEROR_ARMY_INFO_GET_ACK(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_LEGEND_EMPEROR_ARMY_INFO_GET_ACK>(o);
  }
};


}
