/*
 * Holds a previous week number and a list of RANKERINFO tables. The int sits in slot 0 and the
 * vector of 4-byte offsets sits in slot 1; an absent list gives a length of 0, and
 * GetPrevRankInfos then returns null. Each RANKERINFO has to be finished and collected with
 * CreatePrevRankInfosVector before StartPREV_RANK_INFOS.
 */
namespace PROTOCOL.FLATBUFFERS
{
using global::System.Collections.Generic;

using FlatBuffers;

public sealed class PREV_RANK_INFOS : Table {
  public static PREV_RANK_INFOS GetRootAsPREV_RANK_INFOS(ByteBuffer _bb) { return GetRootAsPREV_RANK_INFOS(_bb, new PREV_RANK_INFOS()); }
  public static PREV_RANK_INFOS GetRootAsPREV_RANK_INFOS(ByteBuffer _bb, PREV_RANK_INFOS obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public PREV_RANK_INFOS __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public int PrevWeekNum { get { int o = __offset(4); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public RANKERINFO GetPrevRankInfos(int j) { return GetPrevRankInfos(new RANKERINFO(), j); }
  /// <summary>
  /// Element j is the relative offset at j * 4, which __indirect resolves to the RANKERINFO table.
  /// The caller keeps j below PrevRankInfosLength, and passing obj reuses one reader across a loop.
  /// </summary>
  public RANKERINFO GetPrevRankInfos(RANKERINFO obj, int j) { int o = __offset(6); return o != 0 ? obj.__init(__indirect(__vector(o) + j * 4), bb) : null; }
  public int PrevRankInfosLength { get { int o = __offset(6); return o != 0 ? __vector_len(o) : 0; } }

  public static Offset<PREV_RANK_INFOS> CreatePREV_RANK_INFOS(FlatBufferBuilder builder,
      int PrevWeekNum = 0,
      VectorOffset PrevRankInfosOffset = default(VectorOffset)) {
    builder.StartObject(2);
    // Both fields are 4 bytes, so adding the offset before the int follows the usual largest-first
    // order without changing alignment.
    PREV_RANK_INFOS.AddPrevRankInfos(builder, PrevRankInfosOffset);
    PREV_RANK_INFOS.AddPrevWeekNum(builder, PrevWeekNum);
    return PREV_RANK_INFOS.EndPREV_RANK_INFOS(builder);
  }

  public static void StartPREV_RANK_INFOS(FlatBufferBuilder builder) { builder.StartObject(2); }
  public static void AddPrevWeekNum(FlatBufferBuilder builder, int PrevWeekNum) { builder.AddInt(0, PrevWeekNum, 0); }
  public static void AddPrevRankInfos(FlatBufferBuilder builder, VectorOffset PrevRankInfosOffset) { builder.AddOffset(1, PrevRankInfosOffset.Value, 0); }
  public static VectorOffset CreatePrevRankInfosVector(FlatBufferBuilder builder, Offset<RANKERINFO>[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddOffset(data[i].Value); return builder.EndVector(); }
  public static void StartPrevRankInfosVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(4, numElems, 4); }
  public static Offset<PREV_RANK_INFOS> EndPREV_RANK_INFOS(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<PREV_RANK_INFOS>(o);
  }
};
}
