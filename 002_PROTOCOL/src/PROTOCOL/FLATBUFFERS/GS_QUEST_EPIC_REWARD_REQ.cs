// Written from its callers, in the form of the generated tables beside it.

namespace PROTOCOL.FLATBUFFERS
{

using global::System;
using global::FlatBuffers;

/// <summary>
/// Carries an epic quest reward request with a quest kind and a current value. Create builds the
/// pair, and the reader gets each value through its own vtable slot.
/// </summary>
public sealed class GS_QUEST_EPIC_REWARD_REQ : Table {
  public static GS_QUEST_EPIC_REWARD_REQ GetRootAsGS_QUEST_EPIC_REWARD_REQ(ByteBuffer _bb) { return GetRootAsGS_QUEST_EPIC_REWARD_REQ(_bb, new GS_QUEST_EPIC_REWARD_REQ()); }
  public static GS_QUEST_EPIC_REWARD_REQ GetRootAsGS_QUEST_EPIC_REWARD_REQ(ByteBuffer _bb, GS_QUEST_EPIC_REWARD_REQ obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_QUEST_EPIC_REWARD_REQ __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public int Kind { get { int o = __offset(4); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  /// <summary>
  /// CurrentValue is a 64-bit long at vtable offset 6, read with GetLong to match AddLong; a value
  /// of 0 is not stored and reads back as 0.
  /// </summary>
  public long CurrentValue { get { int o = __offset(6); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }

  public static Offset<GS_QUEST_EPIC_REWARD_REQ> CreateGS_QUEST_EPIC_REWARD_REQ(FlatBufferBuilder builder,
      int Kind = 0,
      long CurrentValue = 0) {
    builder.StartObject(2);
    // The long is added before the int. The builder aligns each value as it writes it and the
    // vtable keeps the slot mapping, so readers see the same fields in either order.
    GS_QUEST_EPIC_REWARD_REQ.AddCurrentValue(builder, CurrentValue);
    GS_QUEST_EPIC_REWARD_REQ.AddKind(builder, Kind);
    return GS_QUEST_EPIC_REWARD_REQ.EndGS_QUEST_EPIC_REWARD_REQ(builder);
  }

  public static void StartGS_QUEST_EPIC_REWARD_REQ(FlatBufferBuilder builder) { builder.StartObject(2); }
  public static void AddKind(FlatBufferBuilder builder, int Kind) { builder.AddInt(0, Kind, 0); }
  public static void AddCurrentValue(FlatBufferBuilder builder, long CurrentValue) { builder.AddLong(1, CurrentValue, 0); }
  public static Offset<GS_QUEST_EPIC_REWARD_REQ> EndGS_QUEST_EPIC_REWARD_REQ(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_QUEST_EPIC_REWARD_REQ>(o);
  }
};


}
