/*
 * Holds a battle's identifying values in a six-field FlatBuffers table: an unsigned 64-bit
 * BattleID, a Seed, two leader ids as longs and two ship counts as ints. Writers call
 * CreateLOG_BATTLE_BASE or the Start, Add and End methods. Like LOG_BATTLE_STATISTICS, it has no
 * Finish helper. Readers map a root table through GetRootAsLOG_BATTLE_BASE.
 */
namespace PROTOCOL.FLATBUFFERS
{

using global::System;
using global::FlatBuffers;

public sealed class LOG_BATTLE_BASE : Table {
  public static LOG_BATTLE_BASE GetRootAsLOG_BATTLE_BASE(ByteBuffer _bb) { return GetRootAsLOG_BATTLE_BASE(_bb, new LOG_BATTLE_BASE()); }
  public static LOG_BATTLE_BASE GetRootAsLOG_BATTLE_BASE(ByteBuffer _bb, LOG_BATTLE_BASE obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public LOG_BATTLE_BASE __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  /// <summary>
  /// This is the only unsigned field. It is written with AddUlong and read with GetUlong, so ids
  /// above long.MaxValue keep their value. The other id fields here are signed longs.
  /// </summary>
  public ulong BattleID { get { int o = __offset(4); return o != 0 ? bb.GetUlong(o + bb_pos) : (ulong)0; } }
  public long Seed { get { int o = __offset(6); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public long AttackerLeaderID { get { int o = __offset(8); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public long DefenderLeaderID { get { int o = __offset(10); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public int AttackerShipCount { get { int o = __offset(12); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int DefenderShipCount { get { int o = __offset(14); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }

  public static Offset<LOG_BATTLE_BASE> CreateLOG_BATTLE_BASE(FlatBufferBuilder builder,
      ulong BattleID = 0,
      long Seed = 0,
      long AttackerLeaderID = 0,
      long DefenderLeaderID = 0,
      int AttackerShipCount = 0,
      int DefenderShipCount = 0) {
    // The slot count of 6 matches indices 0 to 5. The four 8-byte values are added before the two
    // 4-byte counts, grouping same-size values so the builder adds less padding.
    builder.StartObject(6);
    LOG_BATTLE_BASE.AddDefenderLeaderID(builder, DefenderLeaderID);
    LOG_BATTLE_BASE.AddAttackerLeaderID(builder, AttackerLeaderID);
    LOG_BATTLE_BASE.AddSeed(builder, Seed);
    LOG_BATTLE_BASE.AddBattleID(builder, BattleID);
    LOG_BATTLE_BASE.AddDefenderShipCount(builder, DefenderShipCount);
    LOG_BATTLE_BASE.AddAttackerShipCount(builder, AttackerShipCount);
    return LOG_BATTLE_BASE.EndLOG_BATTLE_BASE(builder);
  }

  public static void StartLOG_BATTLE_BASE(FlatBufferBuilder builder) { builder.StartObject(6); }
  /// <summary>
  /// Each Add passes its field index and a default of 0. The slot read back is 4 + 2 × index, so
  /// index 5 for DefenderShipCount maps to __offset(14).
  /// </summary>
  public static void AddBattleID(FlatBufferBuilder builder, ulong BattleID) { builder.AddUlong(0, BattleID, 0); }
  public static void AddSeed(FlatBufferBuilder builder, long Seed) { builder.AddLong(1, Seed, 0); }
  public static void AddAttackerLeaderID(FlatBufferBuilder builder, long AttackerLeaderID) { builder.AddLong(2, AttackerLeaderID, 0); }
  public static void AddDefenderLeaderID(FlatBufferBuilder builder, long DefenderLeaderID) { builder.AddLong(3, DefenderLeaderID, 0); }
  public static void AddAttackerShipCount(FlatBufferBuilder builder, int AttackerShipCount) { builder.AddInt(4, AttackerShipCount, 0); }
  public static void AddDefenderShipCount(FlatBufferBuilder builder, int DefenderShipCount) { builder.AddInt(5, DefenderShipCount, 0); }
  public static Offset<LOG_BATTLE_BASE> EndLOG_BATTLE_BASE(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<LOG_BATTLE_BASE>(o);
  }
};


}
