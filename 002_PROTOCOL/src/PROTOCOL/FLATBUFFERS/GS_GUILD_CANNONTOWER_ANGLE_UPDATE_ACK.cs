/*
 * Reads and writes a FlatBuffers table holding an int Result and a reference to a nested
 * FIELD_OBJECT_GUILD table. A receiver calls GetRootAs and reads Result, which is 0 when absent,
 * and FieldObjectGuild, which is null when absent. A sender must finish building the nested
 * FIELD_OBJECT_GUILD table first, then pass its offset to Create. Otherwise the sender calls
 * Start, the Add methods, End and Finish.
 */
namespace PROTOCOL.FLATBUFFERS
{
  using global::System;
  using global::System.Collections.Generic;
  using global::FlatBuffers;

  public sealed class GS_GUILD_CANNONTOWER_ANGLE_UPDATE_ACK : Table {
    public static GS_GUILD_CANNONTOWER_ANGLE_UPDATE_ACK GetRootAsGS_GUILD_CANNONTOWER_ANGLE_UPDATE_ACK(ByteBuffer _bb) { return GetRootAsGS_GUILD_CANNONTOWER_ANGLE_UPDATE_ACK(_bb, new GS_GUILD_CANNONTOWER_ANGLE_UPDATE_ACK()); }
    /// <summary>
    /// The int at the buffer position is the root offset relative to that position, and their sum
    /// becomes bb_pos.
    /// </summary>
    public static GS_GUILD_CANNONTOWER_ANGLE_UPDATE_ACK GetRootAsGS_GUILD_CANNONTOWER_ANGLE_UPDATE_ACK(ByteBuffer _bb, GS_GUILD_CANNONTOWER_ANGLE_UPDATE_ACK obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
    public GS_GUILD_CANNONTOWER_ANGLE_UPDATE_ACK __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

    public int Result { get { int o = __offset(4); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
    /// <summary>
    /// Each read of this property allocates a new FIELD_OBJECT_GUILD; GetFieldObjectGuild with a
    /// reused instance avoids that.
    /// </summary>
    public FIELD_OBJECT_GUILD FieldObjectGuild { get { return GetFieldObjectGuild(new FIELD_OBJECT_GUILD()); } }
    /// <summary>
    /// Slot 6 holds a relative offset to the nested table, and __indirect turns it into an absolute
    /// position. If the slot is absent, the method returns null, so callers must check for null
    /// before using the result.
    /// </summary>
    public FIELD_OBJECT_GUILD GetFieldObjectGuild(FIELD_OBJECT_GUILD obj) { int o = __offset(6); return o != 0 ? obj.__init(__indirect(o + bb_pos), bb) : null; }

    /// <summary>
    /// The nested table's offset is taken as an argument because the builder cannot build one table
    /// while another is open.
    /// </summary>
    public static Offset<GS_GUILD_CANNONTOWER_ANGLE_UPDATE_ACK> CreateGS_GUILD_CANNONTOWER_ANGLE_UPDATE_ACK(FlatBufferBuilder builder,
      int Result = 0,
      Offset<FIELD_OBJECT_GUILD> FieldObjectGuildOffset = default(Offset<FIELD_OBJECT_GUILD>)) {
      // The 2 covers field index 0 (Result) and 1 (the nested table's offset).
      builder.StartObject(2);
      // The offset is added before the int, following the largest-first order used for the other
      // fields.
      GS_GUILD_CANNONTOWER_ANGLE_UPDATE_ACK.AddFieldObjectGuild(builder, FieldObjectGuildOffset);
      GS_GUILD_CANNONTOWER_ANGLE_UPDATE_ACK.AddResult(builder, Result);
      return GS_GUILD_CANNONTOWER_ANGLE_UPDATE_ACK.EndGS_GUILD_CANNONTOWER_ANGLE_UPDATE_ACK(builder);
    }

    public static void StartGS_GUILD_CANNONTOWER_ANGLE_UPDATE_ACK(FlatBufferBuilder builder) { builder.StartObject(2); }
    public static void AddResult(FlatBufferBuilder builder, int Result) { builder.AddInt(0, Result, 0); }
    /// <summary>
    /// A default Offset has Value 0, which matches the default here, so nothing is stored and the
    /// reader's getter returns null.
    /// </summary>
    public static void AddFieldObjectGuild(FlatBufferBuilder builder, Offset<FIELD_OBJECT_GUILD> FieldObjectGuildOffset) { builder.AddOffset(1, FieldObjectGuildOffset.Value, 0); }
    public static Offset<GS_GUILD_CANNONTOWER_ANGLE_UPDATE_ACK> EndGS_GUILD_CANNONTOWER_ANGLE_UPDATE_ACK(FlatBufferBuilder builder) {
      int o = builder.EndObject();
      return new Offset<GS_GUILD_CANNONTOWER_ANGLE_UPDATE_ACK>(o);
    }
    /// <summary>
    /// Finish writes the root offset that GetRootAs reads, so it must follow End before the buffer
    /// is sent.
    /// </summary>
    public static void FinishGS_GUILD_CANNONTOWER_ANGLE_UPDATE_ACKBuffer(FlatBufferBuilder builder, Offset<GS_GUILD_CANNONTOWER_ANGLE_UPDATE_ACK> offset) { builder.Finish(offset.Value); }
  };
}
