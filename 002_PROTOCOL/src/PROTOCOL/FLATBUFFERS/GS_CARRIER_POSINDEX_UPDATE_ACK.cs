// Written from its callers, in the form of the generated tables beside it.

namespace PROTOCOL.FLATBUFFERS
{

using global::System;
using global::FlatBuffers;

public sealed class GS_CARRIER_POSINDEX_UPDATE_ACK : Table {
  public static GS_CARRIER_POSINDEX_UPDATE_ACK GetRootAsGS_CARRIER_POSINDEX_UPDATE_ACK(ByteBuffer _bb) { return GetRootAsGS_CARRIER_POSINDEX_UPDATE_ACK(_bb, new GS_CARRIER_POSINDEX_UPDATE_ACK()); }
  public static GS_CARRIER_POSINDEX_UPDATE_ACK GetRootAsGS_CARRIER_POSINDEX_UPDATE_ACK(ByteBuffer _bb, GS_CARRIER_POSINDEX_UPDATE_ACK obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_CARRIER_POSINDEX_UPDATE_ACK __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  /// <summary>
  /// Result sits in slot 4 and reads 0 when absent. AddInt drops a value equal to the default 0, so
  /// a zero result and an unset one produce the same bytes.
  /// </summary>
  public int Result { get { int o = __offset(4); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }

  public static Offset<GS_CARRIER_POSINDEX_UPDATE_ACK> CreateGS_CARRIER_POSINDEX_UPDATE_ACK(FlatBufferBuilder builder,
      int Result = 0) {
    // One field is declared, so AddResult writes into a one-entry vtable. EndObject then records
    // the table's size and that field's position.
    builder.StartObject(1);
    GS_CARRIER_POSINDEX_UPDATE_ACK.AddResult(builder, Result);
    return GS_CARRIER_POSINDEX_UPDATE_ACK.EndGS_CARRIER_POSINDEX_UPDATE_ACK(builder);
  }

  public static void StartGS_CARRIER_POSINDEX_UPDATE_ACK(FlatBufferBuilder builder) { builder.StartObject(1); }
  public static void AddResult(FlatBufferBuilder builder, int Result) { builder.AddInt(0, Result, 0); }
  public static Offset<GS_CARRIER_POSINDEX_UPDATE_ACK> EndGS_CARRIER_POSINDEX_UPDATE_ACK(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_CARRIER_POSINDEX_UPDATE_ACK>(o);
  }
  /// <summary>
  /// Finish writes the root offset that GetRootAsGS_CARRIER_POSINDEX_UPDATE_ACK reads from the
  /// buffer's current position.
  /// </summary>
  public static void FinishGS_CARRIER_POSINDEX_UPDATE_ACKBuffer(FlatBufferBuilder builder, Offset<GS_CARRIER_POSINDEX_UPDATE_ACK> offset) { builder.Finish(offset.Value); }
};


}
