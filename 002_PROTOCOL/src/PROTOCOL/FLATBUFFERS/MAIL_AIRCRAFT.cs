// Written from its callers, in the form of the generated tables beside it.

namespace PROTOCOL.FLATBUFFERS
{

using global::System;
using global::FlatBuffers;

/// <summary>
/// Read-only view and builder for one aircraft record: id, kind, level, three durability values and
/// current combat figures. Every field is a scalar, so nothing has to be built before the table
/// itself.
/// </summary>
public sealed class MAIL_AIRCRAFT : Table {
  public static MAIL_AIRCRAFT GetRootAsMAIL_AIRCRAFT(ByteBuffer _bb) { return GetRootAsMAIL_AIRCRAFT(_bb, new MAIL_AIRCRAFT()); }
  /// <summary>
  /// Adds the 32-bit root offset at Position to Position to reach the table.
  /// </summary>
  public static MAIL_AIRCRAFT GetRootAsMAIL_AIRCRAFT(ByteBuffer _bb, MAIL_AIRCRAFT obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public MAIL_AIRCRAFT __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  /// <summary>
  /// Slot 4 is field index 0; returns 0 when absent.
  /// </summary>
  public long UID { get { int o = __offset(4); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  /// <summary>
  /// Single unsigned byte, 0 to 255; absent reads as 0.
  /// </summary>
  public byte Kind { get { int o = __offset(6); return o != 0 ? bb.Get(o + bb_pos) : (byte)0; } }
  public short Level { get { int o = __offset(8); return o != 0 ? bb.GetShort(o + bb_pos) : (short)0; } }
  /// <summary>
  /// The three durability values are read independently; no relation between origin, left and max
  /// is checked here, and each one falls back to 0.
  /// </summary>
  public int OriginDurability { get { int o = __offset(10); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int LeftDurability { get { int o = __offset(12); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int MaxDurability { get { int o = __offset(14); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int CurGunPowerToAircraft { get { int o = __offset(16); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int CurGunPowerToShip { get { int o = __offset(18); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int CurGunPowerToTroop { get { int o = __offset(20); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int CurFireSpeed { get { int o = __offset(22); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int CurArmor { get { int o = __offset(24); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int BaseTurn { get { int o = __offset(26); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int CurTurnRate { get { int o = __offset(28); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  /// <summary>
  /// Slot 30 is 4 + 2*13, matching field index 13 in AddCurCriticalRate.
  /// </summary>
  public int CurCriticalRate { get { int o = __offset(30); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }

  /// <summary>
  /// Needs no prepared offsets, but it still can't be called while another object or vector on this
  /// builder is open.
  /// </summary>
  public static Offset<MAIL_AIRCRAFT> CreateMAIL_AIRCRAFT(FlatBufferBuilder builder,
      long UID = 0,
      byte Kind = 0,
      short Level = 0,
      int OriginDurability = 0,
      int LeftDurability = 0,
      int MaxDurability = 0,
      int CurGunPowerToAircraft = 0,
      int CurGunPowerToShip = 0,
      int CurGunPowerToTroop = 0,
      int CurFireSpeed = 0,
      int CurArmor = 0,
      int BaseTurn = 0,
      int CurTurnRate = 0,
      int CurCriticalRate = 0) {
    // 14 slots cover field indexes 0 to 13.
    builder.StartObject(14);
    // The 8-byte UID goes first, then the twelve ints from the highest index down, then the short
    // Level and the byte Kind last; this order only affects padding, not the field indexes.
    MAIL_AIRCRAFT.AddUID(builder, UID);
    MAIL_AIRCRAFT.AddCurCriticalRate(builder, CurCriticalRate);
    MAIL_AIRCRAFT.AddCurTurnRate(builder, CurTurnRate);
    MAIL_AIRCRAFT.AddBaseTurn(builder, BaseTurn);
    MAIL_AIRCRAFT.AddCurArmor(builder, CurArmor);
    MAIL_AIRCRAFT.AddCurFireSpeed(builder, CurFireSpeed);
    MAIL_AIRCRAFT.AddCurGunPowerToTroop(builder, CurGunPowerToTroop);
    MAIL_AIRCRAFT.AddCurGunPowerToShip(builder, CurGunPowerToShip);
    MAIL_AIRCRAFT.AddCurGunPowerToAircraft(builder, CurGunPowerToAircraft);
    MAIL_AIRCRAFT.AddMaxDurability(builder, MaxDurability);
    MAIL_AIRCRAFT.AddLeftDurability(builder, LeftDurability);
    MAIL_AIRCRAFT.AddOriginDurability(builder, OriginDurability);
    MAIL_AIRCRAFT.AddLevel(builder, Level);
    MAIL_AIRCRAFT.AddKind(builder, Kind);
    return MAIL_AIRCRAFT.EndMAIL_AIRCRAFT(builder);
  }

  public static void StartMAIL_AIRCRAFT(FlatBufferBuilder builder) { builder.StartObject(14); }
  /// <summary>
  /// A UID of 0 matches the default and is not written unless the builder forces defaults; it reads
  /// back as 0 either way.
  /// </summary>
  public static void AddUID(FlatBufferBuilder builder, long UID) { builder.AddLong(0, UID, 0); }
  /// <summary>
  /// Writes one byte at field index 1; 0 is left out as the default.
  /// </summary>
  public static void AddKind(FlatBufferBuilder builder, byte Kind) { builder.AddByte(1, Kind, 0); }
  public static void AddLevel(FlatBufferBuilder builder, short Level) { builder.AddShort(2, Level, 0); }
  public static void AddOriginDurability(FlatBufferBuilder builder, int OriginDurability) { builder.AddInt(3, OriginDurability, 0); }
  public static void AddLeftDurability(FlatBufferBuilder builder, int LeftDurability) { builder.AddInt(4, LeftDurability, 0); }
  public static void AddMaxDurability(FlatBufferBuilder builder, int MaxDurability) { builder.AddInt(5, MaxDurability, 0); }
  public static void AddCurGunPowerToAircraft(FlatBufferBuilder builder, int CurGunPowerToAircraft) { builder.AddInt(6, CurGunPowerToAircraft, 0); }
  public static void AddCurGunPowerToShip(FlatBufferBuilder builder, int CurGunPowerToShip) { builder.AddInt(7, CurGunPowerToShip, 0); }
  public static void AddCurGunPowerToTroop(FlatBufferBuilder builder, int CurGunPowerToTroop) { builder.AddInt(8, CurGunPowerToTroop, 0); }
  public static void AddCurFireSpeed(FlatBufferBuilder builder, int CurFireSpeed) { builder.AddInt(9, CurFireSpeed, 0); }
  public static void AddCurArmor(FlatBufferBuilder builder, int CurArmor) { builder.AddInt(10, CurArmor, 0); }
  public static void AddBaseTurn(FlatBufferBuilder builder, int BaseTurn) { builder.AddInt(11, BaseTurn, 0); }
  public static void AddCurTurnRate(FlatBufferBuilder builder, int CurTurnRate) { builder.AddInt(12, CurTurnRate, 0); }
  public static void AddCurCriticalRate(FlatBufferBuilder builder, int CurCriticalRate) { builder.AddInt(13, CurCriticalRate, 0); }
  /// <summary>
  /// Closes the object and writes its vtable; the returned offset can go into a parent table or be
  /// used to finish the buffer.
  /// </summary>
  public static Offset<MAIL_AIRCRAFT> EndMAIL_AIRCRAFT(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<MAIL_AIRCRAFT>(o);
  }
};


}
