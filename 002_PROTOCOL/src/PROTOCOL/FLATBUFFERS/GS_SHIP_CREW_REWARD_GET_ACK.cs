// Written from its callers, in the form of the generated tables beside it.

namespace PROTOCOL.FLATBUFFERS
{

using global::System;
using global::FlatBuffers;

/// <summary>
/// A table of five int fields: Result, RewardCount, ShipCrewID, ShipID and UpgradePoint in slots
/// 0–4, at vtable entries 4, 6, 8, 10 and 12.
/// </summary>
public sealed class GS_SHIP_CREW_REWARD_GET_ACK : Table {
  public static GS_SHIP_CREW_REWARD_GET_ACK GetRootAsGS_SHIP_CREW_REWARD_GET_ACK(ByteBuffer _bb) { return GetRootAsGS_SHIP_CREW_REWARD_GET_ACK(_bb, new GS_SHIP_CREW_REWARD_GET_ACK()); }
  /// <summary>
  /// Adds the root offset stored at Position to Position, and reinitialises obj in place rather
  /// than allocating.
  /// </summary>
  public static GS_SHIP_CREW_REWARD_GET_ACK GetRootAsGS_SHIP_CREW_REWARD_GET_ACK(ByteBuffer _bb, GS_SHIP_CREW_REWARD_GET_ACK obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_SHIP_CREW_REWARD_GET_ACK __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  /// <summary>
  /// Every accessor here returns 0 when its entry is absent. Since each Add method skips a 0, a
  /// reader sees 0 whether or not the field was written.
  /// </summary>
  public int Result { get { int o = __offset(4); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int RewardCount { get { int o = __offset(6); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int ShipCrewID { get { int o = __offset(8); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int ShipID { get { int o = __offset(10); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int UpgradePoint { get { int o = __offset(12); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }

  /// <summary>
  /// The Add calls run in a different order from the slot numbers. Because all five fields are
  /// 4-byte ints, that order affects neither padding nor where readers find the fields, which comes
  /// from each method's fixed slot.
  /// </summary>
  public static Offset<GS_SHIP_CREW_REWARD_GET_ACK> CreateGS_SHIP_CREW_REWARD_GET_ACK(FlatBufferBuilder builder,
      int Result = 0,
      int RewardCount = 0,
      int ShipCrewID = 0,
      int ShipID = 0,
      int UpgradePoint = 0) {
    // Opens room for five vtable slots. A slot index of 5 or more would not fit.
    builder.StartObject(5);
    GS_SHIP_CREW_REWARD_GET_ACK.AddUpgradePoint(builder, UpgradePoint);
    GS_SHIP_CREW_REWARD_GET_ACK.AddShipID(builder, ShipID);
    GS_SHIP_CREW_REWARD_GET_ACK.AddRewardCount(builder, RewardCount);
    GS_SHIP_CREW_REWARD_GET_ACK.AddResult(builder, Result);
    GS_SHIP_CREW_REWARD_GET_ACK.AddShipCrewID(builder, ShipCrewID);
    return GS_SHIP_CREW_REWARD_GET_ACK.EndGS_SHIP_CREW_REWARD_GET_ACK(builder);
  }

  public static void StartGS_SHIP_CREW_REWARD_GET_ACK(FlatBufferBuilder builder) { builder.StartObject(5); }
  public static void AddResult(FlatBufferBuilder builder, int Result) { builder.AddInt(0, Result, 0); }
  public static void AddRewardCount(FlatBufferBuilder builder, int RewardCount) { builder.AddInt(1, RewardCount, 0); }
  public static void AddShipCrewID(FlatBufferBuilder builder, int ShipCrewID) { builder.AddInt(2, ShipCrewID, 0); }
  public static void AddShipID(FlatBufferBuilder builder, int ShipID) { builder.AddInt(3, ShipID, 0); }
  public static void AddUpgradePoint(FlatBufferBuilder builder, int UpgradePoint) { builder.AddInt(4, UpgradePoint, 0); }
  public static Offset<GS_SHIP_CREW_REWARD_GET_ACK> EndGS_SHIP_CREW_REWARD_GET_ACK(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_SHIP_CREW_REWARD_GET_ACK>(o);
  }
  /// <summary>
  /// Marks this table as the buffer's root, which lets GetRootAsGS_SHIP_CREW_REWARD_GET_ACK read it
  /// back from Position.
  /// </summary>
  public static void FinishGS_SHIP_CREW_REWARD_GET_ACKBuffer(FlatBufferBuilder builder, Offset<GS_SHIP_CREW_REWARD_GET_ACK> offset) { builder.Finish(offset.Value); }
};


}
