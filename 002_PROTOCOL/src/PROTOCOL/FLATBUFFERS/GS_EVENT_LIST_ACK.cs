// Written from its callers, in the form of the generated tables beside it.

namespace PROTOCOL.FLATBUFFERS
{

using global::System;
using global::FlatBuffers;

/// <summary>
/// Defines a table with no fields, so the message means something only through its type. Create
/// opens and closes an object with a vtable listing zero slots. Finish must still be called so
/// GetRootAs finds a root offset.
/// </summary>
public sealed class GS_EVENT_LIST_ACK : Table {
  public static GS_EVENT_LIST_ACK GetRootAsGS_EVENT_LIST_ACK(ByteBuffer _bb) { return GetRootAsGS_EVENT_LIST_ACK(_bb, new GS_EVENT_LIST_ACK()); }
  public static GS_EVENT_LIST_ACK GetRootAsGS_EVENT_LIST_ACK(ByteBuffer _bb, GS_EVENT_LIST_ACK obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_EVENT_LIST_ACK __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }


  public static Offset<GS_EVENT_LIST_ACK> CreateGS_EVENT_LIST_ACK(FlatBufferBuilder builder) {
    // StartObject(0) still produces a vtable and a table header, so the encoded message is a few
    // bytes long rather than empty.
    builder.StartObject(0);
    return GS_EVENT_LIST_ACK.EndGS_EVENT_LIST_ACK(builder);
  }

  public static void StartGS_EVENT_LIST_ACK(FlatBufferBuilder builder) { builder.StartObject(0); }
  public static Offset<GS_EVENT_LIST_ACK> EndGS_EVENT_LIST_ACK(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_EVENT_LIST_ACK>(o);
  }
  public static void FinishGS_EVENT_LIST_ACKBuffer(FlatBufferBuilder builder, Offset<GS_EVENT_LIST_ACK> offset) { builder.Finish(offset.Value); }
};


}
