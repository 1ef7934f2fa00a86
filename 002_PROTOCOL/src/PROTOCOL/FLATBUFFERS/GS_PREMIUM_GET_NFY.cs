/*
 * Encodes and decodes a two-field FlatBuffers table of ints, StackingPoint and RewardGroup, in
 * vtable slots 4 and 6. A reader calls GetRootAs and then the properties, which return 0 for any
 * absent field. A writer uses Create, or Start, the Add methods and End, then Finish.
 */
namespace PROTOCOL.FLATBUFFERS
{

using global::System;
using global::FlatBuffers;

public sealed class GS_PREMIUM_GET_NFY : Table {
  public static GS_PREMIUM_GET_NFY GetRootAsGS_PREMIUM_GET_NFY(ByteBuffer _bb) { return GetRootAsGS_PREMIUM_GET_NFY(_bb, new GS_PREMIUM_GET_NFY()); }
  public static GS_PREMIUM_GET_NFY GetRootAsGS_PREMIUM_GET_NFY(ByteBuffer _bb, GS_PREMIUM_GET_NFY obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_PREMIUM_GET_NFY __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  /// <summary>
  /// A StackingPoint of 0 is left out when written with default settings, and it reads back as 0
  /// either way.
  /// </summary>
  public int StackingPoint { get { int o = __offset(4); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int RewardGroup { get { int o = __offset(6); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }

  public static Offset<GS_PREMIUM_GET_NFY> CreateGS_PREMIUM_GET_NFY(FlatBufferBuilder builder,
      int StackingPoint = 0,
      int RewardGroup = 0) {
    builder.StartObject(2);
    // RewardGroup (index 1) is added before StackingPoint (index 0). Both are 4 bytes, so the
    // order moves their byte positions but not their slots.
    GS_PREMIUM_GET_NFY.AddRewardGroup(builder, RewardGroup);
    GS_PREMIUM_GET_NFY.AddStackingPoint(builder, StackingPoint);
    return GS_PREMIUM_GET_NFY.EndGS_PREMIUM_GET_NFY(builder);
  }

  /// <summary>
  /// Must be matched by End before any other object or vector is started in the same builder.
  /// </summary>
  public static void StartGS_PREMIUM_GET_NFY(FlatBufferBuilder builder) { builder.StartObject(2); }
  public static void AddStackingPoint(FlatBufferBuilder builder, int StackingPoint) { builder.AddInt(0, StackingPoint, 0); }
  public static void AddRewardGroup(FlatBufferBuilder builder, int RewardGroup) { builder.AddInt(1, RewardGroup, 0); }
  public static Offset<GS_PREMIUM_GET_NFY> EndGS_PREMIUM_GET_NFY(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_PREMIUM_GET_NFY>(o);
  }
  public static void FinishGS_PREMIUM_GET_NFYBuffer(FlatBufferBuilder builder, Offset<GS_PREMIUM_GET_NFY> offset) { builder.Finish(offset.Value); }
};


}
