// Written from its callers, in the form of the generated tables beside it.

namespace PROTOCOL.FLATBUFFERS
{

using global::System;
using global::FlatBuffers;

public sealed class GS_LORDSKILL_INIT_GOLD_REQ : Table {
  public static GS_LORDSKILL_INIT_GOLD_REQ GetRootAsGS_LORDSKILL_INIT_GOLD_REQ(ByteBuffer _bb) { return GetRootAsGS_LORDSKILL_INIT_GOLD_REQ(_bb, new GS_LORDSKILL_INIT_GOLD_REQ()); }
  public static GS_LORDSKILL_INIT_GOLD_REQ GetRootAsGS_LORDSKILL_INIT_GOLD_REQ(ByteBuffer _bb, GS_LORDSKILL_INIT_GOLD_REQ obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_LORDSKILL_INIT_GOLD_REQ __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }


  public static Offset<GS_LORDSKILL_INIT_GOLD_REQ> CreateGS_LORDSKILL_INIT_GOLD_REQ(FlatBufferBuilder builder) {
    builder.StartObject(0);
    return GS_LORDSKILL_INIT_GOLD_REQ.EndGS_LORDSKILL_INIT_GOLD_REQ(builder);
  }

  public static void StartGS_LORDSKILL_INIT_GOLD_REQ(FlatBufferBuilder builder) { builder.StartObject(0); }
  public static Offset<GS_LORDSKILL_INIT_GOLD_REQ> EndGS_LORDSKILL_INIT_GOLD_REQ(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_LORDSKILL_INIT_GOLD_REQ>(o);
  }
};


}
