/*
 * Encodes and decodes a ten-field FlatBuffers table holding a group identifier, an item kind and
 * count, gold amounts and a pair of start and end cell coordinates. Readers wrap a buffer with
 * GetRootAs and decode fields on demand. Writers use Create, or Start, Add calls and End, followed
 * by Finish. Zero values are not written and read back as zero.
 */
using FlatBuffers;

namespace PROTOCOL.FLATBUFFERS
{
using global::System;
using global::FlatBuffers;

public sealed class GS_WORK_FIELD_ACCELERATION_REQ : Table {
  public static GS_WORK_FIELD_ACCELERATION_REQ GetRootAsGS_WORK_FIELD_ACCELERATION_REQ(ByteBuffer _bb) { return GetRootAsGS_WORK_FIELD_ACCELERATION_REQ(_bb, new GS_WORK_FIELD_ACCELERATION_REQ()); }
  /// <summary>
  /// The stored root offset is added to Position because the offset is relative to where the buffer
  /// currently begins.
  /// </summary>
  public static GS_WORK_FIELD_ACCELERATION_REQ GetRootAsGS_WORK_FIELD_ACCELERATION_REQ(ByteBuffer _bb, GS_WORK_FIELD_ACCELERATION_REQ obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_WORK_FIELD_ACCELERATION_REQ __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  /// <summary>
  /// Slot 4 holds field 0, and each later field sits two bytes further on, ending at slot 22 for
  /// field 9.
  /// </summary>
  public long ShipGrouplD { get { int o = __offset(4); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public int ItemKind { get { int o = __offset(6); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int ItemCount { get { int o = __offset(8); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public long Gold { get { int o = __offset(10); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  /// <summary>
  /// Cell coordinates are 16-bit and hold only -32768 to 32767. An int cast to short wraps around,
  /// so 40000 becomes -25536.
  /// </summary>
  public short StartCellX { get { int o = __offset(12); return o != 0 ? bb.GetShort(o + bb_pos) : (short)0; } }
  public short StartCellY { get { int o = __offset(14); return o != 0 ? bb.GetShort(o + bb_pos) : (short)0; } }
  public short EndCellX { get { int o = __offset(16); return o != 0 ? bb.GetShort(o + bb_pos) : (short)0; } }
  public short EndCellY { get { int o = __offset(18); return o != 0 ? bb.GetShort(o + bb_pos) : (short)0; } }
  public long CurGold { get { int o = __offset(20); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public int CurItemCount { get { int o = __offset(22); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }

  public static Offset<GS_WORK_FIELD_ACCELERATION_REQ> CreateGS_WORK_FIELD_ACCELERATION_REQ(FlatBufferBuilder builder,
      long ShipGrouplD = 0,
      int ItemKind = 0,
      int ItemCount = 0,
      long Gold = 0,
      short StartCellX = 0,
      short StartCellY = 0,
      short EndCellX = 0,
      short EndCellY = 0,
      long CurGold = 0,
      int CurItemCount = 0) {
    // Reserves ten slots, for indices 0 to 9, which match the Add methods below.
    builder.StartObject(10);
    // Longs go first, then ints, then the four shorts, to keep alignment padding low. The order of
    // Add calls does not change field indices.
    GS_WORK_FIELD_ACCELERATION_REQ.AddCurGold(builder, CurGold);
    GS_WORK_FIELD_ACCELERATION_REQ.AddGold(builder, Gold);
    GS_WORK_FIELD_ACCELERATION_REQ.AddShipGrouplD(builder, ShipGrouplD);
    GS_WORK_FIELD_ACCELERATION_REQ.AddCurItemCount(builder, CurItemCount);
    GS_WORK_FIELD_ACCELERATION_REQ.AddItemCount(builder, ItemCount);
    GS_WORK_FIELD_ACCELERATION_REQ.AddItemKind(builder, ItemKind);
    GS_WORK_FIELD_ACCELERATION_REQ.AddEndCellY(builder, EndCellY);
    GS_WORK_FIELD_ACCELERATION_REQ.AddEndCellX(builder, EndCellX);
    GS_WORK_FIELD_ACCELERATION_REQ.AddStartCellY(builder, StartCellY);
    GS_WORK_FIELD_ACCELERATION_REQ.AddStartCellX(builder, StartCellX);
    // Returns an unfinished table offset, which must go to Finish or be embedded in another object
    // before the buffer is used.
    return GS_WORK_FIELD_ACCELERATION_REQ.EndGS_WORK_FIELD_ACCELERATION_REQ(builder);
  }

  /// <summary>
  /// Start, Add and End must bracket one table on a builder with no other table open.
  /// </summary>
  public static void StartGS_WORK_FIELD_ACCELERATION_REQ(FlatBufferBuilder builder) { builder.StartObject(10); }
  public static void AddShipGrouplD(FlatBufferBuilder builder, long ShipGrouplD) { builder.AddLong(0, ShipGrouplD, 0); }
  public static void AddItemKind(FlatBufferBuilder builder, int ItemKind) { builder.AddInt(1, ItemKind, 0); }
  public static void AddItemCount(FlatBufferBuilder builder, int ItemCount) { builder.AddInt(2, ItemCount, 0); }
  public static void AddGold(FlatBufferBuilder builder, long Gold) { builder.AddLong(3, Gold, 0); }
  /// <summary>
  /// With default 0, a zero coordinate is skipped, so cell 0 is read back from the getter's default
  /// rather than from stored data.
  /// </summary>
  public static void AddStartCellX(FlatBufferBuilder builder, short StartCellX) { builder.AddShort(4, StartCellX, 0); }
  public static void AddStartCellY(FlatBufferBuilder builder, short StartCellY) { builder.AddShort(5, StartCellY, 0); }
  public static void AddEndCellX(FlatBufferBuilder builder, short EndCellX) { builder.AddShort(6, EndCellX, 0); }
  public static void AddEndCellY(FlatBufferBuilder builder, short EndCellY) { builder.AddShort(7, EndCellY, 0); }
  public static void AddCurGold(FlatBufferBuilder builder, long CurGold) { builder.AddLong(8, CurGold, 0); }
  public static void AddCurItemCount(FlatBufferBuilder builder, int CurItemCount) { builder.AddInt(9, CurItemCount, 0); }
  public static Offset<GS_WORK_FIELD_ACCELERATION_REQ> EndGS_WORK_FIELD_ACCELERATION_REQ(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_WORK_FIELD_ACCELERATION_REQ>(o);
  }
  /// <summary>
  /// Records the root so GetRootAs can find the table from the buffer start.
  /// </summary>
  public static void FinishGS_WORK_FIELD_ACCELERATION_REQBuffer(FlatBufferBuilder builder, Offset<GS_WORK_FIELD_ACCELERATION_REQ> offset) { builder.Finish(offset.Value); }
};


}
