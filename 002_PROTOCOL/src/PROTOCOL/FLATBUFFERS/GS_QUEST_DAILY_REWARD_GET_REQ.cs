// Written from its callers, in the form of the generated tables beside it.

namespace PROTOCOL.FLATBUFFERS
{

using global::System;
using global::FlatBuffers;

/// <summary>
/// Carries a daily reward claim request made of a kind number and one byte value. Create builds it
/// in one call and the two getters read it back, with zero standing in for any field that was not
/// written.
/// </summary>
public sealed class GS_QUEST_DAILY_REWARD_GET_REQ : Table {
  public static GS_QUEST_DAILY_REWARD_GET_REQ GetRootAsGS_QUEST_DAILY_REWARD_GET_REQ(ByteBuffer _bb) { return GetRootAsGS_QUEST_DAILY_REWARD_GET_REQ(_bb, new GS_QUEST_DAILY_REWARD_GET_REQ()); }
  public static GS_QUEST_DAILY_REWARD_GET_REQ GetRootAsGS_QUEST_DAILY_REWARD_GET_REQ(ByteBuffer _bb, GS_QUEST_DAILY_REWARD_GET_REQ obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_QUEST_DAILY_REWARD_GET_REQ __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public int Kind { get { int o = __offset(4); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  /// <summary>
  /// Value1 is a single byte at vtable offset 6, so values above 255 cannot be sent. It is read
  /// with Get and written with AddByte, and both must keep the same width.
  /// </summary>
  public byte Value1 { get { int o = __offset(6); return o != 0 ? bb.Get(o + bb_pos) : (byte)0; } }

  public static Offset<GS_QUEST_DAILY_REWARD_GET_REQ> CreateGS_QUEST_DAILY_REWARD_GET_REQ(FlatBufferBuilder builder,
      int Kind = 0,
      byte Value1 = 0) {
    builder.StartObject(2);
    // Writing 0 here stores nothing, since 0 is the field's default, and Kind then reads back as 0
    // through the absent branch.
    GS_QUEST_DAILY_REWARD_GET_REQ.AddKind(builder, Kind);
    GS_QUEST_DAILY_REWARD_GET_REQ.AddValue1(builder, Value1);
    return GS_QUEST_DAILY_REWARD_GET_REQ.EndGS_QUEST_DAILY_REWARD_GET_REQ(builder);
  }

  public static void StartGS_QUEST_DAILY_REWARD_GET_REQ(FlatBufferBuilder builder) { builder.StartObject(2); }
  public static void AddKind(FlatBufferBuilder builder, int Kind) { builder.AddInt(0, Kind, 0); }
  public static void AddValue1(FlatBufferBuilder builder, byte Value1) { builder.AddByte(1, Value1, 0); }
  public static Offset<GS_QUEST_DAILY_REWARD_GET_REQ> EndGS_QUEST_DAILY_REWARD_GET_REQ(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_QUEST_DAILY_REWARD_GET_REQ>(o);
  }
};


}
