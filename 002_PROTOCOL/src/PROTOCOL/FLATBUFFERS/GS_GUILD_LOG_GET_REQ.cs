/*
 * Reads and writes a FlatBuffers table holding two longs, GuildID and LogID, and an sbyte
 * Direction. It has no nested tables, so CreateGS_GUILD_LOG_GET_REQ followed by
 * FinishGS_GUILD_LOG_GET_REQBuffer builds a whole message, and GetRootAsGS_GUILD_LOG_GET_REQ reads
 * one back.
 */
namespace PROTOCOL.FLATBUFFERS
{
	using global::System;
	using global::FlatBuffers;

public sealed class GS_GUILD_LOG_GET_REQ : Table {
  public static GS_GUILD_LOG_GET_REQ GetRootAsGS_GUILD_LOG_GET_REQ(ByteBuffer _bb) { return GetRootAsGS_GUILD_LOG_GET_REQ(_bb, new GS_GUILD_LOG_GET_REQ()); }
  /// <summary>
  /// Adds the 32-bit root offset stored at Position to Position itself to locate the table.
  /// </summary>
  public static GS_GUILD_LOG_GET_REQ GetRootAsGS_GUILD_LOG_GET_REQ(ByteBuffer _bb, GS_GUILD_LOG_GET_REQ obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_GUILD_LOG_GET_REQ __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public long GuildID { get { int o = __offset(4); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public long LogID { get { int o = __offset(6); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  /// <summary>
  /// Slot 2 sits at vtable offset 8 (4 + 2 × 2); when the field is missing it reads as 0.
  /// </summary>
  public sbyte Direction { get { int o = __offset(8); return o != 0 ? bb.GetSbyte(o + bb_pos) : (sbyte)0; } }

  public static Offset<GS_GUILD_LOG_GET_REQ> CreateGS_GUILD_LOG_GET_REQ(FlatBufferBuilder builder,
      long GuildID = 0,
      long LogID = 0,
      sbyte Direction = 0) {
    builder.StartObject(3);
    // Both longs go in first and the one-byte Direction last, largest to smallest, so the builder
    // needs the least padding.
    GS_GUILD_LOG_GET_REQ.AddLogID(builder, LogID);
    GS_GUILD_LOG_GET_REQ.AddGuildID(builder, GuildID);
    GS_GUILD_LOG_GET_REQ.AddDirection(builder, Direction);
    return GS_GUILD_LOG_GET_REQ.EndGS_GUILD_LOG_GET_REQ(builder);
  }

  public static void StartGS_GUILD_LOG_GET_REQ(FlatBufferBuilder builder) { builder.StartObject(3); }
  public static void AddGuildID(FlatBufferBuilder builder, long GuildID) { builder.AddLong(0, GuildID, 0); }
  public static void AddLogID(FlatBufferBuilder builder, long LogID) { builder.AddLong(1, LogID, 0); }
  public static void AddDirection(FlatBufferBuilder builder, sbyte Direction) { builder.AddSbyte(2, Direction, 0); }
  public static Offset<GS_GUILD_LOG_GET_REQ> EndGS_GUILD_LOG_GET_REQ(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_GUILD_LOG_GET_REQ>(o);
  }
  public static void FinishGS_GUILD_LOG_GET_REQBuffer(FlatBufferBuilder builder, Offset<GS_GUILD_LOG_GET_REQ> offset) { builder.Finish(offset.Value); }
};


}
