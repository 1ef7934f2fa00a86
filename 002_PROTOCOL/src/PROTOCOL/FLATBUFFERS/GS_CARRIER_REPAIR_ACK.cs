/*
 * Encodes and decodes a FlatBuffers table of nine scalar slots: a result code, user and carrier
 * ids, repair and max repair values, and four resource amounts. Reading goes through
 * GetRootAsGS_CARRIER_REPAIR_ACK and then the properties, each of which looks up its slot in the
 * vtable. Writing goes through Start, the Add calls, End and then Finish, or through
 * CreateGS_CARRIER_REPAIR_ACK, which sets all nine slots in one call.
 */
namespace PROTOCOL.FLATBUFFERS
{
using FlatBuffers;

public sealed class GS_CARRIER_REPAIR_ACK : Table {
  public static GS_CARRIER_REPAIR_ACK GetRootAsGS_CARRIER_REPAIR_ACK(ByteBuffer _bb) { return GetRootAsGS_CARRIER_REPAIR_ACK(_bb, new GS_CARRIER_REPAIR_ACK()); }
  /// <summary>
  /// This overload lets a caller reuse one instance across messages instead of allocating a new
  /// one, since __init only repoints it at the new buffer and position.
  /// </summary>
  public static GS_CARRIER_REPAIR_ACK GetRootAsGS_CARRIER_REPAIR_ACK(ByteBuffer _bb, GS_CARRIER_REPAIR_ACK obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_CARRIER_REPAIR_ACK __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  /// <summary>
  /// Slot k is read at vtable offset 4 + 2k, so Result is slot 0 at offset 4 and Silver is slot 8
  /// at offset 20. These offsets must match the slot numbers passed by the Add methods below.
  /// </summary>
  public int Result { get { int o = __offset(4); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public long UserID { get { int o = __offset(6); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public long CarrierID { get { int o = __offset(8); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public int RepairValue { get { int o = __offset(10); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int MaxRepairValue { get { int o = __offset(12); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public long Food { get { int o = __offset(14); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public long Iron { get { int o = __offset(16); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public long Oil { get { int o = __offset(18); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public long Silver { get { int o = __offset(20); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }

  public static Offset<GS_CARRIER_REPAIR_ACK> CreateGS_CARRIER_REPAIR_ACK(FlatBufferBuilder builder,
      int Result = 0,
      long UserID = 0,
      long CarrierID = 0,
      int RepairValue = 0,
      int MaxRepairValue = 0,
      long Food = 0,
      long Iron = 0,
      long Oil = 0,
      long Silver = 0) {
    // Longs are added before ints so that the 8-byte fields sit together and need less alignment
    // padding. The slot number passed in each Add decides where a reader finds the field; the call
    // order does not.
    builder.StartObject(9);
    GS_CARRIER_REPAIR_ACK.AddSilver(builder, Silver);
    GS_CARRIER_REPAIR_ACK.AddOil(builder, Oil);
    GS_CARRIER_REPAIR_ACK.AddIron(builder, Iron);
    GS_CARRIER_REPAIR_ACK.AddFood(builder, Food);
    GS_CARRIER_REPAIR_ACK.AddCarrierID(builder, CarrierID);
    GS_CARRIER_REPAIR_ACK.AddUserID(builder, UserID);
    GS_CARRIER_REPAIR_ACK.AddMaxRepairValue(builder, MaxRepairValue);
    GS_CARRIER_REPAIR_ACK.AddRepairValue(builder, RepairValue);
    GS_CARRIER_REPAIR_ACK.AddResult(builder, Result);
    return GS_CARRIER_REPAIR_ACK.EndGS_CARRIER_REPAIR_ACK(builder);
  }

  public static void StartGS_CARRIER_REPAIR_ACK(FlatBufferBuilder builder) { builder.StartObject(9); }
  /// <summary>
  /// With 0 as the default argument, the builder leaves the field out when the value is 0, unless
  /// it forces defaults. The getter then returns 0 from the missing slot.
  /// </summary>
  public static void AddResult(FlatBufferBuilder builder, int Result) { builder.AddInt(0, Result, 0); }
  public static void AddUserID(FlatBufferBuilder builder, long UserID) { builder.AddLong(1, UserID, 0); }
  public static void AddCarrierID(FlatBufferBuilder builder, long CarrierID) { builder.AddLong(2, CarrierID, 0); }
  public static void AddRepairValue(FlatBufferBuilder builder, int RepairValue) { builder.AddInt(3, RepairValue, 0); }
  public static void AddMaxRepairValue(FlatBufferBuilder builder, int MaxRepairValue) { builder.AddInt(4, MaxRepairValue, 0); }
  public static void AddFood(FlatBufferBuilder builder, long Food) { builder.AddLong(5, Food, 0); }
  public static void AddIron(FlatBufferBuilder builder, long Iron) { builder.AddLong(6, Iron, 0); }
  public static void AddOil(FlatBufferBuilder builder, long Oil) { builder.AddLong(7, Oil, 0); }
  public static void AddSilver(FlatBufferBuilder builder, long Silver) { builder.AddLong(8, Silver, 0); }
  public static Offset<GS_CARRIER_REPAIR_ACK> EndGS_CARRIER_REPAIR_ACK(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_CARRIER_REPAIR_ACK>(o);
  }
  /// <summary>
  /// Writes the root offset in front of the table so that GetRootAsGS_CARRIER_REPAIR_ACK can find
  /// it. Call it once, after EndGS_CARRIER_REPAIR_ACK.
  /// </summary>
  public static void FinishGS_CARRIER_REPAIR_ACKBuffer(FlatBufferBuilder builder, Offset<GS_CARRIER_REPAIR_ACK> offset) { builder.Finish(offset.Value); }
};


}
