// Written from its callers, in the form of the generated tables beside it.

namespace PROTOCOL.FLATBUFFERS
{

using global::System;
using global::FlatBuffers;

/// <summary>
/// Holds eleven scalar slots: longs, ints and shorts. There are no vectors, so the whole table can
/// be built in a single Create call.
/// </summary>
public sealed class GS_WORK_FIELD_RETURN_REQ : Table {
  public static GS_WORK_FIELD_RETURN_REQ GetRootAsGS_WORK_FIELD_RETURN_REQ(ByteBuffer _bb) { return GetRootAsGS_WORK_FIELD_RETURN_REQ(_bb, new GS_WORK_FIELD_RETURN_REQ()); }
  /// <summary>
  /// The table start is the int at Position plus Position. The buffer must begin at a finished
  /// root.
  /// </summary>
  public static GS_WORK_FIELD_RETURN_REQ GetRootAsGS_WORK_FIELD_RETURN_REQ(ByteBuffer _bb, GS_WORK_FIELD_RETURN_REQ obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_WORK_FIELD_RETURN_REQ __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  /// <summary>
  /// Slot n is at vtable offset 4 + 2n. For example, ShipGroupID at slot 0 is offset 4, and RallyID
  /// at slot 10 is offset 24.
  /// </summary>
  public long ShipGroupID { get { int o = __offset(4); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public int ItemKind { get { int o = __offset(6); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int ItemCount { get { int o = __offset(8); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  /// <summary>
  /// Value3 is a long in slot 3, at vtable offset 10.
  /// </summary>
  public long Value3 { get { int o = __offset(10); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  /// <summary>
  /// Shorts are 2 bytes, so values are limited to the range -32768 to 32767. An absent field reads
  /// as 0.
  /// </summary>
  public short StartCellX { get { int o = __offset(12); return o != 0 ? bb.GetShort(o + bb_pos) : (short)0; } }
  public short StartCellY { get { int o = __offset(14); return o != 0 ? bb.GetShort(o + bb_pos) : (short)0; } }
  public short EndCellX { get { int o = __offset(16); return o != 0 ? bb.GetShort(o + bb_pos) : (short)0; } }
  /// <summary>
  /// EndCellY is slot 7, at vtable offset 18, and is read as a short.
  /// </summary>
  public short EndCellY { get { int o = __offset(18); return o != 0 ? bb.GetShort(o + bb_pos) : (short)0; } }
  /// <summary>
  /// Gold is slot 8, at vtable offset 20. A zero Gold is not stored.
  /// </summary>
  public long Gold { get { int o = __offset(20); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  /// <summary>
  /// CheckInvenItemNum is an int in slot 9, at vtable offset 22.
  /// </summary>
  public int CheckInvenItemNum { get { int o = __offset(22); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public long RallyID { get { int o = __offset(24); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }

  /// <summary>
  /// Every argument defaults to 0. Any field left at 0 is not stored and reads back as 0.
  /// </summary>
  public static Offset<GS_WORK_FIELD_RETURN_REQ> CreateGS_WORK_FIELD_RETURN_REQ(FlatBufferBuilder builder,
      long ShipGroupID = 0,
      int ItemKind = 0,
      int ItemCount = 0,
      long Value3 = 0,
      short StartCellX = 0,
      short StartCellY = 0,
      short EndCellX = 0,
      short EndCellY = 0,
      long Gold = 0,
      int CheckInvenItemNum = 0,
      long RallyID = 0) {
    // Fields are added longs first, then ints, then shorts. Largest-first ordering keeps each
    // field aligned without padding after the previous one.
    builder.StartObject(11);
    GS_WORK_FIELD_RETURN_REQ.AddRallyID(builder, RallyID);
    GS_WORK_FIELD_RETURN_REQ.AddGold(builder, Gold);
    GS_WORK_FIELD_RETURN_REQ.AddValue3(builder, Value3);
    GS_WORK_FIELD_RETURN_REQ.AddShipGroupID(builder, ShipGroupID);
    GS_WORK_FIELD_RETURN_REQ.AddCheckInvenItemNum(builder, CheckInvenItemNum);
    GS_WORK_FIELD_RETURN_REQ.AddItemCount(builder, ItemCount);
    GS_WORK_FIELD_RETURN_REQ.AddItemKind(builder, ItemKind);
    GS_WORK_FIELD_RETURN_REQ.AddEndCellY(builder, EndCellY);
    GS_WORK_FIELD_RETURN_REQ.AddEndCellX(builder, EndCellX);
    GS_WORK_FIELD_RETURN_REQ.AddStartCellY(builder, StartCellY);
    GS_WORK_FIELD_RETURN_REQ.AddStartCellX(builder, StartCellX);
    return GS_WORK_FIELD_RETURN_REQ.EndGS_WORK_FIELD_RETURN_REQ(builder);
  }

  /// <summary>
  /// Opens a table with room for eleven slots. Every Add must use a slot from 0 to 10.
  /// </summary>
  public static void StartGS_WORK_FIELD_RETURN_REQ(FlatBufferBuilder builder) { builder.StartObject(11); }
  public static void AddShipGroupID(FlatBufferBuilder builder, long ShipGroupID) { builder.AddLong(0, ShipGroupID, 0); }
  public static void AddItemKind(FlatBufferBuilder builder, int ItemKind) { builder.AddInt(1, ItemKind, 0); }
  public static void AddItemCount(FlatBufferBuilder builder, int ItemCount) { builder.AddInt(2, ItemCount, 0); }
  public static void AddValue3(FlatBufferBuilder builder, long Value3) { builder.AddLong(3, Value3, 0); }
  /// <summary>
  /// Takes a short, so callers holding an int must cast it, and any value outside the short range
  /// wraps.
  /// </summary>
  public static void AddStartCellX(FlatBufferBuilder builder, short StartCellX) { builder.AddShort(4, StartCellX, 0); }
  public static void AddStartCellY(FlatBufferBuilder builder, short StartCellY) { builder.AddShort(5, StartCellY, 0); }
  public static void AddEndCellX(FlatBufferBuilder builder, short EndCellX) { builder.AddShort(6, EndCellX, 0); }
  public static void AddEndCellY(FlatBufferBuilder builder, short EndCellY) { builder.AddShort(7, EndCellY, 0); }
  /// <summary>
  /// Gold is written as a long at slot 8, which matches the reader at offset 20.
  /// </summary>
  public static void AddGold(FlatBufferBuilder builder, long Gold) { builder.AddLong(8, Gold, 0); }
  public static void AddCheckInvenItemNum(FlatBufferBuilder builder, int CheckInvenItemNum) { builder.AddInt(9, CheckInvenItemNum, 0); }
  /// <summary>
  /// Slot 10 is the highest slot. It is the reason StartObject needs room for 11.
  /// </summary>
  public static void AddRallyID(FlatBufferBuilder builder, long RallyID) { builder.AddLong(10, RallyID, 0); }
  /// <summary>
  /// Closes the table and returns its position.
  /// </summary>
  public static Offset<GS_WORK_FIELD_RETURN_REQ> EndGS_WORK_FIELD_RETURN_REQ(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_WORK_FIELD_RETURN_REQ>(o);
  }
};


}
