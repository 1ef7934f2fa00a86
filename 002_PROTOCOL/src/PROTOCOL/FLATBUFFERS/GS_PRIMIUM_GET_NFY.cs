/*
 * Encodes and decodes a table of two ints, StackingPoint in slot 4 and RewardGroup in slot 6, laid
 * out exactly like GS_PREMIUM_GET_NFY, so bytes written by either type read the same through the
 * other. Readers start from GetRootAs. Writers use Create, or Start, the Add methods and End, then
 * Finish.
 */
namespace PROTOCOL.FLATBUFFERS
{

using global::System;
using global::FlatBuffers;

public sealed class GS_PRIMIUM_GET_NFY : Table {
  public static GS_PRIMIUM_GET_NFY GetRootAsGS_PRIMIUM_GET_NFY(ByteBuffer _bb) { return GetRootAsGS_PRIMIUM_GET_NFY(_bb, new GS_PRIMIUM_GET_NFY()); }
  /// <summary>
  /// Adds the 32-bit offset stored at Position to Position to find the table.
  /// </summary>
  public static GS_PRIMIUM_GET_NFY GetRootAsGS_PRIMIUM_GET_NFY(ByteBuffer _bb, GS_PRIMIUM_GET_NFY obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_PRIMIUM_GET_NFY __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public int StackingPoint { get { int o = __offset(4); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int RewardGroup { get { int o = __offset(6); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }

  public static Offset<GS_PRIMIUM_GET_NFY> CreateGS_PRIMIUM_GET_NFY(FlatBufferBuilder builder,
      int StackingPoint = 0,
      int RewardGroup = 0) {
    builder.StartObject(2);
    // RewardGroup is added before StackingPoint. Both are 4-byte ints, so the order changes only
    // their byte positions, while Add indexes 1 and 0 fix which slot each one fills.
    GS_PRIMIUM_GET_NFY.AddRewardGroup(builder, RewardGroup);
    GS_PRIMIUM_GET_NFY.AddStackingPoint(builder, StackingPoint);
    return GS_PRIMIUM_GET_NFY.EndGS_PRIMIUM_GET_NFY(builder);
  }

  public static void StartGS_PRIMIUM_GET_NFY(FlatBufferBuilder builder) { builder.StartObject(2); }
  public static void AddStackingPoint(FlatBufferBuilder builder, int StackingPoint) { builder.AddInt(0, StackingPoint, 0); }
  public static void AddRewardGroup(FlatBufferBuilder builder, int RewardGroup) { builder.AddInt(1, RewardGroup, 0); }
  public static Offset<GS_PRIMIUM_GET_NFY> EndGS_PRIMIUM_GET_NFY(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_PRIMIUM_GET_NFY>(o);
  }
  public static void FinishGS_PRIMIUM_GET_NFYBuffer(FlatBufferBuilder builder, Offset<GS_PRIMIUM_GET_NFY> offset) { builder.Finish(offset.Value); }
};


}
