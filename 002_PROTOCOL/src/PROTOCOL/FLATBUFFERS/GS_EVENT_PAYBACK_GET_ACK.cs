// Written from its callers, in the form of the generated tables beside it.

namespace PROTOCOL.FLATBUFFERS
{

using global::System;
using global::FlatBuffers;

/// <summary>
/// Holds three scalars: int Kind in slot 0, long Point in slot 1 and int Result in slot 2. Senders
/// write them through Create or the Start, Add and End sequence and then call Finish. Receivers
/// read them after GetRootAs, and each getter returns 0 when its field was skipped.
/// </summary>
public sealed class GS_EVENT_PAYBACK_GET_ACK : Table {
  public static GS_EVENT_PAYBACK_GET_ACK GetRootAsGS_EVENT_PAYBACK_GET_ACK(ByteBuffer _bb) { return GetRootAsGS_EVENT_PAYBACK_GET_ACK(_bb, new GS_EVENT_PAYBACK_GET_ACK()); }
  public static GS_EVENT_PAYBACK_GET_ACK GetRootAsGS_EVENT_PAYBACK_GET_ACK(ByteBuffer _bb, GS_EVENT_PAYBACK_GET_ACK obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_EVENT_PAYBACK_GET_ACK __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  /// <summary>
  /// Slot k lives at vtable offset 4 + 2k, so Kind, Point and Result read offsets 4, 6 and 8.
  /// </summary>
  public int Kind { get { int o = __offset(4); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public long Point { get { int o = __offset(6); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public int Result { get { int o = __offset(8); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }

  public static Offset<GS_EVENT_PAYBACK_GET_ACK> CreateGS_EVENT_PAYBACK_GET_ACK(FlatBufferBuilder builder,
      int Kind = 0,
      long Point = 0,
      int Result = 0) {
    builder.StartObject(3);
    // Point is added first because it is the only eight-byte value, which lets it align without
    // padding around the smaller ints.
    GS_EVENT_PAYBACK_GET_ACK.AddPoint(builder, Point);
    GS_EVENT_PAYBACK_GET_ACK.AddResult(builder, Result);
    GS_EVENT_PAYBACK_GET_ACK.AddKind(builder, Kind);
    return GS_EVENT_PAYBACK_GET_ACK.EndGS_EVENT_PAYBACK_GET_ACK(builder);
  }

  public static void StartGS_EVENT_PAYBACK_GET_ACK(FlatBufferBuilder builder) { builder.StartObject(3); }
  public static void AddKind(FlatBufferBuilder builder, int Kind) { builder.AddInt(0, Kind, 0); }
  public static void AddPoint(FlatBufferBuilder builder, long Point) { builder.AddLong(1, Point, 0); }
  /// <summary>
  /// Result is slot 2 even though Create adds it second. Readers locate fields through the vtable,
  /// so the order of Add calls never matters for reading.
  /// </summary>
  public static void AddResult(FlatBufferBuilder builder, int Result) { builder.AddInt(2, Result, 0); }
  public static Offset<GS_EVENT_PAYBACK_GET_ACK> EndGS_EVENT_PAYBACK_GET_ACK(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_EVENT_PAYBACK_GET_ACK>(o);
  }
  public static void FinishGS_EVENT_PAYBACK_GET_ACKBuffer(FlatBufferBuilder builder, Offset<GS_EVENT_PAYBACK_GET_ACK> offset) { builder.Finish(offset.Value); }
};


}
