/*
 * Reads and writes a nine-field FlatBuffers table holding a command code, a kind, a level, a cell
 * position, HP, a status, a time value and a guild id. GetRootAs locates the table in a received
 * buffer, and each property reads its own slot, returning 0 when that slot is absent. A writer
 * uses CreateGS_WORK_FIELD_GUILD_COMPLETE_NFY, or the Start, Add and End sequence, and then
 * Finish.
 */
namespace PROTOCOL.FLATBUFFERS
{

using global::System;
using global::FlatBuffers;

public sealed class GS_WORK_FIELD_GUILD_COMPLETE_NFY : Table {
  public static GS_WORK_FIELD_GUILD_COMPLETE_NFY GetRootAsGS_WORK_FIELD_GUILD_COMPLETE_NFY(ByteBuffer _bb) { return GetRootAsGS_WORK_FIELD_GUILD_COMPLETE_NFY(_bb, new GS_WORK_FIELD_GUILD_COMPLETE_NFY()); }
  /// <summary>
  /// Adds the root offset stored at the buffer's position to that position to reach the table
  /// start.
  /// </summary>
  public static GS_WORK_FIELD_GUILD_COMPLETE_NFY GetRootAsGS_WORK_FIELD_GUILD_COMPLETE_NFY(ByteBuffer _bb, GS_WORK_FIELD_GUILD_COMPLETE_NFY obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_WORK_FIELD_GUILD_COMPLETE_NFY __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  /// <summary>
  /// Slot n is read at vtable offset 4 + 2n, so GuildID (slot 8) sits at 20. Each getter's read
  /// width must match the Add method for the same slot; for example, Kind is a 4-byte int in both.
  /// </summary>
  public sbyte CommandType { get { int o = __offset(4); return o != 0 ? bb.GetSbyte(o + bb_pos) : (sbyte)0; } }
  public int Kind { get { int o = __offset(6); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public short Level { get { int o = __offset(8); return o != 0 ? bb.GetShort(o + bb_pos) : (short)0; } }
  public short CellX { get { int o = __offset(10); return o != 0 ? bb.GetShort(o + bb_pos) : (short)0; } }
  public short CellY { get { int o = __offset(12); return o != 0 ? bb.GetShort(o + bb_pos) : (short)0; } }
  public int HP { get { int o = __offset(14); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public sbyte Status { get { int o = __offset(16); return o != 0 ? bb.GetSbyte(o + bb_pos) : (sbyte)0; } }
  public long DisposTime { get { int o = __offset(18); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public long GuildID { get { int o = __offset(20); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }

  /// <summary>
  /// The Cell_X and Cell_Y arguments feed AddCellX and AddCellY, which fill slots 3 and 4.
  /// </summary>
  public static Offset<GS_WORK_FIELD_GUILD_COMPLETE_NFY> CreateGS_WORK_FIELD_GUILD_COMPLETE_NFY(FlatBufferBuilder builder,
      sbyte CommandType = 0,
      int Kind = 0,
      short Level = 0,
      short Cell_X = 0,
      short Cell_Y = 0,
      int HP = 0,
      sbyte Status = 0,
      long DisposTime = 0,
      long GuildID = 0) {
    // Values are added by size to keep alignment padding small: the longs first, then the ints,
    // the shorts and the sbytes. Status belongs to slot 6 but is added with the other 1-byte
    // value.
    builder.StartObject(9);
    GS_WORK_FIELD_GUILD_COMPLETE_NFY.AddGuildID(builder, GuildID);
    GS_WORK_FIELD_GUILD_COMPLETE_NFY.AddDisposTime(builder, DisposTime);
    GS_WORK_FIELD_GUILD_COMPLETE_NFY.AddHP(builder, HP);
    GS_WORK_FIELD_GUILD_COMPLETE_NFY.AddKind(builder, Kind);
    GS_WORK_FIELD_GUILD_COMPLETE_NFY.AddCellY(builder, Cell_Y);
    GS_WORK_FIELD_GUILD_COMPLETE_NFY.AddCellX(builder, Cell_X);
    GS_WORK_FIELD_GUILD_COMPLETE_NFY.AddLevel(builder, Level);
    GS_WORK_FIELD_GUILD_COMPLETE_NFY.AddStatus(builder, Status);
    GS_WORK_FIELD_GUILD_COMPLETE_NFY.AddCommandType(builder, CommandType);
    return GS_WORK_FIELD_GUILD_COMPLETE_NFY.EndGS_WORK_FIELD_GUILD_COMPLETE_NFY(builder);
  }

  public static void StartGS_WORK_FIELD_GUILD_COMPLETE_NFY(FlatBufferBuilder builder) { builder.StartObject(9); }
  /// <summary>
  /// A zero value equals the default argument, so it is not written, and readers see the
  /// absent-field 0.
  /// </summary>
  public static void AddCommandType(FlatBufferBuilder builder, sbyte CommandType) { builder.AddSbyte(0, CommandType, 0); }
  public static void AddKind(FlatBufferBuilder builder, int Kind) { builder.AddInt(1, Kind, 0); }
  public static void AddLevel(FlatBufferBuilder builder, short Level) { builder.AddShort(2, Level, 0); }
  public static void AddCellX(FlatBufferBuilder builder, short CellX) { builder.AddShort(3, CellX, 0); }
  public static void AddCellY(FlatBufferBuilder builder, short CellY) { builder.AddShort(4, CellY, 0); }
  public static void AddHP(FlatBufferBuilder builder, int HP) { builder.AddInt(5, HP, 0); }
  public static void AddStatus(FlatBufferBuilder builder, sbyte Status) { builder.AddSbyte(6, Status, 0); }
  public static void AddDisposTime(FlatBufferBuilder builder, long DisposTime) { builder.AddLong(7, DisposTime, 0); }
  public static void AddGuildID(FlatBufferBuilder builder, long GuildID) { builder.AddLong(8, GuildID, 0); }
  public static Offset<GS_WORK_FIELD_GUILD_COMPLETE_NFY> EndGS_WORK_FIELD_GUILD_COMPLETE_NFY(FlatBufferBuilder builder) {
    // This must follow the Start call and the Add calls. The offset it returns is what
    // FinishGS_WORK_FIELD_GUILD_COMPLETE_NFYBuffer takes.
    int o = builder.EndObject();
    return new Offset<GS_WORK_FIELD_GUILD_COMPLETE_NFY>(o);
  }
  /// <summary>
  /// Writes the root offset at the buffer head, which GetRootAsGS_WORK_FIELD_GUILD_COMPLETE_NFY
  /// reads back.
  /// </summary>
  public static void FinishGS_WORK_FIELD_GUILD_COMPLETE_NFYBuffer(FlatBufferBuilder builder, Offset<GS_WORK_FIELD_GUILD_COMPLETE_NFY> offset) { builder.Finish(offset.Value); }
};


}
