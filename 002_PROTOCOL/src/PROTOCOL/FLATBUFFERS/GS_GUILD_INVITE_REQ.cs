// Written from its callers, in the form of the generated tables beside it.

namespace PROTOCOL.FLATBUFFERS
{

using global::System;
using global::FlatBuffers;

/// <summary>
/// Reads and writes a two-field request table with the longs GuildID at id 0 and Uid at id 1, each
/// reading as 0 when absent. No Finish helper is defined here, so the offset from
/// CreateGS_GUILD_INVITE_REQ or EndGS_GUILD_INVITE_REQ is passed to builder.Finish directly.
/// </summary>
public sealed class GS_GUILD_INVITE_REQ : Table {
  public static GS_GUILD_INVITE_REQ GetRootAsGS_GUILD_INVITE_REQ(ByteBuffer _bb) { return GetRootAsGS_GUILD_INVITE_REQ(_bb, new GS_GUILD_INVITE_REQ()); }
  public static GS_GUILD_INVITE_REQ GetRootAsGS_GUILD_INVITE_REQ(ByteBuffer _bb, GS_GUILD_INVITE_REQ obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_GUILD_INVITE_REQ __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public long GuildID { get { int o = __offset(4); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public long Uid { get { int o = __offset(6); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }

  public static Offset<GS_GUILD_INVITE_REQ> CreateGS_GUILD_INVITE_REQ(FlatBufferBuilder builder,
      long GuildID = 0,
      long Uid = 0) {
    builder.StartObject(2);
    // Both fields are 8 bytes wide, so the reverse id order here leaves the layout size unchanged.
    GS_GUILD_INVITE_REQ.AddUid(builder, Uid);
    GS_GUILD_INVITE_REQ.AddGuildID(builder, GuildID);
    return GS_GUILD_INVITE_REQ.EndGS_GUILD_INVITE_REQ(builder);
  }

  public static void StartGS_GUILD_INVITE_REQ(FlatBufferBuilder builder) { builder.StartObject(2); }
  public static void AddGuildID(FlatBufferBuilder builder, long GuildID) { builder.AddLong(0, GuildID, 0); }
  public static void AddUid(FlatBufferBuilder builder, long Uid) { builder.AddLong(1, Uid, 0); }
  public static Offset<GS_GUILD_INVITE_REQ> EndGS_GUILD_INVITE_REQ(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_GUILD_INVITE_REQ>(o);
  }
};


}
