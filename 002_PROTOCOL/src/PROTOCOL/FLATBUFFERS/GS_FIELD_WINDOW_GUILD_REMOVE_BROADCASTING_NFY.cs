/*
 * Reads and writes a flat FlatBuffers table of five scalars: a long guild id, an int kind, two
 * short cell coordinates and a long field object id. Each getter returns 0 when its vtable slot is
 * empty. Each Add passes 0 as the default, so a zero value is not stored unless the builder forces
 * defaults, and a reader cannot tell it apart from an absent field.
 */
namespace PROTOCOL.FLATBUFFERS
{
using global::System;
using global::FlatBuffers;

public sealed class GS_FIELD_WINDOW_GUILD_REMOVE_BROADCASTING_NFY : Table {
  public static GS_FIELD_WINDOW_GUILD_REMOVE_BROADCASTING_NFY GetRootAsGS_FIELD_WINDOW_GUILD_REMOVE_BROADCASTING_NFY(ByteBuffer _bb) { return GetRootAsGS_FIELD_WINDOW_GUILD_REMOVE_BROADCASTING_NFY(_bb, new GS_FIELD_WINDOW_GUILD_REMOVE_BROADCASTING_NFY()); }
  public static GS_FIELD_WINDOW_GUILD_REMOVE_BROADCASTING_NFY GetRootAsGS_FIELD_WINDOW_GUILD_REMOVE_BROADCASTING_NFY(ByteBuffer _bb, GS_FIELD_WINDOW_GUILD_REMOVE_BROADCASTING_NFY obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_FIELD_WINDOW_GUILD_REMOVE_BROADCASTING_NFY __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  /// <summary>
  /// Vtable offsets 4 to 12 step by 2 for slots 0 to 4, matching the slot numbers passed to the Add
  /// methods below.
  /// </summary>
  public long GuildID { get { int o = __offset(4); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public int Kind { get { int o = __offset(6); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public short CellX { get { int o = __offset(8); return o != 0 ? bb.GetShort(o + bb_pos) : (short)0; } }
  public short CellY { get { int o = __offset(10); return o != 0 ? bb.GetShort(o + bb_pos) : (short)0; } }
  public long FieldObjectID { get { int o = __offset(12); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }

  public static Offset<GS_FIELD_WINDOW_GUILD_REMOVE_BROADCASTING_NFY> CreateGS_FIELD_WINDOW_GUILD_REMOVE_BROADCASTING_NFY(FlatBufferBuilder builder,
      long GuildID = 0,
      int Kind = 0,
      short CellX = 0,
      short CellY = 0,
      long FieldObjectID = 0) {
    // Fields are added by size: the two 8-byte longs, then the 4-byte int, then the 2-byte shorts,
    // which keeps alignment padding between them small. The order of the Add calls does not change
    // which slot each value lands in.
    builder.StartObject(5);
    GS_FIELD_WINDOW_GUILD_REMOVE_BROADCASTING_NFY.AddFieldObjectID(builder, FieldObjectID);
    GS_FIELD_WINDOW_GUILD_REMOVE_BROADCASTING_NFY.AddGuildID(builder, GuildID);
    GS_FIELD_WINDOW_GUILD_REMOVE_BROADCASTING_NFY.AddKind(builder, Kind);
    GS_FIELD_WINDOW_GUILD_REMOVE_BROADCASTING_NFY.AddCellY(builder, CellY);
    GS_FIELD_WINDOW_GUILD_REMOVE_BROADCASTING_NFY.AddCellX(builder, CellX);
    return GS_FIELD_WINDOW_GUILD_REMOVE_BROADCASTING_NFY.EndGS_FIELD_WINDOW_GUILD_REMOVE_BROADCASTING_NFY(builder);
  }

  /// <summary>
  /// Start must come before any Add call, and End must follow them, to close the table and produce
  /// its offset.
  /// </summary>
  public static void StartGS_FIELD_WINDOW_GUILD_REMOVE_BROADCASTING_NFY(FlatBufferBuilder builder) { builder.StartObject(5); }
  public static void AddGuildID(FlatBufferBuilder builder, long GuildID) { builder.AddLong(0, GuildID, 0); }
  public static void AddKind(FlatBufferBuilder builder, int Kind) { builder.AddInt(1, Kind, 0); }
  public static void AddCellX(FlatBufferBuilder builder, short CellX) { builder.AddShort(2, CellX, 0); }
  public static void AddCellY(FlatBufferBuilder builder, short CellY) { builder.AddShort(3, CellY, 0); }
  public static void AddFieldObjectID(FlatBufferBuilder builder, long FieldObjectID) { builder.AddLong(4, FieldObjectID, 0); }
  public static Offset<GS_FIELD_WINDOW_GUILD_REMOVE_BROADCASTING_NFY> EndGS_FIELD_WINDOW_GUILD_REMOVE_BROADCASTING_NFY(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_FIELD_WINDOW_GUILD_REMOVE_BROADCASTING_NFY>(o);
  }
  /// <summary>
  /// Finish writes the root offset that GetRootAs later reads at the buffer's Position.
  /// </summary>
  public static void FinishGS_FIELD_WINDOW_GUILD_REMOVE_BROADCASTING_NFYBuffer(FlatBufferBuilder builder, Offset<GS_FIELD_WINDOW_GUILD_REMOVE_BROADCASTING_NFY> offset) { builder.Finish(offset.Value); }
};


}
