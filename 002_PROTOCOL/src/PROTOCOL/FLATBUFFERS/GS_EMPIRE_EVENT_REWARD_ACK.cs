// Written from its callers, in the form of the generated tables beside it.

namespace PROTOCOL.FLATBUFFERS
{

using global::System;
using global::FlatBuffers;

/// <summary>
/// The table has five int fields in slots 0 to 4. GS_EMPIRE_EVENT_REWARD_NFY embeds this table as
/// its Data field, so the same layout is read there through __indirect.
/// </summary>
public sealed class GS_EMPIRE_EVENT_REWARD_ACK : Table {
  public static GS_EMPIRE_EVENT_REWARD_ACK GetRootAsGS_EMPIRE_EVENT_REWARD_ACK(ByteBuffer _bb) { return GetRootAsGS_EMPIRE_EVENT_REWARD_ACK(_bb, new GS_EMPIRE_EVENT_REWARD_ACK()); }
  public static GS_EMPIRE_EVENT_REWARD_ACK GetRootAsGS_EMPIRE_EVENT_REWARD_ACK(ByteBuffer _bb, GS_EMPIRE_EVENT_REWARD_ACK obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_EMPIRE_EVENT_REWARD_ACK __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  /// <summary>
  /// ItemCountAdd is in slot 0 at __offset(4) and reads 0 when absent.
  /// </summary>
  public int ItemCountAdd { get { int o = __offset(4); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int ItemCountCur { get { int o = __offset(6); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int ItemKind { get { int o = __offset(8); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  /// <summary>
  /// Slot 3 is read at __offset(10); a zero Result isn't stored and reads back as 0.
  /// </summary>
  public int Result { get { int o = __offset(10); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  /// <summary>
  /// Slot 4 is read at __offset(12).
  /// </summary>
  public int RewardSlotIndex { get { int o = __offset(12); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }

  public static Offset<GS_EMPIRE_EVENT_REWARD_ACK> CreateGS_EMPIRE_EVENT_REWARD_ACK(FlatBufferBuilder builder,
      int ItemCountAdd = 0,
      int ItemCountCur = 0,
      int ItemKind = 0,
      int Result = 0,
      int RewardSlotIndex = 0) {
    // StartObject(5) has to cover slots 0 to 4, which the Add methods below use.
    builder.StartObject(5);
    // The fields go in from slot 4 down to slot 0. All are 4-byte ints, so the order affects
    // neither the padding nor the slots.
    GS_EMPIRE_EVENT_REWARD_ACK.AddRewardSlotIndex(builder, RewardSlotIndex);
    GS_EMPIRE_EVENT_REWARD_ACK.AddResult(builder, Result);
    GS_EMPIRE_EVENT_REWARD_ACK.AddItemKind(builder, ItemKind);
    GS_EMPIRE_EVENT_REWARD_ACK.AddItemCountCur(builder, ItemCountCur);
    GS_EMPIRE_EVENT_REWARD_ACK.AddItemCountAdd(builder, ItemCountAdd);
    return GS_EMPIRE_EVENT_REWARD_ACK.EndGS_EMPIRE_EVENT_REWARD_ACK(builder);
  }

  public static void StartGS_EMPIRE_EVENT_REWARD_ACK(FlatBufferBuilder builder) { builder.StartObject(5); }
  public static void AddItemCountAdd(FlatBufferBuilder builder, int ItemCountAdd) { builder.AddInt(0, ItemCountAdd, 0); }
  public static void AddItemCountCur(FlatBufferBuilder builder, int ItemCountCur) { builder.AddInt(1, ItemCountCur, 0); }
  public static void AddItemKind(FlatBufferBuilder builder, int ItemKind) { builder.AddInt(2, ItemKind, 0); }
  public static void AddResult(FlatBufferBuilder builder, int Result) { builder.AddInt(3, Result, 0); }
  public static void AddRewardSlotIndex(FlatBufferBuilder builder, int RewardSlotIndex) { builder.AddInt(4, RewardSlotIndex, 0); }
  /// <summary>
  /// When this table is meant to go inside a GS_EMPIRE_EVENT_REWARD_NFY, call End before that
  /// table's StartObject.
  /// </summary>
  public static Offset<GS_EMPIRE_EVENT_REWARD_ACK> EndGS_EMPIRE_EVENT_REWARD_ACK(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_EMPIRE_EVENT_REWARD_ACK>(o);
  }
  /// <summary>
  /// Use this only when this table is itself the root; when it is nested as Data, the outer table
  /// is the one finished.
  /// </summary>
  public static void FinishGS_EMPIRE_EVENT_REWARD_ACKBuffer(FlatBufferBuilder builder, Offset<GS_EMPIRE_EVENT_REWARD_ACK> offset) { builder.Finish(offset.Value); }
};


}
