// Written from its callers, in the form of the generated tables beside it.

namespace PROTOCOL.FLATBUFFERS
{

using global::System;
using global::FlatBuffers;

/// <summary>
/// Holds five scalar slots: longs UID, SelectShipID and Gold (0–2), then ints ShipUpgradeResetCost
/// (3) and Value4 (4).
/// </summary>
public sealed class GS_Ship_Init_Upgrade_Point_REQ : Table {
  public static GS_Ship_Init_Upgrade_Point_REQ GetRootAsGS_Ship_Init_Upgrade_Point_REQ(ByteBuffer _bb) { return GetRootAsGS_Ship_Init_Upgrade_Point_REQ(_bb, new GS_Ship_Init_Upgrade_Point_REQ()); }
  /// <summary>
  /// The table start is the int at Position plus Position. The buffer must begin at a finished
  /// root.
  /// </summary>
  public static GS_Ship_Init_Upgrade_Point_REQ GetRootAsGS_Ship_Init_Upgrade_Point_REQ(ByteBuffer _bb, GS_Ship_Init_Upgrade_Point_REQ obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_Ship_Init_Upgrade_Point_REQ __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  /// <summary>
  /// Slot 0 is at vtable offset 4. An absent field reads as 0, the same as a written 0.
  /// </summary>
  public long UID { get { int o = __offset(4); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public long SelectShipID { get { int o = __offset(6); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public long Gold { get { int o = __offset(8); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  /// <summary>
  /// Slot 3 is at vtable offset 10. This is an int, unlike the longs in slots 0–2, so builders must
  /// pass an int here.
  /// </summary>
  public int ShipUpgradeResetCost { get { int o = __offset(10); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  /// <summary>
  /// Slot 4 is at vtable offset 4 + 2*4 = 12.
  /// </summary>
  public int Value4 { get { int o = __offset(12); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }

  public static Offset<GS_Ship_Init_Upgrade_Point_REQ> CreateGS_Ship_Init_Upgrade_Point_REQ(FlatBufferBuilder builder,
      long UID = 0,
      long SelectShipID = 0,
      long Gold = 0,
      int ShipUpgradeResetCost = 0,
      int Value4 = 0) {
    // The Add order mixes longs and ints. The builder pads before each long to keep 8-byte
    // alignment, so the order can change the table's size but not any value the reader gets back.
    builder.StartObject(5);
    GS_Ship_Init_Upgrade_Point_REQ.AddSelectShipID(builder, SelectShipID);
    GS_Ship_Init_Upgrade_Point_REQ.AddValue4(builder, Value4);
    GS_Ship_Init_Upgrade_Point_REQ.AddShipUpgradeResetCost(builder, ShipUpgradeResetCost);
    GS_Ship_Init_Upgrade_Point_REQ.AddGold(builder, Gold);
    GS_Ship_Init_Upgrade_Point_REQ.AddUID(builder, UID);
    return GS_Ship_Init_Upgrade_Point_REQ.EndGS_Ship_Init_Upgrade_Point_REQ(builder);
  }

  /// <summary>
  /// Opens a table with room for five slots. Every Add must use a slot below 5, and End must be
  /// called before another object is started.
  /// </summary>
  public static void StartGS_Ship_Init_Upgrade_Point_REQ(FlatBufferBuilder builder) { builder.StartObject(5); }
  public static void AddUID(FlatBufferBuilder builder, long UID) { builder.AddLong(0, UID, 0); }
  public static void AddSelectShipID(FlatBufferBuilder builder, long SelectShipID) { builder.AddLong(1, SelectShipID, 0); }
  /// <summary>
  /// Gold is field 2, so it is stored at vtable offset 8.
  /// </summary>
  public static void AddGold(FlatBufferBuilder builder, long Gold) { builder.AddLong(2, Gold, 0); }
  public static void AddShipUpgradeResetCost(FlatBufferBuilder builder, int ShipUpgradeResetCost) { builder.AddInt(3, ShipUpgradeResetCost, 0); }
  public static void AddValue4(FlatBufferBuilder builder, int Value4) { builder.AddInt(4, Value4, 0); }
  /// <summary>
  /// EndObject writes the vtable and returns the table's position for Finish or for a parent table.
  /// </summary>
  public static Offset<GS_Ship_Init_Upgrade_Point_REQ> EndGS_Ship_Init_Upgrade_Point_REQ(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_Ship_Init_Upgrade_Point_REQ>(o);
  }
};


}
