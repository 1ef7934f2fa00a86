// Written from its callers, in the form of the generated tables beside it.

namespace PROTOCOL.FLATBUFFERS
{

using global::System;
using global::FlatBuffers;

public sealed class GS_FIELD_OBJECT_FIND_REQ : Table {
  public static GS_FIELD_OBJECT_FIND_REQ GetRootAsGS_FIELD_OBJECT_FIND_REQ(ByteBuffer _bb) { return GetRootAsGS_FIELD_OBJECT_FIND_REQ(_bb, new GS_FIELD_OBJECT_FIND_REQ()); }
  public static GS_FIELD_OBJECT_FIND_REQ GetRootAsGS_FIELD_OBJECT_FIND_REQ(ByteBuffer _bb, GS_FIELD_OBJECT_FIND_REQ obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_FIELD_OBJECT_FIND_REQ __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }


  public static Offset<GS_FIELD_OBJECT_FIND_REQ> CreateGS_FIELD_OBJECT_FIND_REQ(FlatBufferBuilder builder) {
    builder.StartObject(0);
    return GS_FIELD_OBJECT_FIND_REQ.EndGS_FIELD_OBJECT_FIND_REQ(builder);
  }

  public static void StartGS_FIELD_OBJECT_FIND_REQ(FlatBufferBuilder builder) { builder.StartObject(0); }
  public static Offset<GS_FIELD_OBJECT_FIND_REQ> EndGS_FIELD_OBJECT_FIND_REQ(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_FIELD_OBJECT_FIND_REQ>(o);
  }
};


}
