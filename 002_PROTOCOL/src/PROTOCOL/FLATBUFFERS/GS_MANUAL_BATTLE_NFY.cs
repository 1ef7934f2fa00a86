/*
 * Notifies a manual battle. It carries the battle ID, a nested GS_MAIL_BATTLE_REPORT table, target
 * X and Y coordinates, and start and end times. The report must be built and its offset obtained
 * before this table is started. Reading it through Data or GetData returns a wrapper over the same
 * buffer.
 */
namespace PROTOCOL.FLATBUFFERS
{
using FlatBuffers;

/// // Manual Battle
/// //
/// // 수동전투 통지
public sealed class GS_MANUAL_BATTLE_NFY : Table {
  public static GS_MANUAL_BATTLE_NFY GetRootAsGS_MANUAL_BATTLE_NFY(ByteBuffer _bb) { return GetRootAsGS_MANUAL_BATTLE_NFY(_bb, new GS_MANUAL_BATTLE_NFY()); }
  public static GS_MANUAL_BATTLE_NFY GetRootAsGS_MANUAL_BATTLE_NFY(ByteBuffer _bb, GS_MANUAL_BATTLE_NFY obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_MANUAL_BATTLE_NFY __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public long BattleID { get { int o = __offset(4); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  /// <summary>
  /// Each read of Data allocates a new wrapper. Calling GetData with a kept object avoids that
  /// allocation inside loops.
  /// </summary>
  public GS_MAIL_BATTLE_REPORT Data { get { return GetData(new GS_MAIL_BATTLE_REPORT()); } }
  /// <summary>
  /// The slot holds a relative offset to the report table, and __indirect turns it into the table's
  /// absolute position. Returns null when the field is absent.
  /// </summary>
  public GS_MAIL_BATTLE_REPORT GetData(GS_MAIL_BATTLE_REPORT obj) { int o = __offset(6); return o != 0 ? obj.__init(__indirect(o + bb_pos), bb) : null; }
  /// <summary>
  /// Coordinates are 2-byte shorts, so each must lie between -32768 and 32767.
  /// </summary>
  public short TargetX { get { int o = __offset(8); return o != 0 ? bb.GetShort(o + bb_pos) : (short)0; } }
  public short TargetY { get { int o = __offset(10); return o != 0 ? bb.GetShort(o + bb_pos) : (short)0; } }
  public long BattleStartTime { get { int o = __offset(12); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public long BattleEndTime { get { int o = __offset(14); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }

  public static Offset<GS_MANUAL_BATTLE_NFY> CreateGS_MANUAL_BATTLE_NFY(FlatBufferBuilder builder,
      long BattleID = 0,
      Offset<GS_MAIL_BATTLE_REPORT> DataOffset = default(Offset<GS_MAIL_BATTLE_REPORT>),
      short TargetX = 0,
      short TargetY = 0,
      long BattleStartTime = 0,
      long BattleEndTime = 0) {
    builder.StartObject(6);
    // Fields go in by width: the three longs first, then the 4-byte report offset, then the two
    // shorts.
    GS_MANUAL_BATTLE_NFY.AddBattleEndTime(builder, BattleEndTime);
    GS_MANUAL_BATTLE_NFY.AddBattleStartTime(builder, BattleStartTime);
    GS_MANUAL_BATTLE_NFY.AddBattleID(builder, BattleID);
    GS_MANUAL_BATTLE_NFY.AddData(builder, DataOffset);
    GS_MANUAL_BATTLE_NFY.AddTargetY(builder, TargetY);
    GS_MANUAL_BATTLE_NFY.AddTargetX(builder, TargetX);
    return GS_MANUAL_BATTLE_NFY.EndGS_MANUAL_BATTLE_NFY(builder);
  }

  public static void StartGS_MANUAL_BATTLE_NFY(FlatBufferBuilder builder) { builder.StartObject(6); }
  public static void AddBattleID(FlatBufferBuilder builder, long BattleID) { builder.AddLong(0, BattleID, 0); }
  /// <summary>
  /// An offset of 0 equals the default and is left out. Passing default(Offset) therefore writes no
  /// report, and readers get null from Data.
  /// </summary>
  public static void AddData(FlatBufferBuilder builder, Offset<GS_MAIL_BATTLE_REPORT> DataOffset) { builder.AddOffset(1, DataOffset.Value, 0); }
  public static void AddTargetX(FlatBufferBuilder builder, short TargetX) { builder.AddShort(2, TargetX, 0); }
  public static void AddTargetY(FlatBufferBuilder builder, short TargetY) { builder.AddShort(3, TargetY, 0); }
  public static void AddBattleStartTime(FlatBufferBuilder builder, long BattleStartTime) { builder.AddLong(4, BattleStartTime, 0); }
  public static void AddBattleEndTime(FlatBufferBuilder builder, long BattleEndTime) { builder.AddLong(5, BattleEndTime, 0); }
  public static Offset<GS_MANUAL_BATTLE_NFY> EndGS_MANUAL_BATTLE_NFY(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_MANUAL_BATTLE_NFY>(o);
  }
  public static void FinishGS_MANUAL_BATTLE_NFYBuffer(FlatBufferBuilder builder, Offset<GS_MANUAL_BATTLE_NFY> offset) { builder.Finish(offset.Value); }
};


}
