// Written from its callers, in the form of the generated tables beside it.

namespace PROTOCOL.FLATBUFFERS
{

using global::System;
using global::FlatBuffers;

public sealed class BATTLEPOWER_DATA : Table {
  public static BATTLEPOWER_DATA GetRootAsBATTLEPOWER_DATA(ByteBuffer _bb) { return GetRootAsBATTLEPOWER_DATA(_bb, new BATTLEPOWER_DATA()); }
  /// <summary>
  /// Reads the 32-bit value at the buffer's current position as the root table's offset from that
  /// position, so the table starts at position plus that value. Passing obj reuses an existing
  /// instance instead of allocating a new one.
  /// </summary>
  public static BATTLEPOWER_DATA GetRootAsBATTLEPOWER_DATA(ByteBuffer _bb, BATTLEPOWER_DATA obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public BATTLEPOWER_DATA __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  /// <summary>
  /// __offset(n) looks up vtable slot (n - 4) / 2, so 4 is slot 0. A result of 0 means the field
  /// was never written, and the getter then returns 0, the same default the Add methods leave out.
  /// BattlePower is the only 8-byte field.
  /// </summary>
  public long BattlePower { get { int o = __offset(4); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public int CarrierPower { get { int o = __offset(6); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int HousePower { get { int o = __offset(8); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int LordPower { get { int o = __offset(10); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int MakingPower { get { int o = __offset(12); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int MissilePower { get { int o = __offset(14); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int ReserchEPower { get { int o = __offset(16); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int ShipPower { get { int o = __offset(18); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int SquadronPower { get { int o = __offset(20); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  /// <summary>
  /// StrikingPower at 22 is slot 9, the last of the ten. A buffer written with fewer slots reads 0
  /// here rather than failing.
  /// </summary>
  public int StrikingPower { get { int o = __offset(22); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }

  /// <summary>
  /// Fields are added by size: the long first, then the ints from slot 9 down to slot 1. This order
  /// only affects layout and padding, not what the getters return. Calling this while another table
  /// or vector is open makes the builder throw. With all arguments at zero no field is stored, and
  /// every getter reads back 0.
  /// </summary>
  public static Offset<BATTLEPOWER_DATA> CreateBATTLEPOWER_DATA(FlatBufferBuilder builder,
      long BattlePower = 0,
      int CarrierPower = 0,
      int HousePower = 0,
      int LordPower = 0,
      int MakingPower = 0,
      int MissilePower = 0,
      int ReserchEPower = 0,
      int ShipPower = 0,
      int SquadronPower = 0,
      int StrikingPower = 0) {
    // The 10 must cover the highest slot index used, 9, or the Add calls would fall outside the
    // object.
    builder.StartObject(10);
    BATTLEPOWER_DATA.AddBattlePower(builder, BattlePower);
    BATTLEPOWER_DATA.AddStrikingPower(builder, StrikingPower);
    BATTLEPOWER_DATA.AddSquadronPower(builder, SquadronPower);
    BATTLEPOWER_DATA.AddShipPower(builder, ShipPower);
    BATTLEPOWER_DATA.AddReserchEPower(builder, ReserchEPower);
    BATTLEPOWER_DATA.AddMissilePower(builder, MissilePower);
    BATTLEPOWER_DATA.AddMakingPower(builder, MakingPower);
    BATTLEPOWER_DATA.AddLordPower(builder, LordPower);
    BATTLEPOWER_DATA.AddHousePower(builder, HousePower);
    BATTLEPOWER_DATA.AddCarrierPower(builder, CarrierPower);
    return BATTLEPOWER_DATA.EndBATTLEPOWER_DATA(builder);
  }

  /// <summary>
  /// Start, the Add calls and End build the same table step by step. Any subset of Adds may be
  /// called between Start and End, in any order.
  /// </summary>
  public static void StartBATTLEPOWER_DATA(FlatBufferBuilder builder) { builder.StartObject(10); }
  /// <summary>
  /// The last argument is the default. A value equal to it (0) is skipped unless the builder forces
  /// defaults.
  /// </summary>
  public static void AddBattlePower(FlatBufferBuilder builder, long BattlePower) { builder.AddLong(0, BattlePower, 0); }
  public static void AddCarrierPower(FlatBufferBuilder builder, int CarrierPower) { builder.AddInt(1, CarrierPower, 0); }
  public static void AddHousePower(FlatBufferBuilder builder, int HousePower) { builder.AddInt(2, HousePower, 0); }
  public static void AddLordPower(FlatBufferBuilder builder, int LordPower) { builder.AddInt(3, LordPower, 0); }
  public static void AddMakingPower(FlatBufferBuilder builder, int MakingPower) { builder.AddInt(4, MakingPower, 0); }
  public static void AddMissilePower(FlatBufferBuilder builder, int MissilePower) { builder.AddInt(5, MissilePower, 0); }
  public static void AddReserchEPower(FlatBufferBuilder builder, int ReserchEPower) { builder.AddInt(6, ReserchEPower, 0); }
  public static void AddShipPower(FlatBufferBuilder builder, int ShipPower) { builder.AddInt(7, ShipPower, 0); }
  public static void AddSquadronPower(FlatBufferBuilder builder, int SquadronPower) { builder.AddInt(8, SquadronPower, 0); }
  public static void AddStrikingPower(FlatBufferBuilder builder, int StrikingPower) { builder.AddInt(9, StrikingPower, 0); }
  /// <summary>
  /// EndObject writes the vtable and returns the table's offset, to be stored in a parent or passed
  /// to Finish.
  /// </summary>
  public static Offset<BATTLEPOWER_DATA> EndBATTLEPOWER_DATA(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<BATTLEPOWER_DATA>(o);
  }
};


}
