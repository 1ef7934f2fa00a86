/*
 * Reads and writes a two-field FlatBuffers table: an int Result and a nested GS_FIELD_COMMAND_ACK
 * table under Data. Getters resolve each field through the vtable and fall back to 0 or null when
 * it is absent. Build the Data table before Start, because the builder cannot nest one object
 * inside another while it is open.
 */
namespace PROTOCOL.FLATBUFFERS
{
public sealed class GS_FIELD_COMMAND_BATTLE_GUILD_OBJECT_ACK : FlatBuffers.Table {
  public static GS_FIELD_COMMAND_BATTLE_GUILD_OBJECT_ACK GetRootAsGS_FIELD_COMMAND_BATTLE_GUILD_OBJECT_ACK(FlatBuffers.ByteBuffer _bb) { return GetRootAsGS_FIELD_COMMAND_BATTLE_GUILD_OBJECT_ACK(_bb, new GS_FIELD_COMMAND_BATTLE_GUILD_OBJECT_ACK()); }
  public static GS_FIELD_COMMAND_BATTLE_GUILD_OBJECT_ACK GetRootAsGS_FIELD_COMMAND_BATTLE_GUILD_OBJECT_ACK(FlatBuffers.ByteBuffer _bb, GS_FIELD_COMMAND_BATTLE_GUILD_OBJECT_ACK obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_FIELD_COMMAND_BATTLE_GUILD_OBJECT_ACK __init(int _i, FlatBuffers.ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public int Result { get { int o = this.__offset(4); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  /// <summary>
  /// Allocates a new wrapper on each access; call GetData with an existing object to reuse it in a
  /// loop.
  /// </summary>
  public GS_FIELD_COMMAND_ACK Data { get { return GetData(new GS_FIELD_COMMAND_ACK()); } }
  /// <summary>
  /// Slot 1 maps to vtable offset 6 (4 + 2 × 1); the result is null when Data was not written.
  /// </summary>
  public GS_FIELD_COMMAND_ACK GetData(GS_FIELD_COMMAND_ACK obj) { int o = this.__offset(6); return o != 0 ? obj.__init(this.__indirect(o + bb_pos), bb) : null; }

  public static FlatBuffers.Offset<GS_FIELD_COMMAND_BATTLE_GUILD_OBJECT_ACK> CreateGS_FIELD_COMMAND_BATTLE_GUILD_OBJECT_ACK(FlatBuffers.FlatBufferBuilder builder,
      int Result = 0,
      FlatBuffers.Offset<PROTOCOL.FLATBUFFERS.GS_FIELD_COMMAND_ACK> DataOffset = default(FlatBuffers.Offset<PROTOCOL.FLATBUFFERS.GS_FIELD_COMMAND_ACK>)) {
    builder.StartObject(2);
    // A default DataOffset has value 0, which equals AddOffset's default, so no Data field is
    // stored and readers get null.
    GS_FIELD_COMMAND_BATTLE_GUILD_OBJECT_ACK.AddData(builder, DataOffset);
    GS_FIELD_COMMAND_BATTLE_GUILD_OBJECT_ACK.AddResult(builder, Result);
    return GS_FIELD_COMMAND_BATTLE_GUILD_OBJECT_ACK.EndGS_FIELD_COMMAND_BATTLE_GUILD_OBJECT_ACK(builder);
  }

  public static void StartGS_FIELD_COMMAND_BATTLE_GUILD_OBJECT_ACK(FlatBuffers.FlatBufferBuilder builder) { builder.StartObject(2); }
  /// <summary>
  /// AddInt skips writing a value equal to its default of 0, so a zero Result takes no space and
  /// still reads back as 0.
  /// </summary>
  public static void AddResult(FlatBuffers.FlatBufferBuilder builder, int Result) { builder.AddInt(0, Result, 0); }
  public static void AddData(FlatBuffers.FlatBufferBuilder builder, FlatBuffers.Offset<PROTOCOL.FLATBUFFERS.GS_FIELD_COMMAND_ACK> DataOffset) { builder.AddOffset(1, DataOffset.Value, 0); }
  public static FlatBuffers.Offset<GS_FIELD_COMMAND_BATTLE_GUILD_OBJECT_ACK> EndGS_FIELD_COMMAND_BATTLE_GUILD_OBJECT_ACK(FlatBuffers.FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new FlatBuffers.Offset<GS_FIELD_COMMAND_BATTLE_GUILD_OBJECT_ACK>(o);
  }
  public static void FinishGS_FIELD_COMMAND_BATTLE_GUILD_OBJECT_ACKBuffer(FlatBuffers.FlatBufferBuilder builder, FlatBuffers.Offset<GS_FIELD_COMMAND_BATTLE_GUILD_OBJECT_ACK> offset) { builder.Finish(offset.Value); }
};
}
