// Written from its callers, in the form of the generated tables beside it.

namespace PROTOCOL.FLATBUFFERS
{

using global::System;
using global::FlatBuffers;

/// <summary>
/// Acknowledgment table with nine slots: two short cell coordinates, a vector of CARRIER_FREIGHT
/// tables, a vector of longs, a vector of GS_SQUADRON_ADVANCE_POSITION_REQ tables and four ints.
/// Readers decode in place; builders make the three vectors first and then the table.
/// </summary>
public sealed class GS_FIELD_MOVE_ABLE_CHECK_ACK : Table {
  public static GS_FIELD_MOVE_ABLE_CHECK_ACK GetRootAsGS_FIELD_MOVE_ABLE_CHECK_ACK(ByteBuffer _bb) { return GetRootAsGS_FIELD_MOVE_ABLE_CHECK_ACK(_bb, new GS_FIELD_MOVE_ABLE_CHECK_ACK()); }
  public static GS_FIELD_MOVE_ABLE_CHECK_ACK GetRootAsGS_FIELD_MOVE_ABLE_CHECK_ACK(ByteBuffer _bb, GS_FIELD_MOVE_ABLE_CHECK_ACK obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_FIELD_MOVE_ABLE_CHECK_ACK __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  /// <summary>
  /// Slot 0 sits at vtable offset 4 and is read as 2 bytes, so a value over 32767 cannot be stored.
  /// </summary>
  public short CellX { get { int o = __offset(4); return o != 0 ? bb.GetShort(o + bb_pos) : (short)0; } }
  public short CellY { get { int o = __offset(6); return o != 0 ? bb.GetShort(o + bb_pos) : (short)0; } }
  public int DepatureArmyInfosLength { get { int o = __offset(8); return o != 0 ? __vector_len(o) : 0; } }
  public CARRIER_FREIGHT GetDepatureArmyInfos(int j) { return GetDepatureArmyInfos(new CARRIER_FREIGHT(), j); }
  /// <summary>
  /// j should stay within 0..DepatureArmyInfosLength-1. Each element is reached through a 4-byte
  /// offset, and the obj overload reuses the caller's instance.
  /// </summary>
  public CARRIER_FREIGHT GetDepatureArmyInfos(CARRIER_FREIGHT obj, int j) { int o = __offset(8); return o != 0 ? obj.__init(__indirect(__vector(o) + j * 4), bb) : null; }
  public int ForwardDeployFree { get { int o = __offset(10); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int ShipIDXArrayLength { get { int o = __offset(12); return o != 0 ? __vector_len(o) : 0; } }
  /// <summary>
  /// The stride is 8 bytes, so j = 3 reads 24 bytes after the vector start.
  /// </summary>
  public long GetShipIDXArray(int j) { int o = __offset(12); return o != 0 ? bb.GetLong(__vector(o) + j * 8) : (long)0; }
  /// <summary>
  /// Null when slot 4 is empty; otherwise a segment over the raw 8-byte elements, without copying
  /// them.
  /// </summary>
  public ArraySegment<byte>? GetShipIDXArrayBytes() { return __vector_as_arraysegment(12); }
  public int SquadronIDXArrayLength { get { int o = __offset(14); return o != 0 ? __vector_len(o) : 0; } }
  public GS_SQUADRON_ADVANCE_POSITION_REQ GetSquadronIDXArray(int j) { return GetSquadronIDXArray(new GS_SQUADRON_ADVANCE_POSITION_REQ(), j); }
  /// <summary>
  /// Elements are GS_SQUADRON_ADVANCE_POSITION_REQ tables reached through 4-byte offsets, not long
  /// ids as in ShipIDXArray.
  /// </summary>
  public GS_SQUADRON_ADVANCE_POSITION_REQ GetSquadronIDXArray(GS_SQUADRON_ADVANCE_POSITION_REQ obj, int j) { int o = __offset(14); return o != 0 ? obj.__init(__indirect(__vector(o) + j * 4), bb) : null; }
  public int MoveType { get { int o = __offset(16); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int Result { get { int o = __offset(18); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public int UseItemKind { get { int o = __offset(20); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }

  /// <summary>
  /// All three vector offsets must be finished before this call, because the builder cannot create
  /// them while the table is open. Any left at default are skipped and read back with length 0.
  /// </summary>
  public static Offset<GS_FIELD_MOVE_ABLE_CHECK_ACK> CreateGS_FIELD_MOVE_ABLE_CHECK_ACK(FlatBufferBuilder builder,
      short CellX = 0,
      short CellY = 0,
      VectorOffset DepatureArmyInfosOffset = default(VectorOffset),
      int ForwardDeployFree = 0,
      VectorOffset ShipIDXArrayOffset = default(VectorOffset),
      VectorOffset SquadronIDXArrayOffset = default(VectorOffset),
      int MoveType = 0,
      int Result = 0,
      int UseItemKind = 0) {
    // Nine slots, numbered 0 to 8 by the Add methods.
    builder.StartObject(9);
    // The 4-byte ints and offsets go first in reverse slot order, then the 2-byte cell coordinates
    // last, so no padding is inserted between fields.
    GS_FIELD_MOVE_ABLE_CHECK_ACK.AddUseItemKind(builder, UseItemKind);
    GS_FIELD_MOVE_ABLE_CHECK_ACK.AddResult(builder, Result);
    GS_FIELD_MOVE_ABLE_CHECK_ACK.AddMoveType(builder, MoveType);
    GS_FIELD_MOVE_ABLE_CHECK_ACK.AddSquadronIDXArray(builder, SquadronIDXArrayOffset);
    GS_FIELD_MOVE_ABLE_CHECK_ACK.AddShipIDXArray(builder, ShipIDXArrayOffset);
    GS_FIELD_MOVE_ABLE_CHECK_ACK.AddForwardDeployFree(builder, ForwardDeployFree);
    GS_FIELD_MOVE_ABLE_CHECK_ACK.AddDepatureArmyInfos(builder, DepatureArmyInfosOffset);
    GS_FIELD_MOVE_ABLE_CHECK_ACK.AddCellY(builder, CellY);
    GS_FIELD_MOVE_ABLE_CHECK_ACK.AddCellX(builder, CellX);
    return GS_FIELD_MOVE_ABLE_CHECK_ACK.EndGS_FIELD_MOVE_ABLE_CHECK_ACK(builder);
  }

  public static void StartGS_FIELD_MOVE_ABLE_CHECK_ACK(FlatBufferBuilder builder) { builder.StartObject(9); }
  public static void AddCellX(FlatBufferBuilder builder, short CellX) { builder.AddShort(0, CellX, 0); }
  public static void AddCellY(FlatBufferBuilder builder, short CellY) { builder.AddShort(1, CellY, 0); }
  public static void AddDepatureArmyInfos(FlatBufferBuilder builder, VectorOffset DepatureArmyInfosOffset) { builder.AddOffset(2, DepatureArmyInfosOffset.Value, 0); }
  public static void AddForwardDeployFree(FlatBufferBuilder builder, int ForwardDeployFree) { builder.AddInt(3, ForwardDeployFree, 0); }
  public static void AddShipIDXArray(FlatBufferBuilder builder, VectorOffset ShipIDXArrayOffset) { builder.AddOffset(4, ShipIDXArrayOffset.Value, 0); }
  public static void AddSquadronIDXArray(FlatBufferBuilder builder, VectorOffset SquadronIDXArrayOffset) { builder.AddOffset(5, SquadronIDXArrayOffset.Value, 0); }
  public static void AddMoveType(FlatBufferBuilder builder, int MoveType) { builder.AddInt(6, MoveType, 0); }
  public static void AddResult(FlatBufferBuilder builder, int Result) { builder.AddInt(7, Result, 0); }
  public static void AddUseItemKind(FlatBufferBuilder builder, int UseItemKind) { builder.AddInt(8, UseItemKind, 0); }
  /// <summary>
  /// Adds the offsets last to first so data[0] reads back at index 0. Each CARRIER_FREIGHT must be
  /// finished beforehand.
  /// </summary>
  public static VectorOffset CreateDepatureArmyInfosVector(FlatBufferBuilder builder, Offset<CARRIER_FREIGHT>[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddOffset(data[i].Value); return builder.EndVector(); }
  public static void StartDepatureArmyInfosVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(4, numElems, 4); }
  /// <summary>
  /// Element size and alignment of 8 keep each long on an 8-byte boundary; the reverse loop
  /// preserves element order.
  /// </summary>
  public static VectorOffset CreateShipIDXArrayVector(FlatBufferBuilder builder, long[] data) { builder.StartVector(8, data.Length, 8); for (int i = data.Length - 1; i >= 0; i--) builder.AddLong(data[i]); return builder.EndVector(); }
  public static void StartShipIDXArrayVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(8, numElems, 8); }
  /// <summary>
  /// Each element is a 4-byte offset to a finished GS_SQUADRON_ADVANCE_POSITION_REQ table.
  /// </summary>
  public static VectorOffset CreateSquadronIDXArrayVector(FlatBufferBuilder builder, Offset<GS_SQUADRON_ADVANCE_POSITION_REQ>[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddOffset(data[i].Value); return builder.EndVector(); }
  public static void StartSquadronIDXArrayVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(4, numElems, 4); }
  public static Offset<GS_FIELD_MOVE_ABLE_CHECK_ACK> EndGS_FIELD_MOVE_ABLE_CHECK_ACK(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_FIELD_MOVE_ABLE_CHECK_ACK>(o);
  }
  /// <summary>
  /// Writes the root offset read by GetRootAsGS_FIELD_MOVE_ABLE_CHECK_ACK. This is the final step
  /// after EndGS_FIELD_MOVE_ABLE_CHECK_ACK.
  /// </summary>
  public static void FinishGS_FIELD_MOVE_ABLE_CHECK_ACKBuffer(FlatBufferBuilder builder, Offset<GS_FIELD_MOVE_ABLE_CHECK_ACK> offset) { builder.Finish(offset.Value); }
};


}
