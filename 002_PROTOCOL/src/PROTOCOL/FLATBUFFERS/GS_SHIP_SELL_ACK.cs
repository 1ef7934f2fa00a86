/*
 * Reads and builds the reply to a ship sale. It holds a Result code, a ship ID, four long amounts
 * named Food, Iron, Oil and Silver, a vector of UNIT tables and an int IsCaveShip. Readers walk
 * the units by index with GetUnit, bounded by UnitLength. Writers must first build every UNIT
 * table, then the vector with CreateUnitVector, and only then start this table.
 */
namespace PROTOCOL.FLATBUFFERS
{
using FlatBuffers = global::FlatBuffers;

public sealed class GS_SHIP_SELL_ACK : FlatBuffers.Table {
  public GS_SHIP_SELL_ACK() { }
  public static GS_SHIP_SELL_ACK GetRootAsGS_SHIP_SELL_ACK(FlatBuffers.ByteBuffer _bb) { return GetRootAsGS_SHIP_SELL_ACK(_bb, new GS_SHIP_SELL_ACK()); }
  public static GS_SHIP_SELL_ACK GetRootAsGS_SHIP_SELL_ACK(FlatBuffers.ByteBuffer _bb, GS_SHIP_SELL_ACK obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_SHIP_SELL_ACK __init(int _i, FlatBuffers.ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public int Result { get { int o = __offset(4); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public long ShipID { get { int o = __offset(6); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public long Food { get { int o = __offset(8); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public long Iron { get { int o = __offset(10); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public long Oil { get { int o = __offset(12); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public long Silver { get { int o = __offset(14); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public UNIT GetUnit(int j) { return GetUnit(new UNIT(), j); }
  /// <summary>
  /// __vector gives the start of the vector's elements, each a four-byte offset, so element j sits
  /// at j*4, for example j=2 at byte 8, and __indirect follows it to the UNIT table. The index is
  /// not range-checked here, so keep j below UnitLength; an absent vector returns null.
  /// </summary>
  public UNIT GetUnit(UNIT obj, int j) { int o = __offset(16); return o != 0 ? obj.__init(__indirect(__vector(o) + j * 4), bb) : null; }
  /// <summary>
  /// Returns 0 when the vector was not written, so a loop from 0 to UnitLength-1 runs no times.
  /// </summary>
  public int UnitLength { get { int o = __offset(16); return o != 0 ? __vector_len(o) : 0; } }
  public int IsCaveShip { get { int o = __offset(18); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }

  public static FlatBuffers.Offset<GS_SHIP_SELL_ACK> CreateGS_SHIP_SELL_ACK(FlatBuffers.FlatBufferBuilder builder,
      int Result = 0,
      long ShipID = 0,
      long Food = 0,
      long Iron = 0,
      long Oil = 0,
      long Silver = 0,
      FlatBuffers.VectorOffset UnitOffset = default(FlatBuffers.VectorOffset),
      int IsCaveShip = 0) {
    // The five longs go first, then the four-byte IsCaveShip, vector offset and Result; the slot
    // index in each Add, not this order, decides where readers find a field.
    builder.StartObject(8);
    GS_SHIP_SELL_ACK.AddSilver(builder, Silver);
    GS_SHIP_SELL_ACK.AddOil(builder, Oil);
    GS_SHIP_SELL_ACK.AddIron(builder, Iron);
    GS_SHIP_SELL_ACK.AddFood(builder, Food);
    GS_SHIP_SELL_ACK.AddShipID(builder, ShipID);
    GS_SHIP_SELL_ACK.AddIsCaveShip(builder, IsCaveShip);
    GS_SHIP_SELL_ACK.AddUnit(builder, UnitOffset);
    GS_SHIP_SELL_ACK.AddResult(builder, Result);
    return GS_SHIP_SELL_ACK.EndGS_SHIP_SELL_ACK(builder);
  }

  public static void StartGS_SHIP_SELL_ACK(FlatBuffers.FlatBufferBuilder builder) { builder.StartObject(8); }
  public static void AddResult(FlatBuffers.FlatBufferBuilder builder, int Result) { builder.AddInt(0, Result, 0); }
  public static void AddShipID(FlatBuffers.FlatBufferBuilder builder, long ShipID) { builder.AddLong(1, ShipID, 0); }
  public static void AddFood(FlatBuffers.FlatBufferBuilder builder, long Food) { builder.AddLong(2, Food, 0); }
  public static void AddIron(FlatBuffers.FlatBufferBuilder builder, long Iron) { builder.AddLong(3, Iron, 0); }
  public static void AddOil(FlatBuffers.FlatBufferBuilder builder, long Oil) { builder.AddLong(4, Oil, 0); }
  public static void AddSilver(FlatBuffers.FlatBufferBuilder builder, long Silver) { builder.AddLong(5, Silver, 0); }
  public static void AddUnit(FlatBuffers.FlatBufferBuilder builder, FlatBuffers.VectorOffset UnitOffset) { builder.AddOffset(6, UnitOffset.Value, 0); }
  /// <summary>
  /// The builder writes back to front, so offsets are added from the last element down, which
  /// leaves data[0] at index 0 for GetUnit. StartVector takes element size 4, count and alignment
  /// 4; an empty array gives a vector of length 0.
  /// </summary>
  public static FlatBuffers.VectorOffset CreateUnitVector(FlatBuffers.FlatBufferBuilder builder, FlatBuffers.Offset<UNIT>[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddOffset(data[i].Value); return builder.EndVector(); }
  /// <summary>
  /// For manual building: the caller then adds each UNIT offset in reverse order, calls
  /// builder.EndVector itself and passes the result to AddUnit.
  /// </summary>
  public static void StartUnitVector(FlatBuffers.FlatBufferBuilder builder, int numElems) { builder.StartVector(4, numElems, 4); }
  public static void AddIsCaveShip(FlatBuffers.FlatBufferBuilder builder, int IsCaveShip) { builder.AddInt(7, IsCaveShip, 0); }
  public static FlatBuffers.Offset<GS_SHIP_SELL_ACK> EndGS_SHIP_SELL_ACK(FlatBuffers.FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new FlatBuffers.Offset<GS_SHIP_SELL_ACK>(o);
  }
  public static void FinishGS_SHIP_SELL_ACKBuffer(FlatBuffers.FlatBufferBuilder builder, FlatBuffers.Offset<GS_SHIP_SELL_ACK> offset) { builder.Finish(offset.Value); }
};


}
