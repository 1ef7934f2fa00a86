/*
 * Reads and builds a reply listing ranks per kind. MYRANKING is a small nested table pairing a
 * kind with a rank. GS_RANKING_MYRANK_GET_ACK holds a result code, a vector of MYRANKING entries,
 * a 64-bit refresh time and a UI flag. To build it, create each MYRANKING, pack their offsets with
 * CreateMyRankVector, then create the outer table with that VectorOffset and finish the buffer.
 * Readers walk the entries with GetMyRank for indices below MyRankLength.
 */
namespace PROTOCOL.FLATBUFFERS

{
using FlatBuffers;

/// <summary>
/// This table has no Finish method, so it is written only as an element inside another table, never
/// as a buffer root. GetRootAsMYRANKING can still wrap a buffer that was rooted at one.
/// </summary>
public sealed class MYRANKING : Table {
  public static MYRANKING GetRootAsMYRANKING(ByteBuffer _bb) { return GetRootAsMYRANKING(_bb, new MYRANKING()); }
  public static MYRANKING GetRootAsMYRANKING(ByteBuffer _bb, MYRANKING obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public MYRANKING __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public int Kind { get { int o = __offset(4); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  /// <summary>
  /// Slot 6 maps to field index 1, the index AddMyRank writes.
  /// </summary>
  public int MyRank { get { int o = __offset(6); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }

  public static Offset<MYRANKING> CreateMYRANKING(FlatBufferBuilder builder,
      int Kind = 0,
      int MyRank = 0) {
    builder.StartObject(2);
    // Each MYRANKING must be created before the outer table is started, because the builder allows
    // only one open object at a time.
    MYRANKING.AddMyRank(builder, MyRank);
    MYRANKING.AddKind(builder, Kind);
    return MYRANKING.EndMYRANKING(builder);
  }

  public static void StartMYRANKING(FlatBufferBuilder builder) { builder.StartObject(2); }
  public static void AddKind(FlatBufferBuilder builder, int Kind) { builder.AddInt(0, Kind, 0); }
  public static void AddMyRank(FlatBufferBuilder builder, int MyRank) { builder.AddInt(1, MyRank, 0); }
  public static Offset<MYRANKING> EndMYRANKING(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<MYRANKING>(o);
  }
};

public sealed class GS_RANKING_MYRANK_GET_ACK : Table {
  public static GS_RANKING_MYRANK_GET_ACK GetRootAsGS_RANKING_MYRANK_GET_ACK(ByteBuffer _bb) { return GetRootAsGS_RANKING_MYRANK_GET_ACK(_bb, new GS_RANKING_MYRANK_GET_ACK()); }
  public static GS_RANKING_MYRANK_GET_ACK GetRootAsGS_RANKING_MYRANK_GET_ACK(ByteBuffer _bb, GS_RANKING_MYRANK_GET_ACK obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_RANKING_MYRANK_GET_ACK __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public int Result { get { int o = __offset(4); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public MYRANKING GetMyRank(int j) { return GetMyRank(new MYRANKING(), j); }
  /// <summary>
  /// Passing a reused obj avoids one allocation per element. Returns null if the vector is absent,
  /// and j must be below MyRankLength because no check is made.
  /// </summary>
  public MYRANKING GetMyRank(MYRANKING obj, int j) { int o = __offset(6); return o != 0 ? obj.__init(__indirect(__vector(o) + j * 4), bb) : null; }
  public int MyRankLength { get { int o = __offset(6); return o != 0 ? __vector_len(o) : 0; } }
  public long ReFreshTime { get { int o = __offset(8); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0L; } }
  /// <summary>
  /// Any nonzero byte reads as true, and an absent field reads as false.
  /// </summary>
  public bool UIOpen { get { int o = __offset(10); return o != 0 ? 0!=bb.Get(o + bb_pos) : false; } }

  public static Offset<GS_RANKING_MYRANK_GET_ACK> CreateGS_RANKING_MYRANK_GET_ACK(FlatBufferBuilder builder,
      int Result = 0,
      VectorOffset MyRankOffset = default(VectorOffset),
      long ReFreshTime = 0,
      bool UIOpen = false) {
    builder.StartObject(4);
    // Fields are added widest first to keep padding small: the 8-byte time, then the 4-byte vector
    // offset and result, then the 1-byte flag.
    GS_RANKING_MYRANK_GET_ACK.AddReFreshTime(builder, ReFreshTime);
    GS_RANKING_MYRANK_GET_ACK.AddMyRank(builder, MyRankOffset);
    GS_RANKING_MYRANK_GET_ACK.AddResult(builder, Result);
    GS_RANKING_MYRANK_GET_ACK.AddUIOpen(builder, UIOpen);
    return GS_RANKING_MYRANK_GET_ACK.EndGS_RANKING_MYRANK_GET_ACK(builder);
  }

  public static void StartGS_RANKING_MYRANK_GET_ACK(FlatBufferBuilder builder) { builder.StartObject(4); }
  public static void AddResult(FlatBufferBuilder builder, int Result) { builder.AddInt(0, Result, 0); }
  public static void AddMyRank(FlatBufferBuilder builder, VectorOffset MyRankOffset) { builder.AddOffset(1, MyRankOffset.Value, 0); }
  /// <summary>
  /// Offsets are pushed from the last element to the first because the builder fills its buffer
  /// backwards; this keeps data[0] at index 0 for GetMyRank(0).
  /// </summary>
  public static VectorOffset CreateMyRankVector(FlatBufferBuilder builder, Offset<MYRANKING>[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddOffset(data[i].Value); return builder.EndVector(); }
  public static void StartMyRankVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(4, numElems, 4); }
  public static void AddReFreshTime(FlatBufferBuilder builder, long ReFreshTime) { builder.AddLong(2, ReFreshTime, 0); }
  /// <summary>
  /// With default false, a false flag is omitted, which matches the getter's fallback when the
  /// field is absent.
  /// </summary>
  public static void AddUIOpen(FlatBufferBuilder builder, bool UIOpen) { builder.AddBool(3, UIOpen, false); }
  public static Offset<GS_RANKING_MYRANK_GET_ACK> EndGS_RANKING_MYRANK_GET_ACK(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_RANKING_MYRANK_GET_ACK>(o);
  }
  public static void FinishGS_RANKING_MYRANK_GET_ACKBuffer(FlatBufferBuilder builder, Offset<GS_RANKING_MYRANK_GET_ACK> offset) { builder.Finish(offset.Value); }
};


}
