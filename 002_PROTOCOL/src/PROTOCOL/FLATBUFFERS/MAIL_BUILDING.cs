/*
 * Wraps a FlatBuffers table holding a kind, a one-byte level and two durability counts. It is read
 * from a ByteBuffer through vtable slots and built with a FlatBufferBuilder. All accessors share
 * the bb and bb_pos set by __init, so one instance can be pointed at another table instead of
 * allocating a new one. Building goes through StartMAIL_BUILDING, the Add calls and
 * EndMAIL_BUILDING, or CreateMAIL_BUILDING for all at once.
 */
namespace PROTOCOL.FLATBUFFERS
{
using FlatBuffers;

public sealed class MAIL_BUILDING : Table {
  public static MAIL_BUILDING GetRootAsMAIL_BUILDING(ByteBuffer _bb) { return GetRootAsMAIL_BUILDING(_bb, new MAIL_BUILDING()); }
  public static MAIL_BUILDING GetRootAsMAIL_BUILDING(ByteBuffer _bb, MAIL_BUILDING obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public MAIL_BUILDING __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public int Kind { get { int o = __offset(4); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  /// <summary>
  /// Level is a single byte read with Get rather than GetInt, so its values range from 0 to 255.
  /// </summary>
  public byte Level { get { int o = __offset(6); return o != 0 ? bb.Get(o + bb_pos) : (byte)0; } }
  public int OriginDurability { get { int o = __offset(8); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int LeftDurability { get { int o = __offset(10); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }

  public static Offset<MAIL_BUILDING> CreateMAIL_BUILDING(FlatBufferBuilder builder,
      int Kind = 0,
      byte Level = 0,
      int OriginDurability = 0,
      int LeftDurability = 0) {
    // The 32-bit fields are added before the byte-sized Level, and grouping wider fields first
    // keeps alignment padding down. The slot indices, not this order, decide where readers find
    // each field.
    builder.StartObject(4);
    MAIL_BUILDING.AddLeftDurability(builder, LeftDurability);
    MAIL_BUILDING.AddOriginDurability(builder, OriginDurability);
    MAIL_BUILDING.AddKind(builder, Kind);
    MAIL_BUILDING.AddLevel(builder, Level);
    return MAIL_BUILDING.EndMAIL_BUILDING(builder);
  }

  public static void StartMAIL_BUILDING(FlatBufferBuilder builder) { builder.StartObject(4); }
  public static void AddKind(FlatBufferBuilder builder, int Kind) { builder.AddInt(0, Kind, 0); }
  /// <summary>
  /// Uses AddByte, so a Level passed here must fit in one byte. A Level of 0 equals the default and
  /// is normally left out.
  /// </summary>
  public static void AddLevel(FlatBufferBuilder builder, byte Level) { builder.AddByte(1, Level, 0); }
  public static void AddOriginDurability(FlatBufferBuilder builder, int OriginDurability) { builder.AddInt(2, OriginDurability, 0); }
  public static void AddLeftDurability(FlatBufferBuilder builder, int LeftDurability) { builder.AddInt(3, LeftDurability, 0); }
  public static Offset<MAIL_BUILDING> EndMAIL_BUILDING(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<MAIL_BUILDING>(o);
  }
};


}
