/*
 * Holds three 64-bit IDs in a FlatBuffers table. It is read back through GetRootAs and the three
 * properties, and written with Create or with the Start, Add, End and Finish calls.
 */
namespace PROTOCOL.FLATBUFFERS
{
using FlatBuffers;

public sealed class GS_GUILD_MEMBER_OUT_REQ : Table {
  public static GS_GUILD_MEMBER_OUT_REQ GetRootAsGS_GUILD_MEMBER_OUT_REQ(ByteBuffer _bb) { return GetRootAsGS_GUILD_MEMBER_OUT_REQ(_bb, new GS_GUILD_MEMBER_OUT_REQ()); }
  /// <summary>
  /// bb.GetInt(bb.Position) is the root offset that Finish wrote. For example, with Position 0 and
  /// a stored value of 12, the table starts at byte 12.
  /// </summary>
  public static GS_GUILD_MEMBER_OUT_REQ GetRootAsGS_GUILD_MEMBER_OUT_REQ(ByteBuffer _bb, GS_GUILD_MEMBER_OUT_REQ obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_GUILD_MEMBER_OUT_REQ __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public long GuildID { get { int o = __offset(4); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public long OfficerID { get { int o = __offset(6); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public long TUserID { get { int o = __offset(8); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }

  public static Offset<GS_GUILD_MEMBER_OUT_REQ> CreateGS_GUILD_MEMBER_OUT_REQ(FlatBufferBuilder builder,
      long GuildID = 0,
      long OfficerID = 0,
      long TUserID = 0) {
    builder.StartObject(3);
    // All three fields are longs and are added in slot order 2, 1, 0. The layout that the readers
    // expect depends only on the slot arguments, not on the order of these calls.
    GS_GUILD_MEMBER_OUT_REQ.AddTUserID(builder, TUserID);
    GS_GUILD_MEMBER_OUT_REQ.AddOfficerID(builder, OfficerID);
    GS_GUILD_MEMBER_OUT_REQ.AddGuildID(builder, GuildID);
    return GS_GUILD_MEMBER_OUT_REQ.EndGS_GUILD_MEMBER_OUT_REQ(builder);
  }

  public static void StartGS_GUILD_MEMBER_OUT_REQ(FlatBufferBuilder builder) { builder.StartObject(3); }
  public static void AddGuildID(FlatBufferBuilder builder, long GuildID) { builder.AddLong(0, GuildID, 0); }
  public static void AddOfficerID(FlatBufferBuilder builder, long OfficerID) { builder.AddLong(1, OfficerID, 0); }
  /// <summary>
  /// The TUserID property reads slot 2 back at vtable offset 8.
  /// </summary>
  public static void AddTUserID(FlatBufferBuilder builder, long TUserID) { builder.AddLong(2, TUserID, 0); }
  public static Offset<GS_GUILD_MEMBER_OUT_REQ> EndGS_GUILD_MEMBER_OUT_REQ(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_GUILD_MEMBER_OUT_REQ>(o);
  }
  public static void FinishGS_GUILD_MEMBER_OUT_REQBuffer(FlatBufferBuilder builder, Offset<GS_GUILD_MEMBER_OUT_REQ> offset) { builder.Finish(offset.Value); }
};


}
