/*
 * Holds a short kind, a long event number and four flags named Ranking, Reward, IsEnded and
 * IsRankingSync. Each flag is a single byte that reads as true when nonzero, and any field not
 * written reads back as 0 or false. Build it with CreateHELL_EVENT_RANK_REWARD_INFO, or with
 * Start, the Add calls and End in that order.
 */
namespace PROTOCOL.FLATBUFFERS
{
using global::System.Collections.Generic;

using FlatBuffers;

/// <summary>
/// BM 보상정보를 담고 있는 구조체
/// </summary>
public sealed class HELL_EVENT_RANK_REWARD_INFO : Table {
  public static HELL_EVENT_RANK_REWARD_INFO GetRootAsHELL_EVENT_RANK_REWARD_INFO(ByteBuffer _bb) { return GetRootAsHELL_EVENT_RANK_REWARD_INFO(_bb, new HELL_EVENT_RANK_REWARD_INFO()); }
  public static HELL_EVENT_RANK_REWARD_INFO GetRootAsHELL_EVENT_RANK_REWARD_INFO(ByteBuffer _bb, HELL_EVENT_RANK_REWARD_INFO obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public HELL_EVENT_RANK_REWARD_INFO __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public short Kind { get { int o = __offset(4); return o != 0 ? bb.GetShort(o + bb_pos) : (short)0; } }
  public long EventNumber { get { int o = __offset(6); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  /// <summary>
  /// Ranking is a flag here, unlike the int Ranking in HELL_EVENT_RANK_INFO; a stored byte of 2
  /// would still read as true.
  /// </summary>
  public bool Ranking { get { int o = __offset(8); return o != 0 ? 0!=bb.Get(o + bb_pos) : (bool)false; } }
  public bool Reward { get { int o = __offset(10); return o != 0 ? 0!=bb.Get(o + bb_pos) : (bool)false; } }
  public bool IsEnded { get { int o = __offset(12); return o != 0 ? 0!=bb.Get(o + bb_pos) : (bool)false; } }
  public bool IsRankingSync { get { int o = __offset(14); return o != 0 ? 0!=bb.Get(o + bb_pos) : (bool)false; } }

  public static Offset<HELL_EVENT_RANK_REWARD_INFO> CreateHELL_EVENT_RANK_REWARD_INFO(FlatBufferBuilder builder,
      short Kind = 0,
      long EventNumber = 0,
      bool Ranking = false,
      bool Reward = false,
      bool IsEnded = false,
      bool IsRankingSync = false) {
    builder.StartObject(6);
    // The 8-byte long goes first, then the 2-byte short, then the 1-byte flags, so each value
    // lands aligned; the order of the flags among themselves does not affect reading.
    HELL_EVENT_RANK_REWARD_INFO.AddEventNumber(builder, EventNumber);
    HELL_EVENT_RANK_REWARD_INFO.AddKind(builder, Kind);
    HELL_EVENT_RANK_REWARD_INFO.AddIsRankingSync(builder, IsRankingSync);
    HELL_EVENT_RANK_REWARD_INFO.AddIsEnded(builder, IsEnded);
    HELL_EVENT_RANK_REWARD_INFO.AddReward(builder, Reward);
    HELL_EVENT_RANK_REWARD_INFO.AddRanking(builder, Ranking);
    return HELL_EVENT_RANK_REWARD_INFO.EndHELL_EVENT_RANK_REWARD_INFO(builder);
  }

  public static void StartHELL_EVENT_RANK_REWARD_INFO(FlatBufferBuilder builder) { builder.StartObject(6); }
  public static void AddKind(FlatBufferBuilder builder, short Kind) { builder.AddShort(0, Kind, 0); }
  public static void AddEventNumber(FlatBufferBuilder builder, long EventNumber) { builder.AddLong(1, EventNumber, 0); }
  /// <summary>
  /// AddBool skips a false value because false is the default, so an unset flag and a false flag
  /// read the same.
  /// </summary>
  public static void AddRanking(FlatBufferBuilder builder, bool Ranking) { builder.AddBool(2, Ranking, false); }
  public static void AddReward(FlatBufferBuilder builder, bool Reward) { builder.AddBool(3, Reward, false); }
  public static void AddIsEnded(FlatBufferBuilder builder, bool IsEnded) { builder.AddBool(4, IsEnded, false); }
  public static void AddIsRankingSync(FlatBufferBuilder builder, bool IsRankingSync) { builder.AddBool(5, IsRankingSync, false); }
  public static Offset<HELL_EVENT_RANK_REWARD_INFO> EndHELL_EVENT_RANK_REWARD_INFO(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<HELL_EVENT_RANK_REWARD_INFO>(o);
  }
};
}
