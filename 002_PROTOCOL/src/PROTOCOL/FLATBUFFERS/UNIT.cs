// automatically generated, do not modify

namespace PROTOCOL.FLATBUFFERS
{

using global::System;
using global::FlatBuffers;

/// <summary>
/// Two int fields: UnitKind at vtable slot 4 and UnitCount at slot 6. An unset field reads 0.
/// </summary>
public sealed class UNIT : Table {
  public static UNIT GetRootAsUNIT(ByteBuffer _bb) { return GetRootAsUNIT(_bb, new UNIT()); }
  public static UNIT GetRootAsUNIT(ByteBuffer _bb, UNIT obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public UNIT __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public int UnitKind { get { int o = __offset(4); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int UnitCount { get { int o = __offset(6); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }

  /// <summary>
  /// Zero arguments are skipped by the builder, so CreateUNIT(builder) writes no fields yet still
  /// reads back as 0 and 0.
  /// </summary>
  public static Offset<UNIT> CreateUNIT(FlatBufferBuilder builder,
      int UnitKind = 0,
      int UnitCount = 0) {
    builder.StartObject(2);
    // Both fields are ints, so the order of these calls changes no padding. The slot index in each
    // Add decides which field is set.
    UNIT.AddUnitCount(builder, UnitCount);
    UNIT.AddUnitKind(builder, UnitKind);
    return UNIT.EndUNIT(builder);
  }

  /// <summary>
  /// Start, then the Add calls, then End must run in that sequence. StartObject(2) allows only slot
  /// indices 0 and 1.
  /// </summary>
  public static void StartUNIT(FlatBufferBuilder builder) { builder.StartObject(2); }
  public static void AddUnitKind(FlatBufferBuilder builder, int UnitKind) { builder.AddInt(0, UnitKind, 0); }
  public static void AddUnitCount(FlatBufferBuilder builder, int UnitCount) { builder.AddInt(1, UnitCount, 0); }
  /// <summary>
  /// Returns the finished table's offset for use by a parent table or Finish.
  /// </summary>
  public static Offset<UNIT> EndUNIT(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<UNIT>(o);
  }
};


}
