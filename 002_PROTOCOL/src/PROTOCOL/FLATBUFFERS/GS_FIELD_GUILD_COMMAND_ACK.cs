/*
 * Reads and writes a 16-slot FlatBuffers table that carries a guild command's result code and
 * command type, together with the attributes of one field object, such as its cell, timing and
 * four generic long values. Readers attach with GetRootAs, or through __init when this table sits
 * inside another one, and each property is read from the buffer only when it is accessed. Writers
 * either call CreateGS_FIELD_GUILD_COMMAND_ACK, or call Start, any subset of the Add methods and
 * End. They call Finish only if this table is the root of the buffer.
 */
using FlatBuffers;

namespace PROTOCOL.FLATBUFFERS
{
public sealed class GS_FIELD_GUILD_COMMAND_ACK : Table {
  public GS_FIELD_GUILD_COMMAND_ACK() : base()
  {
  }
  public static GS_FIELD_GUILD_COMMAND_ACK GetRootAsGS_FIELD_GUILD_COMMAND_ACK(ByteBuffer _bb) { return GetRootAsGS_FIELD_GUILD_COMMAND_ACK(_bb, new GS_FIELD_GUILD_COMMAND_ACK()); }
  /// <summary>
  /// Passing an existing obj re-points that instance at the buffer, so no new accessor is
  /// allocated.
  /// </summary>
  public static GS_FIELD_GUILD_COMMAND_ACK GetRootAsGS_FIELD_GUILD_COMMAND_ACK(ByteBuffer _bb, GS_FIELD_GUILD_COMMAND_ACK obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  /// <summary>
  /// GS_FIELD_GUILD_COMMAND_NFY.GetData also calls this to attach to a nested table. In that case
  /// _i must already be the table start, not a root offset.
  /// </summary>
  public GS_FIELD_GUILD_COMMAND_ACK __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  /// <summary>
  /// Every getter maps its vtable offset to a slot as (offset - 4) / 2. For Result, 4 gives slot 0,
  /// which matches AddResult. A field that is absent, or that was written as 0 while defaults are
  /// not forced, reads as 0.
  /// </summary>
  public int Result { get { int o = __offset(4); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public sbyte CommandType { get { int o = __offset(6); return o != 0 ? bb.GetSbyte(o + bb_pos) : (sbyte)0; } }
  public long FieldObjectID { get { int o = __offset(8); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  /// <summary>
  /// (10 - 4) / 2 = 3, so this reads slot 3, the slot AddCellX writes. The Create argument Cell_X
  /// ends up here.
  /// </summary>
  public short CellX { get { int o = __offset(10); return o != 0 ? bb.GetShort(o + bb_pos) : (short)0; } }
  public short CellY { get { int o = __offset(12); return o != 0 ? bb.GetShort(o + bb_pos) : (short)0; } }
  public int Kind { get { int o = __offset(14); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public short Level { get { int o = __offset(16); return o != 0 ? bb.GetShort(o + bb_pos) : (short)0; } }
  public int Durability { get { int o = __offset(18); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public sbyte Status { get { int o = __offset(20); return o != 0 ? bb.GetSbyte(o + bb_pos) : (sbyte)0; } }
  public long StartTime { get { int o = __offset(22); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public long CompleteTime { get { int o = __offset(24); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public int AssetIndex { get { int o = __offset(26); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public long Value1 { get { int o = __offset(28); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public long Value2 { get { int o = __offset(30); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public long Value3 { get { int o = __offset(32); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public long Value4 { get { int o = __offset(34); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }

  /// <summary>
  /// Every argument defaults to 0, and the builder skips a value equal to its default. So any
  /// argument that is left out takes no space in the buffer and reads back as 0.
  /// </summary>
  public static Offset<PROTOCOL.FLATBUFFERS.GS_FIELD_GUILD_COMMAND_ACK> CreateGS_FIELD_GUILD_COMMAND_ACK(FlatBufferBuilder builder,
      int Result = 0,
      sbyte CommandType = 0,
      long FieldObjectID = 0,
      short Cell_X = 0,
      short Cell_Y = 0,
      int Kind = 0,
      short Level = 0,
      int Durability = 0,
      sbyte Status = 0,
      long StartTime = 0,
      long CompleteTime = 0,
      int AssetIndex = 0,
      long Value1 = 0,
      long Value2 = 0,
      long Value3 = 0,
      long Value4 = 0) {
    // The count 16 must cover slot indices 0 to 15, because each Add call indexes the vtable under
    // construction by its slot number.
    builder.StartObject(16);
    // Fields are added from widest to narrowest: the eight longs, then the four ints, the three
    // shorts and the two sbytes. This keeps alignment padding low. Slot numbers, not the call
    // order, decide where readers find each value.
    GS_FIELD_GUILD_COMMAND_ACK.AddValue4(builder, Value4);
    GS_FIELD_GUILD_COMMAND_ACK.AddValue3(builder, Value3);
    GS_FIELD_GUILD_COMMAND_ACK.AddValue2(builder, Value2);
    GS_FIELD_GUILD_COMMAND_ACK.AddValue1(builder, Value1);
    GS_FIELD_GUILD_COMMAND_ACK.AddCompleteTime(builder, CompleteTime);
    GS_FIELD_GUILD_COMMAND_ACK.AddStartTime(builder, StartTime);
    GS_FIELD_GUILD_COMMAND_ACK.AddFieldObjectID(builder, FieldObjectID);
    GS_FIELD_GUILD_COMMAND_ACK.AddAssetIndex(builder, AssetIndex);
    GS_FIELD_GUILD_COMMAND_ACK.AddDurability(builder, Durability);
    GS_FIELD_GUILD_COMMAND_ACK.AddKind(builder, Kind);
    GS_FIELD_GUILD_COMMAND_ACK.AddResult(builder, Result);
    GS_FIELD_GUILD_COMMAND_ACK.AddLevel(builder, Level);
    GS_FIELD_GUILD_COMMAND_ACK.AddCellY(builder, Cell_Y);
    GS_FIELD_GUILD_COMMAND_ACK.AddCellX(builder, Cell_X);
    GS_FIELD_GUILD_COMMAND_ACK.AddStatus(builder, Status);
    GS_FIELD_GUILD_COMMAND_ACK.AddCommandType(builder, CommandType);
    return GS_FIELD_GUILD_COMMAND_ACK.EndGS_FIELD_GUILD_COMMAND_ACK(builder);
  }

  /// <summary>
  /// For manual building, call this, then the Add calls in any order, then End. Starting another
  /// table, vector or string before End is not allowed, so build those first.
  /// </summary>
  public static void StartGS_FIELD_GUILD_COMMAND_ACK(FlatBufferBuilder builder) { builder.StartObject(16); }
  public static void AddResult(FlatBufferBuilder builder, int Result) { builder.AddInt(0, Result, 0); }
  public static void AddCommandType(FlatBufferBuilder builder, sbyte CommandType) { builder.AddSbyte(1, CommandType, 0); }
  public static void AddFieldObjectID(FlatBufferBuilder builder, long FieldObjectID) { builder.AddLong(2, FieldObjectID, 0); }
  public static void AddCellX(FlatBufferBuilder builder, short CellX) { builder.AddShort(3, CellX, 0); }
  public static void AddCellY(FlatBufferBuilder builder, short CellY) { builder.AddShort(4, CellY, 0); }
  public static void AddKind(FlatBufferBuilder builder, int Kind) { builder.AddInt(5, Kind, 0); }
  public static void AddLevel(FlatBufferBuilder builder, short Level) { builder.AddShort(6, Level, 0); }
  public static void AddDurability(FlatBufferBuilder builder, int Durability) { builder.AddInt(7, Durability, 0); }
  public static void AddStatus(FlatBufferBuilder builder, sbyte Status) { builder.AddSbyte(8, Status, 0); }
  public static void AddStartTime(FlatBufferBuilder builder, long StartTime) { builder.AddLong(9, StartTime, 0); }
  public static void AddCompleteTime(FlatBufferBuilder builder, long CompleteTime) { builder.AddLong(10, CompleteTime, 0); }
  public static void AddAssetIndex(FlatBufferBuilder builder, int AssetIndex) { builder.AddInt(11, AssetIndex, 0); }
  public static void AddValue1(FlatBufferBuilder builder, long Value1) { builder.AddLong(12, Value1, 0); }
  public static void AddValue2(FlatBufferBuilder builder, long Value2) { builder.AddLong(13, Value2, 0); }
  public static void AddValue3(FlatBufferBuilder builder, long Value3) { builder.AddLong(14, Value3, 0); }
  public static void AddValue4(FlatBufferBuilder builder, long Value4) { builder.AddLong(15, Value4, 0); }
  /// <summary>
  /// EndObject writes the vtable, reusing an identical one that was written earlier, and returns
  /// the table's offset. Pass that offset to a parent's Add method or to Finish.
  /// </summary>
  public static Offset<PROTOCOL.FLATBUFFERS.GS_FIELD_GUILD_COMMAND_ACK> EndGS_FIELD_GUILD_COMMAND_ACK(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<PROTOCOL.FLATBUFFERS.GS_FIELD_GUILD_COMMAND_ACK>(o);
  }
  /// <summary>
  /// Writes the root offset that GetRootAs reads back at Position. Call it once, after End, and
  /// only on the outermost table.
  /// </summary>
  public static void FinishGS_FIELD_GUILD_COMMAND_ACKBuffer(FlatBufferBuilder builder, Offset<PROTOCOL.FLATBUFFERS.GS_FIELD_GUILD_COMMAND_ACK> offset) { builder.Finish(offset.Value); }
};


}
