// Written from its callers, in the form of the generated tables beside it.

namespace PROTOCOL.FLATBUFFERS
{

using global::System;
using global::FlatBuffers;

/// <summary>
/// The table's only field is a GS_EMPIRE_EVENT_REWARD_ACK table, so the reward payload is carried
/// inside a notification.
/// </summary>
public sealed class GS_EMPIRE_EVENT_REWARD_NFY : Table {
  public static GS_EMPIRE_EVENT_REWARD_NFY GetRootAsGS_EMPIRE_EVENT_REWARD_NFY(ByteBuffer _bb) { return GetRootAsGS_EMPIRE_EVENT_REWARD_NFY(_bb, new GS_EMPIRE_EVENT_REWARD_NFY()); }
  public static GS_EMPIRE_EVENT_REWARD_NFY GetRootAsGS_EMPIRE_EVENT_REWARD_NFY(ByteBuffer _bb, GS_EMPIRE_EVENT_REWARD_NFY obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_EMPIRE_EVENT_REWARD_NFY __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  /// <summary>
  /// This builds a new wrapper on each access, with no overload taking an instance. It returns null
  /// when the field is absent.
  /// </summary>
  public GS_EMPIRE_EVENT_REWARD_ACK Data { get { int o = __offset(4); return o != 0 ? new GS_EMPIRE_EVENT_REWARD_ACK().__init(__indirect(o + bb_pos), bb) : null; } }

  public static Offset<GS_EMPIRE_EVENT_REWARD_NFY> CreateGS_EMPIRE_EVENT_REWARD_NFY(FlatBufferBuilder builder,
      Offset<GS_EMPIRE_EVENT_REWARD_ACK> DataOffset = default(Offset<GS_EMPIRE_EVENT_REWARD_ACK>)) {
    // The ACK table must already be ended with EndGS_EMPIRE_EVENT_REWARD_ACK before this call,
    // because the builder can't build two tables at once.
    builder.StartObject(1);
    GS_EMPIRE_EVENT_REWARD_NFY.AddData(builder, DataOffset);
    return GS_EMPIRE_EVENT_REWARD_NFY.EndGS_EMPIRE_EVENT_REWARD_NFY(builder);
  }

  public static void StartGS_EMPIRE_EVENT_REWARD_NFY(FlatBufferBuilder builder) { builder.StartObject(1); }
  /// <summary>
  /// A default offset has Value 0 and is skipped, so Data reads back as null.
  /// </summary>
  public static void AddData(FlatBufferBuilder builder, Offset<GS_EMPIRE_EVENT_REWARD_ACK> DataOffset) { builder.AddOffset(0, DataOffset.Value, 0); }
  public static Offset<GS_EMPIRE_EVENT_REWARD_NFY> EndGS_EMPIRE_EVENT_REWARD_NFY(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_EMPIRE_EVENT_REWARD_NFY>(o);
  }
  /// <summary>
  /// Finish writes the root offset for this outer table only; the nested ACK table is reached from
  /// here through Data.
  /// </summary>
  public static void FinishGS_EMPIRE_EVENT_REWARD_NFYBuffer(FlatBufferBuilder builder, Offset<GS_EMPIRE_EVENT_REWARD_NFY> offset) { builder.Finish(offset.Value); }
};


}
