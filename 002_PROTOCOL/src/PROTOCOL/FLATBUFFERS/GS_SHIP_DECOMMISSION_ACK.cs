// Written from its callers, in the form of the generated tables beside it.

namespace PROTOCOL.FLATBUFFERS
{

using global::System;
using global::FlatBuffers;

/// <summary>
/// A table of seven fields in slots 0–6, at vtable entries 4 through 16. It holds five ints, a
/// one-byte bool IsBunkerShip and a long ShipID.
/// </summary>
public sealed class GS_SHIP_DECOMMISSION_ACK : Table {
  public static GS_SHIP_DECOMMISSION_ACK GetRootAsGS_SHIP_DECOMMISSION_ACK(ByteBuffer _bb) { return GetRootAsGS_SHIP_DECOMMISSION_ACK(_bb, new GS_SHIP_DECOMMISSION_ACK()); }
  /// <summary>
  /// Locates the root table from the 4-byte offset at Position, relative to Position, and reuses
  /// obj.
  /// </summary>
  public static GS_SHIP_DECOMMISSION_ACK GetRootAsGS_SHIP_DECOMMISSION_ACK(ByteBuffer _bb, GS_SHIP_DECOMMISSION_ACK obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_SHIP_DECOMMISSION_ACK __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  /// <summary>
  /// Every accessor returns its type's default, 0 or false, when its entry is absent.
  /// </summary>
  public int DecommissionCount { get { int o = __offset(4); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  /// <summary>
  /// A bool is stored as one byte, and any nonzero byte reads as true. When the field is absent, it
  /// reads as false.
  /// </summary>
  public bool IsBunkerShip { get { int o = __offset(6); return o != 0 ? 0!=bb.Get(o + bb_pos) : (bool)false; } }
  public int Level { get { int o = __offset(8); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int Point { get { int o = __offset(10); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int Result { get { int o = __offset(12); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  /// <summary>
  /// Reads 8 bytes at slot 5, or returns 0 when the field is missing.
  /// </summary>
  public long ShipID { get { int o = __offset(14); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public int ShipKind { get { int o = __offset(16); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }

  /// <summary>
  /// The long ShipID is added first because it needs 8-byte alignment, and the other fields follow.
  /// The builder inserts whatever padding each value's alignment requires, and each Add method
  /// fixes its slot regardless of call order.
  /// </summary>
  public static Offset<GS_SHIP_DECOMMISSION_ACK> CreateGS_SHIP_DECOMMISSION_ACK(FlatBufferBuilder builder,
      int DecommissionCount = 0,
      bool IsBunkerShip = false,
      int Level = 0,
      int Point = 0,
      int Result = 0,
      long ShipID = 0,
      int ShipKind = 0) {
    builder.StartObject(7);
    GS_SHIP_DECOMMISSION_ACK.AddShipID(builder, ShipID);
    GS_SHIP_DECOMMISSION_ACK.AddShipKind(builder, ShipKind);
    GS_SHIP_DECOMMISSION_ACK.AddResult(builder, Result);
    GS_SHIP_DECOMMISSION_ACK.AddPoint(builder, Point);
    GS_SHIP_DECOMMISSION_ACK.AddLevel(builder, Level);
    GS_SHIP_DECOMMISSION_ACK.AddIsBunkerShip(builder, IsBunkerShip);
    GS_SHIP_DECOMMISSION_ACK.AddDecommissionCount(builder, DecommissionCount);
    return GS_SHIP_DECOMMISSION_ACK.EndGS_SHIP_DECOMMISSION_ACK(builder);
  }

  public static void StartGS_SHIP_DECOMMISSION_ACK(FlatBufferBuilder builder) { builder.StartObject(7); }
  public static void AddDecommissionCount(FlatBufferBuilder builder, int DecommissionCount) { builder.AddInt(0, DecommissionCount, 0); }
  /// <summary>
  /// AddBool leaves the field out when the value equals the default false, so only true takes a
  /// byte in the buffer.
  /// </summary>
  public static void AddIsBunkerShip(FlatBufferBuilder builder, bool IsBunkerShip) { builder.AddBool(1, IsBunkerShip, false); }
  public static void AddLevel(FlatBufferBuilder builder, int Level) { builder.AddInt(2, Level, 0); }
  public static void AddPoint(FlatBufferBuilder builder, int Point) { builder.AddInt(3, Point, 0); }
  public static void AddResult(FlatBufferBuilder builder, int Result) { builder.AddInt(4, Result, 0); }
  public static void AddShipID(FlatBufferBuilder builder, long ShipID) { builder.AddLong(5, ShipID, 0); }
  public static void AddShipKind(FlatBufferBuilder builder, int ShipKind) { builder.AddInt(6, ShipKind, 0); }
  public static Offset<GS_SHIP_DECOMMISSION_ACK> EndGS_SHIP_DECOMMISSION_ACK(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_SHIP_DECOMMISSION_ACK>(o);
  }
  /// <summary>
  /// Makes this table the buffer's root so that GetRootAsGS_SHIP_DECOMMISSION_ACK can read it from
  /// Position.
  /// </summary>
  public static void FinishGS_SHIP_DECOMMISSION_ACKBuffer(FlatBufferBuilder builder, Offset<GS_SHIP_DECOMMISSION_ACK> offset) { builder.Finish(offset.Value); }
};


}
