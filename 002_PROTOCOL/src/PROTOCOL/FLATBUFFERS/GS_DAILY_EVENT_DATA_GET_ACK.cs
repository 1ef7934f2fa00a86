// Written from its callers, in the form of the generated tables beside it.

namespace PROTOCOL.FLATBUFFERS
{

using global::System;
using global::FlatBuffers;

/// <summary>
/// The reader and writer agree only by slot number. Slot k is read at __offset(4 + 2k), so
/// WeeklyRank in slot 6 is read at 16.
/// </summary>
public sealed class GS_DAILY_EVENT_DATA_GET_ACK : Table {
  public static GS_DAILY_EVENT_DATA_GET_ACK GetRootAsGS_DAILY_EVENT_DATA_GET_ACK(ByteBuffer _bb) { return GetRootAsGS_DAILY_EVENT_DATA_GET_ACK(_bb, new GS_DAILY_EVENT_DATA_GET_ACK()); }
  /// <summary>
  /// The one-argument overload above allocates a fresh wrapper per call; pass a kept instance here
  /// to avoid that when reading many messages.
  /// </summary>
  public static GS_DAILY_EVENT_DATA_GET_ACK GetRootAsGS_DAILY_EVENT_DATA_GET_ACK(ByteBuffer _bb, GS_DAILY_EVENT_DATA_GET_ACK obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_DAILY_EVENT_DATA_GET_ACK __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  /// <summary>
  /// AddInt skips a value equal to its default of 0, so a real 0 is never stored. A reader can't
  /// tell a field sent as zero from one that was not sent.
  /// </summary>
  public int CurWeek { get { int o = __offset(4); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int DailyPoint { get { int o = __offset(6); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int DayRank { get { int o = __offset(8); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int RewardStep { get { int o = __offset(10); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int ShowUI { get { int o = __offset(12); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int WeeklyPoint { get { int o = __offset(14); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int WeeklyRank { get { int o = __offset(16); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }

  public static Offset<GS_DAILY_EVENT_DATA_GET_ACK> CreateGS_DAILY_EVENT_DATA_GET_ACK(FlatBufferBuilder builder,
      int CurWeek = 0,
      int DailyPoint = 0,
      int DayRank = 0,
      int RewardStep = 0,
      int ShowUI = 0,
      int WeeklyPoint = 0,
      int WeeklyRank = 0) {
    // The 7 passed here has to cover slots 0 to 6, which the Add methods below write to.
    builder.StartObject(7);
    // Fields go in from slot 6 down to slot 0. All are 4-byte ints, so this order changes neither
    // the padding nor the slot each value lands in.
    GS_DAILY_EVENT_DATA_GET_ACK.AddWeeklyRank(builder, WeeklyRank);
    GS_DAILY_EVENT_DATA_GET_ACK.AddWeeklyPoint(builder, WeeklyPoint);
    GS_DAILY_EVENT_DATA_GET_ACK.AddShowUI(builder, ShowUI);
    GS_DAILY_EVENT_DATA_GET_ACK.AddRewardStep(builder, RewardStep);
    GS_DAILY_EVENT_DATA_GET_ACK.AddDayRank(builder, DayRank);
    GS_DAILY_EVENT_DATA_GET_ACK.AddDailyPoint(builder, DailyPoint);
    GS_DAILY_EVENT_DATA_GET_ACK.AddCurWeek(builder, CurWeek);
    return GS_DAILY_EVENT_DATA_GET_ACK.EndGS_DAILY_EVENT_DATA_GET_ACK(builder);
  }

  /// <summary>
  /// Start, the Add methods and End can replace Create so that only some fields are set; any Add
  /// left out reads back as 0. No other table or vector may be built between Start and End.
  /// </summary>
  public static void StartGS_DAILY_EVENT_DATA_GET_ACK(FlatBufferBuilder builder) { builder.StartObject(7); }
  public static void AddCurWeek(FlatBufferBuilder builder, int CurWeek) { builder.AddInt(0, CurWeek, 0); }
  public static void AddDailyPoint(FlatBufferBuilder builder, int DailyPoint) { builder.AddInt(1, DailyPoint, 0); }
  public static void AddDayRank(FlatBufferBuilder builder, int DayRank) { builder.AddInt(2, DayRank, 0); }
  public static void AddRewardStep(FlatBufferBuilder builder, int RewardStep) { builder.AddInt(3, RewardStep, 0); }
  public static void AddShowUI(FlatBufferBuilder builder, int ShowUI) { builder.AddInt(4, ShowUI, 0); }
  public static void AddWeeklyPoint(FlatBufferBuilder builder, int WeeklyPoint) { builder.AddInt(5, WeeklyPoint, 0); }
  public static void AddWeeklyRank(FlatBufferBuilder builder, int WeeklyRank) { builder.AddInt(6, WeeklyRank, 0); }
  /// <summary>
  /// EndObject closes the table opened by StartObject and returns its offset, which a parent table
  /// or builder.Finish then takes.
  /// </summary>
  public static Offset<GS_DAILY_EVENT_DATA_GET_ACK> EndGS_DAILY_EVENT_DATA_GET_ACK(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_DAILY_EVENT_DATA_GET_ACK>(o);
  }
};


}
