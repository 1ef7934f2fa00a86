// Written from its callers, in the form of the generated tables beside it.

namespace PROTOCOL.FLATBUFFERS
{

using global::System;
using global::FlatBuffers;

public sealed class GS_ACCUMPAYMENT_GET_ACK : Table {
  public static GS_ACCUMPAYMENT_GET_ACK GetRootAsGS_ACCUMPAYMENT_GET_ACK(ByteBuffer _bb) { return GetRootAsGS_ACCUMPAYMENT_GET_ACK(_bb, new GS_ACCUMPAYMENT_GET_ACK()); }
  /// <summary>
  /// The first four bytes at the buffer's current position hold an offset to the root table, so the
  /// table starts at Position plus that value. For example, Position 0 and a stored 12 put the
  /// table at byte 12. Passing obj lets a caller reuse one accessor instead of allocating a new
  /// one.
  /// </summary>
  public static GS_ACCUMPAYMENT_GET_ACK GetRootAsGS_ACCUMPAYMENT_GET_ACK(ByteBuffer _bb, GS_ACCUMPAYMENT_GET_ACK obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_ACCUMPAYMENT_GET_ACK __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  /// <summary>
  /// Slot 4 is field 0's vtable entry (4 + 2 × index). __offset returns 0 when the field was never
  /// written, and the getter turns that into the default 0.
  /// </summary>
  public long ExpireTime { get { int o = __offset(4); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public long PaymentPoint { get { int o = __offset(6); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public int RewardStep { get { int o = __offset(8); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }

  public static Offset<GS_ACCUMPAYMENT_GET_ACK> CreateGS_ACCUMPAYMENT_GET_ACK(FlatBufferBuilder builder,
      long ExpireTime = 0,
      long PaymentPoint = 0,
      int RewardStep = 0) {
    // The two 8-byte longs go in before the int so alignment padding stays small. The order of the
    // Add calls does not change which slot each value lands in.
    builder.StartObject(3);
    GS_ACCUMPAYMENT_GET_ACK.AddPaymentPoint(builder, PaymentPoint);
    GS_ACCUMPAYMENT_GET_ACK.AddExpireTime(builder, ExpireTime);
    GS_ACCUMPAYMENT_GET_ACK.AddRewardStep(builder, RewardStep);
    return GS_ACCUMPAYMENT_GET_ACK.EndGS_ACCUMPAYMENT_GET_ACK(builder);
  }

  public static void StartGS_ACCUMPAYMENT_GET_ACK(FlatBufferBuilder builder) { builder.StartObject(3); }
  /// <summary>
  /// AddLong leaves the field out of the buffer when the value equals the default 0, and the reader
  /// then reports 0 anyway.
  /// </summary>
  public static void AddExpireTime(FlatBufferBuilder builder, long ExpireTime) { builder.AddLong(0, ExpireTime, 0); }
  public static void AddPaymentPoint(FlatBufferBuilder builder, long PaymentPoint) { builder.AddLong(1, PaymentPoint, 0); }
  public static void AddRewardStep(FlatBufferBuilder builder, int RewardStep) { builder.AddInt(2, RewardStep, 0); }
  public static Offset<GS_ACCUMPAYMENT_GET_ACK> EndGS_ACCUMPAYMENT_GET_ACK(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_ACCUMPAYMENT_GET_ACK>(o);
  }
  /// <summary>
  /// Finish writes the root offset that GetRootAsGS_ACCUMPAYMENT_GET_ACK later reads, so it must be
  /// the last call on the builder for this message.
  /// </summary>
  public static void FinishGS_ACCUMPAYMENT_GET_ACKBuffer(FlatBufferBuilder builder, Offset<GS_ACCUMPAYMENT_GET_ACK> offset) { builder.Finish(offset.Value); }
};


}
