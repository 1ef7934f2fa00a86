/*
 * Encodes and decodes a FlatBuffers table with a 64-bit user id, a nested CARRIER table and a
 * signed-byte make type. The CARRIER table must be finished before StartGS_CARRIER_SET_REQ, and
 * its offset goes into slot 1.
 */
namespace PROTOCOL.FLATBUFFERS
{
using FlatBuffers;

public sealed class GS_CARRIER_SET_REQ : Table {
  public static GS_CARRIER_SET_REQ GetRootAsGS_CARRIER_SET_REQ(ByteBuffer _bb) { return GetRootAsGS_CARRIER_SET_REQ(_bb, new GS_CARRIER_SET_REQ()); }
  public static GS_CARRIER_SET_REQ GetRootAsGS_CARRIER_SET_REQ(ByteBuffer _bb, GS_CARRIER_SET_REQ obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_CARRIER_SET_REQ __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  public long UserID { get { int o = __offset(4); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public CARRIER Carrier { get { return GetCarrier(new CARRIER()); } }
  /// <summary>
  /// Returns null when slot 1 is absent, which is what a reader sees when the sender passed a
  /// default Offset&lt;CARRIER&gt;.
  /// </summary>
  public CARRIER GetCarrier(CARRIER obj) { int o = __offset(6); return o != 0 ? obj.__init(__indirect(o + bb_pos), bb) : null; }
  /// <summary>
  /// Slot 2 sits at vtable offset 8 and is read as a signed byte, so its range is -128 to 127. A
  /// value of 0 reads the same as a value that was never sent.
  /// </summary>
  public sbyte MakeType { get { int o = __offset(8); return o != 0 ? bb.GetSbyte(o + bb_pos) : (sbyte)0; } }

  public static Offset<GS_CARRIER_SET_REQ> CreateGS_CARRIER_SET_REQ(FlatBufferBuilder builder,
      long UserID = 0,
      Offset<CARRIER> CarrierOffset = default(Offset<CARRIER>),
      sbyte MakeType = 0) {
    builder.StartObject(3);
    // These calls are already in size order: the 8-byte id, then the 4-byte offset, then the byte.
    GS_CARRIER_SET_REQ.AddUserID(builder, UserID);
    GS_CARRIER_SET_REQ.AddCarrier(builder, CarrierOffset);
    GS_CARRIER_SET_REQ.AddMakeType(builder, MakeType);
    return GS_CARRIER_SET_REQ.EndGS_CARRIER_SET_REQ(builder);
  }

  public static void StartGS_CARRIER_SET_REQ(FlatBufferBuilder builder) { builder.StartObject(3); }
  public static void AddUserID(FlatBufferBuilder builder, long UserID) { builder.AddLong(0, UserID, 0); }
  public static void AddCarrier(FlatBufferBuilder builder, Offset<CARRIER> CarrierOffset) { builder.AddOffset(1, CarrierOffset.Value, 0); }
  public static void AddMakeType(FlatBufferBuilder builder, sbyte MakeType) { builder.AddSbyte(2, MakeType, 0); }
  public static Offset<GS_CARRIER_SET_REQ> EndGS_CARRIER_SET_REQ(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_CARRIER_SET_REQ>(o);
  }
  /// <summary>
  /// Writes the root offset that GetRootAsGS_CARRIER_SET_REQ reads back. Call it once, after
  /// EndGS_CARRIER_SET_REQ.
  /// </summary>
  public static void FinishGS_CARRIER_SET_REQBuffer(FlatBufferBuilder builder, Offset<GS_CARRIER_SET_REQ> offset) { builder.Finish(offset.Value); }
};


}
