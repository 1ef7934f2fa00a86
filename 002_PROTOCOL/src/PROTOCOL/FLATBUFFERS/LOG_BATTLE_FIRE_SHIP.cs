/*
 * Encodes and decodes a small FlatBuffers table of five scalar fields, one signed byte and four
 * 32-bit ints, from a ByteBuffer that the root lookup or __init has positioned. Getters return 0
 * for fields that were not written. LOG_BATTLE_FIRE_FIGHT stores this record in its first slot.
 */
namespace PROTOCOL.FLATBUFFERS
{
using FlatBuffers;

public sealed class LOG_BATTLE_FIRE_SHIP : Table {
  public LOG_BATTLE_FIRE_SHIP() {}
  public static LOG_BATTLE_FIRE_SHIP GetRootAsLOG_BATTLE_FIRE_SHIP(ByteBuffer _bb) { return GetRootAsLOG_BATTLE_FIRE_SHIP(_bb, new LOG_BATTLE_FIRE_SHIP()); }
  public static LOG_BATTLE_FIRE_SHIP GetRootAsLOG_BATTLE_FIRE_SHIP(ByteBuffer _bb, LOG_BATTLE_FIRE_SHIP obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public LOG_BATTLE_FIRE_SHIP __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  /// <summary>
  /// Side is a signed byte, so values run from -128 to 127. Reading at vtable offset 4 maps to slot
  /// 0, which AddSide writes.
  /// </summary>
  public sbyte Side { get { int o = __offset(4); return o != 0 ? bb.GetSbyte(o + bb_pos) : (sbyte)0; } }
  public int TargetRand { get { int o = __offset(6); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int FireShipUID { get { int o = __offset(8); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int HitShipUID { get { int o = __offset(10); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int TurnRand { get { int o = __offset(12); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }

  public static Offset<LOG_BATTLE_FIRE_SHIP> CreateLOG_BATTLE_FIRE_SHIP(FlatBufferBuilder builder,
      sbyte side = 0,
      int TargetRand = 0,
      int FireShipUID = 0,
      int HitShipUID = 0,
      int TurnRand = 0) {
    // The four ints go in before the sbyte, so larger values are placed first. A caller building
    // by hand may use any order between Start and End.
    builder.StartObject(5);
    LOG_BATTLE_FIRE_SHIP.AddTurnRand(builder, TurnRand);
    LOG_BATTLE_FIRE_SHIP.AddHitShipUID(builder, HitShipUID);
    LOG_BATTLE_FIRE_SHIP.AddFireShipUID(builder, FireShipUID);
    LOG_BATTLE_FIRE_SHIP.AddTargetRand(builder, TargetRand);
    LOG_BATTLE_FIRE_SHIP.AddSide(builder, side);
    return LOG_BATTLE_FIRE_SHIP.EndLOG_BATTLE_FIRE_SHIP(builder);
  }

  public static void StartLOG_BATTLE_FIRE_SHIP(FlatBufferBuilder builder) { builder.StartObject(5); }
  public static void AddSide(FlatBufferBuilder builder, sbyte side) { builder.AddSbyte(0, side, 0); }
  public static void AddTargetRand(FlatBufferBuilder builder, int TargetRand) { builder.AddInt(1, TargetRand, 0); }
  public static void AddFireShipUID(FlatBufferBuilder builder, int FireShipUID) { builder.AddInt(2, FireShipUID, 0); }
  public static void AddHitShipUID(FlatBufferBuilder builder, int HitShipUID) { builder.AddInt(3, HitShipUID, 0); }
  /// <summary>
  /// TurnRand is slot 4 and is read back at vtable offset 12, which is 4 + 2 × 4.
  /// </summary>
  public static void AddTurnRand(FlatBufferBuilder builder, int TurnRand) { builder.AddInt(4, TurnRand, 0); }
  public static Offset<LOG_BATTLE_FIRE_SHIP> EndLOG_BATTLE_FIRE_SHIP(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<LOG_BATTLE_FIRE_SHIP>(o);
  }
};


}
