// Written from its callers, in the form of the generated tables beside it.

namespace PROTOCOL.FLATBUFFERS
{

using global::System;
using global::FlatBuffers;

public sealed class GS_TRADECITY_STATENOTICE_ALARM_ACK : Table {
  public static GS_TRADECITY_STATENOTICE_ALARM_ACK GetRootAsGS_TRADECITY_STATENOTICE_ALARM_ACK(ByteBuffer _bb) { return GetRootAsGS_TRADECITY_STATENOTICE_ALARM_ACK(_bb, new GS_TRADECITY_STATENOTICE_ALARM_ACK()); }
  public static GS_TRADECITY_STATENOTICE_ALARM_ACK GetRootAsGS_TRADECITY_STATENOTICE_ALARM_ACK(ByteBuffer _bb, GS_TRADECITY_STATENOTICE_ALARM_ACK obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_TRADECITY_STATENOTICE_ALARM_ACK __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }


  public static Offset<GS_TRADECITY_STATENOTICE_ALARM_ACK> CreateGS_TRADECITY_STATENOTICE_ALARM_ACK(FlatBufferBuilder builder) {
    builder.StartObject(0);
    return GS_TRADECITY_STATENOTICE_ALARM_ACK.EndGS_TRADECITY_STATENOTICE_ALARM_ACK(builder);
  }

  public static void StartGS_TRADECITY_STATENOTICE_ALARM_ACK(FlatBufferBuilder builder) { builder.StartObject(0); }
  public static Offset<GS_TRADECITY_STATENOTICE_ALARM_ACK> EndGS_TRADECITY_STATENOTICE_ALARM_ACK(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_TRADECITY_STATENOTICE_ALARM_ACK>(o);
  }
  public static void FinishGS_TRADECITY_STATENOTICE_ALARM_ACKBuffer(FlatBufferBuilder builder, Offset<GS_TRADECITY_STATENOTICE_ALARM_ACK> offset) { builder.Finish(offset.Value); }
};


}
