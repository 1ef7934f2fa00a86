// Written from its callers, in the form of the generated tables beside it.

namespace PROTOCOL.FLATBUFFERS
{

using global::System;
using global::FlatBuffers;

/// <summary>
/// A read-only view over 13 int counters, each defaulting to 0. Every getter resolves its field
/// through the vtable on each call.
/// </summary>
public sealed class MAIL_KILLCOUNT : Table {
  public static MAIL_KILLCOUNT GetRootAsMAIL_KILLCOUNT(ByteBuffer _bb) { return GetRootAsMAIL_KILLCOUNT(_bb, new MAIL_KILLCOUNT()); }
  /// <summary>
  /// Adds the root offset at Position to Position to locate the table. This holds only when a
  /// MAIL_KILLCOUNT was the finished root.
  /// </summary>
  public static MAIL_KILLCOUNT GetRootAsMAIL_KILLCOUNT(ByteBuffer _bb, MAIL_KILLCOUNT obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public MAIL_KILLCOUNT __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  /// <summary>
  /// Index n maps to vtable entry 4 + 2n. KillAircraftCount (index 0) is at 4 and
  /// SurvivedMissileCount (index 12) at 28. A missing entry reads as 0.
  /// </summary>
  public int KillAircraftCount { get { int o = __offset(4); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int KillShipCount { get { int o = __offset(6); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int KillSoldierCount { get { int o = __offset(8); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int KillMissileCount { get { int o = __offset(10); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  /// <summary>
  /// The Dead* counters occupy indices 4 to 7 (entries 12 to 18) and follow the same
  /// missing-means-0 rule.
  /// </summary>
  public int DeadAircraftCount { get { int o = __offset(12); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int DeadShipCount { get { int o = __offset(14); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int DeadSoldierCount { get { int o = __offset(16); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int DeadMissileCount { get { int o = __offset(18); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  /// <summary>
  /// InjuriedCount is index 8, at entry 4 + 16 = 20.
  /// </summary>
  public int InjuriedCount { get { int o = __offset(20); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int SurvivedCount { get { int o = __offset(22); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int PowCount { get { int o = __offset(24); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int CaveCount { get { int o = __offset(26); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  /// <summary>
  /// Last index, 12; no field of this table has an entry beyond 28.
  /// </summary>
  public int SurvivedMissileCount { get { int o = __offset(28); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }

  /// <summary>
  /// Every parameter is a plain int, so no vectors or child tables need building first. Any counter
  /// left at 0 is omitted and reads back as 0.
  /// </summary>
  public static Offset<MAIL_KILLCOUNT> CreateMAIL_KILLCOUNT(FlatBufferBuilder builder,
      int KillAircraftCount = 0,
      int KillShipCount = 0,
      int KillSoldierCount = 0,
      int KillMissileCount = 0,
      int DeadAircraftCount = 0,
      int DeadShipCount = 0,
      int DeadSoldierCount = 0,
      int DeadMissileCount = 0,
      int InjuriedCount = 0,
      int SurvivedCount = 0,
      int PowCount = 0,
      int CaveCount = 0,
      int SurvivedMissileCount = 0) {
    // 13 slots, indices 0 to 12.
    builder.StartObject(13);
    // Counters are added from the highest index down. All are 4 bytes, so the order adds no
    // padding, and each value still lands in the slot its Add method names.
    MAIL_KILLCOUNT.AddSurvivedMissileCount(builder, SurvivedMissileCount);
    MAIL_KILLCOUNT.AddCaveCount(builder, CaveCount);
    MAIL_KILLCOUNT.AddPowCount(builder, PowCount);
    MAIL_KILLCOUNT.AddSurvivedCount(builder, SurvivedCount);
    MAIL_KILLCOUNT.AddInjuriedCount(builder, InjuriedCount);
    MAIL_KILLCOUNT.AddDeadMissileCount(builder, DeadMissileCount);
    MAIL_KILLCOUNT.AddDeadSoldierCount(builder, DeadSoldierCount);
    MAIL_KILLCOUNT.AddDeadShipCount(builder, DeadShipCount);
    MAIL_KILLCOUNT.AddDeadAircraftCount(builder, DeadAircraftCount);
    MAIL_KILLCOUNT.AddKillMissileCount(builder, KillMissileCount);
    MAIL_KILLCOUNT.AddKillSoldierCount(builder, KillSoldierCount);
    MAIL_KILLCOUNT.AddKillShipCount(builder, KillShipCount);
    MAIL_KILLCOUNT.AddKillAircraftCount(builder, KillAircraftCount);
    return MAIL_KILLCOUNT.EndMAIL_KILLCOUNT(builder);
  }

  /// <summary>
  /// For building field by field: call this, add any counters, then EndMAIL_KILLCOUNT.
  /// </summary>
  public static void StartMAIL_KILLCOUNT(FlatBufferBuilder builder) { builder.StartObject(13); }
  /// <summary>
  /// AddInt skips a value equal to the default 0 unless the builder forces defaults.
  /// </summary>
  public static void AddKillAircraftCount(FlatBufferBuilder builder, int KillAircraftCount) { builder.AddInt(0, KillAircraftCount, 0); }
  public static void AddKillShipCount(FlatBufferBuilder builder, int KillShipCount) { builder.AddInt(1, KillShipCount, 0); }
  public static void AddKillSoldierCount(FlatBufferBuilder builder, int KillSoldierCount) { builder.AddInt(2, KillSoldierCount, 0); }
  public static void AddKillMissileCount(FlatBufferBuilder builder, int KillMissileCount) { builder.AddInt(3, KillMissileCount, 0); }
  public static void AddDeadAircraftCount(FlatBufferBuilder builder, int DeadAircraftCount) { builder.AddInt(4, DeadAircraftCount, 0); }
  public static void AddDeadShipCount(FlatBufferBuilder builder, int DeadShipCount) { builder.AddInt(5, DeadShipCount, 0); }
  public static void AddDeadSoldierCount(FlatBufferBuilder builder, int DeadSoldierCount) { builder.AddInt(6, DeadSoldierCount, 0); }
  public static void AddDeadMissileCount(FlatBufferBuilder builder, int DeadMissileCount) { builder.AddInt(7, DeadMissileCount, 0); }
  public static void AddInjuriedCount(FlatBufferBuilder builder, int InjuriedCount) { builder.AddInt(8, InjuriedCount, 0); }
  public static void AddSurvivedCount(FlatBufferBuilder builder, int SurvivedCount) { builder.AddInt(9, SurvivedCount, 0); }
  public static void AddPowCount(FlatBufferBuilder builder, int PowCount) { builder.AddInt(10, PowCount, 0); }
  public static void AddCaveCount(FlatBufferBuilder builder, int CaveCount) { builder.AddInt(11, CaveCount, 0); }
  /// <summary>
  /// Index 12 is the highest; it must stay below the 13 given to StartObject.
  /// </summary>
  public static void AddSurvivedMissileCount(FlatBufferBuilder builder, int SurvivedMissileCount) { builder.AddInt(12, SurvivedMissileCount, 0); }
  /// <summary>
  /// Closes the object; pass the offset to a parent table's Add method or to builder.Finish.
  /// </summary>
  public static Offset<MAIL_KILLCOUNT> EndMAIL_KILLCOUNT(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<MAIL_KILLCOUNT>(o);
  }
};


}
