// Written from its callers, in the form of the generated tables beside it.

namespace PROTOCOL.FLATBUFFERS
{

using global::System;
using global::FlatBuffers;

/// <summary>
/// Slot 0 is a byte vector, slot 1 GoldCur, slot 2 an ITEM_INFO table, and slot 3 ShipID.
/// </summary>
public sealed class GS_SHIP_NAME_CHANGE_ACK : Table {
  public static GS_SHIP_NAME_CHANGE_ACK GetRootAsGS_SHIP_NAME_CHANGE_ACK(ByteBuffer _bb) { return GetRootAsGS_SHIP_NAME_CHANGE_ACK(_bb, new GS_SHIP_NAME_CHANGE_ACK()); }
  public static GS_SHIP_NAME_CHANGE_ACK GetRootAsGS_SHIP_NAME_CHANGE_ACK(ByteBuffer _bb, GS_SHIP_NAME_CHANGE_ACK obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_SHIP_NAME_CHANGE_ACK __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  /// <summary>
  /// Counts bytes, not characters. This code does not fix any text encoding for them.
  /// </summary>
  public int ShipNameLength { get { int o = __offset(4); return o != 0 ? __vector_len(o) : 0; } }
  /// <summary>
  /// Elements are one byte each, so entry j is read exactly j bytes past the vector start.
  /// </summary>
  public byte GetShipName(int j) { int o = __offset(4); return o != 0 ? bb.Get(__vector(o) + j * 1) : (byte)0; }
  /// <summary>
  /// Returns the whole name as one segment of the underlying buffer instead of byte-by-byte reads.
  /// It is null when the field is absent.
  /// </summary>
  public ArraySegment<byte>? GetShipNameBytes() { return __vector_as_arraysegment(4); }
  /// <summary>
  /// A stored 0 and an absent field both read as 0, because AddGoldCur with default 0 leaves a zero
  /// value out.
  /// </summary>
  public int GoldCur { get { int o = __offset(6); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
  public ITEM_INFO ItemCur { get { return GetItemCur(new ITEM_INFO()); } }
  /// <summary>
  /// Follows a stored offset to a separate ITEM_INFO table. It returns null when slot 2 was not
  /// written.
  /// </summary>
  public ITEM_INFO GetItemCur(ITEM_INFO obj) { int o = __offset(8); return o != 0 ? obj.__init(__indirect(o + bb_pos), bb) : null; }
  public int ShipID { get { int o = __offset(10); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }

  public static Offset<GS_SHIP_NAME_CHANGE_ACK> CreateGS_SHIP_NAME_CHANGE_ACK(FlatBufferBuilder builder,
      VectorOffset ShipNameOffset = default(VectorOffset),
      int GoldCur = 0,
      Offset<ITEM_INFO> ItemCurOffset = default(Offset<ITEM_INFO>),
      int ShipID = 0) {
    // Four slots, 0 to 3. The name vector and the ITEM_INFO table must be built before this starts
    // the object.
    builder.StartObject(4);
    GS_SHIP_NAME_CHANGE_ACK.AddShipID(builder, ShipID);
    GS_SHIP_NAME_CHANGE_ACK.AddItemCur(builder, ItemCurOffset);
    GS_SHIP_NAME_CHANGE_ACK.AddGoldCur(builder, GoldCur);
    GS_SHIP_NAME_CHANGE_ACK.AddShipName(builder, ShipNameOffset);
    return GS_SHIP_NAME_CHANGE_ACK.EndGS_SHIP_NAME_CHANGE_ACK(builder);
  }

  public static void StartGS_SHIP_NAME_CHANGE_ACK(FlatBufferBuilder builder) { builder.StartObject(4); }
  public static void AddShipName(FlatBufferBuilder builder, VectorOffset ShipNameOffset) { builder.AddOffset(0, ShipNameOffset.Value, 0); }
  public static void AddGoldCur(FlatBufferBuilder builder, int GoldCur) { builder.AddInt(1, GoldCur, 0); }
  public static void AddItemCur(FlatBufferBuilder builder, Offset<ITEM_INFO> ItemCurOffset) { builder.AddOffset(2, ItemCurOffset.Value, 0); }
  public static void AddShipID(FlatBufferBuilder builder, int ShipID) { builder.AddInt(3, ShipID, 0); }
  /// <summary>
  /// The element size and alignment are both 1. For example, three bytes are added as data[2],
  /// data[1], data[0], so reading yields data[0] first.
  /// </summary>
  public static VectorOffset CreateShipNameVector(FlatBufferBuilder builder, byte[] data) { builder.StartVector(1, data.Length, 1); for (int i = data.Length - 1; i >= 0; i--) builder.AddByte(data[i]); return builder.EndVector(); }
  public static void StartShipNameVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(1, numElems, 1); }
  public static Offset<GS_SHIP_NAME_CHANGE_ACK> EndGS_SHIP_NAME_CHANGE_ACK(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_SHIP_NAME_CHANGE_ACK>(o);
  }
  public static void FinishGS_SHIP_NAME_CHANGE_ACKBuffer(FlatBufferBuilder builder, Offset<GS_SHIP_NAME_CHANGE_ACK> offset) { builder.Finish(offset.Value); }
};


}
