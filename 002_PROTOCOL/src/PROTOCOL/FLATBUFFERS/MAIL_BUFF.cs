/*
 * Maps a FlatBuffers table of six 32-bit integers (Kind, Value, Percentage, Target, Situation,
 * Gather) held in a ByteBuffer. Values are read lazily through vtable lookups and written through
 * a FlatBufferBuilder. Reading needs only a table position set by GetRootAsMAIL_BUFF or __init.
 * Writing needs StartMAIL_BUFF, any Add calls, then EndMAIL_BUFF on the same builder with no other
 * object opened in between; CreateMAIL_BUFF does all three.
 */
namespace PROTOCOL.FLATBUFFERS
{
using FlatBuffers;

public sealed class MAIL_BUFF : Table {
  public static MAIL_BUFF GetRootAsMAIL_BUFF(ByteBuffer _bb) { return GetRootAsMAIL_BUFF(_bb, new MAIL_BUFF()); }
  public static MAIL_BUFF GetRootAsMAIL_BUFF(ByteBuffer _bb, MAIL_BUFF obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public MAIL_BUFF __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  /// <summary>
  /// Vtable slot n sits at byte 4 + 2n, so Kind uses 4 and Gather, slot 5, uses 4 + 2*5 = 14. A
  /// slot that is missing reads as 0.
  /// </summary>
  public int Kind { get { int o = __offset(4); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int Value { get { int o = __offset(6); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int Percentage { get { int o = __offset(8); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int Target { get { int o = __offset(10); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int Situation { get { int o = __offset(12); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int Gather { get { int o = __offset(14); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }

  public static Offset<MAIL_BUFF> CreateMAIL_BUFF(FlatBufferBuilder builder,
      int Kind = 0,
      int Value = 0,
      int Percentage = 0,
      int Target = 0,
      int Situation = 0,
      int Gather = 0) {
    // Six slots are reserved so that every Add index from 0 to 5 fits. Fields are added in
    // reverse, but each field's place in the table comes from its slot index, not from this order.
    builder.StartObject(6);
    MAIL_BUFF.AddGather(builder, Gather);
    MAIL_BUFF.AddSituation(builder, Situation);
    MAIL_BUFF.AddTarget(builder, Target);
    MAIL_BUFF.AddPercentage(builder, Percentage);
    MAIL_BUFF.AddValue(builder, Value);
    MAIL_BUFF.AddKind(builder, Kind);
    return MAIL_BUFF.EndMAIL_BUFF(builder);
  }

  public static void StartMAIL_BUFF(FlatBufferBuilder builder) { builder.StartObject(6); }
  /// <summary>
  /// The last argument is the default value. A Kind of 0 is normally not written at all, and the
  /// reader's 0 fallback gives back the same value.
  /// </summary>
  public static void AddKind(FlatBufferBuilder builder, int Kind) { builder.AddInt(0, Kind, 0); }
  public static void AddValue(FlatBufferBuilder builder, int Value) { builder.AddInt(1, Value, 0); }
  public static void AddPercentage(FlatBufferBuilder builder, int Percentage) { builder.AddInt(2, Percentage, 0); }
  public static void AddTarget(FlatBufferBuilder builder, int Target) { builder.AddInt(3, Target, 0); }
  public static void AddSituation(FlatBufferBuilder builder, int Situation) { builder.AddInt(4, Situation, 0); }
  public static void AddGather(FlatBufferBuilder builder, int Gather) { builder.AddInt(5, Gather, 0); }
  public static Offset<MAIL_BUFF> EndMAIL_BUFF(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<MAIL_BUFF>(o);
  }
};


}
