// Written from its callers, in the form of the generated tables beside it.

namespace PROTOCOL.FLATBUFFERS
{

using global::System;
using global::FlatBuffers;

/// <summary>
/// A table of ten scalar fields, a byte Kind and nine ints, with no nested objects. It is read in
/// place from a ByteBuffer and built with the static helpers.
/// </summary>
public sealed class MAIL_UNIT : Table {
  public static MAIL_UNIT GetRootAsMAIL_UNIT(ByteBuffer _bb) { return GetRootAsMAIL_UNIT(_bb, new MAIL_UNIT()); }
  /// <summary>
  /// The root offset is read at the buffer's position and added to that position to find the table.
  /// A passed-in obj is reinitialised and returned rather than a new view being allocated.
  /// </summary>
  public static MAIL_UNIT GetRootAsMAIL_UNIT(ByteBuffer _bb, MAIL_UNIT obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public MAIL_UNIT __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  /// <summary>
  /// Kind is field 0, at slot 4, and is read as a single byte. The ints follow at slots 6 through
  /// 22, with field n at 4 + 2n; for example, CurAttackSpeed is field 9, at slot 22.
  /// </summary>
  public byte Kind { get { int o = __offset(4); return o != 0 ? bb.Get(o + bb_pos) : (byte)0; } }
  /// <summary>
  /// A count written as 0 and a count never written both read as 0, because the builder leaves out
  /// values equal to the default.
  /// </summary>
  public int OriginCount { get { int o = __offset(6); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int SurvivedCount { get { int o = __offset(8); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int InjuredCount { get { int o = __offset(10); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int DeadCount { get { int o = __offset(12); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int CaveCount { get { int o = __offset(14); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int CurAttack { get { int o = __offset(16); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int CurDefense { get { int o = __offset(18); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int CurHealth { get { int o = __offset(20); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int CurAttackSpeed { get { int o = __offset(22); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }

  public static Offset<MAIL_UNIT> CreateMAIL_UNIT(FlatBufferBuilder builder,
      byte Kind = 0,
      int OriginCount = 0,
      int SurvivedCount = 0,
      int InjuredCount = 0,
      int DeadCount = 0,
      int CaveCount = 0,
      int CurAttack = 0,
      int CurDefense = 0,
      int CurHealth = 0,
      int CurAttackSpeed = 0) {
    // Ten slots are reserved for field indices 0–9. The nine ints are added before the byte,
    // largest values first, which keeps alignment padding small. Field order here does not affect
    // the layout that readers see, because each Add names its slot.
    builder.StartObject(10);
    MAIL_UNIT.AddCurAttackSpeed(builder, CurAttackSpeed);
    MAIL_UNIT.AddCurHealth(builder, CurHealth);
    MAIL_UNIT.AddCurDefense(builder, CurDefense);
    MAIL_UNIT.AddCurAttack(builder, CurAttack);
    MAIL_UNIT.AddCaveCount(builder, CaveCount);
    MAIL_UNIT.AddDeadCount(builder, DeadCount);
    MAIL_UNIT.AddInjuredCount(builder, InjuredCount);
    MAIL_UNIT.AddSurvivedCount(builder, SurvivedCount);
    MAIL_UNIT.AddOriginCount(builder, OriginCount);
    MAIL_UNIT.AddKind(builder, Kind);
    return MAIL_UNIT.EndMAIL_UNIT(builder);
  }

  /// <summary>
  /// To build field by field, call this first, then any Add methods in any order, then
  /// EndMAIL_UNIT. Every field is an inline scalar, so nothing has to be built beforehand.
  /// </summary>
  public static void StartMAIL_UNIT(FlatBufferBuilder builder) { builder.StartObject(10); }
  /// <summary>
  /// The third argument is the default, so passing Kind 0 leaves the field out of the table
  /// entirely.
  /// </summary>
  public static void AddKind(FlatBufferBuilder builder, byte Kind) { builder.AddByte(0, Kind, 0); }
  public static void AddOriginCount(FlatBufferBuilder builder, int OriginCount) { builder.AddInt(1, OriginCount, 0); }
  public static void AddSurvivedCount(FlatBufferBuilder builder, int SurvivedCount) { builder.AddInt(2, SurvivedCount, 0); }
  public static void AddInjuredCount(FlatBufferBuilder builder, int InjuredCount) { builder.AddInt(3, InjuredCount, 0); }
  public static void AddDeadCount(FlatBufferBuilder builder, int DeadCount) { builder.AddInt(4, DeadCount, 0); }
  public static void AddCaveCount(FlatBufferBuilder builder, int CaveCount) { builder.AddInt(5, CaveCount, 0); }
  public static void AddCurAttack(FlatBufferBuilder builder, int CurAttack) { builder.AddInt(6, CurAttack, 0); }
  public static void AddCurDefense(FlatBufferBuilder builder, int CurDefense) { builder.AddInt(7, CurDefense, 0); }
  public static void AddCurHealth(FlatBufferBuilder builder, int CurHealth) { builder.AddInt(8, CurHealth, 0); }
  public static void AddCurAttackSpeed(FlatBufferBuilder builder, int CurAttackSpeed) { builder.AddInt(9, CurAttackSpeed, 0); }
  /// <summary>
  /// EndObject writes the vtable, sharing an identical earlier one if there is one, and returns the
  /// table's offset. That offset is the kind of value MAIL_USER.CreateUnitsVector takes for each
  /// element.
  /// </summary>
  public static Offset<MAIL_UNIT> EndMAIL_UNIT(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<MAIL_UNIT>(o);
  }
};


}
