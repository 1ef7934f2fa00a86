// Written from its callers, in the form of the generated tables beside it.

namespace PROTOCOL.FLATBUFFERS
{

using global::System;
using global::FlatBuffers;

/// <summary>
/// Five fields: an int, a byte vector, a vector of QUEST_DAILY tables and two more ints.
/// </summary>
public sealed class GS_QUEST_DAILY_LIST_GET_ACK : Table {
  public static GS_QUEST_DAILY_LIST_GET_ACK GetRootAsGS_QUEST_DAILY_LIST_GET_ACK(ByteBuffer _bb) { return GetRootAsGS_QUEST_DAILY_LIST_GET_ACK(_bb, new GS_QUEST_DAILY_LIST_GET_ACK()); }
  public static GS_QUEST_DAILY_LIST_GET_ACK GetRootAsGS_QUEST_DAILY_LIST_GET_ACK(ByteBuffer _bb, GS_QUEST_DAILY_LIST_GET_ACK obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_QUEST_DAILY_LIST_GET_ACK __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public int DailyPoint { get { int o = __offset(4); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int PointRewardLevelLength { get { int o = __offset(6); return o != 0 ? __vector_len(o) : 0; } }
  /// <summary>
  /// A byte vector, so element j sits j bytes into the data with no padding between entries;
  /// returns 0 for any j when the vector is absent, and j is not range-checked.
  /// </summary>
  public byte GetPointRewardLevel(int j) { int o = __offset(6); return o != 0 ? bb.Get(__vector(o) + j * 1) : (byte)0; }
  /// <summary>
  /// Because each element is one byte, the segment's length equals PointRewardLevelLength.
  /// </summary>
  public ArraySegment<byte>? GetPointRewardLevelBytes() { return __vector_as_arraysegment(6); }
  public int QuestsLength { get { int o = __offset(8); return o != 0 ? __vector_len(o) : 0; } }
  public QUEST_DAILY GetQuests(int j) { return GetQuests(new QUEST_DAILY(), j); }
  /// <summary>
  /// Element j is a 4-byte offset at j * 4 into the vector; __indirect adds the stored value to
  /// that address to find the QUEST_DAILY table.
  /// </summary>
  public QUEST_DAILY GetQuests(QUEST_DAILY obj, int j) { int o = __offset(8); return o != 0 ? obj.__init(__indirect(__vector(o) + j * 4), bb) : null; }
  public int Result { get { int o = __offset(10); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int Time { get { int o = __offset(12); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }

  /// <summary>
  /// Both vectors and every QUEST_DAILY table they point to must be built before this call: nested
  /// tables first, then the offset vector, then this table.
  /// </summary>
  public static Offset<GS_QUEST_DAILY_LIST_GET_ACK> CreateGS_QUEST_DAILY_LIST_GET_ACK(FlatBufferBuilder builder,
      int DailyPoint = 0,
      VectorOffset PointRewardLevelOffset = default(VectorOffset),
      VectorOffset QuestsOffset = default(VectorOffset),
      int Result = 0,
      int Time = 0) {
    // Ints and offsets are all 4 bytes, so they are added in reverse slot order, 4 down to 0.
    builder.StartObject(5);
    GS_QUEST_DAILY_LIST_GET_ACK.AddTime(builder, Time);
    GS_QUEST_DAILY_LIST_GET_ACK.AddResult(builder, Result);
    GS_QUEST_DAILY_LIST_GET_ACK.AddQuests(builder, QuestsOffset);
    GS_QUEST_DAILY_LIST_GET_ACK.AddPointRewardLevel(builder, PointRewardLevelOffset);
    GS_QUEST_DAILY_LIST_GET_ACK.AddDailyPoint(builder, DailyPoint);
    return GS_QUEST_DAILY_LIST_GET_ACK.EndGS_QUEST_DAILY_LIST_GET_ACK(builder);
  }

  public static void StartGS_QUEST_DAILY_LIST_GET_ACK(FlatBufferBuilder builder) { builder.StartObject(5); }
  public static void AddDailyPoint(FlatBufferBuilder builder, int DailyPoint) { builder.AddInt(0, DailyPoint, 0); }
  public static void AddPointRewardLevel(FlatBufferBuilder builder, VectorOffset PointRewardLevelOffset) { builder.AddOffset(1, PointRewardLevelOffset.Value, 0); }
  public static void AddQuests(FlatBufferBuilder builder, VectorOffset QuestsOffset) { builder.AddOffset(2, QuestsOffset.Value, 0); }
  public static void AddResult(FlatBufferBuilder builder, int Result) { builder.AddInt(3, Result, 0); }
  public static void AddTime(FlatBufferBuilder builder, int Time) { builder.AddInt(4, Time, 0); }
  /// <summary>
  /// StartVector(1, n, 1) makes a byte vector with 1-byte alignment; bytes are pushed last first,
  /// so {2, 5} reads back with 2 at index 0.
  /// </summary>
  public static VectorOffset CreatePointRewardLevelVector(FlatBufferBuilder builder, byte[] data) { builder.StartVector(1, data.Length, 1); for (int i = data.Length - 1; i >= 0; i--) builder.AddByte(data[i]); return builder.EndVector(); }
  public static void StartPointRewardLevelVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(1, numElems, 1); }
  /// <summary>
  /// Unlike the byte vector, this one aligns to 4 and stores one offset per quest.
  /// </summary>
  public static VectorOffset CreateQuestsVector(FlatBufferBuilder builder, Offset<QUEST_DAILY>[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddOffset(data[i].Value); return builder.EndVector(); }
  public static void StartQuestsVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(4, numElems, 4); }
  public static Offset<GS_QUEST_DAILY_LIST_GET_ACK> EndGS_QUEST_DAILY_LIST_GET_ACK(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_QUEST_DAILY_LIST_GET_ACK>(o);
  }
  /// <summary>
  /// The root offset this writes is the first thing GetRootAsGS_QUEST_DAILY_LIST_GET_ACK reads;
  /// call it once, after EndGS_QUEST_DAILY_LIST_GET_ACK.
  /// </summary>
  public static void FinishGS_QUEST_DAILY_LIST_GET_ACKBuffer(FlatBufferBuilder builder, Offset<GS_QUEST_DAILY_LIST_GET_ACK> offset) { builder.Finish(offset.Value); }
};


}
