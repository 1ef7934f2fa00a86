/*
 * Wraps a GS_LORD_PRIVACY_SET_ACK table inside an outer table that also carries its own Result
 * code. It uses the same FlatBuffers read and build pattern as the inner table. The inner table is
 * stored by offset, so it has to be completely built and ended before this table's StartObject is
 * called.
 */
namespace PROTOCOL.FLATBUFFERS
{
using FlatBuffers;

/// ACK 결과값 꼭 체크해야함
public sealed class GS_LORD_PRIVACY_SET_NFY : Table {
  public static GS_LORD_PRIVACY_SET_NFY GetRootAsGS_LORD_PRIVACY_SET_NFY(ByteBuffer _bb) { return GetRootAsGS_LORD_PRIVACY_SET_NFY(_bb, new GS_LORD_PRIVACY_SET_NFY()); }
  public static GS_LORD_PRIVACY_SET_NFY GetRootAsGS_LORD_PRIVACY_SET_NFY(ByteBuffer _bb, GS_LORD_PRIVACY_SET_NFY obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_LORD_PRIVACY_SET_NFY __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public int Result { get { int o = __offset(4); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public GS_LORD_PRIVACY_SET_ACK Data { get { return GetData(new GS_LORD_PRIVACY_SET_ACK()); } }
  /// <summary>
  /// Follows the stored offset to the nested table and points obj at it. Returns null when the
  /// field was never written, so check for null before reading. The Data property allocates a new
  /// wrapper on every call.
  /// </summary>
  public GS_LORD_PRIVACY_SET_ACK GetData(GS_LORD_PRIVACY_SET_ACK obj) { int o = __offset(6); return o != 0 ? obj.__init(__indirect(o + bb_pos), bb) : null; }

  public static Offset<GS_LORD_PRIVACY_SET_NFY> CreateGS_LORD_PRIVACY_SET_NFY(FlatBufferBuilder builder,
      int Result = 0,
      Offset<GS_LORD_PRIVACY_SET_ACK> DataOffset = default(Offset<GS_LORD_PRIVACY_SET_ACK>)) {
    builder.StartObject(2);
    // A default DataOffset has value 0. AddOffset treats 0 as its default and skips it, so Data
    // reads back as null.
    GS_LORD_PRIVACY_SET_NFY.AddData(builder, DataOffset);
    GS_LORD_PRIVACY_SET_NFY.AddResult(builder, Result);
    return GS_LORD_PRIVACY_SET_NFY.EndGS_LORD_PRIVACY_SET_NFY(builder);
  }

  public static void StartGS_LORD_PRIVACY_SET_NFY(FlatBufferBuilder builder) { builder.StartObject(2); }
  public static void AddResult(FlatBufferBuilder builder, int Result) { builder.AddInt(0, Result, 0); }
  public static void AddData(FlatBufferBuilder builder, Offset<GS_LORD_PRIVACY_SET_ACK> DataOffset) { builder.AddOffset(1, DataOffset.Value, 0); }
  public static Offset<GS_LORD_PRIVACY_SET_NFY> EndGS_LORD_PRIVACY_SET_NFY(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_LORD_PRIVACY_SET_NFY>(o);
  }
  public static void FinishGS_LORD_PRIVACY_SET_NFYBuffer(FlatBufferBuilder builder, Offset<GS_LORD_PRIVACY_SET_NFY> offset) { builder.Finish(offset.Value); }
};


}
