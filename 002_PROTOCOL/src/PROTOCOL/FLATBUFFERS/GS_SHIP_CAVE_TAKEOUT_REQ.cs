// Written from its callers, in the form of the generated tables beside it.

namespace PROTOCOL.FLATBUFFERS
{

using global::System;
using global::FlatBuffers;

/// <summary>
/// A table holding a long ShipUID in slot 0 and an int CaveShipPositionindex in slot 1.
/// </summary>
public sealed class GS_SHIP_CAVE_TAKEOUT_REQ : Table {
  public static GS_SHIP_CAVE_TAKEOUT_REQ GetRootAsGS_SHIP_CAVE_TAKEOUT_REQ(ByteBuffer _bb) { return GetRootAsGS_SHIP_CAVE_TAKEOUT_REQ(_bb, new GS_SHIP_CAVE_TAKEOUT_REQ()); }
  /// <summary>
  /// Locates the root by adding the offset stored at Position to Position, and reuses obj.
  /// </summary>
  public static GS_SHIP_CAVE_TAKEOUT_REQ GetRootAsGS_SHIP_CAVE_TAKEOUT_REQ(ByteBuffer _bb, GS_SHIP_CAVE_TAKEOUT_REQ obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_SHIP_CAVE_TAKEOUT_REQ __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  /// <summary>
  /// Reads 8 bytes when vtable entry 4 is present, and otherwise returns 0.
  /// </summary>
  public long ShipUID { get { int o = __offset(4); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  /// <summary>
  /// Entry 6 is slot 1. A missing field, or a 0 that the builder skipped, reads as 0.
  /// </summary>
  public int CaveShipPositionindex { get { int o = __offset(6); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }

  /// <summary>
  /// The 8-byte long is added before the 4-byte int so that the builder needs less alignment
  /// padding. Values equal to 0 are not written.
  /// </summary>
  public static Offset<GS_SHIP_CAVE_TAKEOUT_REQ> CreateGS_SHIP_CAVE_TAKEOUT_REQ(FlatBufferBuilder builder,
      long ShipUID = 0,
      int CaveShipPositionindex = 0) {
    builder.StartObject(2);
    GS_SHIP_CAVE_TAKEOUT_REQ.AddShipUID(builder, ShipUID);
    GS_SHIP_CAVE_TAKEOUT_REQ.AddCaveShipPositionindex(builder, CaveShipPositionindex);
    return GS_SHIP_CAVE_TAKEOUT_REQ.EndGS_SHIP_CAVE_TAKEOUT_REQ(builder);
  }

  public static void StartGS_SHIP_CAVE_TAKEOUT_REQ(FlatBufferBuilder builder) { builder.StartObject(2); }
  public static void AddShipUID(FlatBufferBuilder builder, long ShipUID) { builder.AddLong(0, ShipUID, 0); }
  public static void AddCaveShipPositionindex(FlatBufferBuilder builder, int CaveShipPositionindex) { builder.AddInt(1, CaveShipPositionindex, 0); }
  /// <summary>
  /// Closes the object opened by StartObject and returns its offset for a parent table or for
  /// builder.Finish.
  /// </summary>
  public static Offset<GS_SHIP_CAVE_TAKEOUT_REQ> EndGS_SHIP_CAVE_TAKEOUT_REQ(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_SHIP_CAVE_TAKEOUT_REQ>(o);
  }
};


}
