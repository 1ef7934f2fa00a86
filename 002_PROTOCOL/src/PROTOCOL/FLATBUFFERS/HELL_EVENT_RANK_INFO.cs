/*
 * Carries eight scalar fields in slots 0 to 7: user ID, kind, event number, points, reward step,
 * ranking, reward-send value and level group. Readers call GetRoot or __init and then read any
 * property; each property checks the vtable and returns 0 when its field is absent. Writers either
 * call CreateHELL_EVENT_RANK_INFO, or call Start, any of the Add methods and End in that order,
 * with no other table open on the same builder.
 */
namespace PROTOCOL.FLATBUFFERS
{
using global::System.Collections.Generic;

using FlatBuffers;

/// <summary>
/// 서버 간 통신 용도를 메인으로 하여 만들어진것으로 client고서 해당 데이터에 접근할 필요가 없다.  따라서 사이즈를 줄이기 위해 힙메모리 사용하도록 한다.
/// //kind = 어느 BM인지
/// //eventNumber = 몇번째 생성인지
/// //userID = 사용자 ID
/// //eventPoint = 지독한 헬비 이벤트 포인트
/// //rewardStep = 이벤트 보상 단계
/// //ranking = 등수
/// //rewardSend = 보상이 보내졌는지
/// </summary>
public sealed class HELL_EVENT_RANK_INFO : Table {
  public static HELL_EVENT_RANK_INFO GetRootAsHELL_EVENT_RANK_INFO(ByteBuffer _bb) { return GetRootAsHELL_EVENT_RANK_INFO(_bb, new HELL_EVENT_RANK_INFO()); }
  public static HELL_EVENT_RANK_INFO GetRootAsHELL_EVENT_RANK_INFO(ByteBuffer _bb, HELL_EVENT_RANK_INFO obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public HELL_EVENT_RANK_INFO __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  /// <summary>
  /// Slot n is found at vtable offset 4 + 2n, so UserID in slot 0 uses 4 and LevelGroup in slot 7
  /// uses 18.
  /// </summary>
  public long UserID { get { int o = __offset(4); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public short Kind { get { int o = __offset(6); return o != 0 ? bb.GetShort(o + bb_pos) : (short)0; } }
  public long EventNumber { get { int o = __offset(8); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public int EventPoint { get { int o = __offset(10); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int RewardStep { get { int o = __offset(12); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int Ranking { get { int o = __offset(14); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  /// <summary>
  /// RewardSend is an int rather than a bool, so whatever int value the writer stores comes back
  /// unchanged.
  /// </summary>
  public int RewardSend { get { int o = __offset(16); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public short LevelGroup { get { int o = __offset(18); return o != 0 ? bb.GetShort(o + bb_pos) : (short)0; } }

  public static Offset<HELL_EVENT_RANK_INFO> CreateHELL_EVENT_RANK_INFO(FlatBufferBuilder builder,
      long UserID = 0,
      short Kind = 0,
      long EventNumber = 0,
      int EventPoint = 0,
      int RewardStep = 0,
      int ranking = 0,
      int RewardSend = 0,
      short LevelGroup = 0) {
    // Fields are added largest first: the two longs, then the four ints, then the two shorts. This
    // keeps each value aligned with little padding, and the resulting layout does not change which
    // slot a reader looks in.
    builder.StartObject(8);
    HELL_EVENT_RANK_INFO.AddEventNumber(builder, EventNumber);
    HELL_EVENT_RANK_INFO.AddUserID(builder, UserID);
    HELL_EVENT_RANK_INFO.AddRewardSend(builder, RewardSend);
    HELL_EVENT_RANK_INFO.AddRanking(builder, ranking);
    HELL_EVENT_RANK_INFO.AddRewardStep(builder, RewardStep);
    HELL_EVENT_RANK_INFO.AddEventPoint(builder, EventPoint);
    HELL_EVENT_RANK_INFO.AddLevelGroup(builder, LevelGroup);
    HELL_EVENT_RANK_INFO.AddKind(builder, Kind);
    return HELL_EVENT_RANK_INFO.EndHELL_EVENT_RANK_INFO(builder);
  }

  public static void StartHELL_EVENT_RANK_INFO(FlatBufferBuilder builder) { builder.StartObject(8); }
  /// <summary>
  /// A value equal to the default 0 is not written unless the builder forces defaults, so a stored
  /// zero and an unwritten field read back the same.
  /// </summary>
  public static void AddUserID(FlatBufferBuilder builder, long UserID) { builder.AddLong(0, UserID, 0); }
  public static void AddKind(FlatBufferBuilder builder, short Kind) { builder.AddShort(1, Kind, 0); }
  public static void AddEventNumber(FlatBufferBuilder builder, long EventNumber) { builder.AddLong(2, EventNumber, 0); }
  public static void AddEventPoint(FlatBufferBuilder builder, int EventPoint) { builder.AddInt(3, EventPoint, 0); }
  public static void AddRewardStep(FlatBufferBuilder builder, int RewardStep) { builder.AddInt(4, RewardStep, 0); }
  public static void AddRanking(FlatBufferBuilder builder, int ranking) { builder.AddInt(5, ranking, 0); }
  public static void AddRewardSend(FlatBufferBuilder builder, int RewardSend) { builder.AddInt(6, RewardSend, 0); }
  public static void AddLevelGroup(FlatBufferBuilder builder, short LevelGroup) { builder.AddShort(7, LevelGroup, 0); }
  public static Offset<HELL_EVENT_RANK_INFO> EndHELL_EVENT_RANK_INFO(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<HELL_EVENT_RANK_INFO>(o);
  }
};
}
