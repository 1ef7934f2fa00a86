/*
 * Reads and writes a FlatBuffers table of three ints, Result, TotalStackPoint and RewardGroup, in
 * vtable slots 4, 6 and 8 (4 + 2 × field index). GetRootAs binds a wrapper to a received buffer,
 * and each property returns 0 when its field is absent. Building uses Create, or Start, the three
 * Add methods and End, then Finish.
 */
namespace PROTOCOL.FLATBUFFERS
{

using global::System;
using global::FlatBuffers;

public sealed class GS_PREMIUM_POINT_SET_ACK : Table {
  public static GS_PREMIUM_POINT_SET_ACK GetRootAsGS_PREMIUM_POINT_SET_ACK(ByteBuffer _bb) { return GetRootAsGS_PREMIUM_POINT_SET_ACK(_bb, new GS_PREMIUM_POINT_SET_ACK()); }
  /// <summary>
  /// For a buffer at Position 0 whose first int is 16, the table starts at byte 16.
  /// </summary>
  public static GS_PREMIUM_POINT_SET_ACK GetRootAsGS_PREMIUM_POINT_SET_ACK(ByteBuffer _bb, GS_PREMIUM_POINT_SET_ACK obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_PREMIUM_POINT_SET_ACK __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public int Result { get { int o = __offset(4); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int TotalStackPoint { get { int o = __offset(6); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int RewardGroup { get { int o = __offset(8); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }

  public static Offset<GS_PREMIUM_POINT_SET_ACK> CreateGS_PREMIUM_POINT_SET_ACK(FlatBufferBuilder builder,
      int Result = 0,
      int TotalStackPoint = 0,
      int RewardGroup = 0) {
    // The 3 here must equal the number of field indexes used by the Add methods, which are 0
    // through 2.
    builder.StartObject(3);
    GS_PREMIUM_POINT_SET_ACK.AddRewardGroup(builder, RewardGroup);
    GS_PREMIUM_POINT_SET_ACK.AddTotalStackPoint(builder, TotalStackPoint);
    GS_PREMIUM_POINT_SET_ACK.AddResult(builder, Result);
    return GS_PREMIUM_POINT_SET_ACK.EndGS_PREMIUM_POINT_SET_ACK(builder);
  }

  public static void StartGS_PREMIUM_POINT_SET_ACK(FlatBufferBuilder builder) { builder.StartObject(3); }
  public static void AddResult(FlatBufferBuilder builder, int Result) { builder.AddInt(0, Result, 0); }
  public static void AddTotalStackPoint(FlatBufferBuilder builder, int TotalStackPoint) { builder.AddInt(1, TotalStackPoint, 0); }
  /// <summary>
  /// Index 2 pairs with slot 8 in the RewardGroup getter; changing either one without the other
  /// makes readers pick up the wrong value.
  /// </summary>
  public static void AddRewardGroup(FlatBufferBuilder builder, int RewardGroup) { builder.AddInt(2, RewardGroup, 0); }
  public static Offset<GS_PREMIUM_POINT_SET_ACK> EndGS_PREMIUM_POINT_SET_ACK(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_PREMIUM_POINT_SET_ACK>(o);
  }
  public static void FinishGS_PREMIUM_POINT_SET_ACKBuffer(FlatBufferBuilder builder, Offset<GS_PREMIUM_POINT_SET_ACK> offset) { builder.Finish(offset.Value); }
};


}
