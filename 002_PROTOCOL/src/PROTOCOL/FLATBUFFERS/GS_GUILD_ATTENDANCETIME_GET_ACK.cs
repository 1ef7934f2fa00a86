/*
 * Reads and writes a FlatBuffers table with a result code, a guild ID, two long time values and a
 * vector of nested GUILDMEMBER_ATTENDANCETIME tables. To decode, call
 * GetRootAsGS_GUILD_ATTENDANCETIME_GET_ACK, then loop j from 0 to GuildMemberAttendanceTimeLength
 * - 1 calling GetGuildMemberAttendanceTime. To encode, build each member table and pass their
 * offsets to CreateGuildMemberAttendanceTimeVector. Only then open this table with Create or
 * Start, since the builder cannot nest object construction.
 * FinishGS_GUILD_ATTENDANCETIME_GET_ACKBuffer completes the buffer.
 */
namespace PROTOCOL.FLATBUFFERS
{
using global::System;
using global::FlatBuffers;

public sealed class GS_GUILD_ATTENDANCETIME_GET_ACK : Table {
  public static GS_GUILD_ATTENDANCETIME_GET_ACK GetRootAsGS_GUILD_ATTENDANCETIME_GET_ACK(ByteBuffer _bb) { return GetRootAsGS_GUILD_ATTENDANCETIME_GET_ACK(_bb, new GS_GUILD_ATTENDANCETIME_GET_ACK()); }
  public static GS_GUILD_ATTENDANCETIME_GET_ACK GetRootAsGS_GUILD_ATTENDANCETIME_GET_ACK(ByteBuffer _bb, GS_GUILD_ATTENDANCETIME_GET_ACK obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_GUILD_ATTENDANCETIME_GET_ACK __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public int Result { get { int o = __offset(4); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public long GuildID { get { int o = __offset(6); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0L; } }
  /// <summary>
  /// Creates a fresh wrapper for each element; the overload that takes obj lets a loop reuse a
  /// single one.
  /// </summary>
  public GUILDMEMBER_ATTENDANCETIME GetGuildMemberAttendanceTime(int j) { return GetGuildMemberAttendanceTime(new GUILDMEMBER_ATTENDANCETIME(), j); }
  /// <summary>
  /// Each vector entry is a 4-byte relative offset, so element j sits at the vector start plus j*4.
  /// For example, j=2 reads the entry 8 bytes in, and __indirect follows it to the member table.
  /// Returns null when the vector field is absent.
  /// </summary>
  public GUILDMEMBER_ATTENDANCETIME GetGuildMemberAttendanceTime(GUILDMEMBER_ATTENDANCETIME obj, int j) { int o = __offset(8); return o != 0 ? obj.__init(__indirect(__vector(o) + j * 4), bb) : null; }
  public int GuildMemberAttendanceTimeLength { get { int o = __offset(8); return o != 0 ? __vector_len(o) : 0; } }
  public long UpdateAttendanceTime { get { int o = __offset(10); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0L; } }
  public long StandardAttendanceTime { get { int o = __offset(12); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0L; } }

  public static Offset<GS_GUILD_ATTENDANCETIME_GET_ACK> CreateGS_GUILD_ATTENDANCETIME_GET_ACK(FlatBufferBuilder builder,
      int Result = 0,
      long GuildID = 0,
      VectorOffset Guild_Member_AttendanceTimeOffset = default(VectorOffset),
      long UpdateAttendanceTime = 0,
      long StandardAttendanceTime = 0) {
    // The three longs go in first, then the 4-byte vector offset and Result, which reduces
    // alignment padding. Readers find each field through the vtable, so this order does not need
    // to match the slot numbers 0 to 4.
    builder.StartObject(5);
    GS_GUILD_ATTENDANCETIME_GET_ACK.AddStandardAttendanceTime(builder, StandardAttendanceTime);
    GS_GUILD_ATTENDANCETIME_GET_ACK.AddUpdateAttendanceTime(builder, UpdateAttendanceTime);
    GS_GUILD_ATTENDANCETIME_GET_ACK.AddGuildID(builder, GuildID);
    GS_GUILD_ATTENDANCETIME_GET_ACK.AddGuildMemberAttendanceTime(builder, Guild_Member_AttendanceTimeOffset);
    GS_GUILD_ATTENDANCETIME_GET_ACK.AddResult(builder, Result);
    return GS_GUILD_ATTENDANCETIME_GET_ACK.EndGS_GUILD_ATTENDANCETIME_GET_ACK(builder);
  }

  public static void StartGS_GUILD_ATTENDANCETIME_GET_ACK(FlatBufferBuilder builder) { builder.StartObject(5); }
  public static void AddResult(FlatBufferBuilder builder, int Result) { builder.AddInt(0, Result, 0); }
  public static void AddGuildID(FlatBufferBuilder builder, long GuildID) { builder.AddLong(1, GuildID, 0L); }
  public static void AddGuildMemberAttendanceTime(FlatBufferBuilder builder, VectorOffset GuildMemberAttendanceTimeOffset) { builder.AddOffset(2, GuildMemberAttendanceTimeOffset.Value, 0); }
  /// <summary>
  /// Elements are added last to first because the builder writes backwards, which leaves data[0] as
  /// element 0. Each offset must come from this same builder.
  /// </summary>
  public static VectorOffset CreateGuildMemberAttendanceTimeVector(FlatBufferBuilder builder, Offset<GUILDMEMBER_ATTENDANCETIME>[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddOffset(data[i].Value); return builder.EndVector(); }
  public static void StartGuildMemberAttendanceTimeVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(4, numElems, 4); }
  public static void AddUpdateAttendanceTime(FlatBufferBuilder builder, long UpdateAttendanceTime) { builder.AddLong(3, UpdateAttendanceTime, 0L); }
  public static void AddStandardAttendanceTime(FlatBufferBuilder builder, long StandardAttendanceTime) { builder.AddLong(4, StandardAttendanceTime, 0L); }
  public static Offset<GS_GUILD_ATTENDANCETIME_GET_ACK> EndGS_GUILD_ATTENDANCETIME_GET_ACK(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_GUILD_ATTENDANCETIME_GET_ACK>(o);
  }
  public static void FinishGS_GUILD_ATTENDANCETIME_GET_ACKBuffer(FlatBufferBuilder builder, Offset<GS_GUILD_ATTENDANCETIME_GET_ACK> offset) { builder.Finish(offset.Value); }
};


}
