/*
 * Wraps a request table with a long ShipGroupID, start and end cell coordinates stored as shorts,
 * and a long Value. Readers map the buffer with GetRootAs, and each getter reads its slot directly
 * from the bytes, falling back to 0 when the slot is absent. Writers either pass all six values to
 * Create, or call Start, the Add methods in any order, End, and then Finish.
 */
namespace PROTOCOL.FLATBUFFERS
{
using FlatBuffers;

public sealed class GS_FIELD_COMMAND_WITHDRAW_TRADE_REQ : Table {
  public static GS_FIELD_COMMAND_WITHDRAW_TRADE_REQ GetRootAsGS_FIELD_COMMAND_WITHDRAW_TRADE_REQ(ByteBuffer _bb) { return GetRootAsGS_FIELD_COMMAND_WITHDRAW_TRADE_REQ(_bb, new GS_FIELD_COMMAND_WITHDRAW_TRADE_REQ()); }
  public static GS_FIELD_COMMAND_WITHDRAW_TRADE_REQ GetRootAsGS_FIELD_COMMAND_WITHDRAW_TRADE_REQ(ByteBuffer _bb, GS_FIELD_COMMAND_WITHDRAW_TRADE_REQ obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_FIELD_COMMAND_WITHDRAW_TRADE_REQ __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  /// <summary>
  /// Slots map to vtable offsets as 4 + 2 × slot. ShipGroupID in slot 0 is at 4, StartCellX in slot
  /// 1 is at 6, and so on through Value in slot 5 at 14.
  /// </summary>
  public long ShipGroupID { get { int o = __offset(4); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public short StartCellX { get { int o = __offset(6); return o != 0 ? bb.GetShort(o + bb_pos) : (short)0; } }
  public short StartCellY { get { int o = __offset(8); return o != 0 ? bb.GetShort(o + bb_pos) : (short)0; } }
  public short EndCellX { get { int o = __offset(10); return o != 0 ? bb.GetShort(o + bb_pos) : (short)0; } }
  public short EndCellY { get { int o = __offset(12); return o != 0 ? bb.GetShort(o + bb_pos) : (short)0; } }
  public long Value { get { int o = __offset(14); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }

  public static Offset<GS_FIELD_COMMAND_WITHDRAW_TRADE_REQ> CreateGS_FIELD_COMMAND_WITHDRAW_TRADE_REQ(FlatBufferBuilder builder,
      long ShipGroupID = 0,
      short StartCellX = 0,
      short StartCellY = 0,
      short EndCellX = 0,
      short EndCellY = 0,
      long Value = 0) {
    // The two longs are added before the four shorts so the builder inserts less alignment
    // padding. The slot number inside each Add method, not this call order, decides where each
    // value is read from.
    builder.StartObject(6);
    GS_FIELD_COMMAND_WITHDRAW_TRADE_REQ.AddValue(builder, Value);
    GS_FIELD_COMMAND_WITHDRAW_TRADE_REQ.AddShipGroupID(builder, ShipGroupID);
    GS_FIELD_COMMAND_WITHDRAW_TRADE_REQ.AddEndCellY(builder, EndCellY);
    GS_FIELD_COMMAND_WITHDRAW_TRADE_REQ.AddEndCellX(builder, EndCellX);
    GS_FIELD_COMMAND_WITHDRAW_TRADE_REQ.AddStartCellY(builder, StartCellY);
    GS_FIELD_COMMAND_WITHDRAW_TRADE_REQ.AddStartCellX(builder, StartCellX);
    return GS_FIELD_COMMAND_WITHDRAW_TRADE_REQ.EndGS_FIELD_COMMAND_WITHDRAW_TRADE_REQ(builder);
  }

  public static void StartGS_FIELD_COMMAND_WITHDRAW_TRADE_REQ(FlatBufferBuilder builder) { builder.StartObject(6); }
  public static void AddShipGroupID(FlatBufferBuilder builder, long ShipGroupID) { builder.AddLong(0, ShipGroupID, 0); }
  public static void AddStartCellX(FlatBufferBuilder builder, short StartCellX) { builder.AddShort(1, StartCellX, 0); }
  public static void AddStartCellY(FlatBufferBuilder builder, short StartCellY) { builder.AddShort(2, StartCellY, 0); }
  public static void AddEndCellX(FlatBufferBuilder builder, short EndCellX) { builder.AddShort(3, EndCellX, 0); }
  public static void AddEndCellY(FlatBufferBuilder builder, short EndCellY) { builder.AddShort(4, EndCellY, 0); }
  /// <summary>
  /// A Value of 0 is skipped like every other default here. So a request made entirely of zeros
  /// yields a table with no stored fields that still reads back as all zeros.
  /// </summary>
  public static void AddValue(FlatBufferBuilder builder, long Value) { builder.AddLong(5, Value, 0); }
  public static Offset<GS_FIELD_COMMAND_WITHDRAW_TRADE_REQ> EndGS_FIELD_COMMAND_WITHDRAW_TRADE_REQ(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_FIELD_COMMAND_WITHDRAW_TRADE_REQ>(o);
  }
  public static void FinishGS_FIELD_COMMAND_WITHDRAW_TRADE_REQBuffer(FlatBufferBuilder builder, Offset<GS_FIELD_COMMAND_WITHDRAW_TRADE_REQ> offset) { builder.Finish(offset.Value); }
}

}
