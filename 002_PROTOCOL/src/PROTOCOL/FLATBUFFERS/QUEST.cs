/*
 * Stores one quest record as a five-field FlatBuffers table: a quest kind, a rewarded flag and
 * three 64-bit totals. GetRootAsQUEST binds an accessor to a received buffer. CreateQUEST, or the
 * StartQUEST, Add and EndQUEST sequence on a FlatBufferBuilder, writes one.
 */
namespace PROTOCOL.FLATBUFFERS {
using FlatBuffers;

/// <summary>
///x_
///[ 퀘스트 ]
///x_]
/// </summary>
public sealed class QUEST : Table {
  public static QUEST GetRootAsQUEST(ByteBuffer _bb) { return GetRootAsQUEST(_bb, new QUEST()); }
  public static QUEST GetRootAsQUEST(ByteBuffer _bb, QUEST obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public QUEST __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public int QuestKind { get { int o = __offset(4); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  /// <summary>
  /// The flag is stored as one byte, and any nonzero byte reads as true; a missing field reads as
  /// false.
  /// </summary>
  public bool HasRewarded { get { int o = __offset(6); return o != 0 ? 0!=bb.Get(o + bb_pos) : (bool)false; } }
  public long TotalValue0 { get { int o = __offset(8); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public long TotalValue1 { get { int o = __offset(10); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public long TotalValue2 { get { int o = __offset(12); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }

  public static Offset<QUEST> CreateQUEST(FlatBufferBuilder builder,
      int QuestKind = 0,
      bool HasRewarded = false,
      long TotalValue0 = 0,
      long TotalValue1 = 0,
      long TotalValue2 = 0) {
    // The three longs are added first, then the int, then the one-byte bool, going from largest to
    // smallest for alignment.
    builder.StartObject(5);
    QUEST.AddTotalValue2(builder, TotalValue2);
    QUEST.AddTotalValue1(builder, TotalValue1);
    QUEST.AddTotalValue0(builder, TotalValue0);
    QUEST.AddQuestKind(builder, QuestKind);
    QUEST.AddHasRewarded(builder, HasRewarded);
    return QUEST.EndQUEST(builder);
  }

  public static void StartQUEST(FlatBufferBuilder builder) { builder.StartObject(5); }
  public static void AddQuestKind(FlatBufferBuilder builder, int QuestKind) { builder.AddInt(0, QuestKind, 0); }
  /// <summary>
  /// Because the default passed to AddBool is false, a false flag is not written. Readers still get
  /// false through the absent-field path.
  /// </summary>
  public static void AddHasRewarded(FlatBufferBuilder builder, bool HasRewarded) { builder.AddBool(1, HasRewarded, false); }
  public static void AddTotalValue0(FlatBufferBuilder builder, long TotalValue0) { builder.AddLong(2, TotalValue0, 0); }
  public static void AddTotalValue1(FlatBufferBuilder builder, long TotalValue1) { builder.AddLong(3, TotalValue1, 0); }
  public static void AddTotalValue2(FlatBufferBuilder builder, long TotalValue2) { builder.AddLong(4, TotalValue2, 0); }
  public static Offset<QUEST> EndQUEST(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<QUEST>(o);
  }
};


}
