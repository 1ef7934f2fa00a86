/*
 * Reads and builds a one-field FlatBuffers request carrying a ranking kind as a 32-bit int. A
 * sender creates and finishes it, and a receiver wraps the bytes with GetRoot and reads
 * RankingSetKind.
 */
namespace PROTOCOL.FLATBUFFERS

{
using FlatBuffers;

public sealed class GS_RANKING_LIST_GET_REQ : Table {
  public static GS_RANKING_LIST_GET_REQ GetRootAsGS_RANKING_LIST_GET_REQ(ByteBuffer _bb) { return GetRootAsGS_RANKING_LIST_GET_REQ(_bb, new GS_RANKING_LIST_GET_REQ()); }
  public static GS_RANKING_LIST_GET_REQ GetRootAsGS_RANKING_LIST_GET_REQ(ByteBuffer _bb, GS_RANKING_LIST_GET_REQ obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_RANKING_LIST_GET_REQ __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  /// <summary>
  /// Slot 4 is field index 0. A missing field, including a 0 that the builder omitted as the
  /// default, reads back as 0.
  /// </summary>
  public int RankingSetKind { get { int o = __offset(4); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }

  public static Offset<GS_RANKING_LIST_GET_REQ> CreateGS_RANKING_LIST_GET_REQ(FlatBufferBuilder builder,
      int RankingSetKind = 0) {
    builder.StartObject(1);
    GS_RANKING_LIST_GET_REQ.AddRankingSetKind(builder, RankingSetKind);
    return GS_RANKING_LIST_GET_REQ.EndGS_RANKING_LIST_GET_REQ(builder);
  }

  public static void StartGS_RANKING_LIST_GET_REQ(FlatBufferBuilder builder) { builder.StartObject(1); }
  public static void AddRankingSetKind(FlatBufferBuilder builder, int RankingSetKind) { builder.AddInt(0, RankingSetKind, 0); }
  public static Offset<GS_RANKING_LIST_GET_REQ> EndGS_RANKING_LIST_GET_REQ(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_RANKING_LIST_GET_REQ>(o);
  }
  /// <summary>
  /// Writes the root offset that GetRootAsGS_RANKING_LIST_GET_REQ later reads from the buffer's
  /// Position.
  /// </summary>
  public static void FinishGS_RANKING_LIST_GET_REQBuffer(FlatBufferBuilder builder, Offset<GS_RANKING_LIST_GET_REQ> offset) { builder.Finish(offset.Value); }
};


}
