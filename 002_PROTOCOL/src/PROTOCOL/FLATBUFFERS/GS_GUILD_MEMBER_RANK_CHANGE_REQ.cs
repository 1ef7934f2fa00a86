/*
 * Reads and writes a FlatBuffers table holding a guild ID, a target user ID and two rank bytes.
 * Writers call Create, or call Start, the Add methods and End in turn, then Finish to record the
 * root. Readers call GetRoot on the received buffer and then read the properties.
 */
namespace PROTOCOL.FLATBUFFERS
{

using global::System;
using global::FlatBuffers;

public sealed class GS_GUILD_MEMBER_RANK_CHANGE_REQ : Table {
  public GS_GUILD_MEMBER_RANK_CHANGE_REQ() { }
  public static GS_GUILD_MEMBER_RANK_CHANGE_REQ GetRootAsGS_GUILD_MEMBER_RANK_CHANGE_REQ(ByteBuffer _bb) { return GetRootAsGS_GUILD_MEMBER_RANK_CHANGE_REQ(_bb, new GS_GUILD_MEMBER_RANK_CHANGE_REQ()); }
  /// <summary>
  /// The int at Position is a relative offset to the root table, and adding Position makes it
  /// absolute: Position 0 holding 16 puts the table at 16. Passing obj reuses that object instead
  /// of allocating a new one.
  /// </summary>
  public static GS_GUILD_MEMBER_RANK_CHANGE_REQ GetRootAsGS_GUILD_MEMBER_RANK_CHANGE_REQ(ByteBuffer _bb, GS_GUILD_MEMBER_RANK_CHANGE_REQ obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_GUILD_MEMBER_RANK_CHANGE_REQ __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  /// <summary>
  /// __offset returns 0 for a field that was never written, so a stored 0 and an absent field both
  /// read as 0.
  /// </summary>
  public long GuildID { get { int o = __offset(4); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public long TUserID { get { int o = __offset(6); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public byte CurRank { get { int o = __offset(8); return o != 0 ? bb.Get(o + bb_pos) : (byte)0; } }
  public byte ChangeRank { get { int o = __offset(10); return o != 0 ? bb.Get(o + bb_pos) : (byte)0; } }

  public static Offset<GS_GUILD_MEMBER_RANK_CHANGE_REQ> CreateGS_GUILD_MEMBER_RANK_CHANGE_REQ(FlatBufferBuilder builder,
      long GuildID = 0,
      long TUserID = 0,
      byte CurRank = 0,
      byte ChangeRank = 0) {
    // The longs go in before the bytes to cut alignment padding. The slot numbers, not the call
    // order, decide which value is which field.
    builder.StartObject(4);
    GS_GUILD_MEMBER_RANK_CHANGE_REQ.AddTUserID(builder, TUserID);
    GS_GUILD_MEMBER_RANK_CHANGE_REQ.AddGuildID(builder, GuildID);
    GS_GUILD_MEMBER_RANK_CHANGE_REQ.AddChangeRank(builder, ChangeRank);
    GS_GUILD_MEMBER_RANK_CHANGE_REQ.AddCurRank(builder, CurRank);
    return GS_GUILD_MEMBER_RANK_CHANGE_REQ.EndGS_GUILD_MEMBER_RANK_CHANGE_REQ(builder);
  }

  public static void StartGS_GUILD_MEMBER_RANK_CHANGE_REQ(FlatBufferBuilder builder) { builder.StartObject(4); }
  public static void AddGuildID(FlatBufferBuilder builder, long GuildID) { builder.AddLong(0, GuildID, 0); }
  public static void AddTUserID(FlatBufferBuilder builder, long TUserID) { builder.AddLong(1, TUserID, 0); }
  /// <summary>
  /// Slot 2 maps to vtable offset 4 + 2*2 = 8, which is where CurRank reads. A value equal to the
  /// default 0 is skipped.
  /// </summary>
  public static void AddCurRank(FlatBufferBuilder builder, byte CurRank) { builder.AddByte(2, CurRank, 0); }
  public static void AddChangeRank(FlatBufferBuilder builder, byte ChangeRank) { builder.AddByte(3, ChangeRank, 0); }
  public static Offset<GS_GUILD_MEMBER_RANK_CHANGE_REQ> EndGS_GUILD_MEMBER_RANK_CHANGE_REQ(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_GUILD_MEMBER_RANK_CHANGE_REQ>(o);
  }
  public static void FinishGS_GUILD_MEMBER_RANK_CHANGE_REQBuffer(FlatBufferBuilder builder, Offset<GS_GUILD_MEMBER_RANK_CHANGE_REQ> offset) { builder.Finish(offset.Value); }
};


}
