// Written from its callers, in the form of the generated tables beside it.

namespace PROTOCOL.FLATBUFFERS
{

using global::System;
using global::FlatBuffers;

/// <summary>
/// A table holding a long ShipID in slot 0 and an int ShipCrewID in slot 1, read in place from bb.
/// </summary>
public sealed class GS_SHIP_CREW_REWARD_GET_REQ : Table {
  public static GS_SHIP_CREW_REWARD_GET_REQ GetRootAsGS_SHIP_CREW_REWARD_GET_REQ(ByteBuffer _bb) { return GetRootAsGS_SHIP_CREW_REWARD_GET_REQ(_bb, new GS_SHIP_CREW_REWARD_GET_REQ()); }
  /// <summary>
  /// Finds the table through the 4-byte root offset at Position, and reuses obj.
  /// </summary>
  public static GS_SHIP_CREW_REWARD_GET_REQ GetRootAsGS_SHIP_CREW_REWARD_GET_REQ(ByteBuffer _bb, GS_SHIP_CREW_REWARD_GET_REQ obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_SHIP_CREW_REWARD_GET_REQ __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  /// <summary>
  /// Reads 8 bytes at entry 4, or returns 0 when the field was not written.
  /// </summary>
  public long ShipID { get { int o = __offset(4); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public int ShipCrewID { get { int o = __offset(6); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }

  /// <summary>
  /// The 8-byte field is added before the 4-byte one, which keeps padding small. Each value that
  /// equals 0 is left out, and reads back as 0.
  /// </summary>
  public static Offset<GS_SHIP_CREW_REWARD_GET_REQ> CreateGS_SHIP_CREW_REWARD_GET_REQ(FlatBufferBuilder builder,
      long ShipID = 0,
      int ShipCrewID = 0) {
    builder.StartObject(2);
    GS_SHIP_CREW_REWARD_GET_REQ.AddShipID(builder, ShipID);
    GS_SHIP_CREW_REWARD_GET_REQ.AddShipCrewID(builder, ShipCrewID);
    return GS_SHIP_CREW_REWARD_GET_REQ.EndGS_SHIP_CREW_REWARD_GET_REQ(builder);
  }

  public static void StartGS_SHIP_CREW_REWARD_GET_REQ(FlatBufferBuilder builder) { builder.StartObject(2); }
  public static void AddShipID(FlatBufferBuilder builder, long ShipID) { builder.AddLong(0, ShipID, 0); }
  public static void AddShipCrewID(FlatBufferBuilder builder, int ShipCrewID) { builder.AddInt(1, ShipCrewID, 0); }
  /// <summary>
  /// Closes the open object and returns its offset, which can become the root through
  /// builder.Finish.
  /// </summary>
  public static Offset<GS_SHIP_CREW_REWARD_GET_REQ> EndGS_SHIP_CREW_REWARD_GET_REQ(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_SHIP_CREW_REWARD_GET_REQ>(o);
  }
};


}
