/*
 * Wraps a one-field FlatBuffers message whose field points to a nested FIELD_OBJECT_GUILD table.
 * The nested table must be built, and its offset obtained, before StartObject is called, because
 * the builder holds only one open object. Create, or Start, Add and End, then builds this table,
 * and Finish marks it as the root.
 */
namespace PROTOCOL.FLATBUFFERS
{

using global::System;
using global::FlatBuffers;

public sealed class GS_GUILD_MINE_UPDATE_NFY : Table {
  public GS_GUILD_MINE_UPDATE_NFY() { }
  public static GS_GUILD_MINE_UPDATE_NFY GetRootAsGS_GUILD_MINE_UPDATE_NFY(ByteBuffer _bb) { return GetRootAsGS_GUILD_MINE_UPDATE_NFY(_bb, new GS_GUILD_MINE_UPDATE_NFY()); }
  public static GS_GUILD_MINE_UPDATE_NFY GetRootAsGS_GUILD_MINE_UPDATE_NFY(ByteBuffer _bb, GS_GUILD_MINE_UPDATE_NFY obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_GUILD_MINE_UPDATE_NFY __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  /// <summary>
  /// Each read allocates a new accessor. Calling GetFieldObjectGuild with a reused object avoids
  /// that allocation.
  /// </summary>
  public FIELD_OBJECT_GUILD FieldObjectGuild { get { return GetFieldObjectGuild(new FIELD_OBJECT_GUILD()); } }
  /// <summary>
  /// __indirect follows the stored relative offset to the nested table. An absent field gives null
  /// rather than an empty object.
  /// </summary>
  public FIELD_OBJECT_GUILD GetFieldObjectGuild(FIELD_OBJECT_GUILD obj) { int o = __offset(4); return o != 0 ? obj.__init(__indirect(o + bb_pos), bb) : null; }

  public static Offset<GS_GUILD_MINE_UPDATE_NFY> CreateGS_GUILD_MINE_UPDATE_NFY(FlatBufferBuilder builder,
      Offset<FIELD_OBJECT_GUILD> FieldObjectGuildOffset = default(Offset<FIELD_OBJECT_GUILD>)) {
    builder.StartObject(1);
    GS_GUILD_MINE_UPDATE_NFY.AddFieldObjectGuild(builder, FieldObjectGuildOffset);
    return GS_GUILD_MINE_UPDATE_NFY.EndGS_GUILD_MINE_UPDATE_NFY(builder);
  }

  public static void StartGS_GUILD_MINE_UPDATE_NFY(FlatBufferBuilder builder) { builder.StartObject(1); }
  /// <summary>
  /// A default Offset has value 0, which equals the default argument, so the field is left out and
  /// reads back as null.
  /// </summary>
  public static void AddFieldObjectGuild(FlatBufferBuilder builder, Offset<FIELD_OBJECT_GUILD> FieldObjectGuildOffset) { builder.AddOffset(0, FieldObjectGuildOffset.Value, 0); }
  public static Offset<GS_GUILD_MINE_UPDATE_NFY> EndGS_GUILD_MINE_UPDATE_NFY(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_GUILD_MINE_UPDATE_NFY>(o);
  }
  public static void FinishGS_GUILD_MINE_UPDATE_NFYBuffer(FlatBufferBuilder builder, Offset<GS_GUILD_MINE_UPDATE_NFY> offset) { builder.Finish(offset.Value); }
};


}
