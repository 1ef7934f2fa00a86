/*
 * Serializes and deserializes a reply table with an int result, three 64-bit IDs and one byte rank
 * in a FlatBuffers buffer. A sender builds it with Create, or with Start, the Add methods and End,
 * and then calls Finish. A receiver calls GetRootAs and reads each field when it needs it.
 */
namespace PROTOCOL.FLATBUFFERS
{
using FlatBuffers;

public sealed class GS_GUILD_MEMBER_RANK_CHANGE_ACK : Table {
  public static GS_GUILD_MEMBER_RANK_CHANGE_ACK GetRootAsGS_GUILD_MEMBER_RANK_CHANGE_ACK(ByteBuffer _bb) { return GetRootAsGS_GUILD_MEMBER_RANK_CHANGE_ACK(_bb, new GS_GUILD_MEMBER_RANK_CHANGE_ACK()); }
  public static GS_GUILD_MEMBER_RANK_CHANGE_ACK GetRootAsGS_GUILD_MEMBER_RANK_CHANGE_ACK(ByteBuffer _bb, GS_GUILD_MEMBER_RANK_CHANGE_ACK obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_GUILD_MEMBER_RANK_CHANGE_ACK __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  /// <summary>
  /// Result is a 4-byte field in slot 0 at vtable offset 4. It reads 0 when absent, so a receiver
  /// cannot tell a sent 0 from an omitted one.
  /// </summary>
  public int Result { get { int o = __offset(4); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public long GuildID { get { int o = __offset(6); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public long OfficerID { get { int o = __offset(8); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public long TUserID { get { int o = __offset(10); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public byte ChangeRank { get { int o = __offset(12); return o != 0 ? bb.Get(o + bb_pos) : (byte)0; } }

  public static Offset<GS_GUILD_MEMBER_RANK_CHANGE_ACK> CreateGS_GUILD_MEMBER_RANK_CHANGE_ACK(FlatBufferBuilder builder,
      int Result = 0,
      long GuildID = 0,
      long OfficerID = 0,
      long TUserID = 0,
      byte ChangeRank = 0) {
    // The longs are added first, then the int, then the byte, so each value lands on its natural
    // alignment with little padding.
    builder.StartObject(5);
    GS_GUILD_MEMBER_RANK_CHANGE_ACK.AddTUserID(builder, TUserID);
    GS_GUILD_MEMBER_RANK_CHANGE_ACK.AddOfficerID(builder, OfficerID);
    GS_GUILD_MEMBER_RANK_CHANGE_ACK.AddGuildID(builder, GuildID);
    GS_GUILD_MEMBER_RANK_CHANGE_ACK.AddResult(builder, Result);
    GS_GUILD_MEMBER_RANK_CHANGE_ACK.AddChangeRank(builder, ChangeRank);
    return GS_GUILD_MEMBER_RANK_CHANGE_ACK.EndGS_GUILD_MEMBER_RANK_CHANGE_ACK(builder);
  }

  public static void StartGS_GUILD_MEMBER_RANK_CHANGE_ACK(FlatBufferBuilder builder) { builder.StartObject(5); }
  public static void AddResult(FlatBufferBuilder builder, int Result) { builder.AddInt(0, Result, 0); }
  public static void AddGuildID(FlatBufferBuilder builder, long GuildID) { builder.AddLong(1, GuildID, 0); }
  public static void AddOfficerID(FlatBufferBuilder builder, long OfficerID) { builder.AddLong(2, OfficerID, 0); }
  public static void AddTUserID(FlatBufferBuilder builder, long TUserID) { builder.AddLong(3, TUserID, 0); }
  /// <summary>
  /// Slot 4 is the last slot that StartObject(5) reserves. Adding a field would take slot 5 and a
  /// count of 6 in both Create and StartGS_GUILD_MEMBER_RANK_CHANGE_ACK.
  /// </summary>
  public static void AddChangeRank(FlatBufferBuilder builder, byte ChangeRank) { builder.AddByte(4, ChangeRank, 0); }
  public static Offset<GS_GUILD_MEMBER_RANK_CHANGE_ACK> EndGS_GUILD_MEMBER_RANK_CHANGE_ACK(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_GUILD_MEMBER_RANK_CHANGE_ACK>(o);
  }
  /// <summary>
  /// Finish writes the root offset that GetRootAs reads first, so call it once, after End.
  /// </summary>
  public static void FinishGS_GUILD_MEMBER_RANK_CHANGE_ACKBuffer(FlatBufferBuilder builder, Offset<GS_GUILD_MEMBER_RANK_CHANGE_ACK> offset) { builder.Finish(offset.Value); }
};


}
