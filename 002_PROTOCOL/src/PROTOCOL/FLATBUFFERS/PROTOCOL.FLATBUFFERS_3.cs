/*
 * Encodes a three-field reply of Itemkind, CurItemCount and the 64-bit RewardTimeNext as a
 * FlatBuffers table. Construction goes through the builder between StartObject and EndObject, and
 * the resulting offset is passed to Finish. Reading maps a root table over a finished ByteBuffer
 * and fetches each field by its vtable slot. Properties read the buffer on every access, so it
 * must stay unchanged while the instance is in use.
 */
namespace PROTOCOL.FLATBUFFERS
{

using global::System;
using global::FlatBuffers;

public sealed class GS_BAGGAGE_2ND_REWARDITEM_GET_ACK : Table {
  public static GS_BAGGAGE_2ND_REWARDITEM_GET_ACK GetRootAsGS_BAGGAGE_2ND_REWARDITEM_GET_ACK(ByteBuffer _bb) { return GetRootAsGS_BAGGAGE_2ND_REWARDITEM_GET_ACK(_bb, new GS_BAGGAGE_2ND_REWARDITEM_GET_ACK()); }
  public static GS_BAGGAGE_2ND_REWARDITEM_GET_ACK GetRootAsGS_BAGGAGE_2ND_REWARDITEM_GET_ACK(ByteBuffer _bb, GS_BAGGAGE_2ND_REWARDITEM_GET_ACK obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_BAGGAGE_2ND_REWARDITEM_GET_ACK __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public int Itemkind { get { int o = __offset(4); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int CurItemCount { get { int o = __offset(6); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  /// <summary>
  /// Slot 8 is field index 2, written by AddRewardTimeNext as a long. An absent field reads as 0.
  /// </summary>
  public long RewardTimeNext { get { int o = __offset(8); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }

  public static Offset<GS_BAGGAGE_2ND_REWARDITEM_GET_ACK> CreateGS_BAGGAGE_2ND_REWARDITEM_GET_ACK(FlatBufferBuilder builder,
      int Itemkind = 0,
      int CurItemCount = 0,
      long RewardTime_Next = 0) {
    builder.StartObject(3);
    // The long is added first and the two ints after it so the builder pads less. The parameter
    // RewardTime_Next is what feeds the RewardTimeNext field.
    GS_BAGGAGE_2ND_REWARDITEM_GET_ACK.AddRewardTimeNext(builder, RewardTime_Next);
    GS_BAGGAGE_2ND_REWARDITEM_GET_ACK.AddCurItemCount(builder, CurItemCount);
    GS_BAGGAGE_2ND_REWARDITEM_GET_ACK.AddItemkind(builder, Itemkind);
    return GS_BAGGAGE_2ND_REWARDITEM_GET_ACK.EndGS_BAGGAGE_2ND_REWARDITEM_GET_ACK(builder);
  }

  public static void StartGS_BAGGAGE_2ND_REWARDITEM_GET_ACK(FlatBufferBuilder builder) { builder.StartObject(3); }
  public static void AddItemkind(FlatBufferBuilder builder, int Itemkind) { builder.AddInt(0, Itemkind, 0); }
  public static void AddCurItemCount(FlatBufferBuilder builder, int CurItemCount) { builder.AddInt(1, CurItemCount, 0); }
  public static void AddRewardTimeNext(FlatBufferBuilder builder, long RewardTimeNext) { builder.AddLong(2, RewardTimeNext, 0); }
  public static Offset<GS_BAGGAGE_2ND_REWARDITEM_GET_ACK> EndGS_BAGGAGE_2ND_REWARDITEM_GET_ACK(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_BAGGAGE_2ND_REWARDITEM_GET_ACK>(o);
  }
  public static void FinishGS_BAGGAGE_2ND_REWARDITEM_GET_ACKBuffer(FlatBufferBuilder builder, Offset<GS_BAGGAGE_2ND_REWARDITEM_GET_ACK> offset) { builder.Finish(offset.Value); }
};


}
