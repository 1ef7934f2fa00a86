/*
 * Reads and builds a FlatBuffers table with five fields: a result code, a reward flag, a rank, a
 * 64-bit point value and a vector of RANKERINFO tables. A receiver wraps a ByteBuffer via GetRoot,
 * and each getter then looks its field up through the vtable only when called. A sender must first
 * build every RANKERINFO and the vector holding their offsets. Only then can it open this table,
 * add the fields, close it and finish the buffer.
 */
namespace PROTOCOL.FLATBUFFERS

{
using FlatBuffers;

public sealed class GS_RANKEVENT_POWER_GET_ACK : Table {
  public static GS_RANKEVENT_POWER_GET_ACK GetRootAsGS_RANKEVENT_POWER_GET_ACK(ByteBuffer _bb) { return GetRootAsGS_RANKEVENT_POWER_GET_ACK(_bb, new GS_RANKEVENT_POWER_GET_ACK()); }
  /// <summary>
  /// The four bytes at Position hold the offset from there to the root table, so adding Position
  /// gives the table's absolute start. Passing obj in lets a caller reuse one wrapper instead of
  /// allocating.
  /// </summary>
  public static GS_RANKEVENT_POWER_GET_ACK GetRootAsGS_RANKEVENT_POWER_GET_ACK(ByteBuffer _bb, GS_RANKEVENT_POWER_GET_ACK obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_RANKEVENT_POWER_GET_ACK __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  /// <summary>
  /// Vtable slot 4 is field index 0. When the field is absent the getter returns 0, and that
  /// includes a 0 result, because the builder omits values equal to the default.
  /// </summary>
  public int Result { get { int o = __offset(4); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public bool IsReward { get { int o = __offset(6); return o != 0 ? 0!=bb.Get(o + bb_pos) : false; } }
  public int MyRank { get { int o = __offset(8); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  /// <summary>
  /// Slot 10 = 4 + 2*3 maps to field index 3, the index AddMyPoint writes.
  /// </summary>
  public long MyPoint { get { int o = __offset(10); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0L; } }
  public RANKERINFO GetRankList(int j) { return GetRankList(new RANKERINFO(), j); }
  /// <summary>
  /// Each vector element is a 4-byte relative offset, so element j sits at j*4 and is followed to
  /// its table. Returns null when the vector is absent. j is not range-checked and must stay below
  /// RankListLength.
  /// </summary>
  public RANKERINFO GetRankList(RANKERINFO obj, int j) { int o = __offset(12); return o != 0 ? obj.__init(__indirect(__vector(o) + j * 4), bb) : null; }
  public int RankListLength { get { int o = __offset(12); return o != 0 ? __vector_len(o) : 0; } }

  public static Offset<GS_RANKEVENT_POWER_GET_ACK> CreateGS_RANKEVENT_POWER_GET_ACK(FlatBufferBuilder builder,
      int Result = 0,
      bool IsReward = false,
      int MyRank = 0,
      long MyPoint = 0,
      VectorOffset RankListOffset = default(VectorOffset)) {
    // Fields are added widest first (the 8-byte long, then the 4-byte values, then the 1-byte
    // bool) to keep alignment padding small. This order does not change which index each value
    // lands in.
    builder.StartObject(5);
    GS_RANKEVENT_POWER_GET_ACK.AddMyPoint(builder, MyPoint);
    GS_RANKEVENT_POWER_GET_ACK.AddRankList(builder, RankListOffset);
    GS_RANKEVENT_POWER_GET_ACK.AddMyRank(builder, MyRank);
    GS_RANKEVENT_POWER_GET_ACK.AddResult(builder, Result);
    GS_RANKEVENT_POWER_GET_ACK.AddIsReward(builder, IsReward);
    return GS_RANKEVENT_POWER_GET_ACK.EndGS_RANKEVENT_POWER_GET_ACK(builder);
  }

  public static void StartGS_RANKEVENT_POWER_GET_ACK(FlatBufferBuilder builder) { builder.StartObject(5); }
  public static void AddResult(FlatBufferBuilder builder, int Result) { builder.AddInt(0, Result, 0); }
  public static void AddIsReward(FlatBufferBuilder builder, bool IsReward) { builder.AddBool(1, IsReward, false); }
  public static void AddMyRank(FlatBufferBuilder builder, int MyRank) { builder.AddInt(2, MyRank, 0); }
  public static void AddMyPoint(FlatBufferBuilder builder, long MyPoint) { builder.AddLong(3, MyPoint, 0); }
  public static void AddRankList(FlatBufferBuilder builder, VectorOffset RankListOffset) { builder.AddOffset(4, RankListOffset.Value, 0); }
  /// <summary>
  /// The builder writes back to front, so offsets are pushed from the last element to the first;
  /// this keeps data[0] at index 0 for GetRankList(0).
  /// </summary>
  public static VectorOffset CreateRankListVector(FlatBufferBuilder builder, Offset<RANKERINFO>[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddOffset(data[i].Value); return builder.EndVector(); }
  public static void StartRankListVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(4, numElems, 4); }
  public static Offset<GS_RANKEVENT_POWER_GET_ACK> EndGS_RANKEVENT_POWER_GET_ACK(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_RANKEVENT_POWER_GET_ACK>(o);
  }
  public static void FinishGS_RANKEVENT_POWER_GET_ACKBuffer(FlatBufferBuilder builder, Offset<GS_RANKEVENT_POWER_GET_ACK> offset) { builder.Finish(offset.Value); }
};


}
