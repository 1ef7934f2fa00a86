/*
 * Represents a request table holding two longs, UserID in slot 0 and UTCTime in slot 1. It is read
 * back through GetRootAsDB_DAILYPOINT_GET_REQ and built through CreateDB_DAILYPOINT_GET_REQ, or
 * Start, Add and End, followed by FinishDB_DAILYPOINT_GET_REQBuffer.
 */
namespace PROTOCOL.FLATBUFFERS
{

using global::System;
using global::FlatBuffers;

public sealed class DB_DAILYPOINT_GET_REQ : Table {
  public static DB_DAILYPOINT_GET_REQ GetRootAsDB_DAILYPOINT_GET_REQ(ByteBuffer _bb) { return GetRootAsDB_DAILYPOINT_GET_REQ(_bb, new DB_DAILYPOINT_GET_REQ()); }
  public static DB_DAILYPOINT_GET_REQ GetRootAsDB_DAILYPOINT_GET_REQ(ByteBuffer _bb, DB_DAILYPOINT_GET_REQ obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public DB_DAILYPOINT_GET_REQ __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public long UserID { get { int o = __offset(4); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  /// <summary>
  /// UTCTime is returned exactly as stored, with no unit or time-zone conversion here. An absent
  /// field reads as 0.
  /// </summary>
  public long UTCTime { get { int o = __offset(6); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }

  public static Offset<DB_DAILYPOINT_GET_REQ> CreateDB_DAILYPOINT_GET_REQ(FlatBufferBuilder builder,
      long UserID = 0,
      long UTCTime = 0) {
    builder.StartObject(2);
    // Both fields are 8 bytes, so adding UTCTime before UserID changes neither the padding nor
    // where readers find them, which their slot numbers fix.
    DB_DAILYPOINT_GET_REQ.AddUTCTime(builder, UTCTime);
    DB_DAILYPOINT_GET_REQ.AddUserID(builder, UserID);
    return DB_DAILYPOINT_GET_REQ.EndDB_DAILYPOINT_GET_REQ(builder);
  }

  public static void StartDB_DAILYPOINT_GET_REQ(FlatBufferBuilder builder) { builder.StartObject(2); }
  public static void AddUserID(FlatBufferBuilder builder, long UserID) { builder.AddLong(0, UserID, 0); }
  public static void AddUTCTime(FlatBufferBuilder builder, long UTCTime) { builder.AddLong(1, UTCTime, 0); }
  public static Offset<DB_DAILYPOINT_GET_REQ> EndDB_DAILYPOINT_GET_REQ(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<DB_DAILYPOINT_GET_REQ>(o);
  }
  public static void FinishDB_DAILYPOINT_GET_REQBuffer(FlatBufferBuilder builder, Offset<DB_DAILYPOINT_GET_REQ> offset) { builder.Finish(offset.Value); }
};


}
