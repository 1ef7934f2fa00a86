/*
 * Reads and writes a one-field request table holding a 64-bit RewardID. A reader binds the table
 * with GetRootAs and reads RewardID. A writer calls Create, or Start, AddRewardID and End, and
 * then Finish.
 */
namespace PROTOCOL.FLATBUFFERS
{

using global::System;
using global::System.Collections.Generic;
using global::FlatBuffers;

public sealed class GS_PLATFORM_REWARD_REQUEST_REQ : Table
{
  public static GS_PLATFORM_REWARD_REQUEST_REQ GetRootAsGS_PLATFORM_REWARD_REQUEST_REQ(ByteBuffer _bb) { return GetRootAsGS_PLATFORM_REWARD_REQUEST_REQ(_bb, new GS_PLATFORM_REWARD_REQUEST_REQ()); }
  public static GS_PLATFORM_REWARD_REQUEST_REQ GetRootAsGS_PLATFORM_REWARD_REQUEST_REQ(ByteBuffer _bb, GS_PLATFORM_REWARD_REQUEST_REQ obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_PLATFORM_REWARD_REQUEST_REQ __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  /// <summary>
  /// Slot 4 is field index 0. A missing field and a stored 0 both read as 0, so the two cases look
  /// the same to a reader.
  /// </summary>
  public long RewardID { get { int o = __offset(4); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }

  public static Offset<GS_PLATFORM_REWARD_REQUEST_REQ> CreateGS_PLATFORM_REWARD_REQUEST_REQ(FlatBufferBuilder builder,
      long RewardID = 0) {
    builder.StartObject(1);
    GS_PLATFORM_REWARD_REQUEST_REQ.AddRewardID(builder, RewardID);
    return GS_PLATFORM_REWARD_REQUEST_REQ.EndGS_PLATFORM_REWARD_REQUEST_REQ(builder);
  }

  public static void StartGS_PLATFORM_REWARD_REQUEST_REQ(FlatBufferBuilder builder) { builder.StartObject(1); }
  /// <summary>
  /// AddLong writes 8 bytes aligned to 8, and leaves the field out when RewardID equals the default
  /// 0.
  /// </summary>
  public static void AddRewardID(FlatBufferBuilder builder, long RewardID) { builder.AddLong(0, RewardID, 0); }
  public static Offset<GS_PLATFORM_REWARD_REQUEST_REQ> EndGS_PLATFORM_REWARD_REQUEST_REQ(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_PLATFORM_REWARD_REQUEST_REQ>(o);
  }
  public static void FinishGS_PLATFORM_REWARD_REQUEST_REQBuffer(FlatBufferBuilder builder, Offset<GS_PLATFORM_REWARD_REQUEST_REQ> offset) { builder.Finish(offset.Value); }
};


}
