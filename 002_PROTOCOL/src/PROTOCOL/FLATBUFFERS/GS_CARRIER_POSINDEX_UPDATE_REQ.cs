/*
 * Reads and writes one FlatBuffers table with three slots: a 64-bit user id, a signed-byte effect
 * type and a vector of CARRIER_POSINDEX child tables. A sender builds each child first, packs
 * their offsets with CreateCarrierPositionVector, then calls CreateGS_CARRIER_POSINDEX_UPDATE_REQ
 * and FinishGS_CARRIER_POSINDEX_UPDATE_REQBuffer. A receiver calls
 * GetRootAsGS_CARRIER_POSINDEX_UPDATE_REQ and reads each field from the shared ByteBuffer only
 * when it is asked for.
 */
namespace PROTOCOL.FLATBUFFERS
{
using FlatBuffers;

public sealed class GS_CARRIER_POSINDEX_UPDATE_REQ : Table {
  public static GS_CARRIER_POSINDEX_UPDATE_REQ GetRootAsGS_CARRIER_POSINDEX_UPDATE_REQ(ByteBuffer _bb) { return GetRootAsGS_CARRIER_POSINDEX_UPDATE_REQ(_bb, new GS_CARRIER_POSINDEX_UPDATE_REQ()); }
  /// <summary>
  /// The int at the buffer's current Position is the root offset, counted from that Position. With
  /// Position 0 and a stored 16, the table starts at byte 16.
  /// </summary>
  public static GS_CARRIER_POSINDEX_UPDATE_REQ GetRootAsGS_CARRIER_POSINDEX_UPDATE_REQ(ByteBuffer _bb, GS_CARRIER_POSINDEX_UPDATE_REQ obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public GS_CARRIER_POSINDEX_UPDATE_REQ __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

  /// <summary>
  /// Vtable offset 4 is slot 0. A zero result means the field was never written, which happens when
  /// the sender passed the default 0, so an absent id and an id of 0 read the same.
  /// </summary>
  public long USerID { get { int o = __offset(4); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
  public sbyte EffectType { get { int o = __offset(6); return o != 0 ? bb.GetSbyte(o + bb_pos) : (sbyte)0; } }
  public CARRIER_POSINDEX GetCarrierPosition(int j) { return GetCarrierPosition(new CARRIER_POSINDEX(), j); }
  /// <summary>
  /// Each element is a 4-byte relative offset: element j lives at __vector(o) + j*4, and __indirect
  /// follows it to the child table. Keep j below CarrierPositionLength, because nothing here checks
  /// the range. A missing vector gives null.
  /// </summary>
  public CARRIER_POSINDEX GetCarrierPosition(CARRIER_POSINDEX obj, int j) { int o = __offset(8); return o != 0 ? obj.__init(__indirect(__vector(o) + j * 4), bb) : null; }
  public int CarrierPositionLength { get { int o = __offset(8); return o != 0 ? __vector_len(o) : 0; } }

  public static Offset<GS_CARRIER_POSINDEX_UPDATE_REQ> CreateGS_CARRIER_POSINDEX_UPDATE_REQ(FlatBufferBuilder builder,
      long USerID = 0,
      sbyte EffectType = 0,
      VectorOffset CarrierPositionOffset = default(VectorOffset)) {
    builder.StartObject(3);
    GS_CARRIER_POSINDEX_UPDATE_REQ.AddUSerID(builder, USerID);
    GS_CARRIER_POSINDEX_UPDATE_REQ.AddCarrierPosition(builder, CarrierPositionOffset);
    GS_CARRIER_POSINDEX_UPDATE_REQ.AddEffectType(builder, EffectType);
    return GS_CARRIER_POSINDEX_UPDATE_REQ.EndGS_CARRIER_POSINDEX_UPDATE_REQ(builder);
  }

  public static void StartGS_CARRIER_POSINDEX_UPDATE_REQ(FlatBufferBuilder builder) { builder.StartObject(3); }
  public static void AddUSerID(FlatBufferBuilder builder, long USerID) { builder.AddLong(0, USerID, 0); }
  public static void AddEffectType(FlatBufferBuilder builder, sbyte EffectType) { builder.AddSbyte(1, EffectType, 0); }
  public static void AddCarrierPosition(FlatBufferBuilder builder, VectorOffset CarrierPositionOffset) { builder.AddOffset(2, CarrierPositionOffset.Value, 0); }
  /// <summary>
  /// The builder grows backwards, so offsets are added from last to first and data[0] is read
  /// first. An empty array yields an empty vector.
  /// </summary>
  public static VectorOffset CreateCarrierPositionVector(FlatBufferBuilder builder, Offset<CARRIER_POSINDEX>[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddOffset(data[i].Value); return builder.EndVector(); }
  public static void StartCarrierPositionVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(4, numElems, 4); }
  public static Offset<GS_CARRIER_POSINDEX_UPDATE_REQ> EndGS_CARRIER_POSINDEX_UPDATE_REQ(FlatBufferBuilder builder) {
    int o = builder.EndObject();
    return new Offset<GS_CARRIER_POSINDEX_UPDATE_REQ>(o);
  }
  public static void FinishGS_CARRIER_POSINDEX_UPDATE_REQBuffer(FlatBufferBuilder builder, Offset<GS_CARRIER_POSINDEX_UPDATE_REQ> offset) { builder.Finish(offset.Value); }
};


}
