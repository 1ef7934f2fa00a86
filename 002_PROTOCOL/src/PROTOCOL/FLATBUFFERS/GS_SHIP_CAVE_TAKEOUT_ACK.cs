// Written from its callers, in the form of the generated tables beside it.

namespace PROTOCOL.FLATBUFFERS
{

using global::System;
using global::FlatBuffers;

/// <summary>
/// A table of two int fields, ShipID in slot 0 and ShipPosIndex in slot 1, read in place from bb at
/// bb_pos.
/// </summary>
public sealed class GS_SHIP_CAVE_TAKEOUT_ACK : Table {
  public static GS_SHIP_CAVE_TAKEOUT_ACK GetRootAsGS_SHIP_CAVE_TAKEOUT_ACK(ByteBuffer _bb) { return GetRootAsGS_SHIP_CAVE_TAKEOUT_ACK(_bb, new GS_SHIP_CAVE_TAKEOUT_ACK()); }
  /// <summary>
  /// Follows the 4-byte root offset at Position, relative to Position, to the table start, and
  /// reuses obj rather than allocating.
  /// </summary>
  public static GS_SHIP_CAVE_TAKEOUT_ACK GetRootAsGS_SHIP_CAVE_TAKEOUT_ACK(ByteBuffer _bb, GS_SHIP_CAVE_TAKEOUT_ACK obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_SHIP_CAVE_TAKEOUT_ACK __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  /// <summary>
  /// Returns 0 when vtable entry 4 is absent. Because AddShipID also omits 0, a stored 0 and a
  /// missing field read the same.
  /// </summary>
  public int ShipID { get { int o = __offset(4); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int ShipPosIndex { get { int o = __offset(6); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }

  /// <summary>
  /// Both fields are 4 bytes, so the order in which they are added does not change the padding.
  /// Each Add method sets its own slot.
  /// </summary>
  public static Offset<GS_SHIP_CAVE_TAKEOUT_ACK> CreateGS_SHIP_CAVE_TAKEOUT_ACK(FlatBufferBuilder builder,
      int ShipID = 0,
      int ShipPosIndex = 0) {
    builder.StartObject(2);
    GS_SHIP_CAVE_TAKEOUT_ACK.AddShipPosIndex(builder, ShipPosIndex);
    GS_SHIP_CAVE_TAKEOUT_ACK.AddShipID(builder, ShipID);
    return GS_SHIP_CAVE_TAKEOUT_ACK.EndGS_SHIP_CAVE_TAKEOUT_ACK(builder);
  }

  public static void StartGS_SHIP_CAVE_TAKEOUT_ACK(FlatBufferBuilder builder) { builder.StartObject(2); }
  public static void AddShipID(FlatBufferBuilder builder, int ShipID) { builder.AddInt(0, ShipID, 0); }
  public static void AddShipPosIndex(FlatBufferBuilder builder, int ShipPosIndex) { builder.AddInt(1, ShipPosIndex, 0); }
  public static Offset<GS_SHIP_CAVE_TAKEOUT_ACK> EndGS_SHIP_CAVE_TAKEOUT_ACK(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_SHIP_CAVE_TAKEOUT_ACK>(o);
  }
  /// <summary>
  /// Finishes the buffer with this table as its root, so GetRootAsGS_SHIP_CAVE_TAKEOUT_ACK can find
  /// it at Position.
  /// </summary>
  public static void FinishGS_SHIP_CAVE_TAKEOUT_ACKBuffer(FlatBufferBuilder builder, Offset<GS_SHIP_CAVE_TAKEOUT_ACK> offset) { builder.Finish(offset.Value); }
};


}
