// Written from its callers, in the form of the generated tables beside it.

namespace PROTOCOL.FLATBUFFERS
{

using global::System;
using global::FlatBuffers;

public sealed class GS_SHIP_SQUADRON_REPAIR_ACK : Table {
  public static GS_SHIP_SQUADRON_REPAIR_ACK GetRootAsGS_SHIP_SQUADRON_REPAIR_ACK(ByteBuffer _bb) { return GetRootAsGS_SHIP_SQUADRON_REPAIR_ACK(_bb, new GS_SHIP_SQUADRON_REPAIR_ACK()); }
  public static GS_SHIP_SQUADRON_REPAIR_ACK GetRootAsGS_SHIP_SQUADRON_REPAIR_ACK(ByteBuffer _bb, GS_SHIP_SQUADRON_REPAIR_ACK obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_SHIP_SQUADRON_REPAIR_ACK __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }


  public static Offset<GS_SHIP_SQUADRON_REPAIR_ACK> CreateGS_SHIP_SQUADRON_REPAIR_ACK(FlatBufferBuilder builder) {
    builder.StartObject(0);
    return GS_SHIP_SQUADRON_REPAIR_ACK.EndGS_SHIP_SQUADRON_REPAIR_ACK(builder);
  }

  public static void StartGS_SHIP_SQUADRON_REPAIR_ACK(FlatBufferBuilder builder) { builder.StartObject(0); }
  public static Offset<GS_SHIP_SQUADRON_REPAIR_ACK> EndGS_SHIP_SQUADRON_REPAIR_ACK(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_SHIP_SQUADRON_REPAIR_ACK>(o);
  }
  public static void FinishGS_SHIP_SQUADRON_REPAIR_ACKBuffer(FlatBufferBuilder builder, Offset<GS_SHIP_SQUADRON_REPAIR_ACK> offset) { builder.Finish(offset.Value); }
};


}
