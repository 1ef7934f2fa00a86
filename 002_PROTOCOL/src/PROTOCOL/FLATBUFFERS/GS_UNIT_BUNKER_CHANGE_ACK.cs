/*
 * Reads and builds an eleven-field FlatBuffers table made of ints, longs, an sbyte and a bool.
 * GetRootAs locates the root table, and each getter maps its field index i to vtable slot 4 + 2i,
 * returning a default of 0 or false when the field is absent. Create opens eleven slots and adds
 * the longs first, then the ints, then the bool and the sbyte, so larger values are aligned before
 * smaller ones. A field equal to its default is never stored, so readers cannot tell a zero or
 * false from a missing field.
 */
namespace PROTOCOL.FLATBUFFERS
{

using global::System;
using global::FlatBuffers;

public sealed class GS_UNIT_BUNKER_CHANGE_ACK : Table {
  public static GS_UNIT_BUNKER_CHANGE_ACK GetRootAsGS_UNIT_BUNKER_CHANGE_ACK(ByteBuffer _bb) { return GetRootAsGS_UNIT_BUNKER_CHANGE_ACK(_bb, new GS_UNIT_BUNKER_CHANGE_ACK()); }
  public static GS_UNIT_BUNKER_CHANGE_ACK GetRootAsGS_UNIT_BUNKER_CHANGE_ACK(ByteBuffer _bb, GS_UNIT_BUNKER_CHANGE_ACK obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_UNIT_BUNKER_CHANGE_ACK __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public int Result { get { int o = __offset(4); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  /// <summary>
  /// UnitType is read as a signed byte, so a stored 0xFF comes back as -1. Its range is -128 to
  /// 127.
  /// </summary>
  public sbyte UnitType { get { int o = __offset(6); return o != 0 ? bb.GetSbyte(o + bb_pos) : (sbyte)0; } }
  /// <summary>
  /// Slot 8 is field index 2 (4 + 2 × 2), the index that AddInsertUnitID writes.
  /// </summary>
  public long InsertUnitID { get { int o = __offset(8); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0L; } }
  public long TakeOutUnitID { get { int o = __offset(10); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0L; } }
  public int TakeOutUnitKind { get { int o = __offset(12); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int TakeOutUnitDuarbility { get { int o = __offset(14); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int TakeOutCount { get { int o = __offset(16); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public long TakeOutWorkID { get { int o = __offset(18); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0L; } }
  /// <summary>
  /// Any nonzero stored byte reads as true, and a missing slot reads as false.
  /// </summary>
  public bool TakeOutIsUpdate { get { int o = __offset(20); return o != 0 ? 0!=bb.Get(o + bb_pos) : (bool)false; } }
  public int TakeOutUnitUpgradePoint { get { int o = __offset(22); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  /// <summary>
  /// Slot 24 is field index 10 (4 + 2 × 10), the last of the eleven slots opened by
  /// StartObject(11).
  /// </summary>
  public int TakeOutUnitPosIndex { get { int o = __offset(24); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }

  public static Offset<GS_UNIT_BUNKER_CHANGE_ACK> CreateGS_UNIT_BUNKER_CHANGE_ACK(FlatBufferBuilder builder,
      int Result = 0,
      sbyte UnitType = 0,
      long InsertUnitID = 0,
      long TakeOutUnitID = 0,
      int TakeOutUnitKind = 0,
      int TakeOutUnitDuarbility = 0,
      int TakeOutCount = 0,
      long TakeOutWorkID = 0,
      bool TakeOutIsUpdate = false,
      int TakeOutUnitUpgradePoint = 0,
      int TakeOutUnitPosIndex = 0) {
    // Eleven slots cover field indexes 0 to 10. Adding a field at index 11 or above would not fit
    // this vtable.
    builder.StartObject(11);
    // The three 8-byte fields go first, in order TakeOutWorkID, TakeOutUnitID and InsertUnitID.
    // Add order only changes placement in the buffer, not which slot each field uses.
    GS_UNIT_BUNKER_CHANGE_ACK.AddTakeOutWorkID(builder, TakeOutWorkID);
    GS_UNIT_BUNKER_CHANGE_ACK.AddTakeOutUnitID(builder, TakeOutUnitID);
    GS_UNIT_BUNKER_CHANGE_ACK.AddInsertUnitID(builder, InsertUnitID);
    // Next come the six 4-byte ints, which fall in after the longs without extra padding.
    GS_UNIT_BUNKER_CHANGE_ACK.AddTakeOutUnitPosIndex(builder, TakeOutUnitPosIndex);
    GS_UNIT_BUNKER_CHANGE_ACK.AddTakeOutUnitUpgradePoint(builder, TakeOutUnitUpgradePoint);
    GS_UNIT_BUNKER_CHANGE_ACK.AddTakeOutCount(builder, TakeOutCount);
    GS_UNIT_BUNKER_CHANGE_ACK.AddTakeOutUnitDuarbility(builder, TakeOutUnitDuarbility);
    GS_UNIT_BUNKER_CHANGE_ACK.AddTakeOutUnitKind(builder, TakeOutUnitKind);
    GS_UNIT_BUNKER_CHANGE_ACK.AddResult(builder, Result);
    // The two 1-byte fields, the bool and the sbyte, go last.
    GS_UNIT_BUNKER_CHANGE_ACK.AddTakeOutIsUpdate(builder, TakeOutIsUpdate);
    GS_UNIT_BUNKER_CHANGE_ACK.AddUnitType(builder, UnitType);
    return GS_UNIT_BUNKER_CHANGE_ACK.EndGS_UNIT_BUNKER_CHANGE_ACK(builder);
  }

  public static void StartGS_UNIT_BUNKER_CHANGE_ACK(FlatBufferBuilder builder) { builder.StartObject(11); }
  public static void AddResult(FlatBufferBuilder builder, int Result) { builder.AddInt(0, Result, 0); }
  public static void AddUnitType(FlatBufferBuilder builder, sbyte UnitType) { builder.AddSbyte(1, UnitType, 0); }
  public static void AddInsertUnitID(FlatBufferBuilder builder, long InsertUnitID) { builder.AddLong(2, InsertUnitID, 0); }
  public static void AddTakeOutUnitID(FlatBufferBuilder builder, long TakeOutUnitID) { builder.AddLong(3, TakeOutUnitID, 0); }
  public static void AddTakeOutUnitKind(FlatBufferBuilder builder, int TakeOutUnitKind) { builder.AddInt(4, TakeOutUnitKind, 0); }
  public static void AddTakeOutUnitDuarbility(FlatBufferBuilder builder, int TakeOutUnitDuarbility) { builder.AddInt(5, TakeOutUnitDuarbility, 0); }
  public static void AddTakeOutCount(FlatBufferBuilder builder, int TakeOutCount) { builder.AddInt(6, TakeOutCount, 0); }
  /// <summary>
  /// TakeOutWorkID is index 7, but it is written first in Create. Slot numbers depend on the index
  /// passed here, not on call order.
  /// </summary>
  public static void AddTakeOutWorkID(FlatBufferBuilder builder, long TakeOutWorkID) { builder.AddLong(7, TakeOutWorkID, 0); }
  /// <summary>
  /// AddBool stores one byte, and a false value is skipped because false is the default.
  /// </summary>
  public static void AddTakeOutIsUpdate(FlatBufferBuilder builder, bool TakeOutIsUpdate) { builder.AddBool(8, TakeOutIsUpdate, false); }
  public static void AddTakeOutUnitUpgradePoint(FlatBufferBuilder builder, int TakeOutUnitUpgradePoint) { builder.AddInt(9, TakeOutUnitUpgradePoint, 0); }
  public static void AddTakeOutUnitPosIndex(FlatBufferBuilder builder, int TakeOutUnitPosIndex) { builder.AddInt(10, TakeOutUnitPosIndex, 0); }
  public static Offset<GS_UNIT_BUNKER_CHANGE_ACK> EndGS_UNIT_BUNKER_CHANGE_ACK(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_UNIT_BUNKER_CHANGE_ACK>(o);
  }
  /// <summary>
  /// Finish must follow End. Afterwards GetRootAsGS_UNIT_BUNKER_CHANGE_ACK on the resulting bytes
  /// returns this table.
  /// </summary>
  public static void FinishGS_UNIT_BUNKER_CHANGE_ACKBuffer(FlatBufferBuilder builder, Offset<GS_UNIT_BUNKER_CHANGE_ACK> offset) { builder.Finish(offset.Value); }
};


}
