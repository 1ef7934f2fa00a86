/*
 * Serializes and reads a single-field FlatBuffers table that carries a 64-bit UserID. A reader
 * calls GetRootAs on a received ByteBuffer and reads UserID directly from its bytes. A writer
 * calls Create, or Start, AddUserID and End in that order, and then Finish so the buffer gets its
 * root offset.
 */
using FlatBuffers;

namespace PROTOCOL.FLATBUFFERS
{
public sealed class GS_TDSHOP_NPC_TIMEOVER_REQ : Table {
  public static GS_TDSHOP_NPC_TIMEOVER_REQ GetRootAsGS_TDSHOP_NPC_TIMEOVER_REQ(ByteBuffer _bb) { return GetRootAsGS_TDSHOP_NPC_TIMEOVER_REQ(_bb, new GS_TDSHOP_NPC_TIMEOVER_REQ()); }
  /// <summary>
  /// The int at the buffer's Position is the root offset relative to that Position, so adding
  /// Position gives the table's absolute start. Passing obj reuses an existing instance.
  /// </summary>
  public static GS_TDSHOP_NPC_TIMEOVER_REQ GetRootAsGS_TDSHOP_NPC_TIMEOVER_REQ(ByteBuffer _bb, GS_TDSHOP_NPC_TIMEOVER_REQ obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_TDSHOP_NPC_TIMEOVER_REQ __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  /// <summary>
  /// Slot 0 is vtable entry 4. An absent field reads back as 0, and AddLong omits a zero UserID for
  /// the same reason.
  /// </summary>
  public long UserID { get { int o = __offset(4); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }

  public static Offset<GS_TDSHOP_NPC_TIMEOVER_REQ> CreateGS_TDSHOP_NPC_TIMEOVER_REQ(FlatBufferBuilder builder,
      long UserID = 0) {
    builder.StartObject(1);
    GS_TDSHOP_NPC_TIMEOVER_REQ.AddUserID(builder, UserID);
    return GS_TDSHOP_NPC_TIMEOVER_REQ.EndGS_TDSHOP_NPC_TIMEOVER_REQ(builder);
  }

  public static void StartGS_TDSHOP_NPC_TIMEOVER_REQ(FlatBufferBuilder builder) { builder.StartObject(1); }
  public static void AddUserID(FlatBufferBuilder builder, long UserID) { builder.AddLong(0, UserID, 0); }
  public static Offset<GS_TDSHOP_NPC_TIMEOVER_REQ> EndGS_TDSHOP_NPC_TIMEOVER_REQ(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_TDSHOP_NPC_TIMEOVER_REQ>(o);
  }
  public static void FinishGS_TDSHOP_NPC_TIMEOVER_REQBuffer(FlatBufferBuilder builder, Offset<GS_TDSHOP_NPC_TIMEOVER_REQ> offset) { builder.Finish(offset.Value); }
};


}
