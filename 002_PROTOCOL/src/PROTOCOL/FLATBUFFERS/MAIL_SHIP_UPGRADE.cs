/*
 * Maps a two-field FlatBuffers table, a 32-bit Kind and a one-byte Level, read in place from a
 * ByteBuffer and built with a FlatBufferBuilder. MAIL_SHIP holds these tables in its upgrades
 * vector. Each one must therefore be ended with EndMAIL_SHIP_UPGRADE and its offset collected
 * before that vector is built.
 */
namespace PROTOCOL.FLATBUFFERS
{
using FlatBuffers;

public sealed class MAIL_SHIP_UPGRADE : Table {
  public static MAIL_SHIP_UPGRADE GetRootAsMAIL_SHIP_UPGRADE(ByteBuffer _bb) { return GetRootAsMAIL_SHIP_UPGRADE(_bb, new MAIL_SHIP_UPGRADE()); }
  public static MAIL_SHIP_UPGRADE GetRootAsMAIL_SHIP_UPGRADE(ByteBuffer _bb, MAIL_SHIP_UPGRADE obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public MAIL_SHIP_UPGRADE __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public int Kind { get { int o = __offset(4); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  /// <summary>
  /// Level is slot 1, found at vtable byte 6. An absent Level reads as 0, the same as one written
  /// as 0.
  /// </summary>
  public byte Level { get { int o = __offset(6); return o != 0 ? bb.Get(o + bb_pos) : (byte)0; } }

  public static Offset<MAIL_SHIP_UPGRADE> CreateMAIL_SHIP_UPGRADE(FlatBufferBuilder builder,
      int Kind = 0,
      byte Level = 0) {
    // Kind is added before Level so that the 4-byte value is placed ahead of the byte, which keeps
    // padding down.
    builder.StartObject(2);
    MAIL_SHIP_UPGRADE.AddKind(builder, Kind);
    MAIL_SHIP_UPGRADE.AddLevel(builder, Level);
    return MAIL_SHIP_UPGRADE.EndMAIL_SHIP_UPGRADE(builder);
  }

  public static void StartMAIL_SHIP_UPGRADE(FlatBufferBuilder builder) { builder.StartObject(2); }
  public static void AddKind(FlatBufferBuilder builder, int Kind) { builder.AddInt(0, Kind, 0); }
  public static void AddLevel(FlatBufferBuilder builder, byte Level) { builder.AddByte(1, Level, 0); }
  public static Offset<MAIL_SHIP_UPGRADE> EndMAIL_SHIP_UPGRADE(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<MAIL_SHIP_UPGRADE>(o);
  }
};


}
