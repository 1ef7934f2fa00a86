// Written from its callers, in the form of the generated tables beside it.

namespace PROTOCOL.FLATBUFFERS
{

using global::System;
using global::FlatBuffers;

public sealed class GS_FIELD_OBJECT_GUILD_MULTI_LEVELUP_ACK : Table {
  public static GS_FIELD_OBJECT_GUILD_MULTI_LEVELUP_ACK GetRootAsGS_FIELD_OBJECT_GUILD_MULTI_LEVELUP_ACK(ByteBuffer _bb) { return GetRootAsGS_FIELD_OBJECT_GUILD_MULTI_LEVELUP_ACK(_bb, new GS_FIELD_OBJECT_GUILD_MULTI_LEVELUP_ACK()); }
  public static GS_FIELD_OBJECT_GUILD_MULTI_LEVELUP_ACK GetRootAsGS_FIELD_OBJECT_GUILD_MULTI_LEVELUP_ACK(ByteBuffer _bb, GS_FIELD_OBJECT_GUILD_MULTI_LEVELUP_ACK obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_FIELD_OBJECT_GUILD_MULTI_LEVELUP_ACK __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }


  public static Offset<GS_FIELD_OBJECT_GUILD_MULTI_LEVELUP_ACK> CreateGS_FIELD_OBJECT_GUILD_MULTI_LEVELUP_ACK(FlatBufferBuilder builder) {
    builder.StartObject(0);
    return GS_FIELD_OBJECT_GUILD_MULTI_LEVELUP_ACK.EndGS_FIELD_OBJECT_GUILD_MULTI_LEVELUP_ACK(builder);
  }

  public static void StartGS_FIELD_OBJECT_GUILD_MULTI_LEVELUP_ACK(FlatBufferBuilder builder) { builder.StartObject(0); }
  public static Offset<GS_FIELD_OBJECT_GUILD_MULTI_LEVELUP_ACK> EndGS_FIELD_OBJECT_GUILD_MULTI_LEVELUP_ACK(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_FIELD_OBJECT_GUILD_MULTI_LEVELUP_ACK>(o);
  }
  public static void FinishGS_FIELD_OBJECT_GUILD_MULTI_LEVELUP_ACKBuffer(FlatBufferBuilder builder, Offset<GS_FIELD_OBJECT_GUILD_MULTI_LEVELUP_ACK> offset) { builder.Finish(offset.Value); }
};


}
