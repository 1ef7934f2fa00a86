/*
 * Maps a FlatBuffers table holding a kind, a one-byte level, maximum and original durability, and
 * current armor, read through vtable lookups on a shared ByteBuffer. Every accessor returns 0 for
 * a field that was never written, so readers cannot tell an absent field from a stored zero.
 * Building uses StartMAIL_WALL with five slots, the Add methods and EndMAIL_WALL, or
 * CreateMAIL_WALL in one call.
 */
namespace PROTOCOL.FLATBUFFERS
{
using FlatBuffers;

public sealed class MAIL_WALL : Table {
  public static MAIL_WALL GetRootAsMAIL_WALL(ByteBuffer _bb) { return GetRootAsMAIL_WALL(_bb, new MAIL_WALL()); }
  public static MAIL_WALL GetRootAsMAIL_WALL(ByteBuffer _bb, MAIL_WALL obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public MAIL_WALL __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public int Kind { get { int o = __offset(4); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public byte Level { get { int o = __offset(6); return o != 0 ? bb.Get(o + bb_pos) : (byte)0; } }
  public int MaxDurability { get { int o = __offset(8); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int OriginDurability { get { int o = __offset(10); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  /// <summary>
  /// CurArmor is slot 4, found at vtable byte 4 + 2*4 = 12.
  /// </summary>
  public int CurArmor { get { int o = __offset(12); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }

  public static Offset<MAIL_WALL> CreateMAIL_WALL(FlatBufferBuilder builder,
      int Kind = 0,
      byte Level = 0,
      int MaxDurability = 0,
      int OriginDurability = 0,
      int CurArmor = 0) {
    // The four int fields are added from CurArmor down to Kind, with the byte-sized Level last.
    // The slot indices 0 to 4, not this order, decide how readers locate each field.
    builder.StartObject(5);
    MAIL_WALL.AddCurArmor(builder, CurArmor);
    MAIL_WALL.AddOriginDurability(builder, OriginDurability);
    MAIL_WALL.AddMaxDurability(builder, MaxDurability);
    MAIL_WALL.AddKind(builder, Kind);
    MAIL_WALL.AddLevel(builder, Level);
    return MAIL_WALL.EndMAIL_WALL(builder);
  }

  public static void StartMAIL_WALL(FlatBufferBuilder builder) { builder.StartObject(5); }
  public static void AddKind(FlatBufferBuilder builder, int Kind) { builder.AddInt(0, Kind, 0); }
  public static void AddLevel(FlatBufferBuilder builder, byte Level) { builder.AddByte(1, Level, 0); }
  public static void AddMaxDurability(FlatBufferBuilder builder, int MaxDurability) { builder.AddInt(2, MaxDurability, 0); }
  public static void AddOriginDurability(FlatBufferBuilder builder, int OriginDurability) { builder.AddInt(3, OriginDurability, 0); }
  public static void AddCurArmor(FlatBufferBuilder builder, int CurArmor) { builder.AddInt(4, CurArmor, 0); }
  /// <summary>
  /// EndObject writes the vtable and returns the table's position in the builder, which a parent
  /// table or Finish can then use. Wrapping it in Offset&lt;MAIL_WALL&gt; keeps it from being mixed
  /// up with offsets of other tables.
  /// </summary>
  public static Offset<MAIL_WALL> EndMAIL_WALL(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<MAIL_WALL>(o);
  }
};


}
