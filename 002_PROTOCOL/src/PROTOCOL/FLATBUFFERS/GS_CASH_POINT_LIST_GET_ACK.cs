// Written from its callers, in the form of the generated tables beside it.

namespace PROTOCOL.FLATBUFFERS
{

using global::System;
using global::FlatBuffers;

/// <summary>
/// A read view over one table in a FlatBuffers ByteBuffer that carries one int, Result, in slot 0.
/// The static methods write the same table through a FlatBufferBuilder.
/// </summary>
public sealed class GS_CASH_POINT_LIST_GET_ACK : Table {
  public static GS_CASH_POINT_LIST_GET_ACK GetRootAsGS_CASH_POINT_LIST_GET_ACK(ByteBuffer _bb) { return GetRootAsGS_CASH_POINT_LIST_GET_ACK(_bb, new GS_CASH_POINT_LIST_GET_ACK()); }
  /// <summary>
  /// Reads the 4-byte offset stored at the buffer's current Position and adds Position to it to
  /// find the table. Position must therefore sit on the root offset that a Finish call writes.
  /// </summary>
  public static GS_CASH_POINT_LIST_GET_ACK GetRootAsGS_CASH_POINT_LIST_GET_ACK(ByteBuffer _bb, GS_CASH_POINT_LIST_GET_ACK obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_CASH_POINT_LIST_GET_ACK __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  /// <summary>
  /// The vtable entry 4 is slot 0. When that entry is 0, the field was never written and the getter
  /// returns 0, so an absent Result and a written 0 read the same.
  /// </summary>
  public int Result { get { int o = __offset(4); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }

  public static Offset<GS_CASH_POINT_LIST_GET_ACK> CreateGS_CASH_POINT_LIST_GET_ACK(FlatBufferBuilder builder,
      int Result = 0) {
    builder.StartObject(1);
    GS_CASH_POINT_LIST_GET_ACK.AddResult(builder, Result);
    return GS_CASH_POINT_LIST_GET_ACK.EndGS_CASH_POINT_LIST_GET_ACK(builder);
  }

  public static void StartGS_CASH_POINT_LIST_GET_ACK(FlatBufferBuilder builder) { builder.StartObject(1); }
  /// <summary>
  /// AddInt leaves the field out when Result equals the default 0, unless the builder forces
  /// defaults.
  /// </summary>
  public static void AddResult(FlatBufferBuilder builder, int Result) { builder.AddInt(0, Result, 0); }
  public static Offset<GS_CASH_POINT_LIST_GET_ACK> EndGS_CASH_POINT_LIST_GET_ACK(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_CASH_POINT_LIST_GET_ACK>(o);
  }
};


}
