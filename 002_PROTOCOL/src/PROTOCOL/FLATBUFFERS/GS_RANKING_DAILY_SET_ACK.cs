/*
 * Reads and builds a two-field FlatBuffers table holding a daily and a weekly point value as
 * 32-bit ints. The getters look each field up through the vtable and fall back to 0 when it is
 * missing. CreateGS_RANKING_DAILY_SET_ACK opens the table, adds both values and closes it, and the
 * Finish method then writes the root offset that GetRoot reads back.
 */
namespace PROTOCOL.FLATBUFFERS

{
using FlatBuffers;

public sealed class GS_RANKING_DAILY_SET_ACK : Table {
  public static GS_RANKING_DAILY_SET_ACK GetRootAsGS_RANKING_DAILY_SET_ACK(ByteBuffer _bb) { return GetRootAsGS_RANKING_DAILY_SET_ACK(_bb, new GS_RANKING_DAILY_SET_ACK()); }
  public static GS_RANKING_DAILY_SET_ACK GetRootAsGS_RANKING_DAILY_SET_ACK(ByteBuffer _bb, GS_RANKING_DAILY_SET_ACK obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_RANKING_DAILY_SET_ACK __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public int DailyPoint { get { int o = __offset(4); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  /// <summary>
  /// Slot 6 is field index 1, the index AddWeeklyPoint writes.
  /// </summary>
  public int WeeklyPoint { get { int o = __offset(6); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }

  public static Offset<GS_RANKING_DAILY_SET_ACK> CreateGS_RANKING_DAILY_SET_ACK(FlatBufferBuilder builder,
      int DailyPoint = 0,
      int WeeklyPoint = 0) {
    builder.StartObject(2);
    // Both fields are 4 bytes wide, so the order they are added in changes only their place in the
    // buffer, not their field indices.
    GS_RANKING_DAILY_SET_ACK.AddWeeklyPoint(builder, WeeklyPoint);
    GS_RANKING_DAILY_SET_ACK.AddDailyPoint(builder, DailyPoint);
    return GS_RANKING_DAILY_SET_ACK.EndGS_RANKING_DAILY_SET_ACK(builder);
  }

  public static void StartGS_RANKING_DAILY_SET_ACK(FlatBufferBuilder builder) { builder.StartObject(2); }
  /// <summary>
  /// A value equal to the default 0 is not written at all. The reader returns 0 for the missing
  /// field, so the value still reads back the same.
  /// </summary>
  public static void AddDailyPoint(FlatBufferBuilder builder, int DailyPoint) { builder.AddInt(0, DailyPoint, 0); }
  public static void AddWeeklyPoint(FlatBufferBuilder builder, int WeeklyPoint) { builder.AddInt(1, WeeklyPoint, 0); }
  public static Offset<GS_RANKING_DAILY_SET_ACK> EndGS_RANKING_DAILY_SET_ACK(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_RANKING_DAILY_SET_ACK>(o);
  }
  public static void FinishGS_RANKING_DAILY_SET_ACKBuffer(FlatBufferBuilder builder, Offset<GS_RANKING_DAILY_SET_ACK> offset) { builder.Finish(offset.Value); }
};


}
