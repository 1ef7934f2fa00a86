namespace PROTOCOL.FLATBUFFERS
{
	using global::System;
	using global::FlatBuffers;

public sealed class GS_GUILD_MEMBER_APPLY_ACK : Table {
  public static GS_GUILD_MEMBER_APPLY_ACK GetRootAsGS_GUILD_MEMBER_APPLY_ACK(ByteBuffer _bb) { return GetRootAsGS_GUILD_MEMBER_APPLY_ACK(_bb, new GS_GUILD_MEMBER_APPLY_ACK()); }
  public static GS_GUILD_MEMBER_APPLY_ACK GetRootAsGS_GUILD_MEMBER_APPLY_ACK(ByteBuffer _bb, GS_GUILD_MEMBER_APPLY_ACK obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_GUILD_MEMBER_APPLY_ACK __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public int Result { get { int o = __offset(4); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public long GuildID { get { int o = __offset(6); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public byte GetGuildName(int j) { int o = __offset(8); return o != 0 ? bb.Get(__vector(o) + j) : (byte)0; }
  public int GuildNameLength { get { int o = __offset(8); return o != 0 ? __vector_len(o) : 0; } }
#if !UNITY_5_3_OR_NEWER || UNITY_5_6_OR_NEWER
  public ArraySegment<byte>? GetGuildNameBytes() { return __vector_as_arraysegment(8); }
#endif
  public GUILDMEMBER_APPLICANT GetGuildMemberApplicant(int j) { return GetGuildMemberApplicant(new GUILDMEMBER_APPLICANT(), j); }
  public GUILDMEMBER_APPLICANT GetGuildMemberApplicant(GUILDMEMBER_APPLICANT obj, int j) { int o = __offset(10); return o != 0 ? obj.__init(__indirect(__vector(o) + j * 4), bb) : null; }
  public int GuildMemberApplicantLength { get { int o = __offset(10); return o != 0 ? __vector_len(o) : 0; } }
  public int GuildJoinLevel { get { int o = __offset(12); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int GuildJoinPoint { get { int o = __offset(14); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }

  public static Offset<GS_GUILD_MEMBER_APPLY_ACK> CreateGS_GUILD_MEMBER_APPLY_ACK(FlatBufferBuilder builder,
      int Result = 0,
      long GuildID = 0,
      VectorOffset GuildNameOffset = default(VectorOffset),
      VectorOffset GuildMember_ApplicantOffset = default(VectorOffset),
      int GuildJoinLevel = 0,
      int GuildJoinPoint = 0) {
    builder.StartObject(6);
    GS_GUILD_MEMBER_APPLY_ACK.AddGuildID(builder, GuildID);
    GS_GUILD_MEMBER_APPLY_ACK.AddGuildJoinPoint(builder, GuildJoinPoint);
    GS_GUILD_MEMBER_APPLY_ACK.AddGuildJoinLevel(builder, GuildJoinLevel);
    GS_GUILD_MEMBER_APPLY_ACK.AddGuildMemberApplicant(builder, GuildMember_ApplicantOffset);
    GS_GUILD_MEMBER_APPLY_ACK.AddGuildName(builder, GuildNameOffset);
    GS_GUILD_MEMBER_APPLY_ACK.AddResult(builder, Result);
    return GS_GUILD_MEMBER_APPLY_ACK.EndGS_GUILD_MEMBER_APPLY_ACK(builder);
  }

  public static void StartGS_GUILD_MEMBER_APPLY_ACK(FlatBufferBuilder builder) { builder.StartObject(6); }
  public static void AddResult(FlatBufferBuilder builder, int Result) { builder.AddInt(0, Result, 0); }
  public static void AddGuildID(FlatBufferBuilder builder, long GuildID) { builder.AddLong(1, GuildID, 0); }
  public static void AddGuildName(FlatBufferBuilder builder, VectorOffset GuildNameOffset) { builder.AddOffset(2, GuildNameOffset.Value, 0); }
  public static VectorOffset CreateGuildNameVector(FlatBufferBuilder builder, byte[] data) { builder.StartVector(1, data.Length, 1); for (int i = data.Length - 1; i >= 0; i--) builder.AddByte(data[i]); return builder.EndVector(); }
  public static void StartGuildNameVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(1, numElems, 1); }
  public static void AddGuildMemberApplicant(FlatBufferBuilder builder, VectorOffset GuildMemberApplicantOffset) { builder.AddOffset(3, GuildMemberApplicantOffset.Value, 0); }
  public static VectorOffset CreateGuildMemberApplicantVector(FlatBufferBuilder builder, Offset<GUILDMEMBER_APPLICANT>[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddOffset(data[i].Value); return builder.EndVector(); }
  public static void StartGuildMemberApplicantVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(4, numElems, 4); }
  public static void AddGuildJoinLevel(FlatBufferBuilder builder, int GuildJoinLevel) { builder.AddInt(4, GuildJoinLevel, 0); }
  public static void AddGuildJoinPoint(FlatBufferBuilder builder, int GuildJoinPoint) { builder.AddInt(5, GuildJoinPoint, 0); }
  public static Offset<GS_GUILD_MEMBER_APPLY_ACK> EndGS_GUILD_MEMBER_APPLY_ACK(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_GUILD_MEMBER_APPLY_ACK>(o);
  }
  public static void FinishGS_GUILD_MEMBER_APPLY_ACKBuffer(FlatBufferBuilder builder, Offset<GS_GUILD_MEMBER_APPLY_ACK> offset) { builder.Finish(offset.Value); }
};


}
