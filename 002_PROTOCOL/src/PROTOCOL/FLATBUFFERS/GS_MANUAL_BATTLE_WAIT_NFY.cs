/*
 * Notifies the manual-battle wait period for a ship group. It carries the group ID and the wait's
 * start and end times as longs in slots 0 to 2. Each getter returns 0 for a missing slot, so a
 * zero time and an absent time look alike.
 */
namespace PROTOCOL.FLATBUFFERS
{
using FlatBuffers;

/// // Manual Battle
/// //
/// // 수동전투 대기 시간 통지
public sealed class GS_MANUAL_BATTLE_WAIT_NFY : Table {
  public static GS_MANUAL_BATTLE_WAIT_NFY GetRootAsGS_MANUAL_BATTLE_WAIT_NFY(ByteBuffer _bb) { return GetRootAsGS_MANUAL_BATTLE_WAIT_NFY(_bb, new GS_MANUAL_BATTLE_WAIT_NFY()); }
  public static GS_MANUAL_BATTLE_WAIT_NFY GetRootAsGS_MANUAL_BATTLE_WAIT_NFY(ByteBuffer _bb, GS_MANUAL_BATTLE_WAIT_NFY obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_MANUAL_BATTLE_WAIT_NFY __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public long ShipGroupID { get { int o = __offset(4); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public long BattleWaitStartTime { get { int o = __offset(6); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public long BattleWaitEndTime { get { int o = __offset(8); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }

  public static Offset<GS_MANUAL_BATTLE_WAIT_NFY> CreateGS_MANUAL_BATTLE_WAIT_NFY(FlatBufferBuilder builder,
      long ShipGroupID = 0,
      long BattleWaitStartTime = 0,
      long BattleWaitEndTime = 0) {
    // The three reserved slots cover slots 0 through 2 used by the Add methods. Writing a higher
    // slot would require raising this count.
    builder.StartObject(3);
    // Fields go in as end time, start time, then ID, which is the reverse of slot order. All three
    // are the same width, so no padding results.
    GS_MANUAL_BATTLE_WAIT_NFY.AddBattleWaitEndTime(builder, BattleWaitEndTime);
    GS_MANUAL_BATTLE_WAIT_NFY.AddBattleWaitStartTime(builder, BattleWaitStartTime);
    GS_MANUAL_BATTLE_WAIT_NFY.AddShipGroupID(builder, ShipGroupID);
    return GS_MANUAL_BATTLE_WAIT_NFY.EndGS_MANUAL_BATTLE_WAIT_NFY(builder);
  }

  public static void StartGS_MANUAL_BATTLE_WAIT_NFY(FlatBufferBuilder builder) { builder.StartObject(3); }
  public static void AddShipGroupID(FlatBufferBuilder builder, long ShipGroupID) { builder.AddLong(0, ShipGroupID, 0); }
  public static void AddBattleWaitStartTime(FlatBufferBuilder builder, long BattleWaitStartTime) { builder.AddLong(1, BattleWaitStartTime, 0); }
  public static void AddBattleWaitEndTime(FlatBufferBuilder builder, long BattleWaitEndTime) { builder.AddLong(2, BattleWaitEndTime, 0); }
  public static Offset<GS_MANUAL_BATTLE_WAIT_NFY> EndGS_MANUAL_BATTLE_WAIT_NFY(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_MANUAL_BATTLE_WAIT_NFY>(o);
  }
  /// <summary>
  /// Writes the root offset at the front of the buffer, which GetRootAs later reads from Position.
  /// Call it once, after End.
  /// </summary>
  public static void FinishGS_MANUAL_BATTLE_WAIT_NFYBuffer(FlatBufferBuilder builder, Offset<GS_MANUAL_BATTLE_WAIT_NFY> offset) { builder.Finish(offset.Value); }
};


}
