// automatically generated, do not modify

namespace PROTOCOL.FLATBUFFERS
{
using FlatBuffers;

/// <summary>
/// Eight-slot table of scalars only: longs at slots 0, 6 and 7, a signed byte at slot 1, shorts at
/// slots 2 and 3, and ints at slots 4 and 5. Every getter returns 0 when its slot is missing.
/// </summary>
public sealed class GUILD_WORK : Table {
  public static GUILD_WORK GetRootAsGUILD_WORK(ByteBuffer _bb) { return GetRootAsGUILD_WORK(_bb, new GUILD_WORK()); }
  /// <summary>
  /// Reads the 4-byte root offset at the buffer's Position. For example, with a root offset of 12
  /// and Position 0, the table starts at byte 12.
  /// </summary>
  public static GUILD_WORK GetRootAsGUILD_WORK(ByteBuffer _bb, GUILD_WORK obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GUILD_WORK __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public long GuildID { get { int o = __offset(4); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public sbyte CommandType { get { int o = __offset(6); return o != 0 ? bb.GetSbyte(o + bb_pos) : (sbyte)0; } }
  /// <summary>
  /// Slot 2 sits at vtable offset 8; like CellY at offset 10, it is read as a signed 16-bit value.
  /// </summary>
  public short CellX { get { int o = __offset(8); return o != 0 ? bb.GetShort(o + bb_pos) : (short)0; } }
  public short CellY { get { int o = __offset(10); return o != 0 ? bb.GetShort(o + bb_pos) : (short)0; } }
  public int Kind { get { int o = __offset(12); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int Level { get { int o = __offset(14); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public long StartTime { get { int o = __offset(16); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public long CompleteTime { get { int o = __offset(18); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }

  /// <summary>
  /// Adds the three longs first, then the two ints, the two shorts and the signed byte, so fields
  /// are packed from widest to narrowest. Because 0 is the default for every field, zero-valued
  /// arguments add nothing to the table and read back as 0.
  /// </summary>
  public static Offset<GUILD_WORK> CreateGUILD_WORK(FlatBufferBuilder builder,
      long GuildID = 0,
      sbyte CommandType = 0,
      short CellX = 0,
      short CellY = 0,
      int Kind = 0,
      int Level = 0,
      long StartTime = 0,
      long CompleteTime = 0) {
    builder.StartObject(8);
    GUILD_WORK.AddCompleteTime(builder, CompleteTime);
    GUILD_WORK.AddStartTime(builder, StartTime);
    GUILD_WORK.AddGuildID(builder, GuildID);
    GUILD_WORK.AddLevel(builder, Level);
    GUILD_WORK.AddKind(builder, Kind);
    GUILD_WORK.AddCellY(builder, CellY);
    GUILD_WORK.AddCellX(builder, CellX);
    GUILD_WORK.AddCommandType(builder, CommandType);
    return GUILD_WORK.EndGUILD_WORK(builder);
  }

  /// <summary>
  /// Opens a table with room for eight slots, 0 through 7; follow it with Add calls and then
  /// EndGUILD_WORK.
  /// </summary>
  public static void StartGUILD_WORK(FlatBufferBuilder builder) { builder.StartObject(8); }
  public static void AddGuildID(FlatBufferBuilder builder, long GuildID) { builder.AddLong(0, GuildID, 0); }
  public static void AddCommandType(FlatBufferBuilder builder, sbyte CommandType) { builder.AddSbyte(1, CommandType, 0); }
  public static void AddCellX(FlatBufferBuilder builder, short CellX) { builder.AddShort(2, CellX, 0); }
  public static void AddCellY(FlatBufferBuilder builder, short CellY) { builder.AddShort(3, CellY, 0); }
  public static void AddKind(FlatBufferBuilder builder, int Kind) { builder.AddInt(4, Kind, 0); }
  public static void AddLevel(FlatBufferBuilder builder, int Level) { builder.AddInt(5, Level, 0); }
  public static void AddStartTime(FlatBufferBuilder builder, long StartTime) { builder.AddLong(6, StartTime, 0); }
  public static void AddCompleteTime(FlatBufferBuilder builder, long CompleteTime) { builder.AddLong(7, CompleteTime, 0); }
  /// <summary>
  /// Closes the table and returns its offset, which a parent table or the builder's finish step can
  /// then reference.
  /// </summary>
  public static Offset<GUILD_WORK> EndGUILD_WORK(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GUILD_WORK>(o);
  }
};


}
