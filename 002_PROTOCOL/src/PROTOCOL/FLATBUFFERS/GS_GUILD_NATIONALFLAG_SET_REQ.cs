/*
 * Reads and writes a FlatBuffers request table with a long GuildID in slot 0 and a short
 * NationalFlag in slot 1. Create runs StartObject(2), the two Add calls and End in one step.
 * Callers that build the table by hand must pass the field count 2 to Start and call Finish before
 * the bytes are read back.
 */
namespace PROTOCOL.FLATBUFFERS
{

using global::System;
using global::FlatBuffers;

public sealed class GS_GUILD_NATIONALFLAG_SET_REQ : Table {
  public GS_GUILD_NATIONALFLAG_SET_REQ() { }
  public static GS_GUILD_NATIONALFLAG_SET_REQ GetRootAsGS_GUILD_NATIONALFLAG_SET_REQ(ByteBuffer _bb) { return GetRootAsGS_GUILD_NATIONALFLAG_SET_REQ(_bb, new GS_GUILD_NATIONALFLAG_SET_REQ()); }
  /// <summary>
  /// Reads the root offset stored at the buffer's current Position, so Position must point at the
  /// start of the finished message.
  /// </summary>
  public static GS_GUILD_NATIONALFLAG_SET_REQ GetRootAsGS_GUILD_NATIONALFLAG_SET_REQ(ByteBuffer _bb, GS_GUILD_NATIONALFLAG_SET_REQ obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_GUILD_NATIONALFLAG_SET_REQ __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public long GuildID { get { int o = __offset(4); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  /// <summary>
  /// A flag of 0 and a missing flag both come back as 0.
  /// </summary>
  public short NationalFlag { get { int o = __offset(6); return o != 0 ? bb.GetShort(o + bb_pos) : (short)0; } }

  public static Offset<GS_GUILD_NATIONALFLAG_SET_REQ> CreateGS_GUILD_NATIONALFLAG_SET_REQ(FlatBufferBuilder builder,
      long GuildID = 0,
      short NationalFlag = 0) {
    builder.StartObject(2);
    // The 8-byte GuildID goes in before the 2-byte flag to keep alignment padding small.
    GS_GUILD_NATIONALFLAG_SET_REQ.AddGuildID(builder, GuildID);
    GS_GUILD_NATIONALFLAG_SET_REQ.AddNationalFlag(builder, NationalFlag);
    return GS_GUILD_NATIONALFLAG_SET_REQ.EndGS_GUILD_NATIONALFLAG_SET_REQ(builder);
  }

  public static void StartGS_GUILD_NATIONALFLAG_SET_REQ(FlatBufferBuilder builder) { builder.StartObject(2); }
  public static void AddGuildID(FlatBufferBuilder builder, long GuildID) { builder.AddLong(0, GuildID, 0); }
  public static void AddNationalFlag(FlatBufferBuilder builder, short NationalFlag) { builder.AddShort(1, NationalFlag, 0); }
  public static Offset<GS_GUILD_NATIONALFLAG_SET_REQ> EndGS_GUILD_NATIONALFLAG_SET_REQ(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_GUILD_NATIONALFLAG_SET_REQ>(o);
  }
  public static void FinishGS_GUILD_NATIONALFLAG_SET_REQBuffer(FlatBufferBuilder builder, Offset<GS_GUILD_NATIONALFLAG_SET_REQ> offset) { builder.Finish(offset.Value); }
};


}
