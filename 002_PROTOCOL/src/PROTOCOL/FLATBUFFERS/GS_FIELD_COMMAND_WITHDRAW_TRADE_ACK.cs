/*
 * Wraps a reply table carrying one int Result. Create, or Start, AddResult and End, builds the
 * table; Finish makes it the buffer root, and GetRootAs reads it back.
 */
namespace PROTOCOL.FLATBUFFERS
{
using FlatBuffers;

public sealed class GS_FIELD_COMMAND_WITHDRAW_TRADE_ACK : Table {
  public static GS_FIELD_COMMAND_WITHDRAW_TRADE_ACK GetRootAsGS_FIELD_COMMAND_WITHDRAW_TRADE_ACK(ByteBuffer _bb) { return GetRootAsGS_FIELD_COMMAND_WITHDRAW_TRADE_ACK(_bb, new GS_FIELD_COMMAND_WITHDRAW_TRADE_ACK()); }
  public static GS_FIELD_COMMAND_WITHDRAW_TRADE_ACK GetRootAsGS_FIELD_COMMAND_WITHDRAW_TRADE_ACK(ByteBuffer _bb, GS_FIELD_COMMAND_WITHDRAW_TRADE_ACK obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_FIELD_COMMAND_WITHDRAW_TRADE_ACK __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public int Result { get { int o = __offset(4); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }

  public static Offset<GS_FIELD_COMMAND_WITHDRAW_TRADE_ACK> CreateGS_FIELD_COMMAND_WITHDRAW_TRADE_ACK(FlatBufferBuilder builder,
      int Result = 0) {
    // StartObject(1) reserves one vtable slot. AddResult must run before EndObject, which writes
    // the vtable and returns the table's offset measured from the end of the buffer.
    builder.StartObject(1);
    GS_FIELD_COMMAND_WITHDRAW_TRADE_ACK.AddResult(builder, Result);
    return GS_FIELD_COMMAND_WITHDRAW_TRADE_ACK.EndGS_FIELD_COMMAND_WITHDRAW_TRADE_ACK(builder);
  }

  public static void StartGS_FIELD_COMMAND_WITHDRAW_TRADE_ACK(FlatBufferBuilder builder) { builder.StartObject(1); }
  public static void AddResult(FlatBufferBuilder builder, int Result) { builder.AddInt(0, Result, 0); }
  public static Offset<GS_FIELD_COMMAND_WITHDRAW_TRADE_ACK> EndGS_FIELD_COMMAND_WITHDRAW_TRADE_ACK(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_FIELD_COMMAND_WITHDRAW_TRADE_ACK>(o);
  }
  /// <summary>
  /// Finish must follow End, because it prepends the root offset that GetRootAs later reads at the
  /// buffer's Position.
  /// </summary>
  public static void FinishGS_FIELD_COMMAND_WITHDRAW_TRADE_ACKBuffer(FlatBufferBuilder builder, Offset<GS_FIELD_COMMAND_WITHDRAW_TRADE_ACK> offset) { builder.Finish(offset.Value); }
}

}
