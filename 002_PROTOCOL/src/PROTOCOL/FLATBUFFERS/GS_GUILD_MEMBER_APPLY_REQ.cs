/*
 * Reads and writes a FlatBuffers table whose only field is a long GuildID.
 * CreateGS_GUILD_MEMBER_APPLY_REQ plus FinishGS_GUILD_MEMBER_APPLY_REQBuffer build it, and
 * GetRootAsGS_GUILD_MEMBER_APPLY_REQ reads it from a ByteBuffer.
 */
namespace PROTOCOL.FLATBUFFERS
{
	using global::System;
	using global::FlatBuffers;

public sealed class GS_GUILD_MEMBER_APPLY_REQ : Table {
  public static GS_GUILD_MEMBER_APPLY_REQ GetRootAsGS_GUILD_MEMBER_APPLY_REQ(ByteBuffer _bb) { return GetRootAsGS_GUILD_MEMBER_APPLY_REQ(_bb, new GS_GUILD_MEMBER_APPLY_REQ()); }
  public static GS_GUILD_MEMBER_APPLY_REQ GetRootAsGS_GUILD_MEMBER_APPLY_REQ(ByteBuffer _bb, GS_GUILD_MEMBER_APPLY_REQ obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_GUILD_MEMBER_APPLY_REQ __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  /// <summary>
  /// Slot 0 sits at vtable offset 4; an absent field, including a GuildID of 0 skipped at write
  /// time unless the builder forces defaults, reads as 0.
  /// </summary>
  public long GuildID { get { int o = __offset(4); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }

  public static Offset<GS_GUILD_MEMBER_APPLY_REQ> CreateGS_GUILD_MEMBER_APPLY_REQ(FlatBufferBuilder builder,
      long GuildID = 0) {
    builder.StartObject(1);
    GS_GUILD_MEMBER_APPLY_REQ.AddGuildID(builder, GuildID);
    return GS_GUILD_MEMBER_APPLY_REQ.EndGS_GUILD_MEMBER_APPLY_REQ(builder);
  }

  /// <summary>
  /// For manual building, call this, then AddGuildID, then EndGS_GUILD_MEMBER_APPLY_REQ, with no
  /// other object being built in between.
  /// </summary>
  public static void StartGS_GUILD_MEMBER_APPLY_REQ(FlatBufferBuilder builder) { builder.StartObject(1); }
  public static void AddGuildID(FlatBufferBuilder builder, long GuildID) { builder.AddLong(0, GuildID, 0); }
  public static Offset<GS_GUILD_MEMBER_APPLY_REQ> EndGS_GUILD_MEMBER_APPLY_REQ(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_GUILD_MEMBER_APPLY_REQ>(o);
  }
  public static void FinishGS_GUILD_MEMBER_APPLY_REQBuffer(FlatBufferBuilder builder, Offset<GS_GUILD_MEMBER_APPLY_REQ> offset) { builder.Finish(offset.Value); }
};


}
