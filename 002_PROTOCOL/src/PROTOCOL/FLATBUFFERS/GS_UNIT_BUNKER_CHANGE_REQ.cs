/*
 * Reads and writes one FlatBuffers table for a bunker change request, holding a unit type byte,
 * two 64-bit unit IDs and a 32-bit position index. A reader binds to a received buffer through
 * GetRootAs, which calls __init, and each property then looks up its vtable slot when it is read.
 * A writer either calls Create in one step, or calls Start, the Add helpers and End on one open
 * object, and then calls Finish.
 */
namespace PROTOCOL.FLATBUFFERS
{

using global::System;
using global::FlatBuffers;

public sealed class GS_UNIT_BUNKER_CHANGE_REQ : Table {
  public static GS_UNIT_BUNKER_CHANGE_REQ GetRootAsGS_UNIT_BUNKER_CHANGE_REQ(ByteBuffer _bb) { return GetRootAsGS_UNIT_BUNKER_CHANGE_REQ(_bb, new GS_UNIT_BUNKER_CHANGE_REQ()); }
  public static GS_UNIT_BUNKER_CHANGE_REQ GetRootAsGS_UNIT_BUNKER_CHANGE_REQ(ByteBuffer _bb, GS_UNIT_BUNKER_CHANGE_REQ obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_UNIT_BUNKER_CHANGE_REQ __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  /// <summary>
  /// Slot 4 is field 0. When the field was never written, __offset returns 0 and the property
  /// yields 0, so an explicit 0 and an absent field read the same.
  /// </summary>
  public sbyte UnitType { get { int o = __offset(4); return o != 0 ? bb.GetSbyte(o + bb_pos) : (sbyte)0; } }
  public long InsertUnitD { get { int o = __offset(6); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public int InsertUnitPosIndex { get { int o = __offset(8); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public long TakeOutUnitID { get { int o = __offset(10); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }

  public static Offset<GS_UNIT_BUNKER_CHANGE_REQ> CreateGS_UNIT_BUNKER_CHANGE_REQ(FlatBufferBuilder builder,
      sbyte UnitType = 0,
      long InsertUnitD = 0,
      int InsertUnitPosIndex = 0,
      long TakeOutUnitID = 0) {
    builder.StartObject(4);
    // Fields go in from largest to smallest, the two longs before the int and the sbyte, so the
    // builder needs less padding. The slot each value lands in comes from its Add helper, not from
    // this order.
    GS_UNIT_BUNKER_CHANGE_REQ.AddTakeOutUnitID(builder, TakeOutUnitID);
    GS_UNIT_BUNKER_CHANGE_REQ.AddInsertUnitD(builder, InsertUnitD);
    GS_UNIT_BUNKER_CHANGE_REQ.AddInsertUnitPosIndex(builder, InsertUnitPosIndex);
    GS_UNIT_BUNKER_CHANGE_REQ.AddUnitType(builder, UnitType);
    return GS_UNIT_BUNKER_CHANGE_REQ.EndGS_UNIT_BUNKER_CHANGE_REQ(builder);
  }

  public static void StartGS_UNIT_BUNKER_CHANGE_REQ(FlatBufferBuilder builder) { builder.StartObject(4); }
  public static void AddUnitType(FlatBufferBuilder builder, sbyte UnitType) { builder.AddSbyte(0, UnitType, 0); }
  public static void AddInsertUnitD(FlatBufferBuilder builder, long InsertUnitD) { builder.AddLong(1, InsertUnitD, 0); }
  public static void AddInsertUnitPosIndex(FlatBufferBuilder builder, int InsertUnitPosIndex) { builder.AddInt(2, InsertUnitPosIndex, 0); }
  public static void AddTakeOutUnitID(FlatBufferBuilder builder, long TakeOutUnitID) { builder.AddLong(3, TakeOutUnitID, 0); }
  public static Offset<GS_UNIT_BUNKER_CHANGE_REQ> EndGS_UNIT_BUNKER_CHANGE_REQ(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_UNIT_BUNKER_CHANGE_REQ>(o);
  }
  public static void FinishGS_UNIT_BUNKER_CHANGE_REQBuffer(FlatBufferBuilder builder, Offset<GS_UNIT_BUNKER_CHANGE_REQ> offset) { builder.Finish(offset.Value); }
};


}
