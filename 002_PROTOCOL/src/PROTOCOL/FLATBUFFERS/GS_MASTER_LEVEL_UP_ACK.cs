// Written from its callers, in the form of the generated tables beside it.

namespace PROTOCOL.FLATBUFFERS
{

using global::System;
using global::FlatBuffers;

/// <summary>
/// Holds a MasterKind int, a 16-bit MasterLevelCur, a Result int, and two nested
/// MASTER_LEVELUP_REWARD tables, RewardAdd in slot 3 and RewardCur in slot 4. Both reward tables
/// must be built, and their offsets kept, before CreateGS_MASTER_LEVEL_UP_ACK opens this table;
/// FinishGS_MASTER_LEVEL_UP_ACKBuffer seals the result. Readers take the root with GetRootAs and
/// reach each reward through its property or through the Get overload that reuses an object.
/// </summary>
public sealed class GS_MASTER_LEVEL_UP_ACK : Table {
  public static GS_MASTER_LEVEL_UP_ACK GetRootAsGS_MASTER_LEVEL_UP_ACK(ByteBuffer _bb) { return GetRootAsGS_MASTER_LEVEL_UP_ACK(_bb, new GS_MASTER_LEVEL_UP_ACK()); }
  public static GS_MASTER_LEVEL_UP_ACK GetRootAsGS_MASTER_LEVEL_UP_ACK(ByteBuffer _bb, GS_MASTER_LEVEL_UP_ACK obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_MASTER_LEVEL_UP_ACK __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public int MasterKind { get { int o = __offset(4); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public short MasterLevelCur { get { int o = __offset(6); return o != 0 ? bb.GetShort(o + bb_pos) : (short)0; } }
  /// <summary>
  /// Result is a plain int read from slot 2; a 0 written here cannot be told apart from a field
  /// that was left out, since both read as 0.
  /// </summary>
  public int Result { get { int o = __offset(8); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public MASTER_LEVELUP_REWARD RewardAdd { get { return GetRewardAdd(new MASTER_LEVELUP_REWARD()); } }
  /// <summary>
  /// Follows the offset stored at vtable offset 10 to the reward table and returns null when
  /// RewardAdd was not written, so readers check for null before use.
  /// </summary>
  public MASTER_LEVELUP_REWARD GetRewardAdd(MASTER_LEVELUP_REWARD obj) { int o = __offset(10); return o != 0 ? obj.__init(__indirect(o + bb_pos), bb) : null; }
  public MASTER_LEVELUP_REWARD RewardCur { get { return GetRewardCur(new MASTER_LEVELUP_REWARD()); } }
  /// <summary>
  /// Works like GetRewardAdd but at vtable offset 12 (slot 4); the property form allocates a new
  /// view on each access.
  /// </summary>
  public MASTER_LEVELUP_REWARD GetRewardCur(MASTER_LEVELUP_REWARD obj) { int o = __offset(12); return o != 0 ? obj.__init(__indirect(o + bb_pos), bb) : null; }

  public static Offset<GS_MASTER_LEVEL_UP_ACK> CreateGS_MASTER_LEVEL_UP_ACK(FlatBufferBuilder builder,
      int MasterKind = 0,
      short MasterLevelCur = 0,
      int Result = 0,
      Offset<MASTER_LEVELUP_REWARD> RewardAddOffset = default(Offset<MASTER_LEVELUP_REWARD>),
      Offset<MASTER_LEVELUP_REWARD> RewardCurOffset = default(Offset<MASTER_LEVELUP_REWARD>)) {
    builder.StartObject(5);
    // The two reward offsets are added first and the short last. A default Offset has Value 0, so
    // an unused reward is left out of the table and its property reads null.
    GS_MASTER_LEVEL_UP_ACK.AddRewardCur(builder, RewardCurOffset);
    GS_MASTER_LEVEL_UP_ACK.AddRewardAdd(builder, RewardAddOffset);
    GS_MASTER_LEVEL_UP_ACK.AddResult(builder, Result);
    GS_MASTER_LEVEL_UP_ACK.AddMasterLevelCur(builder, MasterLevelCur);
    GS_MASTER_LEVEL_UP_ACK.AddMasterKind(builder, MasterKind);
    return GS_MASTER_LEVEL_UP_ACK.EndGS_MASTER_LEVEL_UP_ACK(builder);
  }

  public static void StartGS_MASTER_LEVEL_UP_ACK(FlatBufferBuilder builder) { builder.StartObject(5); }
  public static void AddMasterKind(FlatBufferBuilder builder, int MasterKind) { builder.AddInt(0, MasterKind, 0); }
  public static void AddMasterLevelCur(FlatBufferBuilder builder, short MasterLevelCur) { builder.AddShort(1, MasterLevelCur, 0); }
  public static void AddResult(FlatBufferBuilder builder, int Result) { builder.AddInt(2, Result, 0); }
  public static void AddRewardAdd(FlatBufferBuilder builder, Offset<MASTER_LEVELUP_REWARD> RewardAddOffset) { builder.AddOffset(3, RewardAddOffset.Value, 0); }
  public static void AddRewardCur(FlatBufferBuilder builder, Offset<MASTER_LEVELUP_REWARD> RewardCurOffset) { builder.AddOffset(4, RewardCurOffset.Value, 0); }
  public static Offset<GS_MASTER_LEVEL_UP_ACK> EndGS_MASTER_LEVEL_UP_ACK(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_MASTER_LEVEL_UP_ACK>(o);
  }
  public static void FinishGS_MASTER_LEVEL_UP_ACKBuffer(FlatBufferBuilder builder, Offset<GS_MASTER_LEVEL_UP_ACK> offset) { builder.Finish(offset.Value); }
};


}
