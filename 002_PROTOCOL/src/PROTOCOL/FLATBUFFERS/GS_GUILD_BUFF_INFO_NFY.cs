// Written from its callers, in the form of the generated tables beside it.

namespace PROTOCOL.FLATBUFFERS
{

using global::System;
using global::FlatBuffers;

public sealed class GS_GUILD_BUFF_INFO_NFY : Table {
  public static GS_GUILD_BUFF_INFO_NFY GetRootAsGS_GUILD_BUFF_INFO_NFY(ByteBuffer _bb) { return GetRootAsGS_GUILD_BUFF_INFO_NFY(_bb, new GS_GUILD_BUFF_INFO_NFY()); }
  public static GS_GUILD_BUFF_INFO_NFY GetRootAsGS_GUILD_BUFF_INFO_NFY(ByteBuffer _bb, GS_GUILD_BUFF_INFO_NFY obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_GUILD_BUFF_INFO_NFY __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }


  public static Offset<GS_GUILD_BUFF_INFO_NFY> CreateGS_GUILD_BUFF_INFO_NFY(FlatBufferBuilder builder) {
    builder.StartObject(0);
    return GS_GUILD_BUFF_INFO_NFY.EndGS_GUILD_BUFF_INFO_NFY(builder);
  }

  public static void StartGS_GUILD_BUFF_INFO_NFY(FlatBufferBuilder builder) { builder.StartObject(0); }
  public static Offset<GS_GUILD_BUFF_INFO_NFY> EndGS_GUILD_BUFF_INFO_NFY(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_GUILD_BUFF_INFO_NFY>(o);
  }
  public static void FinishGS_GUILD_BUFF_INFO_NFYBuffer(FlatBufferBuilder builder, Offset<GS_GUILD_BUFF_INFO_NFY> offset) { builder.Finish(offset.Value); }
};


}
