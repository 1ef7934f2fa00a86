/*
 * Reads and builds a FlatBuffers table with one 64-bit field, Kind, in slot 0. A reader calls
 * GetRootAs on a finished buffer and then reads Kind straight from the bytes. A writer calls
 * Create, or Start, AddKind and End in that order, and then Finish, which writes the root offset
 * that GetRootAs later follows.
 */
namespace PROTOCOL.FLATBUFFERS
{

using global::System;
using global::FlatBuffers;

public sealed class GS_EVENT_PAYBACK_GET_REQ : Table {
  public static GS_EVENT_PAYBACK_GET_REQ GetRootAsGS_EVENT_PAYBACK_GET_REQ(ByteBuffer _bb) { return GetRootAsGS_EVENT_PAYBACK_GET_REQ(_bb, new GS_EVENT_PAYBACK_GET_REQ()); }
  /// <summary>
  /// The int at the buffer's current position is the root offset relative to that position, so if
  /// Position is 0 and that int is 12, the table starts at byte 12.
  /// </summary>
  public static GS_EVENT_PAYBACK_GET_REQ GetRootAsGS_EVENT_PAYBACK_GET_REQ(ByteBuffer _bb, GS_EVENT_PAYBACK_GET_REQ obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_EVENT_PAYBACK_GET_REQ __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public long Kind { get { int o = __offset(4); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }

  public static Offset<GS_EVENT_PAYBACK_GET_REQ> CreateGS_EVENT_PAYBACK_GET_REQ(FlatBufferBuilder builder,
      long Kind = 0) {
    builder.StartObject(1);
    GS_EVENT_PAYBACK_GET_REQ.AddKind(builder, Kind);
    return GS_EVENT_PAYBACK_GET_REQ.EndGS_EVENT_PAYBACK_GET_REQ(builder);
  }

  public static void StartGS_EVENT_PAYBACK_GET_REQ(FlatBufferBuilder builder) { builder.StartObject(1); }
  public static void AddKind(FlatBufferBuilder builder, long Kind) { builder.AddLong(0, Kind, 0); }
  public static Offset<GS_EVENT_PAYBACK_GET_REQ> EndGS_EVENT_PAYBACK_GET_REQ(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_EVENT_PAYBACK_GET_REQ>(o);
  }
  public static void FinishGS_EVENT_PAYBACK_GET_REQBuffer(FlatBufferBuilder builder, Offset<GS_EVENT_PAYBACK_GET_REQ> offset) { builder.Finish(offset.Value); }
};


}
