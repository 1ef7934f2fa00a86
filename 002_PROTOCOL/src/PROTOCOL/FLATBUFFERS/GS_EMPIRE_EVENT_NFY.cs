// Written from its callers, in the form of the generated tables beside it.

namespace PROTOCOL.FLATBUFFERS
{

using global::System;
using global::FlatBuffers;

/// <summary>
/// The table has five fields in slots 0 to 4; WaitTime is the only long and sits in the last slot.
/// </summary>
public sealed class GS_EMPIRE_EVENT_NFY : Table {
  public static GS_EMPIRE_EVENT_NFY GetRootAsGS_EMPIRE_EVENT_NFY(ByteBuffer _bb) { return GetRootAsGS_EMPIRE_EVENT_NFY(_bb, new GS_EMPIRE_EVENT_NFY()); }
  public static GS_EMPIRE_EVENT_NFY GetRootAsGS_EMPIRE_EVENT_NFY(ByteBuffer _bb, GS_EMPIRE_EVENT_NFY obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_EMPIRE_EVENT_NFY __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  /// <summary>
  /// DropCount is in slot 0 at __offset(4); a count of 0 isn't stored but still reads as 0.
  /// </summary>
  public int DropCount { get { int o = __offset(4); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int Result { get { int o = __offset(6); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int RewardItemNum { get { int o = __offset(8); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  /// <summary>
  /// Slot 3 is read at __offset(10); 0 is returned both for an absent field and for a sent 0.
  /// </summary>
  public int RewardSlotIndex { get { int o = __offset(10); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  /// <summary>
  /// Slot 4 is read at __offset(12) as 8 bytes.
  /// </summary>
  public long WaitTime { get { int o = __offset(12); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }

  public static Offset<GS_EMPIRE_EVENT_NFY> CreateGS_EMPIRE_EVENT_NFY(FlatBufferBuilder builder,
      int DropCount = 0,
      int Result = 0,
      int RewardItemNum = 0,
      int RewardSlotIndex = 0,
      long WaitTime = 0) {
    // StartObject(5) reserves slots 0 to 4 for the Add methods below.
    builder.StartObject(5);
    // WaitTime is added first, though it is slot 4, because it is widest; the ints follow from
    // slot 3 down. The slot numbers come from the Add methods, not from this order.
    GS_EMPIRE_EVENT_NFY.AddWaitTime(builder, WaitTime);
    GS_EMPIRE_EVENT_NFY.AddRewardSlotIndex(builder, RewardSlotIndex);
    GS_EMPIRE_EVENT_NFY.AddRewardItemNum(builder, RewardItemNum);
    GS_EMPIRE_EVENT_NFY.AddResult(builder, Result);
    GS_EMPIRE_EVENT_NFY.AddDropCount(builder, DropCount);
    return GS_EMPIRE_EVENT_NFY.EndGS_EMPIRE_EVENT_NFY(builder);
  }

  public static void StartGS_EMPIRE_EVENT_NFY(FlatBufferBuilder builder) { builder.StartObject(5); }
  public static void AddDropCount(FlatBufferBuilder builder, int DropCount) { builder.AddInt(0, DropCount, 0); }
  public static void AddResult(FlatBufferBuilder builder, int Result) { builder.AddInt(1, Result, 0); }
  public static void AddRewardItemNum(FlatBufferBuilder builder, int RewardItemNum) { builder.AddInt(2, RewardItemNum, 0); }
  public static void AddRewardSlotIndex(FlatBufferBuilder builder, int RewardSlotIndex) { builder.AddInt(3, RewardSlotIndex, 0); }
  /// <summary>
  /// AddLong writes slot 4 and skips the value when it equals 0.
  /// </summary>
  public static void AddWaitTime(FlatBufferBuilder builder, long WaitTime) { builder.AddLong(4, WaitTime, 0); }
  public static Offset<GS_EMPIRE_EVENT_NFY> EndGS_EMPIRE_EVENT_NFY(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_EMPIRE_EVENT_NFY>(o);
  }
  /// <summary>
  /// Finish writes the root offset so that GetRootAsGS_EMPIRE_EVENT_NFY can read the buffer back.
  /// </summary>
  public static void FinishGS_EMPIRE_EVENT_NFYBuffer(FlatBufferBuilder builder, Offset<GS_EMPIRE_EVENT_NFY> offset) { builder.Finish(offset.Value); }
};


}
