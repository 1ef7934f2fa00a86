// automatically generated, do not modify

namespace PROTOCOL.FLATBUFFERS
{

using global::System;
using global::FlatBuffers;

/// <summary>
/// Three fields: Kind (int, slot 4), Level (sbyte, slot 6) and Cnt (int, slot 8). An omitted field
/// reads 0.
/// </summary>
public sealed class UNIT_LEVEL : Table {
  public static UNIT_LEVEL GetRootAsUNIT_LEVEL(ByteBuffer _bb) { return GetRootAsUNIT_LEVEL(_bb, new UNIT_LEVEL()); }
  public static UNIT_LEVEL GetRootAsUNIT_LEVEL(ByteBuffer _bb, UNIT_LEVEL obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public UNIT_LEVEL __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public int Kind { get { int o = __offset(4); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  /// <summary>
  /// Level is an sbyte, so only -128 to 127 can be stored or read back.
  /// </summary>
  public sbyte Level { get { int o = __offset(6); return o != 0 ? bb.GetSbyte(o + bb_pos) : (sbyte)0; } }
  public int Cnt { get { int o = __offset(8); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }

  public static Offset<UNIT_LEVEL> CreateUNIT_LEVEL(FlatBufferBuilder builder,
      int Kind = 0,
      sbyte Level = 0,
      int Cnt = 0) {
    // The two ints go in before the sbyte, grouping values of equal size. The slot numbers keep
    // each field's meaning independent of this order.
    builder.StartObject(3);
    // A Cnt of 0 matches the default and is not written, so a reader cannot tell it from an
    // omitted Cnt.
    UNIT_LEVEL.AddCnt(builder, Cnt);
    UNIT_LEVEL.AddKind(builder, Kind);
    UNIT_LEVEL.AddLevel(builder, Level);
    return UNIT_LEVEL.EndUNIT_LEVEL(builder);
  }

  /// <summary>
  /// Manual path: StartUNIT_LEVEL, Add calls in any order using slots 0–2, then EndUNIT_LEVEL.
  /// </summary>
  public static void StartUNIT_LEVEL(FlatBufferBuilder builder) { builder.StartObject(3); }
  public static void AddKind(FlatBufferBuilder builder, int Kind) { builder.AddInt(0, Kind, 0); }
  public static void AddLevel(FlatBufferBuilder builder, sbyte Level) { builder.AddSbyte(1, Level, 0); }
  public static void AddCnt(FlatBufferBuilder builder, int Cnt) { builder.AddInt(2, Cnt, 0); }
  /// <summary>
  /// EndObject closes the table opened by StartUNIT_LEVEL and returns its offset for a parent table
  /// or Finish.
  /// </summary>
  public static Offset<UNIT_LEVEL> EndUNIT_LEVEL(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<UNIT_LEVEL>(o);
  }
};


}
