/*
 * Carries a Result int and two 64-bit counts, AddBAC and TotalBAC, as a three-field FlatBuffers
 * table. Static builder methods write it, and instance properties read straight from the
 * ByteBuffer set by __init.
 */
namespace PROTOCOL.FLATBUFFERS
{

using global::System;
using global::FlatBuffers;

public sealed class GS_BAC_SET_ACK : Table {
  public static GS_BAC_SET_ACK GetRootAsGS_BAC_SET_ACK(ByteBuffer _bb) { return GetRootAsGS_BAC_SET_ACK(_bb, new GS_BAC_SET_ACK()); }
  public static GS_BAC_SET_ACK GetRootAsGS_BAC_SET_ACK(ByteBuffer _bb, GS_BAC_SET_ACK obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_BAC_SET_ACK __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public int Result { get { int o = __offset(4); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public long AddBAC { get { int o = __offset(6); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public long TotalBAC { get { int o = __offset(8); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }

  public static Offset<GS_BAC_SET_ACK> CreateGS_BAC_SET_ACK(FlatBufferBuilder builder,
      int Result = 0,
      long AddBAC = 0,
      long TotalBAC = 0) {
    // The object is opened with exactly three slots, matching the field indices 0 to 2 used by the
    // Add methods. The two longs go in before the int, largest first, which keeps alignment
    // padding down. The order doesn't change which slot each value lands in.
    builder.StartObject(3);
    GS_BAC_SET_ACK.AddTotalBAC(builder, TotalBAC);
    GS_BAC_SET_ACK.AddAddBAC(builder, AddBAC);
    GS_BAC_SET_ACK.AddResult(builder, Result);
    return GS_BAC_SET_ACK.EndGS_BAC_SET_ACK(builder);
  }

  public static void StartGS_BAC_SET_ACK(FlatBufferBuilder builder) { builder.StartObject(3); }
  public static void AddResult(FlatBufferBuilder builder, int Result) { builder.AddInt(0, Result, 0); }
  public static void AddAddBAC(FlatBufferBuilder builder, long AddBAC) { builder.AddLong(1, AddBAC, 0); }
  public static void AddTotalBAC(FlatBufferBuilder builder, long TotalBAC) { builder.AddLong(2, TotalBAC, 0); }
  public static Offset<GS_BAC_SET_ACK> EndGS_BAC_SET_ACK(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_BAC_SET_ACK>(o);
  }
  /// <summary>
  /// Makes the table the buffer root so GetRootAsGS_BAC_SET_ACK can find it.
  /// </summary>
  public static void FinishGS_BAC_SET_ACKBuffer(FlatBufferBuilder builder, Offset<GS_BAC_SET_ACK> offset) { builder.Finish(offset.Value); }
};


}
