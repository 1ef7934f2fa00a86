// Written from its callers, in the form of the generated tables beside it.

namespace PROTOCOL.FLATBUFFERS
{

using global::System;
using global::FlatBuffers;

public sealed class GS_TRADECITY_TROOP_CANCLE_REQ : Table {
  public static GS_TRADECITY_TROOP_CANCLE_REQ GetRootAsGS_TRADECITY_TROOP_CANCLE_REQ(ByteBuffer _bb) { return GetRootAsGS_TRADECITY_TROOP_CANCLE_REQ(_bb, new GS_TRADECITY_TROOP_CANCLE_REQ()); }
  public static GS_TRADECITY_TROOP_CANCLE_REQ GetRootAsGS_TRADECITY_TROOP_CANCLE_REQ(ByteBuffer _bb, GS_TRADECITY_TROOP_CANCLE_REQ obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_TRADECITY_TROOP_CANCLE_REQ __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }


  public static Offset<GS_TRADECITY_TROOP_CANCLE_REQ> CreateGS_TRADECITY_TROOP_CANCLE_REQ(FlatBufferBuilder builder) {
    builder.StartObject(0);
    return GS_TRADECITY_TROOP_CANCLE_REQ.EndGS_TRADECITY_TROOP_CANCLE_REQ(builder);
  }

  public static void StartGS_TRADECITY_TROOP_CANCLE_REQ(FlatBufferBuilder builder) { builder.StartObject(0); }
  public static Offset<GS_TRADECITY_TROOP_CANCLE_REQ> EndGS_TRADECITY_TROOP_CANCLE_REQ(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_TRADECITY_TROOP_CANCLE_REQ>(o);
  }
};


}
