/*
 * Reads and builds the reply to a ship set operation. It has nine scalar fields in slots 0 to 8:
 * Result, ShipID, ShipKind, ShipDuarbility, Count, WorkID, IsUpdate, ShipUpgradePoint and
 * ShipPositionIndex. There are no nested tables or vectors, so a single Create call builds it.
 * GS_SHIP_SET_NFY embeds this table as a sub-table, and in that use it is ended but not finished.
 */
namespace PROTOCOL.FLATBUFFERS
{
using FlatBuffers = global::FlatBuffers;

public sealed class GS_SHIP_SET_ACK : FlatBuffers.Table {
  public GS_SHIP_SET_ACK() { }
  public static GS_SHIP_SET_ACK GetRootAsGS_SHIP_SET_ACK(FlatBuffers.ByteBuffer _bb) { return GetRootAsGS_SHIP_SET_ACK(_bb, new GS_SHIP_SET_ACK()); }
  public static GS_SHIP_SET_ACK GetRootAsGS_SHIP_SET_ACK(FlatBuffers.ByteBuffer _bb, GS_SHIP_SET_ACK obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_SHIP_SET_ACK __init(int _i, FlatBuffers.ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public int Result { get { int o = __offset(4); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public long ShipID { get { int o = __offset(6); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public int ShipKind { get { int o = __offset(8); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int ShipDuarbility { get { int o = __offset(10); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int Count { get { int o = __offset(12); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public long WorkID { get { int o = __offset(14); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  /// <summary>
  /// The flag is one stored byte; any nonzero byte reads as true and an absent field as false.
  /// </summary>
  public bool IsUpdate { get { int o = __offset(16); return o != 0 ? 0!=bb.Get(o + bb_pos) : false; } }
  public int ShipUpgradePoint { get { int o = __offset(18); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  /// <summary>
  /// Slot 8 sits at vtable position 4 + 2*8 = 20.
  /// </summary>
  public int ShipPositionIndex { get { int o = __offset(20); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }

  public static FlatBuffers.Offset<GS_SHIP_SET_ACK> CreateGS_SHIP_SET_ACK(FlatBuffers.FlatBufferBuilder builder,
      int Result = 0,
      long ShipID = 0,
      int ShipKind = 0,
      int ShipDuarbility = 0,
      int Count = 0,
      long WorkID = 0,
      bool IsUpdate = false,
      int ShipUpgradePoint = 0,
      int ShipPositionIndex = 0) {
    // The two longs go first, then the six four-byte ints from the highest slot down, then the
    // one-byte bool; each Add carries its slot index, so this order only affects padding.
    builder.StartObject(9);
    GS_SHIP_SET_ACK.AddWorkID(builder, WorkID);
    GS_SHIP_SET_ACK.AddShipID(builder, ShipID);
    GS_SHIP_SET_ACK.AddShipPositionIndex(builder, ShipPositionIndex);
    GS_SHIP_SET_ACK.AddShipUpgradePoint(builder, ShipUpgradePoint);
    GS_SHIP_SET_ACK.AddCount(builder, Count);
    GS_SHIP_SET_ACK.AddShipDuarbility(builder, ShipDuarbility);
    GS_SHIP_SET_ACK.AddShipKind(builder, ShipKind);
    GS_SHIP_SET_ACK.AddResult(builder, Result);
    GS_SHIP_SET_ACK.AddIsUpdate(builder, IsUpdate);
    return GS_SHIP_SET_ACK.EndGS_SHIP_SET_ACK(builder);
  }

  public static void StartGS_SHIP_SET_ACK(FlatBuffers.FlatBufferBuilder builder) { builder.StartObject(9); }
  public static void AddResult(FlatBuffers.FlatBufferBuilder builder, int Result) { builder.AddInt(0, Result, 0); }
  public static void AddShipID(FlatBuffers.FlatBufferBuilder builder, long ShipID) { builder.AddLong(1, ShipID, 0); }
  public static void AddShipKind(FlatBuffers.FlatBufferBuilder builder, int ShipKind) { builder.AddInt(2, ShipKind, 0); }
  public static void AddShipDuarbility(FlatBuffers.FlatBufferBuilder builder, int ShipDuarbility) { builder.AddInt(3, ShipDuarbility, 0); }
  public static void AddCount(FlatBuffers.FlatBufferBuilder builder, int Count) { builder.AddInt(4, Count, 0); }
  public static void AddWorkID(FlatBuffers.FlatBufferBuilder builder, long WorkID) { builder.AddLong(5, WorkID, 0); }
  /// <summary>
  /// With false as the default, a false IsUpdate is left out of the buffer and readers get false
  /// either way.
  /// </summary>
  public static void AddIsUpdate(FlatBuffers.FlatBufferBuilder builder, bool IsUpdate) { builder.AddBool(6, IsUpdate, false); }
  public static void AddShipUpgradePoint(FlatBuffers.FlatBufferBuilder builder, int ShipUpgradePoint) { builder.AddInt(7, ShipUpgradePoint, 0); }
  public static void AddShipPositionIndex(FlatBuffers.FlatBufferBuilder builder, int ShipPositionIndex) { builder.AddInt(8, ShipPositionIndex, 0); }
  public static FlatBuffers.Offset<GS_SHIP_SET_ACK> EndGS_SHIP_SET_ACK(FlatBuffers.FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new FlatBuffers.Offset<GS_SHIP_SET_ACK>(o);
  }
  public static void FinishGS_SHIP_SET_ACKBuffer(FlatBuffers.FlatBufferBuilder builder, FlatBuffers.Offset<GS_SHIP_SET_ACK> offset) { builder.Finish(offset.Value); }
};


}
