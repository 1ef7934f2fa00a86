// Written from its callers, in the form of the generated tables beside it.

namespace PROTOCOL.FLATBUFFERS
{

using global::System;
using global::FlatBuffers;

public sealed class GS_LORD_BASE_SET_REQ : Table {
  public static GS_LORD_BASE_SET_REQ GetRootAsGS_LORD_BASE_SET_REQ(ByteBuffer _bb) { return GetRootAsGS_LORD_BASE_SET_REQ(_bb, new GS_LORD_BASE_SET_REQ()); }
  public static GS_LORD_BASE_SET_REQ GetRootAsGS_LORD_BASE_SET_REQ(ByteBuffer _bb, GS_LORD_BASE_SET_REQ obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_LORD_BASE_SET_REQ __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }


  public static Offset<GS_LORD_BASE_SET_REQ> CreateGS_LORD_BASE_SET_REQ(FlatBufferBuilder builder) {
    builder.StartObject(0);
    return GS_LORD_BASE_SET_REQ.EndGS_LORD_BASE_SET_REQ(builder);
  }

  public static void StartGS_LORD_BASE_SET_REQ(FlatBufferBuilder builder) { builder.StartObject(0); }
  public static Offset<GS_LORD_BASE_SET_REQ> EndGS_LORD_BASE_SET_REQ(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_LORD_BASE_SET_REQ>(o);
  }
};


}
