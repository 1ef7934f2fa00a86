// Written from its callers, in the form of the generated tables beside it.

namespace PROTOCOL.FLATBUFFERS
{

using global::System;
using global::FlatBuffers;

/// <summary>
/// A table with int ActionType, Result and RewardCount in slots 0–2 and a long ShipID in slot 3, at
/// vtable entry 10.
/// </summary>
public sealed class GS_SHIP_CREW_REWARD_INFO_NFY : Table {
  public static GS_SHIP_CREW_REWARD_INFO_NFY GetRootAsGS_SHIP_CREW_REWARD_INFO_NFY(ByteBuffer _bb) { return GetRootAsGS_SHIP_CREW_REWARD_INFO_NFY(_bb, new GS_SHIP_CREW_REWARD_INFO_NFY()); }
  /// <summary>
  /// Adds the 4-byte root offset at Position to Position to find the table, and reuses obj.
  /// </summary>
  public static GS_SHIP_CREW_REWARD_INFO_NFY GetRootAsGS_SHIP_CREW_REWARD_INFO_NFY(ByteBuffer _bb, GS_SHIP_CREW_REWARD_INFO_NFY obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_SHIP_CREW_REWARD_INFO_NFY __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  /// <summary>
  /// An absent entry reads as 0, which is the same value that the Add methods decline to store.
  /// </summary>
  public int ActionType { get { int o = __offset(4); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int Result { get { int o = __offset(6); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int RewardCount { get { int o = __offset(8); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  /// <summary>
  /// Reads 8 bytes at slot 3. A missing field returns 0.
  /// </summary>
  public long ShipID { get { int o = __offset(10); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }

  /// <summary>
  /// ShipID is added first because its 8-byte alignment is the strictest, and the three 4-byte ints
  /// follow. The slot numbers come from the Add methods, so this order changes only the padding.
  /// </summary>
  public static Offset<GS_SHIP_CREW_REWARD_INFO_NFY> CreateGS_SHIP_CREW_REWARD_INFO_NFY(FlatBufferBuilder builder,
      int ActionType = 0,
      int Result = 0,
      int RewardCount = 0,
      long ShipID = 0) {
    builder.StartObject(4);
    GS_SHIP_CREW_REWARD_INFO_NFY.AddShipID(builder, ShipID);
    GS_SHIP_CREW_REWARD_INFO_NFY.AddRewardCount(builder, RewardCount);
    GS_SHIP_CREW_REWARD_INFO_NFY.AddResult(builder, Result);
    GS_SHIP_CREW_REWARD_INFO_NFY.AddActionType(builder, ActionType);
    return GS_SHIP_CREW_REWARD_INFO_NFY.EndGS_SHIP_CREW_REWARD_INFO_NFY(builder);
  }

  public static void StartGS_SHIP_CREW_REWARD_INFO_NFY(FlatBufferBuilder builder) { builder.StartObject(4); }
  public static void AddActionType(FlatBufferBuilder builder, int ActionType) { builder.AddInt(0, ActionType, 0); }
  public static void AddResult(FlatBufferBuilder builder, int Result) { builder.AddInt(1, Result, 0); }
  public static void AddRewardCount(FlatBufferBuilder builder, int RewardCount) { builder.AddInt(2, RewardCount, 0); }
  public static void AddShipID(FlatBufferBuilder builder, long ShipID) { builder.AddLong(3, ShipID, 0); }
  public static Offset<GS_SHIP_CREW_REWARD_INFO_NFY> EndGS_SHIP_CREW_REWARD_INFO_NFY(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_SHIP_CREW_REWARD_INFO_NFY>(o);
  }
  /// <summary>
  /// Finalises the buffer with this table as root, after which
  /// GetRootAsGS_SHIP_CREW_REWARD_INFO_NFY reads it from Position.
  /// </summary>
  public static void FinishGS_SHIP_CREW_REWARD_INFO_NFYBuffer(FlatBufferBuilder builder, Offset<GS_SHIP_CREW_REWARD_INFO_NFY> offset) { builder.Finish(offset.Value); }
};


}
