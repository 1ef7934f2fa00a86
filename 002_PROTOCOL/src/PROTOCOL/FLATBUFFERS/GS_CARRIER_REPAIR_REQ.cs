/*
 * Encodes and decodes a FlatBuffers table of seven scalar slots: a carrier id, repair and max
 * repair values, and food, iron, oil and silver amounts. It holds the same repair and resource
 * fields as GS_CARRIER_REPAIR_ACK but has no result or user id, so every slot number here is two
 * lower than in that table. For example, CarrierID is slot 0 here and slot 2 there.
 */
namespace PROTOCOL.FLATBUFFERS
{
using FlatBuffers;

public sealed class GS_CARRIER_REPAIR_REQ : Table {
  public static GS_CARRIER_REPAIR_REQ GetRootAsGS_CARRIER_REPAIR_REQ(ByteBuffer _bb) { return GetRootAsGS_CARRIER_REPAIR_REQ(_bb, new GS_CARRIER_REPAIR_REQ()); }
  public static GS_CARRIER_REPAIR_REQ GetRootAsGS_CARRIER_REPAIR_REQ(ByteBuffer _bb, GS_CARRIER_REPAIR_REQ obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_CARRIER_REPAIR_REQ __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  /// <summary>
  /// Slot 0 sits at vtable offset 4. An id of 0 reads the same whether it was sent as 0 or left
  /// out.
  /// </summary>
  public long CarrierID { get { int o = __offset(4); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public int RepairValue { get { int o = __offset(6); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int MaxRepairValue { get { int o = __offset(8); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  /// <summary>
  /// The resource fields are 64-bit, so amounts beyond the int range survive the round trip.
  /// RepairValue and MaxRepairValue are only 32-bit.
  /// </summary>
  public long Food { get { int o = __offset(10); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public long Iron { get { int o = __offset(12); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public long Oil { get { int o = __offset(14); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public long Silver { get { int o = __offset(16); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }

  public static Offset<GS_CARRIER_REPAIR_REQ> CreateGS_CARRIER_REPAIR_REQ(FlatBufferBuilder builder,
      long CarrierID = 0,
      int RepairValue = 0,
      int MaxRepairValue = 0,
      long Food = 0,
      long Iron = 0,
      long Oil = 0,
      long Silver = 0) {
    // Seven must equal the highest slot index used, 6, plus one, because the Add calls below write
    // into slots 0 to 6.
    builder.StartObject(7);
    // The 8-byte fields go first and the two ints last, which keeps alignment padding down. The
    // call order does not change which slot each value lands in.
    GS_CARRIER_REPAIR_REQ.AddSilver(builder, Silver);
    GS_CARRIER_REPAIR_REQ.AddOil(builder, Oil);
    GS_CARRIER_REPAIR_REQ.AddIron(builder, Iron);
    GS_CARRIER_REPAIR_REQ.AddFood(builder, Food);
    GS_CARRIER_REPAIR_REQ.AddCarrierID(builder, CarrierID);
    GS_CARRIER_REPAIR_REQ.AddMaxRepairValue(builder, MaxRepairValue);
    GS_CARRIER_REPAIR_REQ.AddRepairValue(builder, RepairValue);
    return GS_CARRIER_REPAIR_REQ.EndGS_CARRIER_REPAIR_REQ(builder);
  }

  public static void StartGS_CARRIER_REPAIR_REQ(FlatBufferBuilder builder) { builder.StartObject(7); }
  public static void AddCarrierID(FlatBufferBuilder builder, long CarrierID) { builder.AddLong(0, CarrierID, 0); }
  public static void AddRepairValue(FlatBufferBuilder builder, int RepairValue) { builder.AddInt(1, RepairValue, 0); }
  public static void AddMaxRepairValue(FlatBufferBuilder builder, int MaxRepairValue) { builder.AddInt(2, MaxRepairValue, 0); }
  public static void AddFood(FlatBufferBuilder builder, long Food) { builder.AddLong(3, Food, 0); }
  public static void AddIron(FlatBufferBuilder builder, long Iron) { builder.AddLong(4, Iron, 0); }
  public static void AddOil(FlatBufferBuilder builder, long Oil) { builder.AddLong(5, Oil, 0); }
  public static void AddSilver(FlatBufferBuilder builder, long Silver) { builder.AddLong(6, Silver, 0); }
  public static Offset<GS_CARRIER_REPAIR_REQ> EndGS_CARRIER_REPAIR_REQ(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_CARRIER_REPAIR_REQ>(o);
  }
  /// <summary>
  /// Writes the root offset that GetRootAsGS_CARRIER_REPAIR_REQ reads back. Call it once, after
  /// EndGS_CARRIER_REPAIR_REQ.
  /// </summary>
  public static void FinishGS_CARRIER_REPAIR_REQBuffer(FlatBufferBuilder builder, Offset<GS_CARRIER_REPAIR_REQ> offset) { builder.Finish(offset.Value); }
};


}
