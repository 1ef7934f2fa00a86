/*
 * Represents a reply table with a long UserID, an int DailyPoint and a RewardedLevels vector of
 * ints. A reader indexes the vector with GetRewardedLevels, bounded by RewardedLevelsLength, or
 * takes the raw bytes from GetRewardedLevelsBytes, which is null when the field is absent. A
 * writer must build the vector first with CreateRewardedLevelsVector, since no vector can be built
 * while a table is open, then pass its offset to CreateDB_DAILYPOINT_GET_ACK or AddRewardedLevels.
 */
namespace PROTOCOL.FLATBUFFERS
{

using global::System;
using global::FlatBuffers;

public sealed class DB_DAILYPOINT_GET_ACK : Table {
  public static DB_DAILYPOINT_GET_ACK GetRootAsDB_DAILYPOINT_GET_ACK(ByteBuffer _bb) { return GetRootAsDB_DAILYPOINT_GET_ACK(_bb, new DB_DAILYPOINT_GET_ACK()); }
  public static DB_DAILYPOINT_GET_ACK GetRootAsDB_DAILYPOINT_GET_ACK(ByteBuffer _bb, DB_DAILYPOINT_GET_ACK obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public DB_DAILYPOINT_GET_ACK __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public long UserID { get { int o = __offset(4); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public int DailyPoint { get { int o = __offset(6); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  /// <summary>
  /// __vector(o) leads to the first element and j*4 steps over 4-byte ints, so j=2 reads bytes 8 to
  /// 11 of the data. j is used as given, so callers keep it below RewardedLevelsLength.
  /// </summary>
  public int GetRewardedLevels(int j) { int o = __offset(8); return o != 0 ? bb.GetInt(__vector(o) + j * 4) : (int)0; }
  public int RewardedLevelsLength { get { int o = __offset(8); return o != 0 ? __vector_len(o) : 0; } }
  public ArraySegment<byte>? GetRewardedLevelsBytes() { return __vector_as_arraysegment(8); }

  public static Offset<DB_DAILYPOINT_GET_ACK> CreateDB_DAILYPOINT_GET_ACK(FlatBufferBuilder builder,
      long UserID = 0,
      int DailyPoint = 0,
      VectorOffset RewardedLevelsOffset = default(VectorOffset)) {
    builder.StartObject(3);
    DB_DAILYPOINT_GET_ACK.AddUserID(builder, UserID);
    DB_DAILYPOINT_GET_ACK.AddRewardedLevels(builder, RewardedLevelsOffset);
    DB_DAILYPOINT_GET_ACK.AddDailyPoint(builder, DailyPoint);
    return DB_DAILYPOINT_GET_ACK.EndDB_DAILYPOINT_GET_ACK(builder);
  }

  public static void StartDB_DAILYPOINT_GET_ACK(FlatBufferBuilder builder) { builder.StartObject(3); }
  public static void AddUserID(FlatBufferBuilder builder, long UserID) { builder.AddLong(0, UserID, 0); }
  public static void AddDailyPoint(FlatBufferBuilder builder, int DailyPoint) { builder.AddInt(1, DailyPoint, 0); }
  public static void AddRewardedLevels(FlatBufferBuilder builder, VectorOffset RewardedLevelsOffset) { builder.AddOffset(2, RewardedLevelsOffset.Value, 0); }
  /// <summary>
  /// The builder writes back to front, so elements are added last to first. For {5, 7, 9} it adds
  /// 9, 7, 5, and readers see 5, 7, 9 at indexes 0, 1, 2.
  /// </summary>
  public static VectorOffset CreateRewardedLevelsVector(FlatBufferBuilder builder, int[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddInt(data[i]); return builder.EndVector(); }
  public static void StartRewardedLevelsVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(4, numElems, 4); }
  public static Offset<DB_DAILYPOINT_GET_ACK> EndDB_DAILYPOINT_GET_ACK(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<DB_DAILYPOINT_GET_ACK>(o);
  }
  public static void FinishDB_DAILYPOINT_GET_ACKBuffer(FlatBufferBuilder builder, Offset<DB_DAILYPOINT_GET_ACK> offset) { builder.Finish(offset.Value); }
};


}
