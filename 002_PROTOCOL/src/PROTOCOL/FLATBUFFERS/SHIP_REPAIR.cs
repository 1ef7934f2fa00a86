/*
 * Reads and writes a FlatBuffers table holding a long ShipID and an int RepairValue, built through
 * CreateSHIP_REPAIR or through Start, the Add methods and End, called in order on one builder.
 */
namespace PROTOCOL.FLATBUFFERS
{

using global::System;
using global::FlatBuffers;

public sealed class SHIP_REPAIR : Table {
  public static SHIP_REPAIR GetRootAsSHIP_REPAIR(ByteBuffer _bb) { return GetRootAsSHIP_REPAIR(_bb, new SHIP_REPAIR()); }
  public static SHIP_REPAIR GetRootAsSHIP_REPAIR(ByteBuffer _bb, SHIP_REPAIR obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public SHIP_REPAIR __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public long ShipID { get { int o = __offset(4); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public int RepairValue { get { int o = __offset(6); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }

  public static Offset<SHIP_REPAIR> CreateSHIP_REPAIR(FlatBufferBuilder builder,
      long ShipID = 0,
      int RepairValue = 0) {
    builder.StartObject(2);
    // The long field goes in before the int, largest first, so the builder needs less alignment
    // padding.
    SHIP_REPAIR.AddShipID(builder, ShipID);
    SHIP_REPAIR.AddRepairValue(builder, RepairValue);
    return SHIP_REPAIR.EndSHIP_REPAIR(builder);
  }

  public static void StartSHIP_REPAIR(FlatBufferBuilder builder) { builder.StartObject(2); }
  public static void AddShipID(FlatBufferBuilder builder, long ShipID) { builder.AddLong(0, ShipID, 0); }
  /// <summary>
  /// Slot 1 matches vtable offset 6, which RepairValue reads. Because the default is 0, the builder
  /// skips a value of 0 unless it forces defaults, and the reader then returns 0 anyway.
  /// </summary>
  public static void AddRepairValue(FlatBufferBuilder builder, int RepairValue) { builder.AddInt(1, RepairValue, 0); }
  public static Offset<SHIP_REPAIR> EndSHIP_REPAIR(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<SHIP_REPAIR>(o);
  }
}


}
