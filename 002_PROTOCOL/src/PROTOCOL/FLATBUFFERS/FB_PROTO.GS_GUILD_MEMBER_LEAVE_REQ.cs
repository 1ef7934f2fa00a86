/*
 * Reads and writes a FlatBuffers table that holds two 64-bit IDs. A receiver calls GetRootAs to
 * point an accessor at the root table, and each property then looks up its field through the
 * vtable. A sender calls Create, or the Start, Add and End methods, and then Finish to record
 * where the root table is.
 */
namespace PROTOCOL.FLATBUFFERS
{
using FlatBuffers;

public sealed class GS_GUILD_MEMBER_LEAVE_REQ : Table {
  public static GS_GUILD_MEMBER_LEAVE_REQ GetRootAsGS_GUILD_MEMBER_LEAVE_REQ(ByteBuffer _bb) { return GetRootAsGS_GUILD_MEMBER_LEAVE_REQ(_bb, new GS_GUILD_MEMBER_LEAVE_REQ()); }
  /// <summary>
  /// The buffer begins with a 32-bit offset to the root table, measured from bb.Position. Passing
  /// an existing obj reuses it, so no new instance is allocated.
  /// </summary>
  public static GS_GUILD_MEMBER_LEAVE_REQ GetRootAsGS_GUILD_MEMBER_LEAVE_REQ(ByteBuffer _bb, GS_GUILD_MEMBER_LEAVE_REQ obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_GUILD_MEMBER_LEAVE_REQ __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  /// <summary>
  /// Field 0 sits at vtable offset 4. A missing field reads back as 0, and so does a 0 that the
  /// builder skipped as equal to the default.
  /// </summary>
  public long GuildID { get { int o = __offset(4); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public long UserID { get { int o = __offset(6); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }

  public static Offset<GS_GUILD_MEMBER_LEAVE_REQ> CreateGS_GUILD_MEMBER_LEAVE_REQ(FlatBufferBuilder builder,
      long GuildID = 0,
      long UserID = 0) {
    builder.StartObject(2);
    GS_GUILD_MEMBER_LEAVE_REQ.AddUserID(builder, UserID);
    GS_GUILD_MEMBER_LEAVE_REQ.AddGuildID(builder, GuildID);
    return GS_GUILD_MEMBER_LEAVE_REQ.EndGS_GUILD_MEMBER_LEAVE_REQ(builder);
  }

  public static void StartGS_GUILD_MEMBER_LEAVE_REQ(FlatBufferBuilder builder) { builder.StartObject(2); }
  public static void AddGuildID(FlatBufferBuilder builder, long GuildID) { builder.AddLong(0, GuildID, 0); }
  public static void AddUserID(FlatBufferBuilder builder, long UserID) { builder.AddLong(1, UserID, 0); }
  public static Offset<GS_GUILD_MEMBER_LEAVE_REQ> EndGS_GUILD_MEMBER_LEAVE_REQ(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_GUILD_MEMBER_LEAVE_REQ>(o);
  }
  public static void FinishGS_GUILD_MEMBER_LEAVE_REQBuffer(FlatBufferBuilder builder, Offset<GS_GUILD_MEMBER_LEAVE_REQ> offset) { builder.Finish(offset.Value); }
};


}
