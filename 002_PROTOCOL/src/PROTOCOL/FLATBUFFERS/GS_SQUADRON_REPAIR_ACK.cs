/*
 * Holds a UserID, one nested SQUADRON_REPAIR table, four resource amounts, a FailedReason code and
 * a ShowAlram flag in slots 0 to 7. Readers bind with GetRootAsGS_SQUADRON_REPAIR_ACK, and any
 * field that was not written comes back as 0, false or null. Writers must end the SQUADRON_REPAIR
 * child before starting this table, pass its offset to CreateGS_SQUADRON_REPAIR_ACK, and then call
 * Finish.
 */
namespace PROTOCOL.FLATBUFFERS
{
using FlatBuffers;

public sealed class GS_SQUADRON_REPAIR_ACK : Table {
  public static GS_SQUADRON_REPAIR_ACK GetRootAsGS_SQUADRON_REPAIR_ACK(ByteBuffer _bb) { return GetRootAsGS_SQUADRON_REPAIR_ACK(_bb, new GS_SQUADRON_REPAIR_ACK()); }
  public static GS_SQUADRON_REPAIR_ACK GetRootAsGS_SQUADRON_REPAIR_ACK(ByteBuffer _bb, GS_SQUADRON_REPAIR_ACK obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_SQUADRON_REPAIR_ACK __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public long UserID { get { int o = __offset(4); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  /// <summary>
  /// Allocates a new accessor on each get, so in loops use GetSquadronRepair with a reused object
  /// instead.
  /// </summary>
  public SQUADRON_REPAIR SquadronRepair { get { return GetSquadronRepair(new SQUADRON_REPAIR()); } }
  /// <summary>
  /// Unlike a vector element, this field holds one relative offset at o + bb_pos, and __indirect
  /// follows it straight to the child table. Returns null when the field is absent.
  /// </summary>
  public SQUADRON_REPAIR GetSquadronRepair(SQUADRON_REPAIR obj) { int o = __offset(6); return o != 0 ? obj.__init(__indirect(o + bb_pos), bb) : null; }
  public long Food { get { int o = __offset(8); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public long Iron { get { int o = __offset(10); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public long Oil { get { int o = __offset(12); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public long Silver { get { int o = __offset(14); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  /// <summary>
  /// Slot 6 at vtable offset 16. It reads 0 when not written.
  /// </summary>
  public int FailedReason { get { int o = __offset(16); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  /// <summary>
  /// One byte at slot 7. Any nonzero byte is true, and an absent field is false.
  /// </summary>
  public bool ShowAlram { get { int o = __offset(18); return o != 0 ? 0!=bb.Get(o + bb_pos) : false; } }

  public static FlatBuffers.Offset<GS_SQUADRON_REPAIR_ACK> CreateGS_SQUADRON_REPAIR_ACK(FlatBufferBuilder builder,
      long UserID = 0,
      Offset<SQUADRON_REPAIR> SquadronRepairOffset = default(Offset<SQUADRON_REPAIR>),
      long Food = 0,
      long Iron = 0,
      long Oil = 0,
      long Silver = 0,
      int FailedReason = 0,
      bool ShowAlram = false) {
    // The five longs go first, then the int, then the 4-byte child offset, and the 1-byte flag
    // last. Descending size keeps each value aligned with the least padding.
    builder.StartObject(8);
    GS_SQUADRON_REPAIR_ACK.AddSilver(builder, Silver);
    GS_SQUADRON_REPAIR_ACK.AddOil(builder, Oil);
    GS_SQUADRON_REPAIR_ACK.AddIron(builder, Iron);
    GS_SQUADRON_REPAIR_ACK.AddFood(builder, Food);
    GS_SQUADRON_REPAIR_ACK.AddUserID(builder, UserID);
    GS_SQUADRON_REPAIR_ACK.AddFailedReason(builder, FailedReason);
    GS_SQUADRON_REPAIR_ACK.AddSquadronRepair(builder, SquadronRepairOffset);
    GS_SQUADRON_REPAIR_ACK.AddShowAlram(builder, ShowAlram);
    return GS_SQUADRON_REPAIR_ACK.EndGS_SQUADRON_REPAIR_ACK(builder);
  }

  public static void StartGS_SQUADRON_REPAIR_ACK(FlatBufferBuilder builder) { builder.StartObject(8); }
  public static void AddUserID(FlatBufferBuilder builder, long UserID) { builder.AddLong(0, UserID, 0); }
  /// <summary>
  /// A default Offset has Value 0, which equals the default, so leaving out the child writes no
  /// field and the getter returns null.
  /// </summary>
  public static void AddSquadronRepair(FlatBufferBuilder builder, Offset<SQUADRON_REPAIR> SquadronRepairOffset) { builder.AddOffset(1, SquadronRepairOffset.Value, 0); }
  public static void AddFood(FlatBufferBuilder builder, long Food) { builder.AddLong(2, Food, 0); }
  public static void AddIron(FlatBufferBuilder builder, long Iron) { builder.AddLong(3, Iron, 0); }
  public static void AddOil(FlatBufferBuilder builder, long Oil) { builder.AddLong(4, Oil, 0); }
  public static void AddSilver(FlatBufferBuilder builder, long Silver) { builder.AddLong(5, Silver, 0); }
  public static void AddFailedReason(FlatBufferBuilder builder, int FailedReason) { builder.AddInt(6, FailedReason, 0); }
  /// <summary>
  /// A false flag equals the default and is normally not written.
  /// </summary>
  public static void AddShowAlram(FlatBufferBuilder builder, bool ShowAlram) { builder.AddBool(7, ShowAlram, false); }
  public static Offset<GS_SQUADRON_REPAIR_ACK> EndGS_SQUADRON_REPAIR_ACK(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_SQUADRON_REPAIR_ACK>(o);
  }
  /// <summary>
  /// Writes the root offset at the front of the finished buffer, which is the value
  /// GetRootAsGS_SQUADRON_REPAIR_ACK later reads.
  /// </summary>
  public static void FinishGS_SQUADRON_REPAIR_ACKBuffer(FlatBufferBuilder builder, Offset<GS_SQUADRON_REPAIR_ACK> offset) { builder.Finish(offset.Value); }
};


}
