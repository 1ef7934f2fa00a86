/*
 * Wraps a FlatBuffers table that holds a single flag, IsEventReward, as one byte in slot 0. It is
 * read through GetRootAs and then the property. It is written through Create, or through Start,
 * AddIsEventReward and End, followed by Finish to set the root.
 */
namespace PROTOCOL.FLATBUFFERS
{

using global::System;
using global::FlatBuffers;

public sealed class GS_EVENT_REWARD_EXIST_NFY : Table {
  public static GS_EVENT_REWARD_EXIST_NFY GetRootAsGS_EVENT_REWARD_EXIST_NFY(ByteBuffer _bb) { return GetRootAsGS_EVENT_REWARD_EXIST_NFY(_bb, new GS_EVENT_REWARD_EXIST_NFY()); }
  public static GS_EVENT_REWARD_EXIST_NFY GetRootAsGS_EVENT_REWARD_EXIST_NFY(ByteBuffer _bb, GS_EVENT_REWARD_EXIST_NFY obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_EVENT_REWARD_EXIST_NFY __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  /// <summary>
  /// Any nonzero byte reads as true. When the vtable has no entry for slot 0, the property returns
  /// false.
  /// </summary>
  public bool IsEventReward { get { int o = __offset(4); return o != 0 ? 0!=bb.Get(o + bb_pos) : (bool)false; } }

  public static Offset<GS_EVENT_REWARD_EXIST_NFY> CreateGS_EVENT_REWARD_EXIST_NFY(FlatBufferBuilder builder,
      bool IsEventReward = false) {
    builder.StartObject(1);
    GS_EVENT_REWARD_EXIST_NFY.AddIsEventReward(builder, IsEventReward);
    return GS_EVENT_REWARD_EXIST_NFY.EndGS_EVENT_REWARD_EXIST_NFY(builder);
  }

  public static void StartGS_EVENT_REWARD_EXIST_NFY(FlatBufferBuilder builder) { builder.StartObject(1); }
  /// <summary>
  /// Passing false matches the default, so the builder leaves the field out of the buffer, and
  /// readers still get false through the absent-field branch.
  /// </summary>
  public static void AddIsEventReward(FlatBufferBuilder builder, bool IsEventReward) { builder.AddBool(0, IsEventReward, false); }
  public static Offset<GS_EVENT_REWARD_EXIST_NFY> EndGS_EVENT_REWARD_EXIST_NFY(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_EVENT_REWARD_EXIST_NFY>(o);
  }
  public static void FinishGS_EVENT_REWARD_EXIST_NFYBuffer(FlatBufferBuilder builder, Offset<GS_EVENT_REWARD_EXIST_NFY> offset) { builder.Finish(offset.Value); }
};


}
