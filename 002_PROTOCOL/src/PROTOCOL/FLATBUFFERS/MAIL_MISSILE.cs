// Written from its callers, in the form of the generated tables beside it.

namespace PROTOCOL.FLATBUFFERS
{

using global::System;
using global::FlatBuffers;

/// <summary>
/// A read-only view over an eight-slot table: a one-byte Kind followed by seven 4-byte ints, all
/// defaulting to 0 when missing.
/// </summary>
public sealed class MAIL_MISSILE : Table {
  public static MAIL_MISSILE GetRootAsMAIL_MISSILE(ByteBuffer _bb) { return GetRootAsMAIL_MISSILE(_bb, new MAIL_MISSILE()); }
  /// <summary>
  /// Adds the root offset stored at Position to Position to find the table, for a buffer finished
  /// with a MAIL_MISSILE root.
  /// </summary>
  public static MAIL_MISSILE GetRootAsMAIL_MISSILE(ByteBuffer _bb, MAIL_MISSILE obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public MAIL_MISSILE __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  /// <summary>
  /// Kind is a single unsigned byte (0 to 255) read with bb.Get, not a 4-byte int as in
  /// MAIL_COMBAT_SKILL.
  /// </summary>
  public byte Kind { get { int o = __offset(4); return o != 0 ? bb.Get(o + bb_pos) : (byte)0; } }
  public int OriginCount { get { int o = __offset(6); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int SurvivedCount { get { int o = __offset(8); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int AttackedCount { get { int o = __offset(10); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int DeadCount { get { int o = __offset(12); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int CurAttack { get { int o = __offset(14); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int CurAttackSpeed { get { int o = __offset(16); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  /// <summary>
  /// TargetType is index 7, at entry 4 + 14 = 18.
  /// </summary>
  public int TargetType { get { int o = __offset(18); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }

  /// <summary>
  /// Every argument is a scalar, so the table can be built at any point where no other object or
  /// vector is open.
  /// </summary>
  public static Offset<MAIL_MISSILE> CreateMAIL_MISSILE(FlatBufferBuilder builder,
      byte Kind = 0,
      int OriginCount = 0,
      int SurvivedCount = 0,
      int AttackedCount = 0,
      int DeadCount = 0,
      int CurAttack = 0,
      int CurAttackSpeed = 0,
      int TargetType = 0) {
    // 8 slots, indices 0 to 7.
    builder.StartObject(8);
    // The seven ints are added from the highest index down, and Kind comes last. This keeps the
    // 1-byte field from forcing padding in front of the 4-byte ones.
    MAIL_MISSILE.AddTargetType(builder, TargetType);
    MAIL_MISSILE.AddCurAttackSpeed(builder, CurAttackSpeed);
    MAIL_MISSILE.AddCurAttack(builder, CurAttack);
    MAIL_MISSILE.AddDeadCount(builder, DeadCount);
    MAIL_MISSILE.AddAttackedCount(builder, AttackedCount);
    MAIL_MISSILE.AddSurvivedCount(builder, SurvivedCount);
    MAIL_MISSILE.AddOriginCount(builder, OriginCount);
    MAIL_MISSILE.AddKind(builder, Kind);
    return MAIL_MISSILE.EndMAIL_MISSILE(builder);
  }

  public static void StartMAIL_MISSILE(FlatBufferBuilder builder) { builder.StartObject(8); }
  /// <summary>
  /// AddByte skips 0, the default, so a Kind of 0 is not stored.
  /// </summary>
  public static void AddKind(FlatBufferBuilder builder, byte Kind) { builder.AddByte(0, Kind, 0); }
  public static void AddOriginCount(FlatBufferBuilder builder, int OriginCount) { builder.AddInt(1, OriginCount, 0); }
  public static void AddSurvivedCount(FlatBufferBuilder builder, int SurvivedCount) { builder.AddInt(2, SurvivedCount, 0); }
  public static void AddAttackedCount(FlatBufferBuilder builder, int AttackedCount) { builder.AddInt(3, AttackedCount, 0); }
  public static void AddDeadCount(FlatBufferBuilder builder, int DeadCount) { builder.AddInt(4, DeadCount, 0); }
  public static void AddCurAttack(FlatBufferBuilder builder, int CurAttack) { builder.AddInt(5, CurAttack, 0); }
  public static void AddCurAttackSpeed(FlatBufferBuilder builder, int CurAttackSpeed) { builder.AddInt(6, CurAttackSpeed, 0); }
  public static void AddTargetType(FlatBufferBuilder builder, int TargetType) { builder.AddInt(7, TargetType, 0); }
  /// <summary>
  /// Closes the object and returns its offset for a parent or for builder.Finish.
  /// </summary>
  public static Offset<MAIL_MISSILE> EndMAIL_MISSILE(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<MAIL_MISSILE>(o);
  }
};


}
