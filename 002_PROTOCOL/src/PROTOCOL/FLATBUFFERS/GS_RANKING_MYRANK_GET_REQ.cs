/*
 * Reads and builds a one-field FlatBuffers request holding a single bool. Senders create and
 * finish it, and receivers wrap the bytes with GetRoot and read UIOpen.
 */
namespace PROTOCOL.FLATBUFFERS

{
using FlatBuffers;

public sealed class GS_RANKING_MYRANK_GET_REQ : Table {
  public static GS_RANKING_MYRANK_GET_REQ GetRootAsGS_RANKING_MYRANK_GET_REQ(ByteBuffer _bb) { return GetRootAsGS_RANKING_MYRANK_GET_REQ(_bb, new GS_RANKING_MYRANK_GET_REQ()); }
  public static GS_RANKING_MYRANK_GET_REQ GetRootAsGS_RANKING_MYRANK_GET_REQ(ByteBuffer _bb, GS_RANKING_MYRANK_GET_REQ obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_RANKING_MYRANK_GET_REQ __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  /// <summary>
  /// Reads one byte at slot 4 (field index 0), and any nonzero byte is true. A missing field reads
  /// as false, which is also how a false value is sent, since the builder omits it.
  /// </summary>
  public bool UIOpen { get { int o = __offset(4); return o != 0 ? 0!=bb.Get(o + bb_pos) : false; } }

  public static Offset<GS_RANKING_MYRANK_GET_REQ> CreateGS_RANKING_MYRANK_GET_REQ(FlatBufferBuilder builder,
      bool UIOpen = false) {
    builder.StartObject(1);
    GS_RANKING_MYRANK_GET_REQ.AddUIOpen(builder, UIOpen);
    return GS_RANKING_MYRANK_GET_REQ.EndGS_RANKING_MYRANK_GET_REQ(builder);
  }

  public static void StartGS_RANKING_MYRANK_GET_REQ(FlatBufferBuilder builder) { builder.StartObject(1); }
  /// <summary>
  /// Field index 0 matches the getter's slot: 4 = 4 + 2*0.
  /// </summary>
  public static void AddUIOpen(FlatBufferBuilder builder, bool UIOpen) { builder.AddBool(0, UIOpen, false); }
  public static Offset<GS_RANKING_MYRANK_GET_REQ> EndGS_RANKING_MYRANK_GET_REQ(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_RANKING_MYRANK_GET_REQ>(o);
  }
  public static void FinishGS_RANKING_MYRANK_GET_REQBuffer(FlatBufferBuilder builder, Offset<GS_RANKING_MYRANK_GET_REQ> offset) { builder.Finish(offset.Value); }
};


}
