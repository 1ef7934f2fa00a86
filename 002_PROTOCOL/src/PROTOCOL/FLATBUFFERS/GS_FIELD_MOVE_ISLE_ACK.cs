// Written from its callers, in the form of the generated tables beside it.

namespace PROTOCOL.FLATBUFFERS
{

using global::System;
using global::FlatBuffers;

/// <summary>
/// A seven-field table that mixes 32-bit ints with two 16-bit cell coordinates. Each getter must
/// read with the same width its Add method wrote, so CellX and CellY use GetShort and the rest use
/// GetInt.
/// </summary>
public sealed class GS_FIELD_MOVE_ISLE_ACK : Table {
  public static GS_FIELD_MOVE_ISLE_ACK GetRootAsGS_FIELD_MOVE_ISLE_ACK(ByteBuffer _bb) { return GetRootAsGS_FIELD_MOVE_ISLE_ACK(_bb, new GS_FIELD_MOVE_ISLE_ACK()); }
  public static GS_FIELD_MOVE_ISLE_ACK GetRootAsGS_FIELD_MOVE_ISLE_ACK(ByteBuffer _bb, GS_FIELD_MOVE_ISLE_ACK obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  /// <summary>
  /// __init must run before any property is read, because every getter resolves its field against
  /// bb_pos inside bb.
  /// </summary>
  public GS_FIELD_MOVE_ISLE_ACK __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public int CastleDurability { get { int o = __offset(4); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  /// <summary>
  /// CellX here is a short, unlike the int CellX in GS_FIELD_MOVE_ASSAULT_ISLE_ACK. Only values
  /// from -32768 to 32767 fit in this table.
  /// </summary>
  public short CellX { get { int o = __offset(6); return o != 0 ? bb.GetShort(o + bb_pos) : (short)0; } }
  public short CellY { get { int o = __offset(8); return o != 0 ? bb.GetShort(o + bb_pos) : (short)0; } }
  public int DeleteItemCount { get { int o = __offset(10); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int DeleteItemKind { get { int o = __offset(12); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int GoldCur { get { int o = __offset(14); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int Result { get { int o = __offset(16); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }

  public static Offset<GS_FIELD_MOVE_ISLE_ACK> CreateGS_FIELD_MOVE_ISLE_ACK(FlatBufferBuilder builder,
      int CastleDurability = 0,
      short CellX = 0,
      short CellY = 0,
      int DeleteItemCount = 0,
      int DeleteItemKind = 0,
      int GoldCur = 0,
      int Result = 0) {
    // Fields are added from index 6 down to 0. The two shorts land between 4-byte values, so the
    // builder may insert alignment padding, but the explicit slot numbers keep each value mapped
    // to its property.
    builder.StartObject(7);
    GS_FIELD_MOVE_ISLE_ACK.AddResult(builder, Result);
    GS_FIELD_MOVE_ISLE_ACK.AddGoldCur(builder, GoldCur);
    GS_FIELD_MOVE_ISLE_ACK.AddDeleteItemKind(builder, DeleteItemKind);
    GS_FIELD_MOVE_ISLE_ACK.AddDeleteItemCount(builder, DeleteItemCount);
    GS_FIELD_MOVE_ISLE_ACK.AddCellY(builder, CellY);
    GS_FIELD_MOVE_ISLE_ACK.AddCellX(builder, CellX);
    GS_FIELD_MOVE_ISLE_ACK.AddCastleDurability(builder, CastleDurability);
    return GS_FIELD_MOVE_ISLE_ACK.EndGS_FIELD_MOVE_ISLE_ACK(builder);
  }

  public static void StartGS_FIELD_MOVE_ISLE_ACK(FlatBufferBuilder builder) { builder.StartObject(7); }
  public static void AddCastleDurability(FlatBufferBuilder builder, int CastleDurability) { builder.AddInt(0, CastleDurability, 0); }
  /// <summary>
  /// AddShort with a default of 0 skips the write when CellX is 0. The vtable slot then stays empty
  /// and the getter falls back to (short)0.
  /// </summary>
  public static void AddCellX(FlatBufferBuilder builder, short CellX) { builder.AddShort(1, CellX, 0); }
  public static void AddCellY(FlatBufferBuilder builder, short CellY) { builder.AddShort(2, CellY, 0); }
  public static void AddDeleteItemCount(FlatBufferBuilder builder, int DeleteItemCount) { builder.AddInt(3, DeleteItemCount, 0); }
  public static void AddDeleteItemKind(FlatBufferBuilder builder, int DeleteItemKind) { builder.AddInt(4, DeleteItemKind, 0); }
  public static void AddGoldCur(FlatBufferBuilder builder, int GoldCur) { builder.AddInt(5, GoldCur, 0); }
  public static void AddResult(FlatBufferBuilder builder, int Result) { builder.AddInt(6, Result, 0); }
  /// <summary>
  /// EndObject writes the vtable for the fields added since StartObject and returns the table's
  /// offset, counted from the end of the builder's buffer.
  /// </summary>
  public static Offset<GS_FIELD_MOVE_ISLE_ACK> EndGS_FIELD_MOVE_ISLE_ACK(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_FIELD_MOVE_ISLE_ACK>(o);
  }
  /// <summary>
  /// Finish writes the root offset in front of the table. That offset is the value
  /// GetRootAsGS_FIELD_MOVE_ISLE_ACK reads back at the buffer's Position.
  /// </summary>
  public static void FinishGS_FIELD_MOVE_ISLE_ACKBuffer(FlatBufferBuilder builder, Offset<GS_FIELD_MOVE_ISLE_ACK> offset) { builder.Finish(offset.Value); }
};


}
