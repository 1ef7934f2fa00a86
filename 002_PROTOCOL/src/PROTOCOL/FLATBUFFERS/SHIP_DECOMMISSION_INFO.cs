/*
 * Reads and writes a FlatBuffers table of four ints: ShipKind, Level, Point and DecommissionCount,
 * in slots 0 to 3 at vtable offsets 4, 6, 8 and 10. Getters decode from the shared ByteBuffer on
 * each access and return 0 for any field that was not written.
 */
namespace PROTOCOL.FLATBUFFERS
{

using global::System;
using global::FlatBuffers;

public sealed class SHIP_DECOMMISSION_INFO : Table {
  public static SHIP_DECOMMISSION_INFO GetRootAsSHIP_DECOMMISSION_INFO(ByteBuffer _bb) { return GetRootAsSHIP_DECOMMISSION_INFO(_bb, new SHIP_DECOMMISSION_INFO()); }
  public static SHIP_DECOMMISSION_INFO GetRootAsSHIP_DECOMMISSION_INFO(ByteBuffer _bb, SHIP_DECOMMISSION_INFO obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  /// <summary>
  /// __init only stores the position and buffer, so one accessor can be moved across many tables.
  /// </summary>
  public SHIP_DECOMMISSION_INFO __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public int ShipKind { get { int o = __offset(4); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int Level { get { int o = __offset(6); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int Point { get { int o = __offset(8); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int DecommissionCount { get { int o = __offset(10); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }

  public static Offset<SHIP_DECOMMISSION_INFO> CreateSHIP_DECOMMISSION_INFO(FlatBufferBuilder builder,
      int ShipKind = 0,
      int Level = 0,
      int Point = 0,
      int DecommissionCount = 0) {
    // The four slots match the four Add methods. The builder does not allow another table to be
    // built between this call and EndSHIP_DECOMMISSION_INFO.
    builder.StartObject(4);
    // All four fields are 4 bytes, so adding them in reverse slot order leaves no padding between
    // them. It has no effect on what the getters return.
    SHIP_DECOMMISSION_INFO.AddDecommissionCount(builder, DecommissionCount);
    SHIP_DECOMMISSION_INFO.AddPoint(builder, Point);
    SHIP_DECOMMISSION_INFO.AddLevel(builder, Level);
    SHIP_DECOMMISSION_INFO.AddShipKind(builder, ShipKind);
    return SHIP_DECOMMISSION_INFO.EndSHIP_DECOMMISSION_INFO(builder);
  }

  public static void StartSHIP_DECOMMISSION_INFO(FlatBufferBuilder builder) { builder.StartObject(4); }
  public static void AddShipKind(FlatBufferBuilder builder, int ShipKind) { builder.AddInt(0, ShipKind, 0); }
  public static void AddLevel(FlatBufferBuilder builder, int Level) { builder.AddInt(1, Level, 0); }
  public static void AddPoint(FlatBufferBuilder builder, int Point) { builder.AddInt(2, Point, 0); }
  public static void AddDecommissionCount(FlatBufferBuilder builder, int DecommissionCount) { builder.AddInt(3, DecommissionCount, 0); }
  public static Offset<SHIP_DECOMMISSION_INFO> EndSHIP_DECOMMISSION_INFO(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<SHIP_DECOMMISSION_INFO>(o);
  }
};


}
