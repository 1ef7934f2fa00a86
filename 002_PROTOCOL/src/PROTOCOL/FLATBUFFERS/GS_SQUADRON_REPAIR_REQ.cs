/*
 * Holds a nested SQUADRON_REPAIR table and four long resource amounts in slots 0 to 4. Reading
 * binds through GetRootAsGS_SQUADRON_REPAIR_REQ, and a missing child gives null while a missing
 * amount gives 0. The child table must be built and ended first, then passed to
 * CreateGS_SQUADRON_REPAIR_REQ, or to Start, Add and End, before Finish.
 */
namespace PROTOCOL.FLATBUFFERS
{
using FlatBuffers;

public sealed class GS_SQUADRON_REPAIR_REQ : Table {
  public static GS_SQUADRON_REPAIR_REQ GetRootAsGS_SQUADRON_REPAIR_REQ(ByteBuffer _bb) { return GetRootAsGS_SQUADRON_REPAIR_REQ(_bb, new GS_SQUADRON_REPAIR_REQ()); }
  public static GS_SQUADRON_REPAIR_REQ GetRootAsGS_SQUADRON_REPAIR_REQ(ByteBuffer _bb, GS_SQUADRON_REPAIR_REQ obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_SQUADRON_REPAIR_REQ __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public SQUADRON_REPAIR SquadronRepair { get { return GetSquadronRepair(new SQUADRON_REPAIR()); } }
  /// <summary>
  /// Slot 0 holds one relative offset to the child table, which __indirect follows. A null result
  /// means the writer never added it.
  /// </summary>
  public SQUADRON_REPAIR GetSquadronRepair(SQUADRON_REPAIR obj) { int o = __offset(4); return o != 0 ? obj.__init(__indirect(o + bb_pos), bb) : null; }
  /// <summary>
  /// Food is slot 1 here, at vtable offset 6, one slot earlier than in GS_SQUADRON_REPAIR_ACK, so
  /// the two layouts cannot be read with each other's accessors.
  /// </summary>
  public long Food { get { int o = __offset(6); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public long Iron { get { int o = __offset(8); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public long Oil { get { int o = __offset(10); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public long Silver { get { int o = __offset(12); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }

  public static FlatBuffers.Offset<GS_SQUADRON_REPAIR_REQ> CreateGS_SQUADRON_REPAIR_REQ(FlatBufferBuilder builder,
      Offset<SQUADRON_REPAIR> SquadronRepairOffset = default(Offset<SQUADRON_REPAIR>),
      long Food = 0,
      long Iron = 0,
      long Oil = 0,
      long Silver = 0) {
    builder.StartObject(5);
    // The four longs are added before the 4-byte child offset so they stay 8-byte aligned with
    // minimal padding.
    GS_SQUADRON_REPAIR_REQ.AddSilver(builder, Silver);
    GS_SQUADRON_REPAIR_REQ.AddOil(builder, Oil);
    GS_SQUADRON_REPAIR_REQ.AddIron(builder, Iron);
    GS_SQUADRON_REPAIR_REQ.AddFood(builder, Food);
    GS_SQUADRON_REPAIR_REQ.AddSquadronRepair(builder, SquadronRepairOffset);
    return GS_SQUADRON_REPAIR_REQ.EndGS_SQUADRON_REPAIR_REQ(builder);
  }

  public static void StartGS_SQUADRON_REPAIR_REQ(FlatBufferBuilder builder) { builder.StartObject(5); }
  /// <summary>
  /// The offset must come from a SQUADRON_REPAIR that was ended before StartGS_SQUADRON_REPAIR_REQ,
  /// because the builder keeps only one object open at a time.
  /// </summary>
  public static void AddSquadronRepair(FlatBufferBuilder builder, Offset<SQUADRON_REPAIR> SquadronRepairOffset) { builder.AddOffset(0, SquadronRepairOffset.Value, 0); }
  public static void AddFood(FlatBufferBuilder builder, long Food) { builder.AddLong(1, Food, 0); }
  public static void AddIron(FlatBufferBuilder builder, long Iron) { builder.AddLong(2, Iron, 0); }
  public static void AddOil(FlatBufferBuilder builder, long Oil) { builder.AddLong(3, Oil, 0); }
  /// <summary>
  /// An amount of 0 equals the default, so it is left out and reads back as 0.
  /// </summary>
  public static void AddSilver(FlatBufferBuilder builder, long Silver) { builder.AddLong(4, Silver, 0); }
  public static Offset<GS_SQUADRON_REPAIR_REQ> EndGS_SQUADRON_REPAIR_REQ(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_SQUADRON_REPAIR_REQ>(o);
  }
  public static void FinishGS_SQUADRON_REPAIR_REQBuffer(FlatBufferBuilder builder, Offset<GS_SQUADRON_REPAIR_REQ> offset) { builder.Finish(offset.Value); }
};


}
