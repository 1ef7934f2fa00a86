// Written from its callers, in the form of the generated tables beside it.

namespace PROTOCOL.FLATBUFFERS
{

using global::System;
using global::FlatBuffers;

public sealed class GS_SHIP_NAME_CHANGE_REQ : Table {
  public static GS_SHIP_NAME_CHANGE_REQ GetRootAsGS_SHIP_NAME_CHANGE_REQ(ByteBuffer _bb) { return GetRootAsGS_SHIP_NAME_CHANGE_REQ(_bb, new GS_SHIP_NAME_CHANGE_REQ()); }
  public static GS_SHIP_NAME_CHANGE_REQ GetRootAsGS_SHIP_NAME_CHANGE_REQ(ByteBuffer _bb, GS_SHIP_NAME_CHANGE_REQ obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_SHIP_NAME_CHANGE_REQ __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }


  public static Offset<GS_SHIP_NAME_CHANGE_REQ> CreateGS_SHIP_NAME_CHANGE_REQ(FlatBufferBuilder builder) {
    builder.StartObject(0);
    return GS_SHIP_NAME_CHANGE_REQ.EndGS_SHIP_NAME_CHANGE_REQ(builder);
  }

  public static void StartGS_SHIP_NAME_CHANGE_REQ(FlatBufferBuilder builder) { builder.StartObject(0); }
  public static Offset<GS_SHIP_NAME_CHANGE_REQ> EndGS_SHIP_NAME_CHANGE_REQ(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_SHIP_NAME_CHANGE_REQ>(o);
  }
};


}
