/*
 * Wraps a reply table with one int Result. A receiver maps a buffer with GetRootAs and reads
 * Result straight from the bytes. A sender calls either Create or Start, AddResult and End in that
 * order, then Finish to write the root offset.
 */
namespace PROTOCOL.FLATBUFFERS
{
using FlatBuffers;

public sealed class GS_FIELD_COMMAND_WITHDRAW_RESOURCE_ACK : Table {
  public static GS_FIELD_COMMAND_WITHDRAW_RESOURCE_ACK GetRootAsGS_FIELD_COMMAND_WITHDRAW_RESOURCE_ACK(ByteBuffer _bb) { return GetRootAsGS_FIELD_COMMAND_WITHDRAW_RESOURCE_ACK(_bb, new GS_FIELD_COMMAND_WITHDRAW_RESOURCE_ACK()); }
  public static GS_FIELD_COMMAND_WITHDRAW_RESOURCE_ACK GetRootAsGS_FIELD_COMMAND_WITHDRAW_RESOURCE_ACK(ByteBuffer _bb, GS_FIELD_COMMAND_WITHDRAW_RESOURCE_ACK obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_FIELD_COMMAND_WITHDRAW_RESOURCE_ACK __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  /// <summary>
  /// Slot 0 sits at vtable offset 4. When the slot is absent, __offset returns 0 and the getter
  /// yields 0, so a stored 0 and a missing field read the same.
  /// </summary>
  public int Result { get { int o = __offset(4); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }

  public static Offset<GS_FIELD_COMMAND_WITHDRAW_RESOURCE_ACK> CreateGS_FIELD_COMMAND_WITHDRAW_RESOURCE_ACK(FlatBufferBuilder builder,
      int result = 0) {
    builder.StartObject(1);
    GS_FIELD_COMMAND_WITHDRAW_RESOURCE_ACK.AddResult(builder, result);
    return GS_FIELD_COMMAND_WITHDRAW_RESOURCE_ACK.EndGS_FIELD_COMMAND_WITHDRAW_RESOURCE_ACK(builder);
  }

  public static void StartGS_FIELD_COMMAND_WITHDRAW_RESOURCE_ACK(FlatBufferBuilder builder) { builder.StartObject(1); }
  /// <summary>
  /// The third argument is the default, so a Result of 0 is not written into the buffer at all.
  /// </summary>
  public static void AddResult(FlatBufferBuilder builder, int result) { builder.AddInt(0, result, 0); }
  public static Offset<GS_FIELD_COMMAND_WITHDRAW_RESOURCE_ACK> EndGS_FIELD_COMMAND_WITHDRAW_RESOURCE_ACK(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_FIELD_COMMAND_WITHDRAW_RESOURCE_ACK>(o);
  }
  public static void FinishGS_FIELD_COMMAND_WITHDRAW_RESOURCE_ACKBuffer(FlatBufferBuilder builder, Offset<GS_FIELD_COMMAND_WITHDRAW_RESOURCE_ACK> offset) { builder.Finish(offset.Value); }
}

}
