/*
 * Reads and writes a six-field table: an int Result, a short cell pair, an item kind and an item
 * count as ints, and an sbyte IsFree. Readers come from GetRootAs, and each property returns 0
 * when its slot is missing from the vtable. Writers use CreateGS_FIELD_CARRIER_FORWARD_DEPLOY_ACK,
 * or Start, the Add methods and End, then Finish to record the root offset.
 */
namespace PROTOCOL.FLATBUFFERS
{

using global::System;
using global::FlatBuffers;

public sealed class GS_FIELD_CARRIER_FORWARD_DEPLOY_ACK : Table {
  public static GS_FIELD_CARRIER_FORWARD_DEPLOY_ACK GetRootAsGS_FIELD_CARRIER_FORWARD_DEPLOY_ACK(ByteBuffer _bb) { return GetRootAsGS_FIELD_CARRIER_FORWARD_DEPLOY_ACK(_bb, new GS_FIELD_CARRIER_FORWARD_DEPLOY_ACK()); }
  public static GS_FIELD_CARRIER_FORWARD_DEPLOY_ACK GetRootAsGS_FIELD_CARRIER_FORWARD_DEPLOY_ACK(ByteBuffer _bb, GS_FIELD_CARRIER_FORWARD_DEPLOY_ACK obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_FIELD_CARRIER_FORWARD_DEPLOY_ACK __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public int Result { get { int o = __offset(4); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public short CellX { get { int o = __offset(6); return o != 0 ? bb.GetShort(o + bb_pos) : (short)0; } }
  public short CellY { get { int o = __offset(8); return o != 0 ? bb.GetShort(o + bb_pos) : (short)0; } }
  /// <summary>
  /// Slots 3 and 4, at vtable offsets 10 and 12, hold 4-byte ints. A kind or count of 0 is not
  /// stored and reads back as 0.
  /// </summary>
  public int UseItemKind { get { int o = __offset(10); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int UseItemCnt { get { int o = __offset(12); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public sbyte IsFree { get { int o = __offset(14); return o != 0 ? bb.GetSbyte(o + bb_pos) : (sbyte)0; } }

  /// <summary>
  /// The parameters are Cell_X and Cell_Y, while the properties and Add methods use CellX and
  /// CellY. Positional calls are unaffected, but named arguments must use the underscored names.
  /// </summary>
  public static Offset<GS_FIELD_CARRIER_FORWARD_DEPLOY_ACK> CreateGS_FIELD_CARRIER_FORWARD_DEPLOY_ACK(FlatBufferBuilder builder,
      int Result = 0,
      short Cell_X = 0,
      short Cell_Y = 0,
      int UseItemKind = 0,
      int UseItemCnt = 0,
      sbyte IsFree = 0) {
    // The three ints go in first, then the two shorts, then the sbyte IsFree, ordered by size to
    // limit padding. The reader finds fields by slot, so it does not depend on this order.
    builder.StartObject(6);
    GS_FIELD_CARRIER_FORWARD_DEPLOY_ACK.AddUseItemCnt(builder, UseItemCnt);
    GS_FIELD_CARRIER_FORWARD_DEPLOY_ACK.AddUseItemKind(builder, UseItemKind);
    GS_FIELD_CARRIER_FORWARD_DEPLOY_ACK.AddResult(builder, Result);
    GS_FIELD_CARRIER_FORWARD_DEPLOY_ACK.AddCellY(builder, Cell_Y);
    GS_FIELD_CARRIER_FORWARD_DEPLOY_ACK.AddCellX(builder, Cell_X);
    GS_FIELD_CARRIER_FORWARD_DEPLOY_ACK.AddIsFree(builder, IsFree);
    return GS_FIELD_CARRIER_FORWARD_DEPLOY_ACK.EndGS_FIELD_CARRIER_FORWARD_DEPLOY_ACK(builder);
  }

  public static void StartGS_FIELD_CARRIER_FORWARD_DEPLOY_ACK(FlatBufferBuilder builder) { builder.StartObject(6); }
  public static void AddResult(FlatBufferBuilder builder, int Result) { builder.AddInt(0, Result, 0); }
  public static void AddCellX(FlatBufferBuilder builder, short CellX) { builder.AddShort(1, CellX, 0); }
  public static void AddCellY(FlatBufferBuilder builder, short CellY) { builder.AddShort(2, CellY, 0); }
  public static void AddUseItemKind(FlatBufferBuilder builder, int UseItemKind) { builder.AddInt(3, UseItemKind, 0); }
  public static void AddUseItemCnt(FlatBufferBuilder builder, int UseItemCnt) { builder.AddInt(4, UseItemCnt, 0); }
  /// <summary>
  /// IsFree is slot 5 at vtable offset 14, read back as a single signed byte. Its default is 0, so
  /// a value of 0 is not written.
  /// </summary>
  public static void AddIsFree(FlatBufferBuilder builder, sbyte IsFree) { builder.AddSbyte(5, IsFree, 0); }
  public static Offset<GS_FIELD_CARRIER_FORWARD_DEPLOY_ACK> EndGS_FIELD_CARRIER_FORWARD_DEPLOY_ACK(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_FIELD_CARRIER_FORWARD_DEPLOY_ACK>(o);
  }
  public static void FinishGS_FIELD_CARRIER_FORWARD_DEPLOY_ACKBuffer(FlatBufferBuilder builder, Offset<GS_FIELD_CARRIER_FORWARD_DEPLOY_ACK> offset) { builder.Finish(offset.Value); }
};


}
