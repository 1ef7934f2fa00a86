/*
 * Reads and writes a FlatBuffers table with three fields: an int Result, a byte MoveType and a
 * nested GS_FIELD_COMMAND_ACK table stored as Data. To read, call GetRootAs, which binds an
 * instance to a buffer position; each getter then looks up its field in the table's vtable and
 * returns zero or null when the field is absent. To write, build the nested Data table first, then
 * call Start, the Add calls, End, and Finish if this is the root message.
 */
namespace PROTOCOL.FLATBUFFERS
{
public sealed class GS_FIELD_COMMAND_BATTLEMONSTER_ACK : FlatBuffers.Table {
  public static GS_FIELD_COMMAND_BATTLEMONSTER_ACK GetRootAsGS_FIELD_COMMAND_BATTLEMONSTER_ACK(FlatBuffers.ByteBuffer _bb) { return GetRootAsGS_FIELD_COMMAND_BATTLEMONSTER_ACK(_bb, new GS_FIELD_COMMAND_BATTLEMONSTER_ACK()); }
  /// <summary>
  /// The four bytes at Position hold the root offset measured from Position, so adding Position
  /// gives the table's absolute start; obj is reinitialised rather than allocated.
  /// </summary>
  public static GS_FIELD_COMMAND_BATTLEMONSTER_ACK GetRootAsGS_FIELD_COMMAND_BATTLEMONSTER_ACK(FlatBuffers.ByteBuffer _bb, GS_FIELD_COMMAND_BATTLEMONSTER_ACK obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_FIELD_COMMAND_BATTLEMONSTER_ACK __init(int _i, FlatBuffers.ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public int Result { get { int o = this.__offset(4); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public byte MoveType { get { int o = this.__offset(6); return o != 0 ? bb.Get(o + bb_pos) : (byte)0; } }
  public GS_FIELD_COMMAND_ACK Data { get { return GetData(new GS_FIELD_COMMAND_ACK()); } }
  /// <summary>
  /// Vtable slot 2 is at offset 8 (4 + 2 × 2). A zero offset means Data was never written, so the
  /// getter returns null; otherwise __indirect follows the stored offset to the nested table.
  /// </summary>
  public GS_FIELD_COMMAND_ACK GetData(GS_FIELD_COMMAND_ACK obj) { int o = this.__offset(8); return o != 0 ? obj.__init(this.__indirect(o + bb_pos), bb) : null; }

  public static FlatBuffers.Offset<GS_FIELD_COMMAND_BATTLEMONSTER_ACK> CreateGS_FIELD_COMMAND_BATTLEMONSTER_ACK(FlatBuffers.FlatBufferBuilder builder,
      int Result = 0,
      byte MoveType = 0,
      FlatBuffers.Offset<PROTOCOL.FLATBUFFERS.GS_FIELD_COMMAND_ACK> DataOffset = default(FlatBuffers.Offset<PROTOCOL.FLATBUFFERS.GS_FIELD_COMMAND_ACK>)) {
    builder.StartObject(3);
    // Fields go in largest first, the 4-byte offset and int before the byte, to keep padding
    // small; the slot numbers, not the call order, decide where readers find each field.
    GS_FIELD_COMMAND_BATTLEMONSTER_ACK.AddData(builder, DataOffset);
    GS_FIELD_COMMAND_BATTLEMONSTER_ACK.AddResult(builder, Result);
    GS_FIELD_COMMAND_BATTLEMONSTER_ACK.AddMoveType(builder, MoveType);
    return GS_FIELD_COMMAND_BATTLEMONSTER_ACK.EndGS_FIELD_COMMAND_BATTLEMONSTER_ACK(builder);
  }

  public static void StartGS_FIELD_COMMAND_BATTLEMONSTER_ACK(FlatBuffers.FlatBufferBuilder builder) { builder.StartObject(3); }
  public static void AddResult(FlatBuffers.FlatBufferBuilder builder, int Result) { builder.AddInt(0, Result, 0); }
  public static void AddMoveType(FlatBuffers.FlatBufferBuilder builder, byte MoveType) { builder.AddByte(1, MoveType, 0); }
  public static void AddData(FlatBuffers.FlatBufferBuilder builder, FlatBuffers.Offset<PROTOCOL.FLATBUFFERS.GS_FIELD_COMMAND_ACK> DataOffset) { builder.AddOffset(2, DataOffset.Value, 0); }
  public static FlatBuffers.Offset<GS_FIELD_COMMAND_BATTLEMONSTER_ACK> EndGS_FIELD_COMMAND_BATTLEMONSTER_ACK(FlatBuffers.FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new FlatBuffers.Offset<GS_FIELD_COMMAND_BATTLEMONSTER_ACK>(o);
  }
  public static void FinishGS_FIELD_COMMAND_BATTLEMONSTER_ACKBuffer(FlatBuffers.FlatBufferBuilder builder, FlatBuffers.Offset<GS_FIELD_COMMAND_BATTLEMONSTER_ACK> offset) { builder.Finish(offset.Value); }
};
}
