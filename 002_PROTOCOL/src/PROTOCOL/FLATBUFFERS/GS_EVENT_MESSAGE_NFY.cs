// Written from its callers, in the form of the generated tables beside it.

namespace PROTOCOL.FLATBUFFERS
{

using global::System;
using global::FlatBuffers;

/// <summary>
/// Wraps a single int field, Message, in slot 0. A sender writes it with Create, or with Start,
/// AddMessage and End, and then calls Finish. A receiver reads it back through GetRootAs and the
/// Message property.
/// </summary>
public sealed class GS_EVENT_MESSAGE_NFY : Table {
  public static GS_EVENT_MESSAGE_NFY GetRootAsGS_EVENT_MESSAGE_NFY(ByteBuffer _bb) { return GetRootAsGS_EVENT_MESSAGE_NFY(_bb, new GS_EVENT_MESSAGE_NFY()); }
  public static GS_EVENT_MESSAGE_NFY GetRootAsGS_EVENT_MESSAGE_NFY(ByteBuffer _bb, GS_EVENT_MESSAGE_NFY obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_EVENT_MESSAGE_NFY __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  /// <summary>
  /// An omitted field and a stored 0 both read as 0. Because 0 is also the writer's default, the
  /// builder does not store a 0 at all unless ForceDefaults is set.
  /// </summary>
  public int Message { get { int o = __offset(4); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }

  public static Offset<GS_EVENT_MESSAGE_NFY> CreateGS_EVENT_MESSAGE_NFY(FlatBufferBuilder builder,
      int Message = 0) {
    builder.StartObject(1);
    GS_EVENT_MESSAGE_NFY.AddMessage(builder, Message);
    return GS_EVENT_MESSAGE_NFY.EndGS_EVENT_MESSAGE_NFY(builder);
  }

  public static void StartGS_EVENT_MESSAGE_NFY(FlatBufferBuilder builder) { builder.StartObject(1); }
  /// <summary>
  /// Slot index 0 here must stay matched to __offset(4) in the getter; renumbering one without the
  /// other makes the getter read a different field.
  /// </summary>
  public static void AddMessage(FlatBufferBuilder builder, int Message) { builder.AddInt(0, Message, 0); }
  public static Offset<GS_EVENT_MESSAGE_NFY> EndGS_EVENT_MESSAGE_NFY(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_EVENT_MESSAGE_NFY>(o);
  }
  public static void FinishGS_EVENT_MESSAGE_NFYBuffer(FlatBufferBuilder builder, Offset<GS_EVENT_MESSAGE_NFY> offset) { builder.Finish(offset.Value); }
};


}
