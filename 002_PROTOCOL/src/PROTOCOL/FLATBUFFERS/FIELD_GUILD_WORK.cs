/*
 * Encodes and decodes a fifteen-field FlatBuffers table made only of fixed-width scalars.
 * FIELD_GUILD_WORK is a reusable view: __init or GetRootAsFIELD_GUILD_WORK points it at a table in
 * a ByteBuffer, and every property read looks its field up through the vtable again. Building runs
 * StartFIELD_GUILD_WORK, then the Add helpers in any order, then EndFIELD_GUILD_WORK, whose offset
 * a parent table or the builder's Finish call needs. CreateFIELD_GUILD_WORK does all three steps
 * at once. Reader and writer must agree on field indices, so renumbering a slot breaks data that
 * was already written.
 */
namespace PROTOCOL.FLATBUFFERS
{

using global::FlatBuffers;

public sealed class FIELD_GUILD_WORK : Table {
  public static FIELD_GUILD_WORK GetRootAsFIELD_GUILD_WORK(ByteBuffer _bb) { return GetRootAsFIELD_GUILD_WORK(_bb, new FIELD_GUILD_WORK()); }
  /// <summary>
  /// Passing an existing obj lets a caller reuse one view across many buffers without allocating.
  /// The root offset is read as an int and added to Position.
  /// </summary>
  public static FIELD_GUILD_WORK GetRootAsFIELD_GUILD_WORK(ByteBuffer _bb, FIELD_GUILD_WORK obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  /// <summary>
  /// Sets bb_pos to the table start, and every property resolves its field against it. The view
  /// therefore must not be read before this has run.
  /// </summary>
  public FIELD_GUILD_WORK __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  /// <summary>
  /// Slot 4 is field 0, and each later field adds 2, so Value4 at index 14 sits at slot 4 + 28 =
  /// 32. A field that is absent, or was written as its default, reads as 0.
  /// </summary>
  public sbyte CommandType { get { int o = __offset(4); return o != 0 ? bb.GetSbyte(o + bb_pos) : (sbyte)0; } }
  public long WorkID { get { int o = __offset(6); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public long GuildID { get { int o = __offset(8); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public int BuildKind { get { int o = __offset(10); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public short BuildLevel { get { int o = __offset(12); return o != 0 ? bb.GetShort(o + bb_pos) : (short)0; } }
  public int Durability { get { int o = __offset(14); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  /// <summary>
  /// Status is read as a signed byte, so a stored 0xFF comes back as -1; the same applies to
  /// CommandType.
  /// </summary>
  public sbyte Status { get { int o = __offset(16); return o != 0 ? bb.GetSbyte(o + bb_pos) : (sbyte)0; } }
  public short CellX { get { int o = __offset(18); return o != 0 ? bb.GetShort(o + bb_pos) : (short)0; } }
  public short CellY { get { int o = __offset(20); return o != 0 ? bb.GetShort(o + bb_pos) : (short)0; } }
  public long StartTime { get { int o = __offset(22); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public long CompleteTime { get { int o = __offset(24); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public long Value1 { get { int o = __offset(26); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public long Value2 { get { int o = __offset(28); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public long Value3 { get { int o = __offset(30); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public long Value4 { get { int o = __offset(32); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }

  /// <summary>
  /// The parameters Cell_X and Cell_Y feed the fields CellX and CellY. Callers using named
  /// arguments must spell them with the underscore.
  /// </summary>
  public static Offset<FIELD_GUILD_WORK> CreateFIELD_GUILD_WORK(FlatBufferBuilder builder,
      sbyte CommandType = 0,
      long WorkID = 0,
      long GuildID = 0,
      int BuildKind = 0,
      short BuildLevel = 0,
      int Durability = 0,
      sbyte Status = 0,
      short Cell_X = 0,
      short Cell_Y = 0,
      long StartTime = 0,
      long CompleteTime = 0,
      long Value1 = 0,
      long Value2 = 0,
      long Value3 = 0,
      long Value4 = 0) {
    // The count of 15 must cover the highest field index used, which is 14. The Adds then run from
    // 8-byte longs down to 1-byte sbytes to limit alignment padding.
    builder.StartObject(15);
    FIELD_GUILD_WORK.AddValue4(builder, Value4);
    FIELD_GUILD_WORK.AddValue3(builder, Value3);
    FIELD_GUILD_WORK.AddValue2(builder, Value2);
    FIELD_GUILD_WORK.AddValue1(builder, Value1);
    FIELD_GUILD_WORK.AddCompleteTime(builder, CompleteTime);
    FIELD_GUILD_WORK.AddStartTime(builder, StartTime);
    FIELD_GUILD_WORK.AddGuildID(builder, GuildID);
    FIELD_GUILD_WORK.AddWorkID(builder, WorkID);
    FIELD_GUILD_WORK.AddDurability(builder, Durability);
    FIELD_GUILD_WORK.AddBuildKind(builder, BuildKind);
    FIELD_GUILD_WORK.AddCellY(builder, Cell_Y);
    FIELD_GUILD_WORK.AddCellX(builder, Cell_X);
    FIELD_GUILD_WORK.AddBuildLevel(builder, BuildLevel);
    FIELD_GUILD_WORK.AddStatus(builder, Status);
    FIELD_GUILD_WORK.AddCommandType(builder, CommandType);
    return FIELD_GUILD_WORK.EndFIELD_GUILD_WORK(builder);
  }

  public static void StartFIELD_GUILD_WORK(FlatBufferBuilder builder) { builder.StartObject(15); }
  /// <summary>
  /// Each Add writes nothing when the value equals the default 0, unless the builder forces
  /// defaults. Zeroed fields therefore take no space and still read back as 0.
  /// </summary>
  public static void AddCommandType(FlatBufferBuilder builder, sbyte CommandType) { builder.AddSbyte(0, CommandType, 0); }
  public static void AddWorkID(FlatBufferBuilder builder, long WorkID) { builder.AddLong(1, WorkID, 0); }
  public static void AddGuildID(FlatBufferBuilder builder, long GuildID) { builder.AddLong(2, GuildID, 0); }
  public static void AddBuildKind(FlatBufferBuilder builder, int BuildKind) { builder.AddInt(3, BuildKind, 0); }
  public static void AddBuildLevel(FlatBufferBuilder builder, short BuildLevel) { builder.AddShort(4, BuildLevel, 0); }
  public static void AddDurability(FlatBufferBuilder builder, int Durability) { builder.AddInt(5, Durability, 0); }
  public static void AddStatus(FlatBufferBuilder builder, sbyte Status) { builder.AddSbyte(6, Status, 0); }
  public static void AddCellX(FlatBufferBuilder builder, short CellX) { builder.AddShort(7, CellX, 0); }
  public static void AddCellY(FlatBufferBuilder builder, short CellY) { builder.AddShort(8, CellY, 0); }
  public static void AddStartTime(FlatBufferBuilder builder, long StartTime) { builder.AddLong(9, StartTime, 0); }
  public static void AddCompleteTime(FlatBufferBuilder builder, long CompleteTime) { builder.AddLong(10, CompleteTime, 0); }
  public static void AddValue1(FlatBufferBuilder builder, long Value1) { builder.AddLong(11, Value1, 0); }
  public static void AddValue2(FlatBufferBuilder builder, long Value2) { builder.AddLong(12, Value2, 0); }
  public static void AddValue3(FlatBufferBuilder builder, long Value3) { builder.AddLong(13, Value3, 0); }
  public static void AddValue4(FlatBufferBuilder builder, long Value4) { builder.AddLong(14, Value4, 0); }
  /// <summary>
  /// EndObject writes the vtable, which may be shared with an identical earlier one, and closes the
  /// table. It must follow a matching Start call before another object is started.
  /// </summary>
  public static Offset<FIELD_GUILD_WORK> EndFIELD_GUILD_WORK(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<FIELD_GUILD_WORK>(o);
  }
}


}
