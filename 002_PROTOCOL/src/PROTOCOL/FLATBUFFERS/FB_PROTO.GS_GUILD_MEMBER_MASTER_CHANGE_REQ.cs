/*
 * Builds and parses a request table with three 64-bit IDs and two byte-sized rank values in a
 * FlatBuffers buffer. Each static Add method writes one value to a fixed slot from 0 to 4. These
 * calls belong between StartGS_GUILD_MEMBER_MASTER_CHANGE_REQ and
 * EndGS_GUILD_MEMBER_MASTER_CHANGE_REQ, and Finish comes last when this table is the buffer's
 * root.
 */
namespace PROTOCOL.FLATBUFFERS
{
using FlatBuffers;

public sealed class GS_GUILD_MEMBER_MASTER_CHANGE_REQ : Table {
  public static GS_GUILD_MEMBER_MASTER_CHANGE_REQ GetRootAsGS_GUILD_MEMBER_MASTER_CHANGE_REQ(ByteBuffer _bb) { return GetRootAsGS_GUILD_MEMBER_MASTER_CHANGE_REQ(_bb, new GS_GUILD_MEMBER_MASTER_CHANGE_REQ()); }
  public static GS_GUILD_MEMBER_MASTER_CHANGE_REQ GetRootAsGS_GUILD_MEMBER_MASTER_CHANGE_REQ(ByteBuffer _bb, GS_GUILD_MEMBER_MASTER_CHANGE_REQ obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_GUILD_MEMBER_MASTER_CHANGE_REQ __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  /// <summary>
  /// The Add methods pass 0 as the default, so unless the builder forces defaults, a 0 is not
  /// stored. An explicit 0 and an absent field both read back as 0.
  /// </summary>
  public long GuildID { get { int o = __offset(4); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public long MasterID { get { int o = __offset(6); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public long UserID { get { int o = __offset(8); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public byte UserCurRank { get { int o = __offset(10); return o != 0 ? bb.Get(o + bb_pos) : (byte)0; } }
  public byte UserChangeRank { get { int o = __offset(12); return o != 0 ? bb.Get(o + bb_pos) : (byte)0; } }

  public static Offset<GS_GUILD_MEMBER_MASTER_CHANGE_REQ> CreateGS_GUILD_MEMBER_MASTER_CHANGE_REQ(FlatBufferBuilder builder,
      long GuildID = 0,
      long MasterID = 0,
      long UserID = 0,
      byte UserCurRank = 0,
      byte UserChangeRank = 0) {
    // The count 5 reserves slots 0 to 4, one slot for each field added below.
    builder.StartObject(5);
    GS_GUILD_MEMBER_MASTER_CHANGE_REQ.AddUserID(builder, UserID);
    GS_GUILD_MEMBER_MASTER_CHANGE_REQ.AddMasterID(builder, MasterID);
    GS_GUILD_MEMBER_MASTER_CHANGE_REQ.AddGuildID(builder, GuildID);
    GS_GUILD_MEMBER_MASTER_CHANGE_REQ.AddUserChangeRank(builder, UserChangeRank);
    // The two byte ranks are added after the longs because they are the smallest, so no padding is
    // needed ahead of the 8-byte values.
    GS_GUILD_MEMBER_MASTER_CHANGE_REQ.AddUserCurRank(builder, UserCurRank);
    return GS_GUILD_MEMBER_MASTER_CHANGE_REQ.EndGS_GUILD_MEMBER_MASTER_CHANGE_REQ(builder);
  }

  public static void StartGS_GUILD_MEMBER_MASTER_CHANGE_REQ(FlatBufferBuilder builder) { builder.StartObject(5); }
  public static void AddGuildID(FlatBufferBuilder builder, long GuildID) { builder.AddLong(0, GuildID, 0); }
  public static void AddMasterID(FlatBufferBuilder builder, long MasterID) { builder.AddLong(1, MasterID, 0); }
  public static void AddUserID(FlatBufferBuilder builder, long UserID) { builder.AddLong(2, UserID, 0); }
  /// <summary>
  /// Slot 3 pairs with reader offset 10 (4 + 2*3). If one is changed without the other, UserCurRank
  /// reads a different field.
  /// </summary>
  public static void AddUserCurRank(FlatBufferBuilder builder, byte UserCurRank) { builder.AddByte(3, UserCurRank, 0); }
  public static void AddUserChangeRank(FlatBufferBuilder builder, byte UserChangeRank) { builder.AddByte(4, UserChangeRank, 0); }
  public static Offset<GS_GUILD_MEMBER_MASTER_CHANGE_REQ> EndGS_GUILD_MEMBER_MASTER_CHANGE_REQ(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_GUILD_MEMBER_MASTER_CHANGE_REQ>(o);
  }
  public static void FinishGS_GUILD_MEMBER_MASTER_CHANGE_REQBuffer(FlatBufferBuilder builder, Offset<GS_GUILD_MEMBER_MASTER_CHANGE_REQ> offset) { builder.Finish(offset.Value); }
};


}
