/*
 * Reads and writes a FlatBuffers table with a long GuildID, a short NumGuildApplicants and a
 * vector of GUILDMEMBER_APPLICANT tables. NumGuildApplicants is stored as its own field and is not
 * derived from the vector, so the writer sets both. The build order is: applicant tables, then
 * CreateGuildMemberApplicantVector, then CreateGS_GUILD_MEMBER_APPLYLIST_GET_ACK, then
 * FinishGS_GUILD_MEMBER_APPLYLIST_GET_ACKBuffer.
 */
namespace PROTOCOL.FLATBUFFERS
{
	using global::System;
	using global::FlatBuffers;

public sealed class GS_GUILD_MEMBER_APPLYLIST_GET_ACK : Table {
  public static GS_GUILD_MEMBER_APPLYLIST_GET_ACK GetRootAsGS_GUILD_MEMBER_APPLYLIST_GET_ACK(ByteBuffer _bb) { return GetRootAsGS_GUILD_MEMBER_APPLYLIST_GET_ACK(_bb, new GS_GUILD_MEMBER_APPLYLIST_GET_ACK()); }
  public static GS_GUILD_MEMBER_APPLYLIST_GET_ACK GetRootAsGS_GUILD_MEMBER_APPLYLIST_GET_ACK(ByteBuffer _bb, GS_GUILD_MEMBER_APPLYLIST_GET_ACK obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_GUILD_MEMBER_APPLYLIST_GET_ACK __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public long GuildID { get { int o = __offset(4); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  /// <summary>
  /// Slot 1 sits at vtable offset 6 (4 + 2 × 1) and is read as 16 bits; it returns 0 when absent.
  /// </summary>
  public short NumGuildApplicants { get { int o = __offset(6); return o != 0 ? bb.GetShort(o + bb_pos) : (short)0; } }
  public GUILDMEMBER_APPLICANT GetGuildMemberApplicant(int j) { return GetGuildMemberApplicant(new GUILDMEMBER_APPLICANT(), j); }
  /// <summary>
  /// Passing a reused obj avoids an allocation per element. Element j is the 4-byte offset at j * 4
  /// and is not range-checked; null means slot 2 was never written.
  /// </summary>
  public GUILDMEMBER_APPLICANT GetGuildMemberApplicant(GUILDMEMBER_APPLICANT obj, int j) { int o = __offset(8); return o != 0 ? obj.__init(__indirect(__vector(o) + j * 4), bb) : null; }
  public int GuildMemberApplicantLength { get { int o = __offset(8); return o != 0 ? __vector_len(o) : 0; } }

  public static Offset<GS_GUILD_MEMBER_APPLYLIST_GET_ACK> CreateGS_GUILD_MEMBER_APPLYLIST_GET_ACK(FlatBufferBuilder builder,
      long GuildID = 0,
      short NumGuildApplicants = 0,
      VectorOffset GuildMember_ApplicantOffset = default(VectorOffset)) {
    builder.StartObject(3);
    // Fields are added largest first, the 8-byte GuildID, then the 4-byte vector offset, then the
    // 2-byte count, which keeps padding small.
    GS_GUILD_MEMBER_APPLYLIST_GET_ACK.AddGuildID(builder, GuildID);
    GS_GUILD_MEMBER_APPLYLIST_GET_ACK.AddGuildMemberApplicant(builder, GuildMember_ApplicantOffset);
    GS_GUILD_MEMBER_APPLYLIST_GET_ACK.AddNumGuildApplicants(builder, NumGuildApplicants);
    return GS_GUILD_MEMBER_APPLYLIST_GET_ACK.EndGS_GUILD_MEMBER_APPLYLIST_GET_ACK(builder);
  }

  public static void StartGS_GUILD_MEMBER_APPLYLIST_GET_ACK(FlatBufferBuilder builder) { builder.StartObject(3); }
  public static void AddGuildID(FlatBufferBuilder builder, long GuildID) { builder.AddLong(0, GuildID, 0); }
  public static void AddNumGuildApplicants(FlatBufferBuilder builder, short NumGuildApplicants) { builder.AddShort(1, NumGuildApplicants, 0); }
  public static void AddGuildMemberApplicant(FlatBufferBuilder builder, VectorOffset GuildMemberApplicantOffset) { builder.AddOffset(2, GuildMemberApplicantOffset.Value, 0); }
  /// <summary>
  /// Element size and alignment are both 4, one offset per element; the reverse loop leaves data[0]
  /// first because the builder fills backwards.
  /// </summary>
  public static VectorOffset CreateGuildMemberApplicantVector(FlatBufferBuilder builder, Offset<GUILDMEMBER_APPLICANT>[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddOffset(data[i].Value); return builder.EndVector(); }
  public static void StartGuildMemberApplicantVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(4, numElems, 4); }
  public static Offset<GS_GUILD_MEMBER_APPLYLIST_GET_ACK> EndGS_GUILD_MEMBER_APPLYLIST_GET_ACK(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_GUILD_MEMBER_APPLYLIST_GET_ACK>(o);
  }
  public static void FinishGS_GUILD_MEMBER_APPLYLIST_GET_ACKBuffer(FlatBufferBuilder builder, Offset<GS_GUILD_MEMBER_APPLYLIST_GET_ACK> offset) { builder.Finish(offset.Value); }
};


}
