// Written from its callers, in the form of the generated tables beside it.

namespace PROTOCOL.FLATBUFFERS
{

using global::System;
using global::FlatBuffers;

public sealed class GS_EQUIP_RATIO_GET_REQ : Table {
  public static GS_EQUIP_RATIO_GET_REQ GetRootAsGS_EQUIP_RATIO_GET_REQ(ByteBuffer _bb) { return GetRootAsGS_EQUIP_RATIO_GET_REQ(_bb, new GS_EQUIP_RATIO_GET_REQ()); }
  public static GS_EQUIP_RATIO_GET_REQ GetRootAsGS_EQUIP_RATIO_GET_REQ(ByteBuffer _bb, GS_EQUIP_RATIO_GET_REQ obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_EQUIP_RATIO_GET_REQ __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }


  public static Offset<GS_EQUIP_RATIO_GET_REQ> CreateGS_EQUIP_RATIO_GET_REQ(FlatBufferBuilder builder) {
    builder.StartObject(0);
    return GS_EQUIP_RATIO_GET_REQ.EndGS_EQUIP_RATIO_GET_REQ(builder);
  }

  public static void StartGS_EQUIP_RATIO_GET_REQ(FlatBufferBuilder builder) { builder.StartObject(0); }
  public static Offset<GS_EQUIP_RATIO_GET_REQ> EndGS_EQUIP_RATIO_GET_REQ(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_EQUIP_RATIO_GET_REQ>(o);
  }
};


}
