/*
 * Wraps a FlatBuffers table whose only field, in slot 0, is an offset to a guild table. GetRootAs
 * and GetGuild read it from a ByteBuffer, and Create or the Start, AddGuild and End sequence write
 * it once the guild table has been built.
 */
namespace PROTOCOL.FLATBUFFERS
{
using global::System;
using global::FlatBuffers;

public sealed class GS_FIELD_WINDOW_GUILD_BROADCASTING_NFY : Table {
  public static GS_FIELD_WINDOW_GUILD_BROADCASTING_NFY GetRootAsGS_FIELD_WINDOW_GUILD_BROADCASTING_NFY(ByteBuffer _bb) { return GetRootAsGS_FIELD_WINDOW_GUILD_BROADCASTING_NFY(_bb, new GS_FIELD_WINDOW_GUILD_BROADCASTING_NFY()); }
  public static GS_FIELD_WINDOW_GUILD_BROADCASTING_NFY GetRootAsGS_FIELD_WINDOW_GUILD_BROADCASTING_NFY(ByteBuffer _bb, GS_FIELD_WINDOW_GUILD_BROADCASTING_NFY obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_FIELD_WINDOW_GUILD_BROADCASTING_NFY __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public FIELD_GUILD Guild { get { return GetGuild(new FIELD_GUILD()); } }
  /// <summary>
  /// Vtable offset 4 is slot 0. A field that was never written returns null, and the Guild property
  /// allocates a new wrapper on each read.
  /// </summary>
  public FIELD_GUILD GetGuild(FIELD_GUILD obj) { int o = __offset(4); return o != 0 ? obj.__init(__indirect(o + bb_pos), bb) : null; }

  public static Offset<GS_FIELD_WINDOW_GUILD_BROADCASTING_NFY> CreateGS_FIELD_WINDOW_GUILD_BROADCASTING_NFY(FlatBufferBuilder builder,
      Offset<FIELD_GUILD> GuildOffset = default(Offset<FIELD_GUILD>)) {
    builder.StartObject(1);
    GS_FIELD_WINDOW_GUILD_BROADCASTING_NFY.AddGuild(builder, GuildOffset);
    return GS_FIELD_WINDOW_GUILD_BROADCASTING_NFY.EndGS_FIELD_WINDOW_GUILD_BROADCASTING_NFY(builder);
  }

  public static void StartGS_FIELD_WINDOW_GUILD_BROADCASTING_NFY(FlatBufferBuilder builder) { builder.StartObject(1); }
  /// <summary>
  /// A zero offset matches the default and is not written, so GetGuild on the reading side then
  /// returns null.
  /// </summary>
  public static void AddGuild(FlatBufferBuilder builder, Offset<FIELD_GUILD> GuildOffset) { builder.AddOffset(0, GuildOffset.Value, 0); }
  public static Offset<GS_FIELD_WINDOW_GUILD_BROADCASTING_NFY> EndGS_FIELD_WINDOW_GUILD_BROADCASTING_NFY(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_FIELD_WINDOW_GUILD_BROADCASTING_NFY>(o);
  }
  public static void FinishGS_FIELD_WINDOW_GUILD_BROADCASTING_NFYBuffer(FlatBufferBuilder builder, Offset<GS_FIELD_WINDOW_GUILD_BROADCASTING_NFY> offset) { builder.Finish(offset.Value); }
};


}
