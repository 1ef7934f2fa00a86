/*
 * Holds a Result int, an OwerType byte, a Level int, PosX and PosY shorts, GUNPOWERSHIP and
 * GUNPOWERTROOP ints and a long RELOADTIME in one FlatBuffers table. Each getter looks its slot up
 * in the vtable and returns 0 when the slot is absent. Building goes Start, the Add calls, End,
 * then Finish, or goes through the Create helper, which adds fields from widest to narrowest.
 */
namespace PROTOCOL.FLATBUFFERS
{

using global::System;
using global::FlatBuffers;

public sealed class GS_GUILD_BUILD_CANNON_INFO_ACK : Table {
  public static GS_GUILD_BUILD_CANNON_INFO_ACK GetRootAsGS_GUILD_BUILD_CANNON_INFO_ACK(ByteBuffer _bb) { return GetRootAsGS_GUILD_BUILD_CANNON_INFO_ACK(_bb, new GS_GUILD_BUILD_CANNON_INFO_ACK()); }
  /// <summary>
  /// Adds the int stored at Position to Position itself to find the root table, then points obj at
  /// it. One instance can therefore be reused across messages, where the one-argument overload
  /// allocates a new one each call.
  /// </summary>
  public static GS_GUILD_BUILD_CANNON_INFO_ACK GetRootAsGS_GUILD_BUILD_CANNON_INFO_ACK(ByteBuffer _bb, GS_GUILD_BUILD_CANNON_INFO_ACK obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_GUILD_BUILD_CANNON_INFO_ACK __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public int Result { get { int o = __offset(4); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public byte OwerType { get { int o = __offset(6); return o != 0 ? bb.Get(o + bb_pos) : (byte)0; } }
  public int Level { get { int o = __offset(8); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public short PosX { get { int o = __offset(10); return o != 0 ? bb.GetShort(o + bb_pos) : (short)0; } }
  public short PosY { get { int o = __offset(12); return o != 0 ? bb.GetShort(o + bb_pos) : (short)0; } }
  public int GUNPOWERSHIP { get { int o = __offset(14); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int GUNPOWERTROOP { get { int o = __offset(16); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  /// <summary>
  /// Slot 7 lies at vtable offset 4 + 2 × 7 = 18. The eight-byte value is read from the buffer as
  /// little-endian each time the property is used.
  /// </summary>
  public long RELOADTIME { get { int o = __offset(18); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }

  /// <summary>
  /// The last parameter is spelled RELOAD_TIME, so callers using named arguments must write that
  /// spelling even though the property and the Add method say RELOADTIME.
  /// </summary>
  public static Offset<GS_GUILD_BUILD_CANNON_INFO_ACK> CreateGS_GUILD_BUILD_CANNON_INFO_ACK(FlatBufferBuilder builder,
      int Result = 0,
      byte OwerType = 0,
      int Level = 0,
      short PosX = 0,
      short PosY = 0,
      int GUNPOWERSHIP = 0,
      int GUNPOWERTROOP = 0,
      long RELOAD_TIME = 0) {
    // Eight matches slots 0 through 7. The adds that follow go long, then ints, then shorts, then
    // the byte, so wider values are placed first and less alignment padding is needed.
    builder.StartObject(8);
    GS_GUILD_BUILD_CANNON_INFO_ACK.AddRELOADTIME(builder, RELOAD_TIME);
    GS_GUILD_BUILD_CANNON_INFO_ACK.AddGUNPOWERTROOP(builder, GUNPOWERTROOP);
    GS_GUILD_BUILD_CANNON_INFO_ACK.AddGUNPOWERSHIP(builder, GUNPOWERSHIP);
    GS_GUILD_BUILD_CANNON_INFO_ACK.AddLevel(builder, Level);
    GS_GUILD_BUILD_CANNON_INFO_ACK.AddResult(builder, Result);
    GS_GUILD_BUILD_CANNON_INFO_ACK.AddPosY(builder, PosY);
    GS_GUILD_BUILD_CANNON_INFO_ACK.AddPosX(builder, PosX);
    GS_GUILD_BUILD_CANNON_INFO_ACK.AddOwerType(builder, OwerType);
    return GS_GUILD_BUILD_CANNON_INFO_ACK.EndGS_GUILD_BUILD_CANNON_INFO_ACK(builder);
  }

  public static void StartGS_GUILD_BUILD_CANNON_INFO_ACK(FlatBufferBuilder builder) { builder.StartObject(8); }
  /// <summary>
  /// Because 0 is passed as the default, a Result of 0 is not written at all unless the builder
  /// forces defaults. Readers still see 0, since the getter returns 0 for a missing slot.
  /// </summary>
  public static void AddResult(FlatBufferBuilder builder, int Result) { builder.AddInt(0, Result, 0); }
  public static void AddOwerType(FlatBufferBuilder builder, byte OwerType) { builder.AddByte(1, OwerType, 0); }
  public static void AddLevel(FlatBufferBuilder builder, int Level) { builder.AddInt(2, Level, 0); }
  public static void AddPosX(FlatBufferBuilder builder, short PosX) { builder.AddShort(3, PosX, 0); }
  public static void AddPosY(FlatBufferBuilder builder, short PosY) { builder.AddShort(4, PosY, 0); }
  public static void AddGUNPOWERSHIP(FlatBufferBuilder builder, int GUNPOWERSHIP) { builder.AddInt(5, GUNPOWERSHIP, 0); }
  public static void AddGUNPOWERTROOP(FlatBufferBuilder builder, int GUNPOWERTROOP) { builder.AddInt(6, GUNPOWERTROOP, 0); }
  public static void AddRELOADTIME(FlatBufferBuilder builder, long RELOADTIME) { builder.AddLong(7, RELOADTIME, 0); }
  public static Offset<GS_GUILD_BUILD_CANNON_INFO_ACK> EndGS_GUILD_BUILD_CANNON_INFO_ACK(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_GUILD_BUILD_CANNON_INFO_ACK>(o);
  }
  /// <summary>
  /// Must come after End. It writes the root offset that GetRootAs later reads at the start of the
  /// buffer.
  /// </summary>
  public static void FinishGS_GUILD_BUILD_CANNON_INFO_ACKBuffer(FlatBufferBuilder builder, Offset<GS_GUILD_BUILD_CANNON_INFO_ACK> offset) { builder.Finish(offset.Value); }
};


}
