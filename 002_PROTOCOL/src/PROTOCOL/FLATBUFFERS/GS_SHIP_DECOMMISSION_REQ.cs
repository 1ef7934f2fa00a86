// Written from its callers, in the form of the generated tables beside it.

namespace PROTOCOL.FLATBUFFERS
{

using global::System;
using global::FlatBuffers;

/// <summary>
/// A table holding a long UnitID in slot 0 and a one-byte bool IsBunkerUnit in slot 1.
/// </summary>
public sealed class GS_SHIP_DECOMMISSION_REQ : Table {
  public static GS_SHIP_DECOMMISSION_REQ GetRootAsGS_SHIP_DECOMMISSION_REQ(ByteBuffer _bb) { return GetRootAsGS_SHIP_DECOMMISSION_REQ(_bb, new GS_SHIP_DECOMMISSION_REQ()); }
  /// <summary>
  /// Finds the table through the 4-byte root offset at Position, and reuses obj.
  /// </summary>
  public static GS_SHIP_DECOMMISSION_REQ GetRootAsGS_SHIP_DECOMMISSION_REQ(ByteBuffer _bb, GS_SHIP_DECOMMISSION_REQ obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_SHIP_DECOMMISSION_REQ __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public long UnitID { get { int o = __offset(4); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  /// <summary>
  /// Any nonzero byte reads as true. An absent field, or a false that AddBool skipped, reads as
  /// false.
  /// </summary>
  public bool IsBunkerUnit { get { int o = __offset(6); return o != 0 ? 0!=bb.Get(o + bb_pos) : (bool)false; } }

  /// <summary>
  /// The 8-byte long is added before the one-byte bool, which keeps alignment padding small. A 0 or
  /// false value is not written at all.
  /// </summary>
  public static Offset<GS_SHIP_DECOMMISSION_REQ> CreateGS_SHIP_DECOMMISSION_REQ(FlatBufferBuilder builder,
      long UnitID = 0,
      bool IsBunkerUnit = false) {
    builder.StartObject(2);
    GS_SHIP_DECOMMISSION_REQ.AddUnitID(builder, UnitID);
    GS_SHIP_DECOMMISSION_REQ.AddIsBunkerUnit(builder, IsBunkerUnit);
    return GS_SHIP_DECOMMISSION_REQ.EndGS_SHIP_DECOMMISSION_REQ(builder);
  }

  public static void StartGS_SHIP_DECOMMISSION_REQ(FlatBufferBuilder builder) { builder.StartObject(2); }
  public static void AddUnitID(FlatBufferBuilder builder, long UnitID) { builder.AddLong(0, UnitID, 0); }
  public static void AddIsBunkerUnit(FlatBufferBuilder builder, bool IsBunkerUnit) { builder.AddBool(1, IsBunkerUnit, false); }
  public static Offset<GS_SHIP_DECOMMISSION_REQ> EndGS_SHIP_DECOMMISSION_REQ(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_SHIP_DECOMMISSION_REQ>(o);
  }
};


}
