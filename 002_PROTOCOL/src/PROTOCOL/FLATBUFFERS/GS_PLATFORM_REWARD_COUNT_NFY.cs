/*
 * Reads and writes a FlatBuffers table with two integers: a friend support reward count and a
 * friend activity reward count. Readers call GetRootAs on a received ByteBuffer and then read the
 * properties. Writers call Create, or call Start, the Add methods and End in that order, and then
 * call Finish to write the root offset.
 */
namespace PROTOCOL.FLATBUFFERS
{

using global::System;
using global::System.Collections.Generic;
using global::FlatBuffers;

public sealed class GS_PLATFORM_REWARD_COUNT_NFY : Table
{
  public static GS_PLATFORM_REWARD_COUNT_NFY GetRootAsGS_PLATFORM_REWARD_COUNT_NFY(ByteBuffer _bb) { return GetRootAsGS_PLATFORM_REWARD_COUNT_NFY(_bb, new GS_PLATFORM_REWARD_COUNT_NFY()); }
  /// <summary>
  /// The root offset is an int stored at the buffer's current Position and counted from it. For
  /// example, if Position is 0 and holds 12, the table starts at byte 12, which __init stores as
  /// bb_pos.
  /// </summary>
  public static GS_PLATFORM_REWARD_COUNT_NFY GetRootAsGS_PLATFORM_REWARD_COUNT_NFY(ByteBuffer _bb, GS_PLATFORM_REWARD_COUNT_NFY obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_PLATFORM_REWARD_COUNT_NFY __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  /// <summary>
  /// __offset takes the vtable slot, which is 4 + 2 × field index, so index 0 uses slot 4 and index
  /// 1 uses slot 6. An absent field returns 0.
  /// </summary>
  public int FriendSupportRewardCount { get { int o = __offset(4); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int FriendActivityRewardCount { get { int o = __offset(6); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }

  public static Offset<GS_PLATFORM_REWARD_COUNT_NFY> CreateGS_PLATFORM_REWARD_COUNT_NFY(FlatBufferBuilder builder,
      int FriendSupportRewardCount = 0,
      int FriendActivityRewardCount = 0) {
    builder.StartObject(2);
    // Each Add call names its own field index, so adding the activity count first does not change
    // which slot either value uses.
    GS_PLATFORM_REWARD_COUNT_NFY.AddFriendActivityRewardCount(builder, FriendActivityRewardCount);
    GS_PLATFORM_REWARD_COUNT_NFY.AddFriendSupportRewardCount(builder, FriendSupportRewardCount);
    return GS_PLATFORM_REWARD_COUNT_NFY.EndGS_PLATFORM_REWARD_COUNT_NFY(builder);
  }

  public static void StartGS_PLATFORM_REWARD_COUNT_NFY(FlatBufferBuilder builder) { builder.StartObject(2); }
  /// <summary>
  /// AddInt leaves the field out when the value equals the default 0, unless the builder forces
  /// defaults; the getter still reads back 0.
  /// </summary>
  public static void AddFriendSupportRewardCount(FlatBufferBuilder builder, int FriendSupportRewardCount) { builder.AddInt(0, FriendSupportRewardCount, 0); }
  public static void AddFriendActivityRewardCount(FlatBufferBuilder builder, int FriendActivityRewardCount) { builder.AddInt(1, FriendActivityRewardCount, 0); }
  public static Offset<GS_PLATFORM_REWARD_COUNT_NFY> EndGS_PLATFORM_REWARD_COUNT_NFY(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_PLATFORM_REWARD_COUNT_NFY>(o);
  }
  public static void FinishGS_PLATFORM_REWARD_COUNT_NFYBuffer(FlatBufferBuilder builder, Offset<GS_PLATFORM_REWARD_COUNT_NFY> offset) { builder.Finish(offset.Value); }
};


}
