/*
 * Defines a FlatBuffers request table with no fields. A sender opens it with zero slots, closes it
 * and finishes the buffer, while a receiver only wraps the bytes via GetRoot.
 */
namespace PROTOCOL.FLATBUFFERS

{
using FlatBuffers;

public sealed class GS_RANKEVENT_POWER_GET_REQ : Table {
  public static GS_RANKEVENT_POWER_GET_REQ GetRootAsGS_RANKEVENT_POWER_GET_REQ(ByteBuffer _bb) { return GetRootAsGS_RANKEVENT_POWER_GET_REQ(_bb, new GS_RANKEVENT_POWER_GET_REQ()); }
  public static GS_RANKEVENT_POWER_GET_REQ GetRootAsGS_RANKEVENT_POWER_GET_REQ(ByteBuffer _bb, GS_RANKEVENT_POWER_GET_REQ obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_RANKEVENT_POWER_GET_REQ __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  /// <summary>
  /// With zero slots the encoded table holds only its vtable link, so the message carries nothing
  /// beyond its own presence.
  /// </summary>
  public static void StartGS_RANKEVENT_POWER_GET_REQ(FlatBufferBuilder builder) { builder.StartObject(0); }
  public static Offset<GS_RANKEVENT_POWER_GET_REQ> EndGS_RANKEVENT_POWER_GET_REQ(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_RANKEVENT_POWER_GET_REQ>(o);
  }
  public static void FinishGS_RANKEVENT_POWER_GET_REQBuffer(FlatBufferBuilder builder, Offset<GS_RANKEVENT_POWER_GET_REQ> offset) { builder.Finish(offset.Value); }
};


}
