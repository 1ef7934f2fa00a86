/*
 * Reads and builds a notification that pairs a Result code with a full GS_SHIP_SET_ACK table
 * stored as a nested field. To write one, build the inner table with CreateGS_SHIP_SET_ACK on the
 * same builder without finishing it. Then pass its offset here and finish only this outer table.
 */
namespace PROTOCOL.FLATBUFFERS
{
using FlatBuffers = global::FlatBuffers;

public sealed class GS_SHIP_SET_NFY : FlatBuffers.Table {
  public GS_SHIP_SET_NFY() { }
  public static GS_SHIP_SET_NFY GetRootAsGS_SHIP_SET_NFY(FlatBuffers.ByteBuffer _bb) { return GetRootAsGS_SHIP_SET_NFY(_bb, new GS_SHIP_SET_NFY()); }
  public static GS_SHIP_SET_NFY GetRootAsGS_SHIP_SET_NFY(FlatBuffers.ByteBuffer _bb, GS_SHIP_SET_NFY obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_SHIP_SET_NFY __init(int _i, FlatBuffers.ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public int Result { get { int o = __offset(4); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public GS_SHIP_SET_ACK Data { get { return GetData(new GS_SHIP_SET_ACK()); } }
  /// <summary>
  /// Follows the slot 1 offset to the embedded table, or returns null if Data was not added, so
  /// check before reading its fields.
  /// </summary>
  public GS_SHIP_SET_ACK GetData(GS_SHIP_SET_ACK obj) { int o = __offset(6); return o != 0 ? obj.__init(__indirect(o + bb_pos), bb) : null; }

  public static FlatBuffers.Offset<GS_SHIP_SET_NFY> CreateGS_SHIP_SET_NFY(FlatBuffers.FlatBufferBuilder builder,
      int Result = 0,
      FlatBuffers.Offset<GS_SHIP_SET_ACK> DataOffset = default(FlatBuffers.Offset<GS_SHIP_SET_ACK>)) {
    builder.StartObject(2);
    // A default DataOffset has Value 0 and is skipped, leaving Data null for readers.
    GS_SHIP_SET_NFY.AddData(builder, DataOffset);
    GS_SHIP_SET_NFY.AddResult(builder, Result);
    return GS_SHIP_SET_NFY.EndGS_SHIP_SET_NFY(builder);
  }

  public static void StartGS_SHIP_SET_NFY(FlatBuffers.FlatBufferBuilder builder) { builder.StartObject(2); }
  public static void AddResult(FlatBuffers.FlatBufferBuilder builder, int Result) { builder.AddInt(0, Result, 0); }
  public static void AddData(FlatBuffers.FlatBufferBuilder builder, FlatBuffers.Offset<GS_SHIP_SET_ACK> DataOffset) { builder.AddOffset(1, DataOffset.Value, 0); }
  public static FlatBuffers.Offset<GS_SHIP_SET_NFY> EndGS_SHIP_SET_NFY(FlatBuffers.FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new FlatBuffers.Offset<GS_SHIP_SET_NFY>(o);
  }
  public static void FinishGS_SHIP_SET_NFYBuffer(FlatBuffers.FlatBufferBuilder builder, FlatBuffers.Offset<GS_SHIP_SET_NFY> offset) { builder.Finish(offset.Value); }
};


}
