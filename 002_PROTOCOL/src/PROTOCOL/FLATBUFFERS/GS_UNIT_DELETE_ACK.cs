/*
 * Carries the reply to a unit delete as a FlatBuffers table of nine scalar fields: a result code,
 * a 64-bit UID, a unit kind, two unit counts and four 64-bit resource amounts. Readers bind to a
 * buffer through GetRootAs and __init and fetch each field from its vtable slot when it is read.
 * Writers build the table with Create, or with Start, the Add helpers and End, and then call
 * Finish.
 */
namespace PROTOCOL.FLATBUFFERS
{

using global::System;
using global::FlatBuffers;

public sealed class GS_UNIT_DELETE_ACK : Table {
  public static GS_UNIT_DELETE_ACK GetRootAsGS_UNIT_DELETE_ACK(ByteBuffer _bb) { return GetRootAsGS_UNIT_DELETE_ACK(_bb, new GS_UNIT_DELETE_ACK()); }
  /// <summary>
  /// The first four bytes at Position hold the root offset relative to Position, so adding Position
  /// gives the absolute table start. Passing an existing obj reuses it instead of allocating a new
  /// reader.
  /// </summary>
  public static GS_UNIT_DELETE_ACK GetRootAsGS_UNIT_DELETE_ACK(ByteBuffer _bb, GS_UNIT_DELETE_ACK obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_UNIT_DELETE_ACK __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  /// <summary>
  /// Each field id maps to vtable slot 4 plus twice the id, so Result (id 0) is slot 4 and Silver
  /// (id 8) is slot 20. An unwritten field comes back as 0.
  /// </summary>
  public int Result { get { int o = __offset(4); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public long UID { get { int o = __offset(6); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public int UnitKind { get { int o = __offset(8); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int UnitCountCur { get { int o = __offset(10); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int UnitCountSub { get { int o = __offset(12); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  /// 식량
  public long Food { get { int o = __offset(14); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  /// 철
  public long Iron { get { int o = __offset(16); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  /// 연료
  public long Oil { get { int o = __offset(18); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  /// 은
  public long Silver { get { int o = __offset(20); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }

  public static Offset<GS_UNIT_DELETE_ACK> CreateGS_UNIT_DELETE_ACK(FlatBufferBuilder builder,
      int Result = 0,
      long UID = 0,
      int UnitKind = 0,
      int UnitCount_Cur = 0,
      int UnitCount_Sub = 0,
      long Food = 0,
      long Iron = 0,
      long Oil = 0,
      long Silver = 0) {
    builder.StartObject(9);
    // The four resource longs and UID are added before the four ints, so the 8-byte values are
    // placed first and padding stays small. Each Add helper still sets its own field id.
    GS_UNIT_DELETE_ACK.AddSilver(builder, Silver);
    GS_UNIT_DELETE_ACK.AddOil(builder, Oil);
    GS_UNIT_DELETE_ACK.AddIron(builder, Iron);
    GS_UNIT_DELETE_ACK.AddFood(builder, Food);
    GS_UNIT_DELETE_ACK.AddUID(builder, UID);
    GS_UNIT_DELETE_ACK.AddUnitCountSub(builder, UnitCount_Sub);
    GS_UNIT_DELETE_ACK.AddUnitCountCur(builder, UnitCount_Cur);
    GS_UNIT_DELETE_ACK.AddUnitKind(builder, UnitKind);
    GS_UNIT_DELETE_ACK.AddResult(builder, Result);
    return GS_UNIT_DELETE_ACK.EndGS_UNIT_DELETE_ACK(builder);
  }

  public static void StartGS_UNIT_DELETE_ACK(FlatBufferBuilder builder) { builder.StartObject(9); }
  /// <summary>
  /// Passing 0 as the default lets the builder skip writing a field whose value is 0 unless the
  /// builder forces defaults. This is why readers treat an absent field as 0.
  /// </summary>
  public static void AddResult(FlatBufferBuilder builder, int Result) { builder.AddInt(0, Result, 0); }
  public static void AddUID(FlatBufferBuilder builder, long UID) { builder.AddLong(1, UID, 0); }
  public static void AddUnitKind(FlatBufferBuilder builder, int UnitKind) { builder.AddInt(2, UnitKind, 0); }
  public static void AddUnitCountCur(FlatBufferBuilder builder, int UnitCountCur) { builder.AddInt(3, UnitCountCur, 0); }
  public static void AddUnitCountSub(FlatBufferBuilder builder, int UnitCountSub) { builder.AddInt(4, UnitCountSub, 0); }
  public static void AddFood(FlatBufferBuilder builder, long Food) { builder.AddLong(5, Food, 0); }
  public static void AddIron(FlatBufferBuilder builder, long Iron) { builder.AddLong(6, Iron, 0); }
  public static void AddOil(FlatBufferBuilder builder, long Oil) { builder.AddLong(7, Oil, 0); }
  public static void AddSilver(FlatBufferBuilder builder, long Silver) { builder.AddLong(8, Silver, 0); }
  public static Offset<GS_UNIT_DELETE_ACK> EndGS_UNIT_DELETE_ACK(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_UNIT_DELETE_ACK>(o);
  }
  public static void FinishGS_UNIT_DELETE_ACKBuffer(FlatBufferBuilder builder, Offset<GS_UNIT_DELETE_ACK> offset) { builder.Finish(offset.Value); }
};


}
