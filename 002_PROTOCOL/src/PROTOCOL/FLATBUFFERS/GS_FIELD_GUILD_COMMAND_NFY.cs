/*
 * Wraps a GS_FIELD_GUILD_COMMAND_ACK table together with this table's own int result code, so the
 * same command payload can travel inside a notification. Readers reach the inner table through
 * Data or GetData. Writers must build the inner table completely and hold its offset before
 * starting this one, then pass that offset to Create or to AddData.
 */
using FlatBuffers;

namespace PROTOCOL.FLATBUFFERS
{
public sealed class GS_FIELD_GUILD_COMMAND_NFY : Table {
  public GS_FIELD_GUILD_COMMAND_NFY() : base()
  {
  }
  public static GS_FIELD_GUILD_COMMAND_NFY GetRootAsGS_FIELD_GUILD_COMMAND_NFY(ByteBuffer _bb) { return GetRootAsGS_FIELD_GUILD_COMMAND_NFY(_bb, new GS_FIELD_GUILD_COMMAND_NFY()); }
  public static GS_FIELD_GUILD_COMMAND_NFY GetRootAsGS_FIELD_GUILD_COMMAND_NFY(ByteBuffer _bb, GS_FIELD_GUILD_COMMAND_NFY obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_FIELD_GUILD_COMMAND_NFY __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public int Result { get { int o = __offset(4); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  /// <summary>
  /// Allocates a new accessor on every access. Call GetData with an instance you reuse to avoid
  /// repeated allocation.
  /// </summary>
  public PROTOCOL.FLATBUFFERS.GS_FIELD_GUILD_COMMAND_ACK Data { get { return GetData(new PROTOCOL.FLATBUFFERS.GS_FIELD_GUILD_COMMAND_ACK()); } }
  /// <summary>
  /// Slot 1 holds an offset, and __indirect adds it to its own position to find the inner table.
  /// The method returns null when no data was added, for example when Create received the default
  /// offset, whose value 0 the builder skips.
  /// </summary>
  public PROTOCOL.FLATBUFFERS.GS_FIELD_GUILD_COMMAND_ACK GetData(PROTOCOL.FLATBUFFERS.GS_FIELD_GUILD_COMMAND_ACK obj) { int o = __offset(6); return o != 0 ? obj.__init(__indirect(o + bb_pos), bb) : null; }

  public static Offset<PROTOCOL.FLATBUFFERS.GS_FIELD_GUILD_COMMAND_NFY> CreateGS_FIELD_GUILD_COMMAND_NFY(FlatBufferBuilder builder,
      int Result = 0,
      Offset<PROTOCOL.FLATBUFFERS.GS_FIELD_GUILD_COMMAND_ACK> DataOffset = default(Offset<PROTOCOL.FLATBUFFERS.GS_FIELD_GUILD_COMMAND_ACK>)) {
    builder.StartObject(2);
    // The offset is added before Result. Both take 4 bytes, so their order only fixes their layout
    // in the buffer, not the slots that readers use.
    GS_FIELD_GUILD_COMMAND_NFY.AddData(builder, DataOffset);
    GS_FIELD_GUILD_COMMAND_NFY.AddResult(builder, Result);
    return GS_FIELD_GUILD_COMMAND_NFY.EndGS_FIELD_GUILD_COMMAND_NFY(builder);
  }

  public static void StartGS_FIELD_GUILD_COMMAND_NFY(FlatBufferBuilder builder) { builder.StartObject(2); }
  public static void AddResult(FlatBufferBuilder builder, int Result) { builder.AddInt(0, Result, 0); }
  public static void AddData(FlatBufferBuilder builder, Offset<PROTOCOL.FLATBUFFERS.GS_FIELD_GUILD_COMMAND_ACK> DataOffset) { builder.AddOffset(1, DataOffset.Value, 0); }
  public static Offset<PROTOCOL.FLATBUFFERS.GS_FIELD_GUILD_COMMAND_NFY> EndGS_FIELD_GUILD_COMMAND_NFY(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<PROTOCOL.FLATBUFFERS.GS_FIELD_GUILD_COMMAND_NFY>(o);
  }
  public static void FinishGS_FIELD_GUILD_COMMAND_NFYBuffer(FlatBufferBuilder builder, Offset<PROTOCOL.FLATBUFFERS.GS_FIELD_GUILD_COMMAND_NFY> offset) { builder.Finish(offset.Value); }
};


}
