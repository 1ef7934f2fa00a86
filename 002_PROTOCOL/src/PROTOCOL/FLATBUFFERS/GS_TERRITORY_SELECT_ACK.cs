/*
 * Wraps a FlatBuffers table with a single int Result in slot 0, read from and written to a
 * ByteBuffer. Build it with Create, or with Start, AddResult and End. Then call Finish to write
 * the root offset that GetRoot later reads.
 */
namespace PROTOCOL.FLATBUFFERS
{

using global::System;
using global::FlatBuffers;

public sealed class GS_TERRITORY_SELECT_ACK : Table {
  public GS_TERRITORY_SELECT_ACK() { }
  public static GS_TERRITORY_SELECT_ACK GetRootAsGS_TERRITORY_SELECT_ACK(ByteBuffer _bb) { return GetRootAsGS_TERRITORY_SELECT_ACK(_bb, new GS_TERRITORY_SELECT_ACK()); }
  public static GS_TERRITORY_SELECT_ACK GetRootAsGS_TERRITORY_SELECT_ACK(ByteBuffer _bb, GS_TERRITORY_SELECT_ACK obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_TERRITORY_SELECT_ACK __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  /// <summary>
  /// A Result of 0 is never stored because AddInt skips the default. An absent slot and a sent zero
  /// therefore both read as 0.
  /// </summary>
  public int Result { get { int o = __offset(4); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }

  public static Offset<GS_TERRITORY_SELECT_ACK> CreateGS_TERRITORY_SELECT_ACK(FlatBufferBuilder builder,
      int result = 0) {
    builder.StartObject(1);
    GS_TERRITORY_SELECT_ACK.AddResult(builder, result);
    return GS_TERRITORY_SELECT_ACK.EndGS_TERRITORY_SELECT_ACK(builder);
  }

  public static void StartGS_TERRITORY_SELECT_ACK(FlatBufferBuilder builder) { builder.StartObject(1); }
  public static void AddResult(FlatBufferBuilder builder, int result) { builder.AddInt(0, result, 0); }
  public static Offset<GS_TERRITORY_SELECT_ACK> EndGS_TERRITORY_SELECT_ACK(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_TERRITORY_SELECT_ACK>(o);
  }
  public static void FinishGS_TERRITORY_SELECT_ACKBuffer(FlatBufferBuilder builder, Offset<GS_TERRITORY_SELECT_ACK> offset) { builder.Finish(offset.Value); }
};


}
