/*
 * Reads and writes a nine-slot FlatBuffers request table for a guild command: a command type, a
 * kind and level, a target cell and four generic long values. Receivers call
 * GetRootAsGS_FIELD_GUILD_COMMAND_REQ on the buffer and read properties on demand. Senders use
 * Create, or Start, Add and End followed by Finish. The slot numbers here differ from those in
 * GS_FIELD_GUILD_COMMAND_ACK (Kind is slot 1 here but slot 5 there), so one table cannot be read
 * as the other even where property names match.
 */
using FlatBuffers;

namespace PROTOCOL.FLATBUFFERS
{
public sealed class GS_FIELD_GUILD_COMMAND_REQ : Table {
  public GS_FIELD_GUILD_COMMAND_REQ() : base()
  {
  }
  public static GS_FIELD_GUILD_COMMAND_REQ GetRootAsGS_FIELD_GUILD_COMMAND_REQ(ByteBuffer _bb) { return GetRootAsGS_FIELD_GUILD_COMMAND_REQ(_bb, new GS_FIELD_GUILD_COMMAND_REQ()); }
  public static GS_FIELD_GUILD_COMMAND_REQ GetRootAsGS_FIELD_GUILD_COMMAND_REQ(ByteBuffer _bb, GS_FIELD_GUILD_COMMAND_REQ obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_FIELD_GUILD_COMMAND_REQ __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  /// <summary>
  /// Vtable offset 4 is slot 0, the slot that AddCommandType writes. The value reads as 0 when
  /// absent.
  /// </summary>
  public sbyte CommandType { get { int o = __offset(4); return o != 0 ? bb.GetSbyte(o + bb_pos) : (sbyte)0; } }
  public int Kind { get { int o = __offset(6); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public short Level { get { int o = __offset(8); return o != 0 ? bb.GetShort(o + bb_pos) : (short)0; } }
  public short CellX { get { int o = __offset(10); return o != 0 ? bb.GetShort(o + bb_pos) : (short)0; } }
  public short CellY { get { int o = __offset(12); return o != 0 ? bb.GetShort(o + bb_pos) : (short)0; } }
  /// <summary>
  /// (14 - 4) / 2 = 5, so Value1 reads slot 5, which matches AddValue1. Value2 to Value4 follow in
  /// steps of 2 bytes.
  /// </summary>
  public long Value1 { get { int o = __offset(14); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public long Value2 { get { int o = __offset(16); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public long Value3 { get { int o = __offset(18); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public long Value4 { get { int o = __offset(20); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }

  /// <summary>
  /// The arguments Cell_X and Cell_Y fill the slots read back as CellX and CellY. Every argument
  /// defaults to 0, which the builder does not store, so a call with no arguments produces a table
  /// with no stored fields that reads back as all zeros.
  /// </summary>
  public static Offset<PROTOCOL.FLATBUFFERS.GS_FIELD_GUILD_COMMAND_REQ> CreateGS_FIELD_GUILD_COMMAND_REQ(FlatBufferBuilder builder,
      sbyte CommandType = 0,
      int Kind = 0,
      short Level = 0,
      short Cell_X = 0,
      short Cell_Y = 0,
      long Value1 = 0,
      long Value2 = 0,
      long Value3 = 0,
      long Value4 = 0) {
    // The count 9 covers slots 0 to 8. The Add calls that follow run widest to narrowest, four
    // longs, then Kind, the three shorts and the sbyte, to limit alignment padding.
    builder.StartObject(9);
    GS_FIELD_GUILD_COMMAND_REQ.AddValue4(builder, Value4);
    GS_FIELD_GUILD_COMMAND_REQ.AddValue3(builder, Value3);
    GS_FIELD_GUILD_COMMAND_REQ.AddValue2(builder, Value2);
    GS_FIELD_GUILD_COMMAND_REQ.AddValue1(builder, Value1);
    GS_FIELD_GUILD_COMMAND_REQ.AddKind(builder, Kind);
    GS_FIELD_GUILD_COMMAND_REQ.AddCellY(builder, Cell_Y);
    GS_FIELD_GUILD_COMMAND_REQ.AddCellX(builder, Cell_X);
    GS_FIELD_GUILD_COMMAND_REQ.AddLevel(builder, Level);
    GS_FIELD_GUILD_COMMAND_REQ.AddCommandType(builder, CommandType);
    return GS_FIELD_GUILD_COMMAND_REQ.EndGS_FIELD_GUILD_COMMAND_REQ(builder);
  }

  /// <summary>
  /// For manual building, call this, then Add calls in any order, then End. Nothing else may be
  /// built in between. FinishGS_FIELD_GUILD_COMMAND_REQBuffer then makes this table the buffer
  /// root.
  /// </summary>
  public static void StartGS_FIELD_GUILD_COMMAND_REQ(FlatBufferBuilder builder) { builder.StartObject(9); }
  public static void AddCommandType(FlatBufferBuilder builder, sbyte CommandType) { builder.AddSbyte(0, CommandType, 0); }
  public static void AddKind(FlatBufferBuilder builder, int Kind) { builder.AddInt(1, Kind, 0); }
  public static void AddLevel(FlatBufferBuilder builder, short Level) { builder.AddShort(2, Level, 0); }
  public static void AddCellX(FlatBufferBuilder builder, short CellX) { builder.AddShort(3, CellX, 0); }
  public static void AddCellY(FlatBufferBuilder builder, short CellY) { builder.AddShort(4, CellY, 0); }
  public static void AddValue1(FlatBufferBuilder builder, long Value1) { builder.AddLong(5, Value1, 0); }
  public static void AddValue2(FlatBufferBuilder builder, long Value2) { builder.AddLong(6, Value2, 0); }
  public static void AddValue3(FlatBufferBuilder builder, long Value3) { builder.AddLong(7, Value3, 0); }
  public static void AddValue4(FlatBufferBuilder builder, long Value4) { builder.AddLong(8, Value4, 0); }
  /// <summary>
  /// Returns the table's offset. This is the value that FinishGS_FIELD_GUILD_COMMAND_REQBuffer
  /// expects.
  /// </summary>
  public static Offset<PROTOCOL.FLATBUFFERS.GS_FIELD_GUILD_COMMAND_REQ> EndGS_FIELD_GUILD_COMMAND_REQ(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<PROTOCOL.FLATBUFFERS.GS_FIELD_GUILD_COMMAND_REQ>(o);
  }
  public static void FinishGS_FIELD_GUILD_COMMAND_REQBuffer(FlatBufferBuilder builder, Offset<PROTOCOL.FLATBUFFERS.GS_FIELD_GUILD_COMMAND_REQ> offset) { builder.Finish(offset.Value); }
};


}
