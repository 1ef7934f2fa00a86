/*
 * Reads and builds a ship sale request with a long ShipID, an int ShipKind and a short Posindex in
 * slots 0 to 2. A field left at 0 when building is not stored and reads back as 0, so 0 cannot be
 * told apart from absent.
 */
namespace PROTOCOL.FLATBUFFERS
{
using FlatBuffers = global::FlatBuffers;

public sealed class GS_SHIP_SELL_REQ : FlatBuffers.Table {
  public GS_SHIP_SELL_REQ() { }
  public static GS_SHIP_SELL_REQ GetRootAsGS_SHIP_SELL_REQ(FlatBuffers.ByteBuffer _bb) { return GetRootAsGS_SHIP_SELL_REQ(_bb, new GS_SHIP_SELL_REQ()); }
  public static GS_SHIP_SELL_REQ GetRootAsGS_SHIP_SELL_REQ(FlatBuffers.ByteBuffer _bb, GS_SHIP_SELL_REQ obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_SHIP_SELL_REQ __init(int _i, FlatBuffers.ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public long ShipID { get { int o = __offset(4); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public int ShipKind { get { int o = __offset(6); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  /// <summary>
  /// GetShort reads two bytes, so Posindex ranges from -32768 to 32767.
  /// </summary>
  public short Posindex { get { int o = __offset(8); return o != 0 ? bb.GetShort(o + bb_pos) : (short)0; } }

  public static FlatBuffers.Offset<GS_SHIP_SELL_REQ> CreateGS_SHIP_SELL_REQ(FlatBuffers.FlatBufferBuilder builder,
      long ShipID = 0,
      int ShipKind = 0,
      short Posindex = 0) {
    // Fields are added from eight bytes down to two, which keeps alignment padding small; each Add
    // carries its own slot number.
    builder.StartObject(3);
    GS_SHIP_SELL_REQ.AddShipID(builder, ShipID);
    GS_SHIP_SELL_REQ.AddShipKind(builder, ShipKind);
    GS_SHIP_SELL_REQ.AddPosindex(builder, Posindex);
    return GS_SHIP_SELL_REQ.EndGS_SHIP_SELL_REQ(builder);
  }

  public static void StartGS_SHIP_SELL_REQ(FlatBuffers.FlatBufferBuilder builder) { builder.StartObject(3); }
  public static void AddShipID(FlatBuffers.FlatBufferBuilder builder, long ShipID) { builder.AddLong(0, ShipID, 0); }
  public static void AddShipKind(FlatBuffers.FlatBufferBuilder builder, int ShipKind) { builder.AddInt(1, ShipKind, 0); }
  public static void AddPosindex(FlatBuffers.FlatBufferBuilder builder, short Posindex) { builder.AddShort(2, Posindex, 0); }
  public static FlatBuffers.Offset<GS_SHIP_SELL_REQ> EndGS_SHIP_SELL_REQ(FlatBuffers.FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new FlatBuffers.Offset<GS_SHIP_SELL_REQ>(o);
  }
  public static void FinishGS_SHIP_SELL_REQBuffer(FlatBuffers.FlatBufferBuilder builder, FlatBuffers.Offset<GS_SHIP_SELL_REQ> offset) { builder.Finish(offset.Value); }
};


}
