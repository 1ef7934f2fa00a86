namespace PROTOCOL.FLATBUFFERS
{

using global::System;
using global::FlatBuffers;

public sealed class DAILY_EVENT_RANKING_REWARD : Table {
  public static DAILY_EVENT_RANKING_REWARD GetRootAsDAILY_EVENT_RANKING_REWARD(ByteBuffer _bb) { return GetRootAsDAILY_EVENT_RANKING_REWARD(_bb, new DAILY_EVENT_RANKING_REWARD()); }
  public static DAILY_EVENT_RANKING_REWARD GetRootAsDAILY_EVENT_RANKING_REWARD(ByteBuffer _bb, DAILY_EVENT_RANKING_REWARD obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public DAILY_EVENT_RANKING_REWARD __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public int RankMin { get { int o = __offset(4); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int RankMax { get { int o = __offset(6); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public byte GetAppendings(int j) { int o = __offset(8); return o != 0 ? bb.Get(__vector(o) + j) : (byte)0; }
  public int AppendingsLength { get { int o = __offset(8); return o != 0 ? __vector_len(o) : 0; } }
#if ENABLE_SPAN_T
  public Span<byte> GetAppendingsBytes() { return __vector_as_span(8); }
#else
  public ArraySegment<byte>? GetAppendingsBytes() { return __vector_as_arraysegment(8); }
#endif

  public static Offset<DAILY_EVENT_RANKING_REWARD> CreateDAILY_EVENT_RANKING_REWARD(FlatBufferBuilder builder,
      int Rank_Min = 0,
      int Rank_Max = 0,
      VectorOffset AppendingsOffset = default(VectorOffset)) {
    builder.StartObject(3);
    DAILY_EVENT_RANKING_REWARD.AddAppendings(builder, AppendingsOffset);
    DAILY_EVENT_RANKING_REWARD.AddRankMax(builder, Rank_Max);
    DAILY_EVENT_RANKING_REWARD.AddRankMin(builder, Rank_Min);
    return DAILY_EVENT_RANKING_REWARD.EndDAILY_EVENT_RANKING_REWARD(builder);
  }

  public static void StartDAILY_EVENT_RANKING_REWARD(FlatBufferBuilder builder) { builder.StartObject(3); }
  public static void AddRankMin(FlatBufferBuilder builder, int RankMin) { builder.AddInt(0, (int)RankMin, (int)0); }
  public static void AddRankMax(FlatBufferBuilder builder, int RankMax) { builder.AddInt(1, (int)RankMax, (int)0); }
  public static void AddAppendings(FlatBufferBuilder builder, VectorOffset AppendingsOffset) { builder.AddOffset(2, AppendingsOffset.Value, 0); }
  public static VectorOffset CreateAppendingsVector(FlatBufferBuilder builder, byte[] data) { builder.StartVector(1, data.Length, 1); for (int i = data.Length - 1; i >= 0; i--) builder.AddByte(data[i]); return builder.EndVector(); }
  public static void StartAppendingsVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(1, numElems, 1); }
  public static Offset<DAILY_EVENT_RANKING_REWARD> EndDAILY_EVENT_RANKING_REWARD(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<DAILY_EVENT_RANKING_REWARD>(o);
  }
}


}
