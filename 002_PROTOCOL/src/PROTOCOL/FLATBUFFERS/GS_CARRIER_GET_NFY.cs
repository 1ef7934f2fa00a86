// Written from its callers, in the form of the generated tables beside it.

namespace PROTOCOL.FLATBUFFERS
{

using global::System;
using global::FlatBuffers;

public sealed class GS_CARRIER_GET_NFY : Table {
  public static GS_CARRIER_GET_NFY GetRootAsGS_CARRIER_GET_NFY(ByteBuffer _bb) { return GetRootAsGS_CARRIER_GET_NFY(_bb, new GS_CARRIER_GET_NFY()); }
  public static GS_CARRIER_GET_NFY GetRootAsGS_CARRIER_GET_NFY(ByteBuffer _bb, GS_CARRIER_GET_NFY obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_CARRIER_GET_NFY __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  /// <summary>
  /// Data holds a whole GS_CARRIER_GET_ACK table, so the notify carries the ack's layout. The
  /// getter follows the stored offset and returns null when no data was written.
  /// </summary>
  public GS_CARRIER_GET_ACK Data { get { int o = __offset(4); return o != 0 ? new GS_CARRIER_GET_ACK().__init(__indirect(o + bb_pos), bb) : null; } }

  public static Offset<GS_CARRIER_GET_NFY> CreateGS_CARRIER_GET_NFY(FlatBufferBuilder builder,
      Offset<GS_CARRIER_GET_ACK> DataOffset = default(Offset<GS_CARRIER_GET_ACK>)) {
    builder.StartObject(1);
    GS_CARRIER_GET_NFY.AddData(builder, DataOffset);
    return GS_CARRIER_GET_NFY.EndGS_CARRIER_GET_NFY(builder);
  }

  public static void StartGS_CARRIER_GET_NFY(FlatBufferBuilder builder) { builder.StartObject(1); }
  public static void AddData(FlatBufferBuilder builder, Offset<GS_CARRIER_GET_ACK> DataOffset) { builder.AddOffset(0, DataOffset.Value, 0); }
  public static Offset<GS_CARRIER_GET_NFY> EndGS_CARRIER_GET_NFY(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_CARRIER_GET_NFY>(o);
  }
  public static void FinishGS_CARRIER_GET_NFYBuffer(FlatBufferBuilder builder, Offset<GS_CARRIER_GET_NFY> offset) { builder.Finish(offset.Value); }
};


}
