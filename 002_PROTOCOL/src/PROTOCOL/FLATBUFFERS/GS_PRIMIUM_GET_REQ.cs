/*
 * Carries a single 64-bit user id in a FlatBuffers table. A sender builds it with
 * CreateGS_PRIMIUM_GET_REQ and then calls FinishGS_PRIMIUM_GET_REQBuffer. A receiver wraps the
 * bytes with GetRootAsGS_PRIMIUM_GET_REQ and reads UserID directly from the shared ByteBuffer.
 */
namespace PROTOCOL.FLATBUFFERS
{
using FlatBuffers;

/// 특정 유저가 소유한 프리미엄 재화 (스타)
public sealed class GS_PRIMIUM_GET_REQ : Table {
  public static GS_PRIMIUM_GET_REQ GetRootAsGS_PRIMIUM_GET_REQ(ByteBuffer _bb) { return GetRootAsGS_PRIMIUM_GET_REQ(_bb, new GS_PRIMIUM_GET_REQ()); }
  /// <summary>
  /// The int at the buffer's current Position is the root table's offset, measured from that
  /// Position. For example, Position 0 with a stored 12 puts the table at byte 12.
  /// </summary>
  public static GS_PRIMIUM_GET_REQ GetRootAsGS_PRIMIUM_GET_REQ(ByteBuffer _bb, GS_PRIMIUM_GET_REQ obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_PRIMIUM_GET_REQ __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  /// <summary>
  /// Vtable offset 4 is slot 0. When __offset returns 0 the field was never written, and the getter
  /// gives 0.
  /// </summary>
  public long UserID { get { int o = __offset(4); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }

  public static Offset<GS_PRIMIUM_GET_REQ> CreateGS_PRIMIUM_GET_REQ(FlatBufferBuilder builder,
      long UserID = 0) {
    builder.StartObject(1);
    GS_PRIMIUM_GET_REQ.AddUserID(builder, UserID);
    return GS_PRIMIUM_GET_REQ.EndGS_PRIMIUM_GET_REQ(builder);
  }

  public static void StartGS_PRIMIUM_GET_REQ(FlatBufferBuilder builder) { builder.StartObject(1); }
  public static void AddUserID(FlatBufferBuilder builder, long UserID) { builder.AddLong(0, UserID, 0); }
  public static Offset<GS_PRIMIUM_GET_REQ> EndGS_PRIMIUM_GET_REQ(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_PRIMIUM_GET_REQ>(o);
  }
  public static void FinishGS_PRIMIUM_GET_REQBuffer(FlatBufferBuilder builder, Offset<GS_PRIMIUM_GET_REQ> offset) { builder.Finish(offset.Value); }
};


}
