// Written from its callers, in the form of the generated tables beside it.

namespace PROTOCOL.FLATBUFFERS
{

using global::System;
using global::FlatBuffers;

/// <summary>
/// UID, a long, sits in slot 0 at __offset(4), and RewardSlotIndex, an int, in slot 1 at
/// __offset(6).
/// </summary>
public sealed class GS_EMPIRE_EVENT_REWARD_REQ : Table {
  public static GS_EMPIRE_EVENT_REWARD_REQ GetRootAsGS_EMPIRE_EVENT_REWARD_REQ(ByteBuffer _bb) { return GetRootAsGS_EMPIRE_EVENT_REWARD_REQ(_bb, new GS_EMPIRE_EVENT_REWARD_REQ()); }
  public static GS_EMPIRE_EVENT_REWARD_REQ GetRootAsGS_EMPIRE_EVENT_REWARD_REQ(ByteBuffer _bb, GS_EMPIRE_EVENT_REWARD_REQ obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_EMPIRE_EVENT_REWARD_REQ __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public long UID { get { int o = __offset(4); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  /// <summary>
  /// A RewardSlotIndex of 0 isn't stored, so 0 reads the same as an absent field.
  /// </summary>
  public int RewardSlotIndex { get { int o = __offset(6); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }

  public static Offset<GS_EMPIRE_EVENT_REWARD_REQ> CreateGS_EMPIRE_EVENT_REWARD_REQ(FlatBufferBuilder builder,
      long UID = 0,
      int RewardSlotIndex = 0) {
    // StartObject(2) reserves slots 0 and 1.
    builder.StartObject(2);
    // The 8-byte UID goes in before the 4-byte int, keeping alignment padding small.
    GS_EMPIRE_EVENT_REWARD_REQ.AddUID(builder, UID);
    GS_EMPIRE_EVENT_REWARD_REQ.AddRewardSlotIndex(builder, RewardSlotIndex);
    return GS_EMPIRE_EVENT_REWARD_REQ.EndGS_EMPIRE_EVENT_REWARD_REQ(builder);
  }

  public static void StartGS_EMPIRE_EVENT_REWARD_REQ(FlatBufferBuilder builder) { builder.StartObject(2); }
  public static void AddUID(FlatBufferBuilder builder, long UID) { builder.AddLong(0, UID, 0); }
  public static void AddRewardSlotIndex(FlatBufferBuilder builder, int RewardSlotIndex) { builder.AddInt(1, RewardSlotIndex, 0); }
  /// <summary>
  /// To make this the root, pass the returned offset to builder.Finish.
  /// </summary>
  public static Offset<GS_EMPIRE_EVENT_REWARD_REQ> EndGS_EMPIRE_EVENT_REWARD_REQ(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_EMPIRE_EVENT_REWARD_REQ>(o);
  }
};


}
