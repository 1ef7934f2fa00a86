/*
 * Reads and writes a notification table holding an int Result and a nested GS_COMMAND_ACK table
 * under Data. The reader finds the root through GetRootAs; the writer needs the GS_COMMAND_ACK
 * table built first so that its offset can be stored in field 1.
 */
namespace PROTOCOL.FLATBUFFERS
{
using FlatBuffers;

public sealed class GS_COMMAND_NFY : Table {
  public static GS_COMMAND_NFY GetRootAsGS_COMMAND_NFY(ByteBuffer _bb) { return GetRootAsGS_COMMAND_NFY(_bb, new GS_COMMAND_NFY()); }
  public static GS_COMMAND_NFY GetRootAsGS_COMMAND_NFY(ByteBuffer _bb, GS_COMMAND_NFY obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_COMMAND_NFY __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public int Result { get { int o = __offset(4); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public GS_COMMAND_ACK Data { get { return GetData(new GS_COMMAND_ACK()); } }
  /// <summary>
  /// Returns null when field 1 is absent, so callers have to check it before use. The Data property
  /// allocates a new wrapper on each access.
  /// </summary>
  public GS_COMMAND_ACK GetData(GS_COMMAND_ACK obj) { int o = __offset(6); return o != 0 ? obj.__init(__indirect(o + bb_pos), bb) : null; }

  public static Offset<GS_COMMAND_NFY> CreateGS_COMMAND_NFY(FlatBufferBuilder builder,
      int Result = 0,
      Offset<GS_COMMAND_ACK> DataOffset = new Offset<GS_COMMAND_ACK>()) {
    // The 2 reserves vtable slots for field ids 0 and 1; an Add with an id at or above this count
    // does not fit the table.
    builder.StartObject(2);
    GS_COMMAND_NFY.AddData(builder, DataOffset);
    GS_COMMAND_NFY.AddResult(builder, Result);
    return GS_COMMAND_NFY.EndGS_COMMAND_NFY(builder);
  }

  public static void StartGS_COMMAND_NFY(FlatBufferBuilder builder) { builder.StartObject(2); }
  public static void AddResult(FlatBufferBuilder builder, int Result) { builder.AddInt(0, Result, 0); }
  public static void AddData(FlatBufferBuilder builder, Offset<GS_COMMAND_ACK> DataOffset) { builder.AddOffset(1, DataOffset.Value, 0); }
  public static Offset<GS_COMMAND_NFY> EndGS_COMMAND_NFY(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_COMMAND_NFY>(o);
  }
  public static void FinishGS_COMMAND_NFYBuffer(FlatBufferBuilder builder, Offset<GS_COMMAND_NFY> offset) { builder.Finish(offset.Value); }
};


}
