// Written from its callers, in the form of the generated tables beside it.

namespace PROTOCOL.FLATBUFFERS
{

using global::System;
using global::FlatBuffers;

public sealed class GS_ACCUMPAYMENT_POINT_SET_ACK : Table {
  public static GS_ACCUMPAYMENT_POINT_SET_ACK GetRootAsGS_ACCUMPAYMENT_POINT_SET_ACK(ByteBuffer _bb) { return GetRootAsGS_ACCUMPAYMENT_POINT_SET_ACK(_bb, new GS_ACCUMPAYMENT_POINT_SET_ACK()); }
  public static GS_ACCUMPAYMENT_POINT_SET_ACK GetRootAsGS_ACCUMPAYMENT_POINT_SET_ACK(ByteBuffer _bb, GS_ACCUMPAYMENT_POINT_SET_ACK obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_ACCUMPAYMENT_POINT_SET_ACK __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  /// <summary>
  /// Slots 4 through 16 map to fields 0 through 6 in declaration order. Each scalar getter falls
  /// back to 0 when its field is absent, so a zero Result cannot be told apart from one that was
  /// never written.
  /// </summary>
  public int AddedPaymentPoint { get { int o = __offset(4); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int AfterPaymentPoint { get { int o = __offset(6); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int BeforePaymentPoint { get { int o = __offset(8); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public long ExpireTime { get { int o = __offset(10); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public int Result { get { int o = __offset(12); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int RewardListLength { get { int o = __offset(14); return o != 0 ? __vector_len(o) : 0; } }
  /// <summary>
  /// __vector(o) points at the first element past the length prefix, and each int is 4 bytes, so
  /// element 2 sits 8 bytes in. j must lie in 0..RewardListLength-1, since the index is not checked
  /// here. When the list is absent, 0 is returned for any j.
  /// </summary>
  public int GetRewardList(int j) { int o = __offset(14); return o != 0 ? bb.GetInt(__vector(o) + j * 4) : (int)0; }
  /// <summary>
  /// Returns the list's raw little-endian bytes, or null when the field was never written.
  /// </summary>
  public ArraySegment<byte>? GetRewardListBytes() { return __vector_as_arraysegment(14); }
  public int RewardStep { get { int o = __offset(16); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }

  public static Offset<GS_ACCUMPAYMENT_POINT_SET_ACK> CreateGS_ACCUMPAYMENT_POINT_SET_ACK(FlatBufferBuilder builder,
      int AddedPaymentPoint = 0,
      int AfterPaymentPoint = 0,
      int BeforePaymentPoint = 0,
      long ExpireTime = 0,
      int Result = 0,
      VectorOffset RewardListOffset = default(VectorOffset),
      int RewardStep = 0) {
    // The single long goes in first, then the 4-byte ints and the list offset, which keeps padding
    // small. RewardListOffset must come from CreateRewardListVector on this same builder before
    // this call, because a vector cannot be built while the table is open.
    builder.StartObject(7);
    GS_ACCUMPAYMENT_POINT_SET_ACK.AddExpireTime(builder, ExpireTime);
    GS_ACCUMPAYMENT_POINT_SET_ACK.AddRewardStep(builder, RewardStep);
    GS_ACCUMPAYMENT_POINT_SET_ACK.AddRewardList(builder, RewardListOffset);
    GS_ACCUMPAYMENT_POINT_SET_ACK.AddResult(builder, Result);
    GS_ACCUMPAYMENT_POINT_SET_ACK.AddBeforePaymentPoint(builder, BeforePaymentPoint);
    GS_ACCUMPAYMENT_POINT_SET_ACK.AddAfterPaymentPoint(builder, AfterPaymentPoint);
    GS_ACCUMPAYMENT_POINT_SET_ACK.AddAddedPaymentPoint(builder, AddedPaymentPoint);
    return GS_ACCUMPAYMENT_POINT_SET_ACK.EndGS_ACCUMPAYMENT_POINT_SET_ACK(builder);
  }

  public static void StartGS_ACCUMPAYMENT_POINT_SET_ACK(FlatBufferBuilder builder) { builder.StartObject(7); }
  public static void AddAddedPaymentPoint(FlatBufferBuilder builder, int AddedPaymentPoint) { builder.AddInt(0, AddedPaymentPoint, 0); }
  public static void AddAfterPaymentPoint(FlatBufferBuilder builder, int AfterPaymentPoint) { builder.AddInt(1, AfterPaymentPoint, 0); }
  public static void AddBeforePaymentPoint(FlatBufferBuilder builder, int BeforePaymentPoint) { builder.AddInt(2, BeforePaymentPoint, 0); }
  public static void AddExpireTime(FlatBufferBuilder builder, long ExpireTime) { builder.AddLong(3, ExpireTime, 0); }
  public static void AddResult(FlatBufferBuilder builder, int Result) { builder.AddInt(4, Result, 0); }
  /// <summary>
  /// A default VectorOffset has Value 0, which equals the default passed here, so the field is
  /// omitted and readers see a length of 0.
  /// </summary>
  public static void AddRewardList(FlatBufferBuilder builder, VectorOffset RewardListOffset) { builder.AddOffset(5, RewardListOffset.Value, 0); }
  public static void AddRewardStep(FlatBufferBuilder builder, int RewardStep) { builder.AddInt(6, RewardStep, 0); }
  /// <summary>
  /// The builder fills its buffer from the back, so elements are pushed last to first to keep the
  /// original order. For example, {5, 7} pushes 7 then 5 and reads back as 5, 7.
  /// </summary>
  public static VectorOffset CreateRewardListVector(FlatBufferBuilder builder, int[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddInt(data[i]); return builder.EndVector(); }
  /// <summary>
  /// Opens a vector of numElems 4-byte items aligned to 4. The caller then adds each int in reverse
  /// order and closes it with builder.EndVector to get the offset.
  /// </summary>
  public static void StartRewardListVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(4, numElems, 4); }
  public static Offset<GS_ACCUMPAYMENT_POINT_SET_ACK> EndGS_ACCUMPAYMENT_POINT_SET_ACK(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_ACCUMPAYMENT_POINT_SET_ACK>(o);
  }
  public static void FinishGS_ACCUMPAYMENT_POINT_SET_ACKBuffer(FlatBufferBuilder builder, Offset<GS_ACCUMPAYMENT_POINT_SET_ACK> offset) { builder.Finish(offset.Value); }
};


}
