/*
 * Reads and writes a FlatBuffers table pairing a long GuildID with a vector of
 * GUILDMEMBER_APPLICANT tables. Every applicant table, and then the vector from
 * CreateApplicantsVector, must be built before CreateGS_GUILD_MEMBER_APPLYED_NFY or
 * StartGS_GUILD_MEMBER_APPLYED_NFY opens this object, because the builder cannot nest objects.
 * Readers start from GetRootAsGS_GUILD_MEMBER_APPLYED_NFY.
 */
namespace PROTOCOL.FLATBUFFERS
{
	using global::System;
	using global::FlatBuffers;

public sealed class GS_GUILD_MEMBER_APPLYED_NFY : Table {
  public static GS_GUILD_MEMBER_APPLYED_NFY GetRootAsGS_GUILD_MEMBER_APPLYED_NFY(ByteBuffer _bb) { return GetRootAsGS_GUILD_MEMBER_APPLYED_NFY(_bb, new GS_GUILD_MEMBER_APPLYED_NFY()); }
  public static GS_GUILD_MEMBER_APPLYED_NFY GetRootAsGS_GUILD_MEMBER_APPLYED_NFY(ByteBuffer _bb, GS_GUILD_MEMBER_APPLYED_NFY obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_GUILD_MEMBER_APPLYED_NFY __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public long GuildID { get { int o = __offset(4); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public GUILDMEMBER_APPLICANT GetApplicants(int j) { return GetApplicants(new GUILDMEMBER_APPLICANT(), j); }
  /// <summary>
  /// Element j is a 4-byte offset at j * 4 from the vector start, which __indirect resolves to the
  /// applicant table; keep j below ApplicantsLength, as it is not checked.
  /// </summary>
  public GUILDMEMBER_APPLICANT GetApplicants(GUILDMEMBER_APPLICANT obj, int j) { int o = __offset(6); return o != 0 ? obj.__init(__indirect(__vector(o) + j * 4), bb) : null; }
  /// <summary>
  /// Reads 0 when slot 1 is absent, so an omitted list looks empty.
  /// </summary>
  public int ApplicantsLength { get { int o = __offset(6); return o != 0 ? __vector_len(o) : 0; } }

  public static Offset<GS_GUILD_MEMBER_APPLYED_NFY> CreateGS_GUILD_MEMBER_APPLYED_NFY(FlatBufferBuilder builder,
      long GuildID = 0,
      VectorOffset ApplicantsOffset = default(VectorOffset)) {
    builder.StartObject(2);
    GS_GUILD_MEMBER_APPLYED_NFY.AddGuildID(builder, GuildID);
    // A default ApplicantsOffset has Value 0, which equals the default passed to AddOffset, so no
    // field is written.
    GS_GUILD_MEMBER_APPLYED_NFY.AddApplicants(builder, ApplicantsOffset);
    return GS_GUILD_MEMBER_APPLYED_NFY.EndGS_GUILD_MEMBER_APPLYED_NFY(builder);
  }

  public static void StartGS_GUILD_MEMBER_APPLYED_NFY(FlatBufferBuilder builder) { builder.StartObject(2); }
  public static void AddGuildID(FlatBufferBuilder builder, long GuildID) { builder.AddLong(0, GuildID, 0); }
  public static void AddApplicants(FlatBufferBuilder builder, VectorOffset ApplicantsOffset) { builder.AddOffset(1, ApplicantsOffset.Value, 0); }
  public static VectorOffset CreateApplicantsVector(FlatBufferBuilder builder, Offset<GUILDMEMBER_APPLICANT>[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddOffset(data[i].Value); return builder.EndVector(); }
  /// <summary>
  /// For manual building: after this call, add numElems offsets in reverse order, then end the
  /// vector on the builder.
  /// </summary>
  public static void StartApplicantsVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(4, numElems, 4); }
  public static Offset<GS_GUILD_MEMBER_APPLYED_NFY> EndGS_GUILD_MEMBER_APPLYED_NFY(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_GUILD_MEMBER_APPLYED_NFY>(o);
  }
  public static void FinishGS_GUILD_MEMBER_APPLYED_NFYBuffer(FlatBufferBuilder builder, Offset<GS_GUILD_MEMBER_APPLYED_NFY> offset) { builder.Finish(offset.Value); }
};


}
