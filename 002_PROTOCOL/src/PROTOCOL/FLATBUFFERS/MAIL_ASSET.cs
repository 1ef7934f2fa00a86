/*
 * Reads and writes a FlatBuffers table of four 64-bit counts (Food, Iron, Oil, Silver) held in a
 * ByteBuffer. Readers get an instance from GetRootAsMAIL_ASSET or from __init with a known table
 * position. Each property looks its slot up in the vtable on every access, so values are read in
 * place rather than copied out. Writers either call CreateMAIL_ASSET in one step, or call
 * StartMAIL_ASSET, the Add methods and EndMAIL_ASSET in that order on one builder.
 */
namespace PROTOCOL.FLATBUFFERS
{
using FlatBuffers;

public sealed class MAIL_ASSET : Table {
  public static MAIL_ASSET GetRootAsMAIL_ASSET(ByteBuffer _bb) { return GetRootAsMAIL_ASSET(_bb, new MAIL_ASSET()); }
  /// <summary>
  /// The buffer begins with a 32-bit offset relative to its own position, and adding Position turns
  /// it into the absolute table start. For example, with Position 0 holding 16, the table starts at
  /// byte 16.
  /// </summary>
  public static MAIL_ASSET GetRootAsMAIL_ASSET(ByteBuffer _bb, MAIL_ASSET obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public MAIL_ASSET __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  /// <summary>
  /// __offset(4) looks up vtable slot 0 and returns 0 when the field was never written. The getter
  /// then falls back to 0 instead of reading the buffer.
  /// </summary>
  public long Food { get { int o = __offset(4); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public long Iron { get { int o = __offset(6); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public long Oil { get { int o = __offset(8); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public long Silver { get { int o = __offset(10); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }

  public static Offset<MAIL_ASSET> CreateMAIL_ASSET(FlatBufferBuilder builder,
      long Food = 0,
      long Iron = 0,
      long Oil = 0,
      long Silver = 0) {
    builder.StartObject(4);
    MAIL_ASSET.AddSilver(builder, Silver);
    MAIL_ASSET.AddOil(builder, Oil);
    MAIL_ASSET.AddIron(builder, Iron);
    MAIL_ASSET.AddFood(builder, Food);
    return MAIL_ASSET.EndMAIL_ASSET(builder);
  }

  public static void StartMAIL_ASSET(FlatBufferBuilder builder) { builder.StartObject(4); }
  public static void AddFood(FlatBufferBuilder builder, long Food) { builder.AddLong(0, Food, 0); }
  public static void AddIron(FlatBufferBuilder builder, long Iron) { builder.AddLong(1, Iron, 0); }
  public static void AddOil(FlatBufferBuilder builder, long Oil) { builder.AddLong(2, Oil, 0); }
  public static void AddSilver(FlatBufferBuilder builder, long Silver) { builder.AddLong(3, Silver, 0); }
  public static Offset<MAIL_ASSET> EndMAIL_ASSET(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<MAIL_ASSET>(o);
  }
};


}
