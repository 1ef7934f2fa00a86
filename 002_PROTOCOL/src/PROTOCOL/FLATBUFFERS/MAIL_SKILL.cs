/*
 * Maps a FlatBuffers table of a 32-bit Kind and a one-byte Level, read lazily from a ByteBuffer.
 * It is written through a FlatBufferBuilder in Start, Add, End order, or all at once with
 * CreateMAIL_SKILL. Its layout matches MAIL_SHIP_UPGRADE slot for slot. The two types stay
 * distinct, though, so a typed offset of one cannot be passed where the other is expected.
 */
namespace PROTOCOL.FLATBUFFERS
{
using FlatBuffers;

public sealed class MAIL_SKILL : Table {
  public static MAIL_SKILL GetRootAsMAIL_SKILL(ByteBuffer _bb) { return GetRootAsMAIL_SKILL(_bb, new MAIL_SKILL()); }
  public static MAIL_SKILL GetRootAsMAIL_SKILL(ByteBuffer _bb, MAIL_SKILL obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public MAIL_SKILL __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public int Kind { get { int o = __offset(4); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public byte Level { get { int o = __offset(6); return o != 0 ? bb.Get(o + bb_pos) : (byte)0; } }

  public static Offset<MAIL_SKILL> CreateMAIL_SKILL(FlatBufferBuilder builder,
      int Kind = 0,
      byte Level = 0) {
    builder.StartObject(2);
    MAIL_SKILL.AddKind(builder, Kind);
    MAIL_SKILL.AddLevel(builder, Level);
    return MAIL_SKILL.EndMAIL_SKILL(builder);
  }

  public static void StartMAIL_SKILL(FlatBufferBuilder builder) { builder.StartObject(2); }
  public static void AddKind(FlatBufferBuilder builder, int Kind) { builder.AddInt(0, Kind, 0); }
  /// <summary>
  /// A Level of 0 equals the default and is normally skipped, and the reader's fallback then
  /// returns 0 for it.
  /// </summary>
  public static void AddLevel(FlatBufferBuilder builder, byte Level) { builder.AddByte(1, Level, 0); }
  public static Offset<MAIL_SKILL> EndMAIL_SKILL(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<MAIL_SKILL>(o);
  }
};


}
