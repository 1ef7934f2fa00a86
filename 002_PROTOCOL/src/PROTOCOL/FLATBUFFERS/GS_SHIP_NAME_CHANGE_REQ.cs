// Written from its callers, in the form of the generated tables beside it.

namespace PROTOCOL.FLATBUFFERS
{

using global::System;
using global::FlatBuffers;

/// <summary>
/// Slot 0 holds a 64-bit ShipUID, slot 1 a byte vector for the name, and slot 2 an int.
/// </summary>
public sealed class GS_SHIP_NAME_CHANGE_REQ : Table {
  public static GS_SHIP_NAME_CHANGE_REQ GetRootAsGS_SHIP_NAME_CHANGE_REQ(ByteBuffer _bb) { return GetRootAsGS_SHIP_NAME_CHANGE_REQ(_bb, new GS_SHIP_NAME_CHANGE_REQ()); }
  public static GS_SHIP_NAME_CHANGE_REQ GetRootAsGS_SHIP_NAME_CHANGE_REQ(ByteBuffer _bb, GS_SHIP_NAME_CHANGE_REQ obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_SHIP_NAME_CHANGE_REQ __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  /// <summary>
  /// Read as eight bytes with GetLong, so it must be written with AddLong. An int written into slot
  /// 0 would not read back correctly.
  /// </summary>
  public long ShipUID { get { int o = __offset(4); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public int ShipNameLength { get { int o = __offset(6); return o != 0 ? __vector_len(o) : 0; } }
  /// <summary>
  /// Each element is one byte, so entry j is at vector start + j. j must stay below ShipNameLength.
  /// </summary>
  public byte GetShipName(int j) { int o = __offset(6); return o != 0 ? bb.Get(__vector(o) + j * 1) : (byte)0; }
  public ArraySegment<byte>? GetShipNameBytes() { return __vector_as_arraysegment(6); }
  /// <summary>
  /// A stored 0 and an absent field both read as 0, because AddValue2 uses 0 as its default.
  /// </summary>
  public int Value2 { get { int o = __offset(8); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }

  public static Offset<GS_SHIP_NAME_CHANGE_REQ> CreateGS_SHIP_NAME_CHANGE_REQ(FlatBufferBuilder builder,
      long ShipUID = 0,
      VectorOffset ShipNameOffset = default(VectorOffset),
      int Value2 = 0) {
    // Three slots. Fields are added widest first: the 8-byte long, then the 4-byte int and the
    // offset. This keeps alignment padding small without changing what readers see.
    builder.StartObject(3);
    GS_SHIP_NAME_CHANGE_REQ.AddShipUID(builder, ShipUID);
    GS_SHIP_NAME_CHANGE_REQ.AddValue2(builder, Value2);
    GS_SHIP_NAME_CHANGE_REQ.AddShipName(builder, ShipNameOffset);
    return GS_SHIP_NAME_CHANGE_REQ.EndGS_SHIP_NAME_CHANGE_REQ(builder);
  }

  public static void StartGS_SHIP_NAME_CHANGE_REQ(FlatBufferBuilder builder) { builder.StartObject(3); }
  public static void AddShipUID(FlatBufferBuilder builder, long ShipUID) { builder.AddLong(0, ShipUID, 0); }
  public static void AddShipName(FlatBufferBuilder builder, VectorOffset ShipNameOffset) { builder.AddOffset(1, ShipNameOffset.Value, 0); }
  public static void AddValue2(FlatBufferBuilder builder, int Value2) { builder.AddInt(2, Value2, 0); }
  /// <summary>
  /// Must run before CreateGS_SHIP_NAME_CHANGE_REQ, since a vector cannot be built inside an open
  /// object. Bytes go in reversed so data[0] reads first.
  /// </summary>
  public static VectorOffset CreateShipNameVector(FlatBufferBuilder builder, byte[] data) { builder.StartVector(1, data.Length, 1); for (int i = data.Length - 1; i >= 0; i--) builder.AddByte(data[i]); return builder.EndVector(); }
  public static void StartShipNameVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(1, numElems, 1); }
  /// <summary>
  /// Ends the object. There is no Finish helper here, so making this the root means calling
  /// builder.Finish on the returned Value.
  /// </summary>
  public static Offset<GS_SHIP_NAME_CHANGE_REQ> EndGS_SHIP_NAME_CHANGE_REQ(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_SHIP_NAME_CHANGE_REQ>(o);
  }
};


}
