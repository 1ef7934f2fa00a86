/*
 * Reads and builds a FlatBuffers reply holding a result code, a ranking kind, a rank and a vector
 * of RANKERINFO tables. The builder cannot nest objects, so each RANKERINFO and then the vector
 * must be finished before this table is opened. The resulting VectorOffset is then passed in as a
 * field, and readers walk the entries with GetRankingInfo for indices below RankingInfoLength.
 */
namespace PROTOCOL.FLATBUFFERS

{
using FlatBuffers;

public sealed class GS_RANKING_LIST_GET_ACK : Table {
  public static GS_RANKING_LIST_GET_ACK GetRootAsGS_RANKING_LIST_GET_ACK(ByteBuffer _bb) { return GetRootAsGS_RANKING_LIST_GET_ACK(_bb, new GS_RANKING_LIST_GET_ACK()); }
  /// <summary>
  /// Reads the root offset stored at the buffer's current Position and adds Position to it to
  /// locate this table.
  /// </summary>
  public static GS_RANKING_LIST_GET_ACK GetRootAsGS_RANKING_LIST_GET_ACK(ByteBuffer _bb, GS_RANKING_LIST_GET_ACK obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_RANKING_LIST_GET_ACK __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public int Result { get { int o = __offset(4); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int RankingSetKind { get { int o = __offset(6); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int MyRank { get { int o = __offset(8); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public RANKERINFO GetRankingInfo(int j) { return GetRankingInfo(new RANKERINFO(), j); }
  /// <summary>
  /// Returns null when the vector field is absent; otherwise it follows the 4-byte offset stored at
  /// j*4 inside the vector. j must be below RankingInfoLength, because no bounds check is made.
  /// </summary>
  public RANKERINFO GetRankingInfo(RANKERINFO obj, int j) { int o = __offset(10); return o != 0 ? obj.__init(__indirect(__vector(o) + j * 4), bb) : null; }
  /// <summary>
  /// A missing vector reads as length 0, so a loop over 0..RankingInfoLength-1 simply runs zero
  /// times.
  /// </summary>
  public int RankingInfoLength { get { int o = __offset(10); return o != 0 ? __vector_len(o) : 0; } }

  public static Offset<GS_RANKING_LIST_GET_ACK> CreateGS_RANKING_LIST_GET_ACK(FlatBufferBuilder builder,
      int Result = 0,
      int RankingSetKind = 0,
      int MyRank = 0,
      VectorOffset RankingInfoOffset = default(VectorOffset)) {
    builder.StartObject(4);
    // All four fields are 4 bytes wide, so the order they are added in has no effect on padding.
    GS_RANKING_LIST_GET_ACK.AddRankingInfo(builder, RankingInfoOffset);
    GS_RANKING_LIST_GET_ACK.AddMyRank(builder, MyRank);
    GS_RANKING_LIST_GET_ACK.AddRankingSetKind(builder, RankingSetKind);
    GS_RANKING_LIST_GET_ACK.AddResult(builder, Result);
    return GS_RANKING_LIST_GET_ACK.EndGS_RANKING_LIST_GET_ACK(builder);
  }

  public static void StartGS_RANKING_LIST_GET_ACK(FlatBufferBuilder builder) { builder.StartObject(4); }
  public static void AddResult(FlatBufferBuilder builder, int Result) { builder.AddInt(0, Result, 0); }
  public static void AddRankingSetKind(FlatBufferBuilder builder, int RankingSetKind) { builder.AddInt(1, RankingSetKind, 0); }
  public static void AddMyRank(FlatBufferBuilder builder, int MyRank) { builder.AddInt(2, MyRank, 0); }
  /// <summary>
  /// A default VectorOffset has Value 0, which equals the default, so the field is left unwritten
  /// and readers see an absent vector.
  /// </summary>
  public static void AddRankingInfo(FlatBufferBuilder builder, VectorOffset RankingInfoOffset) { builder.AddOffset(3, RankingInfoOffset.Value, 0); }
  public static VectorOffset CreateRankingInfoVector(FlatBufferBuilder builder, Offset<RANKERINFO>[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddOffset(data[i].Value); return builder.EndVector(); }
  /// <summary>
  /// After this call the caller adds numElems offsets in reverse order, then calls EndVector on the
  /// builder to get the VectorOffset.
  /// </summary>
  public static void StartRankingInfoVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(4, numElems, 4); }
  public static Offset<GS_RANKING_LIST_GET_ACK> EndGS_RANKING_LIST_GET_ACK(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_RANKING_LIST_GET_ACK>(o);
  }
  public static void FinishGS_RANKING_LIST_GET_ACKBuffer(FlatBufferBuilder builder, Offset<GS_RANKING_LIST_GET_ACK> offset) { builder.Finish(offset.Value); }
};


}
