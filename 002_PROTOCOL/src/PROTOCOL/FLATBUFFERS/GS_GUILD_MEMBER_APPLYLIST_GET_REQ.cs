/*
 * Reads and writes a one-field FlatBuffers table carrying a long GuildID.
 * CreateGS_GUILD_MEMBER_APPLYLIST_GET_REQ followed by
 * FinishGS_GUILD_MEMBER_APPLYLIST_GET_REQBuffer produces a message, and
 * GetRootAsGS_GUILD_MEMBER_APPLYLIST_GET_REQ reads it.
 */
namespace PROTOCOL.FLATBUFFERS
{
	using global::System;
	using global::FlatBuffers;

public sealed class GS_GUILD_MEMBER_APPLYLIST_GET_REQ : Table {
  public static GS_GUILD_MEMBER_APPLYLIST_GET_REQ GetRootAsGS_GUILD_MEMBER_APPLYLIST_GET_REQ(ByteBuffer _bb) { return GetRootAsGS_GUILD_MEMBER_APPLYLIST_GET_REQ(_bb, new GS_GUILD_MEMBER_APPLYLIST_GET_REQ()); }
  public static GS_GUILD_MEMBER_APPLYLIST_GET_REQ GetRootAsGS_GUILD_MEMBER_APPLYLIST_GET_REQ(ByteBuffer _bb, GS_GUILD_MEMBER_APPLYLIST_GET_REQ obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_GUILD_MEMBER_APPLYLIST_GET_REQ __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  /// <summary>
  /// An absent slot 0 and a stored 0 both read as 0, since AddGuildID by default skips writing a
  /// value equal to its default of 0.
  /// </summary>
  public long GuildID { get { int o = __offset(4); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }

  public static Offset<GS_GUILD_MEMBER_APPLYLIST_GET_REQ> CreateGS_GUILD_MEMBER_APPLYLIST_GET_REQ(FlatBufferBuilder builder,
      long GuildID = 0) {
    // StartObject(1) reserves a single vtable slot, matching the only Add call, which uses slot 0.
    builder.StartObject(1);
    GS_GUILD_MEMBER_APPLYLIST_GET_REQ.AddGuildID(builder, GuildID);
    return GS_GUILD_MEMBER_APPLYLIST_GET_REQ.EndGS_GUILD_MEMBER_APPLYLIST_GET_REQ(builder);
  }

  public static void StartGS_GUILD_MEMBER_APPLYLIST_GET_REQ(FlatBufferBuilder builder) { builder.StartObject(1); }
  public static void AddGuildID(FlatBufferBuilder builder, long GuildID) { builder.AddLong(0, GuildID, 0); }
  public static Offset<GS_GUILD_MEMBER_APPLYLIST_GET_REQ> EndGS_GUILD_MEMBER_APPLYLIST_GET_REQ(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_GUILD_MEMBER_APPLYLIST_GET_REQ>(o);
  }
  /// <summary>
  /// Writes the root offset that GetRootAs later reads back from the buffer start.
  /// </summary>
  public static void FinishGS_GUILD_MEMBER_APPLYLIST_GET_REQBuffer(FlatBufferBuilder builder, Offset<GS_GUILD_MEMBER_APPLYLIST_GET_REQ> offset) { builder.Finish(offset.Value); }
};


}
