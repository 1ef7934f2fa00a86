/*
 * Encodes and decodes a reply with an int result, three 64-bit IDs and two single-byte ranks in a
 * FlatBuffers buffer. A receiver calls GetRootAs, and each field is read from the buffer only when
 * it is asked for. A sender either passes all six values to Create or calls Start, any of the Add
 * methods and End, then calls Finish to mark the root.
 */
namespace PROTOCOL.FLATBUFFERS
{
using FlatBuffers;

public sealed class GS_GUILD_MEMBER_MASTER_CHANGE_ACK : Table {
  public static GS_GUILD_MEMBER_MASTER_CHANGE_ACK GetRootAsGS_GUILD_MEMBER_MASTER_CHANGE_ACK(ByteBuffer _bb) { return GetRootAsGS_GUILD_MEMBER_MASTER_CHANGE_ACK(_bb, new GS_GUILD_MEMBER_MASTER_CHANGE_ACK()); }
  public static GS_GUILD_MEMBER_MASTER_CHANGE_ACK GetRootAsGS_GUILD_MEMBER_MASTER_CHANGE_ACK(ByteBuffer _bb, GS_GUILD_MEMBER_MASTER_CHANGE_ACK obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  /// <summary>
  /// The instance keeps only a position and the buffer reference, so each property read goes back
  /// to the buffer at that moment.
  /// </summary>
  public GS_GUILD_MEMBER_MASTER_CHANGE_ACK __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public int Result { get { int o = __offset(4); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public long GuildID { get { int o = __offset(6); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public long DemotedMasterID { get { int o = __offset(8); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  /// <summary>
  /// Field 3 is at vtable offset 4 + 2*3 = 10. It is read as one unsigned byte, so a rank can be 0
  /// to 255.
  /// </summary>
  public byte DemotedMasterChangedRank { get { int o = __offset(10); return o != 0 ? bb.Get(o + bb_pos) : (byte)0; } }
  public long UserID { get { int o = __offset(12); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public byte UserChangedRank { get { int o = __offset(14); return o != 0 ? bb.Get(o + bb_pos) : (byte)0; } }

  public static Offset<GS_GUILD_MEMBER_MASTER_CHANGE_ACK> CreateGS_GUILD_MEMBER_MASTER_CHANGE_ACK(FlatBufferBuilder builder,
      int Result = 0,
      long GuildID = 0,
      long DemotedMasterID = 0,
      byte DemotedMasterChangedRank = 0,
      long UserID = 0,
      byte UserChangedRank = 0) {
    // The values are added from the 8-byte longs, through the 4-byte int, to the 1-byte ranks,
    // which keeps alignment padding small. Where a reader finds each field depends on the slot
    // number passed to its Add call, not on the order of the calls.
    builder.StartObject(6);
    GS_GUILD_MEMBER_MASTER_CHANGE_ACK.AddUserID(builder, UserID);
    GS_GUILD_MEMBER_MASTER_CHANGE_ACK.AddDemotedMasterID(builder, DemotedMasterID);
    GS_GUILD_MEMBER_MASTER_CHANGE_ACK.AddGuildID(builder, GuildID);
    GS_GUILD_MEMBER_MASTER_CHANGE_ACK.AddResult(builder, Result);
    GS_GUILD_MEMBER_MASTER_CHANGE_ACK.AddUserChangedRank(builder, UserChangedRank);
    GS_GUILD_MEMBER_MASTER_CHANGE_ACK.AddDemotedMasterChangedRank(builder, DemotedMasterChangedRank);
    return GS_GUILD_MEMBER_MASTER_CHANGE_ACK.EndGS_GUILD_MEMBER_MASTER_CHANGE_ACK(builder);
  }

  public static void StartGS_GUILD_MEMBER_MASTER_CHANGE_ACK(FlatBufferBuilder builder) { builder.StartObject(6); }
  public static void AddResult(FlatBufferBuilder builder, int Result) { builder.AddInt(0, Result, 0); }
  public static void AddGuildID(FlatBufferBuilder builder, long GuildID) { builder.AddLong(1, GuildID, 0); }
  public static void AddDemotedMasterID(FlatBufferBuilder builder, long DemotedMasterID) { builder.AddLong(2, DemotedMasterID, 0); }
  public static void AddDemotedMasterChangedRank(FlatBufferBuilder builder, byte DemotedMasterChangedRank) { builder.AddByte(3, DemotedMasterChangedRank, 0); }
  public static void AddUserID(FlatBufferBuilder builder, long UserID) { builder.AddLong(4, UserID, 0); }
  public static void AddUserChangedRank(FlatBufferBuilder builder, byte UserChangedRank) { builder.AddByte(5, UserChangedRank, 0); }
  public static Offset<GS_GUILD_MEMBER_MASTER_CHANGE_ACK> EndGS_GUILD_MEMBER_MASTER_CHANGE_ACK(FlatBufferBuilder builder) {
    // EndObject writes the vtable for the fields added since StartObject and returns the table's
    // offset. Finish, or an enclosing table, then uses that offset.
    int o = builder.EndObject();
    return new Offset<GS_GUILD_MEMBER_MASTER_CHANGE_ACK>(o);
  }
  public static void FinishGS_GUILD_MEMBER_MASTER_CHANGE_ACKBuffer(FlatBufferBuilder builder, Offset<GS_GUILD_MEMBER_MASTER_CHANGE_ACK> offset) { builder.Finish(offset.Value); }
};


}
